/*
 * Plain data holders: a numbered entry with a name and an IP address string, and two types that
 * pair a string id with a list of strings.
 */
using System.Collections.Generic;

namespace IP_ST2015_Setting_Software
{
	public class IP2015Info
	{
		public int id;

		public string name;

		public string ipaddr;

		public IP2015Info(int id, string name, string ipaddr)
		{
			this.id = id;
			this.name = name;
			this.ipaddr = ipaddr;
		}
	}
	public class MiDiEqConNo
	{
		public string id;

		public List<string> conNoList;

		public MiDiEqConNo(string id, List<string> conNoList)
		{
			this.id = id;
			// Stores the caller's list reference, so later changes to that list show through this
			// object.
			this.conNoList = conNoList;
		}
	}
	public class DsIpEqConNo
	{
		public string id;

		public List<string> conNoList;

		public DsIpEqConNo(string id, List<string> conNoList)
		{
			this.id = id;
			this.conNoList = conNoList;
		}
	}
}
