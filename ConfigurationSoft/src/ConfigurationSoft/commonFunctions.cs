/*
 * Provides helper routines for a configuration tool: classifying an IPv4 address against its
 * subnet mask, validating masks, filtering and truncating telephone dial-code strings, and parsing
 * "number:number" pairs and translating them through DataTable lookups keyed by system name. It
 * also turns a password of up to 16 characters into digit text and back, and does a few character
 * and file checks. CommonFunctions holds no fields, so every method works only from its arguments.
 * All ID, equipment and station conversions build DataTable.Select filters through
 * EscapeFilterValue. GetIDAndNoFromString reuses GetEquipmentAndNoFromString, so its range rules
 * apply to IDs as well, and PasswordDecorder inverts PasswordEncorder when given the same key.
 */
using System;
using System.Linq;
using System.IO;
using System.Data;
using System.Text.RegularExpressions;

namespace ConfigurationSoft
{
	/// <summary>
	/// Result of CheckIPAddress(string, string); Invalid is returned for any parse failure before
	/// classification begins.
	/// </summary>
	public enum KindOfIPAddr
	{
		IPv4Network = 0,  // IPv4ネットワークアドレス
		IPv4Global,       // IPv4グローバルアドレス
		IPv4LoopBack,     // IPv4ループバックアドレス
		IPv4BroadCast,    // IPv4ブロードキャストアドレス
		IPv4MultiCast,    // IPv4マルチキャストアドレス
		IPv4ClassE,       // IPv4クラスEアドレス
		IPv6Global,       // IPv6グローバルアドレス
		IPv6LinkLocal,    // IPv6リンクローカルアドレス
		IPv6LoopBack,     // IPv6ループバックアドレス
		IPv6AnyCast,      // IPv6エニーキャストアドレス
		IPv6MultiCast,    // IPv6マルチキャストアドレス
		Invalid,          // IPアドレスではない
	}

	/// <summary>
	/// Parsed ID plus a second number; the parsers in this class put -1 in either field when that
	/// part is missing or out of range.
	/// </summary>
	public struct stIDAndSomeNo
	{
		public	short	ID;
		public short otherNo;
	}

	/// <summary>
	/// Parsed equipment number plus a second number, with -1 marking a missing or out-of-range
	/// part.
	/// </summary>
	public struct stEquipmentAndSomeNo
	{
		public short equipment;
		public short otherNo;
	}

	/// <summary>
	/// ConfigのCommon関数を提供する
	/// </summary>
	public class CommonFunctions
	{
		/// <summary>
		/// IPv4形式のIPアドレスの形式チェック
		/// </summary>
		/// <param name="ipv4Address">IPアドレス</param>
		/// <param name="subnetMask">サブネットマスク</param>
		/// <returns>IPアドレスの区分</returns>
		public KindOfIPAddr CheckIPAddress(string ipv4Address, string subnetMask)
		{
			// Four octets of each quantity, most significant first; NetWork is address AND mask,
			// and Broad holds the host bits of the address (address AND NOT mask), not a broadcast
			// address.
			byte[] IPv4Addr = new byte[4];
			byte[] SubNet   = new byte[4];
			byte[] NetWork  = new byte[4];
			byte[] Broad    = new byte[4];
			int WorkPoint;
			int i,j;

			// Working copies are consumed from the left as each dotted part is cut off.
			string wIPv4Addr     = ipv4Address;        
			string WorkIPv4Addr;
			string wSubnetMask	 = subnetMask; 
			string WorkSubNet;

			// インターネットアドレスのスキャン
			for ( i=0; i<4; i++){
				// The first three parts must end at a dot with at least one character before it,
				// so a leading dot or an empty part such as "10..0.1" returns Invalid; the fourth
				// part is whatever remains, and any further dot in it makes TryParse fail.
				if ( i < 3 ){
					if ((WorkPoint = wIPv4Addr.IndexOf('.')) > 0 ){
						WorkIPv4Addr = wIPv4Addr.Substring(0,WorkPoint);
						wIPv4Addr = wIPv4Addr.Substring(WorkPoint + 1);
					}
					else {
						return KindOfIPAddr.Invalid;
					}
					// サブネットマスクのスキャン
					if ((WorkPoint = wSubnetMask.IndexOf('.')) > 0 ){
						WorkSubNet = wSubnetMask.Substring(0,WorkPoint);
						wSubnetMask = wSubnetMask.Substring(WorkPoint + 1);
					}
					else {
						return KindOfIPAddr.Invalid;
					}
				}
				else {
					WorkIPv4Addr = wIPv4Addr;
					WorkSubNet  = wSubnetMask;
				}

				// インターネットアドレスの数値取り出し
				if (int.TryParse(WorkIPv4Addr, out j))
				{
					if (0 <= j && j <= 255)
					{
						IPv4Addr[i] = (byte)j;
					}
					else
					{
						return KindOfIPAddr.Invalid;
					}
				}
				else
				{
					return KindOfIPAddr.Invalid;
				}

				// サブネットマスクの数値取り出し
				if (int.TryParse(WorkSubNet, out j))
				{
					if (0 <= j && j <= 255)
					{
						SubNet[i] = (byte)j;
					}
					else
					{
						return KindOfIPAddr.Invalid;
					}
				}
				else
				{
					return KindOfIPAddr.Invalid;
				}

				// ネットワークアドレスの計算
				NetWork[i] = (byte)(IPv4Addr[i] & SubNet[i]);

				// ブロードキャストアドレスの計算
				Broad[i] = (byte)(IPv4Addr[i] & ~SubNet[i]);
			}

			// Classification uses the first octet after masking, so the class boundaries 128, 192,
			// 224 and 240 are compared against the network part.
			byte Upper = NetWork[0];

			// ネットワークアドレスの場合
			if (Upper < Convert.ToByte("10000000", 2))		// 10000000と比較
			{
				if ((IPv4Addr[0] == 127) && (IPv4Addr[1] == 0) && (IPv4Addr[2] == 0) && (IPv4Addr[3] == 1))
				{
					return KindOfIPAddr.IPv4LoopBack;
				}
				else if ((Broad[0] == 0x00) && (Broad[1] == 0x00) && (Broad[2] == 0x00) && (Broad[3] == 0x00))
				{
					return KindOfIPAddr.IPv4Network;
				}
				else if ((Broad[0] | SubNet[0]) == 0xFF && (Broad[1] | SubNet[1]) == 0xFF && (Broad[2] | SubNet[2]) == 0xFF && (Broad[3] | SubNet[3]) == 0xFF)
				{
					return KindOfIPAddr.IPv4BroadCast;
				}
				else
				{
					return KindOfIPAddr.IPv4Global;
				}
			}
			else if (Upper < Convert.ToByte("11000000", 2))		// 11000000と比較
			{
				// From 128 to 191 the first octet is not tested, so only bytes 1 to 3 of the host
				// bits decide between network, broadcast and global.
				if ((Broad[1] == 0x00) && (Broad[2] == 0x00) && (Broad[3] == 0x00))
				{
					return KindOfIPAddr.IPv4Network;
				}
				else if ((Broad[1] | SubNet[1]) == 0xFF && (Broad[2] | SubNet[2]) == 0xFF && (Broad[3] | SubNet[3]) == 0xFF)
				{
					return KindOfIPAddr.IPv4BroadCast;
				}
				else
				{
					return KindOfIPAddr.IPv4Global;
				}
			}
			else if (Upper < Convert.ToByte("11100000", 2))		// 11100000と比較
			{
				if ((Broad[2] == 0x00) && (Broad[3] == 0x00))
				{
					return KindOfIPAddr.IPv4Network;
				}
				else if ((Broad[2] | SubNet[2]) == 0xFF && (Broad[3] | SubNet[3]) == 0xFF)
				{
					return KindOfIPAddr.IPv4BroadCast;
				}
				else
				{
					return KindOfIPAddr.IPv4Global;
				}
			}
			else if (Upper < Convert.ToByte("11110000", 2))		// 11110000と比較
			{
				// 224 to 239 is reported as multicast whatever the host bits are.
				return KindOfIPAddr.IPv4MultiCast;
			}
			else
			{
				// At 240 and above only the all-ones address is broadcast; anything else is class
				// E.
				if (IPv4Addr[0] == 0xFF && IPv4Addr[1] == 0xFF && IPv4Addr[2] == 0xFF && IPv4Addr[3] == 0xFF)
				{
					return KindOfIPAddr.IPv4BroadCast;
				}
				else
				{
					return KindOfIPAddr.IPv4ClassE;
				}
			}
		}

		/// <summary>
		/// IPv6形式のIPアドレスの形式チェック
		/// </summary>
		/// <param name="ipv6Address">IPアドレス</param>
		/// <returns>IPアドレスの区分種類</returns>
		public int CheckIPAddress(string ipv6Address)
		{
			return 0;			// 現在は、ダミー
		}

		/// <summary>
		/// サブネットマスクの形式チェック
		/// </summary>
		/// <param name="subnetMask">サブネットマスク</param>
		/// <returns>サブネットマスクが正しい場合は「サブネットマスク」が記入文字列、チェックNGの場合は空文字列</returns>
		public string CheckSubnetMask(string subnetMask)
		{
			byte[] CheckNet = new byte[4];
			int WorkPoint, i, j;
			uint k = 0;
			bool Check = true;

			string wSubnetMask = subnetMask;
			string WorkSubNet;

			// Parses the mask with the same dot rules as CheckIPAddress; any malformed or
			// out-of-range part returns the empty string.
			for (i = 0; i < 4; i++)
			{
				if (i < 3)
				{
					if ((WorkPoint = wSubnetMask.IndexOf('.')) > 0)
					{
						WorkSubNet = wSubnetMask.Substring(0, WorkPoint);
						wSubnetMask = wSubnetMask.Substring(WorkPoint + 1);
					}
					else
					{
						return "";
					}
				}
				else
				{
					WorkSubNet = wSubnetMask;
				}

				// IPアドレスの数値取り出し
				if (int.TryParse(WorkSubNet, out j))
				{
					if (0 <= j && j <= 255)
					{
						CheckNet[i] = (byte)j;
					}
					else
					{
						return "";
					}
				}
				else
				{
					return "";
				}
			}

			for (i = 0; i < 4; i++)
			{
				k = k + ((uint)CheckNet[i] << (8 * (3 - i)));
			}

			for (i = 0; i < 32; i++)
			{
				if (k < 0x80000000)
				{
					Check = false;
				}
				else if (Check == false)
				{
					return "";
				}
				k = k << 1;
			}

			return (CheckNet[0].ToString() + '.' + CheckNet[1].ToString() + '.' + CheckNet[2].ToString() + '.' + CheckNet[3].ToString());
		}

		/// <summary>
		/// 文字列中のワンタッチダイアルコードの桁数取得する
		/// </summary>
		/// <param name="dialCode">ダイアルコード文字列</param>
		/// <returns>ワンタッチダイアル文字列の桁数</returns>
		public int GetDigitsOfOneTouchDialCode(string dialCode)
		{
			int count = 0;
			int i = 0;

			// Counts each character, compared upper-cased, that is a digit, *, # or one of F, H,
			// P, R, T, each as one digit; every other character is skipped, so "12-ab#" counts 3.
			for (i = 0; i < dialCode.Length; )
			{
				string oneCharacter = dialCode.Substring(i, 1).ToUpper();

				switch (oneCharacter)
				{
					case "0":
					case "1":
					case "2":
					case "3":
					case "4":
					case "5":
					case "6":
					case "7":
					case "8":
					case "9":
					case "*":
					case "#":
					case "F":
					case "H":
					case "P":
					case "R":
					case "T":
						count++;
						i++;
						break;
					default:
						i++;
						break;
				}
			}

			return count;
		}

		/// <summary>
		/// ワンタッチダイアル文字列を正しい桁数にする
		/// </summary>
		/// <param name="inputDialCode">正しい桁数に変換したいワンタッチダイアル文字列</param>
		/// <returns>正しい桁数に変換されたワンタッチダイアル文字列</returns>
		public string CorrectOneTouchDialCode(string inputDialCode)
		{
			string returnDialCode = "";								// 変換・取得した桁数を保持するダイアルコード
			string tempDialCode;
			int i = 0;
			int nextCurIndex = 0;

			// Keeps the same characters GetDigitsOfOneTouchDialCode counts, upper-cased, drops the
			// rest, and stops once 32 have been kept, so the result is at most 32 characters.
			while (i < inputDialCode.Length)
			{
				tempDialCode = inputDialCode.Substring(i, 1).ToUpper();

				switch (tempDialCode)
				{
					case "0":
					case "1":
					case "2":
					case "3":
					case "4":
					case "5":
					case "6":
					case "7":
					case "8":
					case "9":
					case "*":
					case "#":
					case "F":
					case "H":
					case "P":
					case "R":
					case "T":
						nextCurIndex++;
						returnDialCode += tempDialCode;
						i++;
						break;
					default:
						i++;
						break;
				}

				// Checked after every character, skipped ones included, so input past the 32nd
				// kept character is never read.
				if (nextCurIndex == 32)
				{
					break;
				}
			}
            
			return returnDialCode;
		}

		/// <summary>
		/// 文字列中のダイアルコードの桁数取得する
		/// </summary>
		/// <param name="dialCode">ダイアルコード文字列</param>
		/// <returns>ダイアルコード文字列の桁数</returns>
		public int GetDigitsOfDialCode(string dialCode)
		{
			int count = 0;
			int i = 0;
			string s2;

			// Digits, *, # and C are one-character digits; D, F, H, L, M, P, R, S, T or U counts
			// only when it and the next character form one of the listed pairs, which counts as
			// one digit and consumes two characters.
			for (i = 0; i < dialCode.Length; )
			{
				string s1 = dialCode.Substring(i, 1).ToUpper();

				switch (s1)
				{
						case "0":
						case "1":
						case "2":
						case "3":
						case "4":
						case "5":
						case "6":
						case "7":
						case "8":
						case "9":
						case "*":
						case "#":
						case "C":
						count++;
						i++;
						continue;
						case "D":
						case "F":
						case "H":
						case "L":
						case "M":
						case "P":
						case "R":
						case "S":
						case "T":
						case "U":
						// A lead letter in the last position cannot start a pair and is skipped.
						if (i+1 >= dialCode.Length)
						{
							i++;
							continue;
						}
						s2 = dialCode.Substring(i, 2).ToUpper();
						switch (s2)
						{
								case "DC":
								case "FN":
								case "HD":
								case "LC":
								case "MN":
								case "PC":
								case "PF":
								case "PN":
								case "PR":
								case "RC":
								case "RD":
								case "SL":
								case "TR":
								case "UC":
								count++;
								i += 2;
								continue;
								// A lead letter without a matching partner is skipped alone and
								// the next character is examined as its own token: "P1" counts 1
								// for the "1", and "PN12" counts 3.
								default:
								i++;
								continue;
						}
						default:
						i++;
						continue;
				}
			}

			return count;
		}
		/// <summary>
		/// ダイアルコード文字列を正しい桁数にする
		/// </summary>
		/// <param name="inputDialCode">正しい桁数に変換したいダイアルコード文字列</param>
		/// <returns>正しい桁数に変換されたダイアルコード文字列</returns>
		public string CorrectDialCode(string inputDialCode)
		{
			string returnDialCode = "";								// 変換・取得した桁数を保持するダイアルコード
			string tempDialCode;
			string tempDialCode1;
			int i = 0;
			int nextCurIndex = 0;

			// Uses the same tokens as GetDigitsOfDialCode and appends each accepted token
			// upper-cased, so "pn12" becomes "PN12".
			while (i < inputDialCode.Length)
			{
				tempDialCode = inputDialCode.Substring(i, 1).ToUpper();
				switch (tempDialCode)
				{
						case "0":
						case "1":
						case "2":
						case "3":
						case "4":
						case "5":
						case "6":
						case "7":
						case "8":
						case "9":
						case "*":
						case "#":
						case "C":
						nextCurIndex++;
						returnDialCode += tempDialCode;
						i++;
						break;
						case "D":
						case "F":
						case "H":
						case "L":
						case "M":
						case "P":
						case "R":
						case "S":
						case "T":
						case "U":
						if (i+1 >= inputDialCode.Length)
						{
							i++;
							break;
						}
						tempDialCode1 = inputDialCode.Substring(i, 2).ToUpper();
						// The inner break only leaves this switch; the break after it then ends
						// the outer case.
						switch (tempDialCode1)
						{
								case "DC":
								case "FN":
								case "HD":
								case "LC":
								case "MN":
								case "PC":
								case "PF":
								case "PN":
								case "PR":
								case "RC":
								case "RD":
								case "SL":
								case "TR":
								case "UC":
								nextCurIndex++;
								returnDialCode += tempDialCode1;
								i += 2;
								break;
								default:
								i++;
								break;
						}
						break;
						default:
						i++;
						break;
				}

				// The limit is 32 tokens, not characters, so with two-letter pairs the result can
				// be up to 64 characters long.
				if (nextCurIndex == 32)
				{
					break;
				}
			}
			return returnDialCode;
		}

		/// <summary>
		/// ワンタッチダイアルコードをダイアルコードに変換
		/// </summary>
		/// <param name="oneTouchDialCode">変換したいワンタッチダイアルコード</param>
		/// <returns>変換されたダイアルコード</returns>
		public string ConvertOneTouchDialToDial(string oneTouchDialCode)
		{
			string dialCode = "";
			int i;

			// Copies every character of the one-touch set (digits, *, #, F, H, P, R, T)
			// upper-cased and drops everything else; unlike CorrectOneTouchDialCode there is no
			// length limit.
			for (i = 0; i < oneTouchDialCode.Length; i++)
			{
				string s1 = oneTouchDialCode.Substring(i, 1).ToUpper();
				switch (s1)
				{
					case "0":
					case "1":
					case "2":
					case "3":
					case "4":
					case "5":
					case "6":
					case "7":
					case "8":
					case "9":
					case "*":
					case "#":
						dialCode += s1;
						break;
					// Each letter maps to the same letter in the dial-code set.
					case "F":
						dialCode += "F";
						break;
					case "H":
						dialCode += "H";
						break;
					case "P":
						dialCode += "P";
						break;
					case "R":
						dialCode += "R";
						break;
					case "T":
						dialCode += "T";
						break;
					default:
						break;
				}
			}

			return dialCode;
		}

		/// <summary>
		/// 文字列中のダイアルコードを正しい桁数にする(Ｅ機種限定仕様)
		/// </summary>
		/// <param name="inputDialCode">正しい桁数に変換したいダイアルコード文字列</param>
		/// <returns>正しい桁数に変換されたダイアルコード文字列</returns>
		public string CorrectEInDialCode(string inputDialCode)
		{
			string returnDialCode = "";								// 変換・取得した桁数を保持するダイアルコード
			string tempDialCode;
			string tempDialCode1;
			int i = 0;
			int nextCurIndex = 0;

			// Stops after 20 accepted tokens, tested before each character is read, so nothing
			// past the 20th token is examined.
			while (i < inputDialCode.Length && nextCurIndex < 20 )
			{
				tempDialCode = inputDialCode.Substring(i, 1).ToUpper();
				switch (tempDialCode)
				{
					case "0":
					case "1":
					case "2":
					case "3":
					case "4":
					case "5":
					case "6":
					case "7":
					case "8":
					case "9":
					case "*":
					case "#":
					case "C":
						nextCurIndex++;
						returnDialCode += tempDialCode;
						i++;
						break;
					// Only FN and PC are accepted pairs here; an N never starts either, so an N
					// not consumed as the second half of FN is dropped, as is an F or P without
					// its partner: "fn1np" gives "FN1".
					case "F":
					case "P":
					case "N":
						if ((i + 1) < inputDialCode.Length)
						{
							tempDialCode1 = inputDialCode.Substring(i, 2).ToUpper();
							switch (tempDialCode1)
							{
								case "FN":
								case "PC":
									nextCurIndex++;
									returnDialCode += tempDialCode1;
									i += 2;
									break;
								default:
									i++;
									break;
							}
						}
						else
						{
							i++;
						}
						break;
					default:
						i++;
						break;
				}
			}

			return returnDialCode;
		}

		/// <summary>
		/// 入力された文字列から装置Noと接続番号を取得する
		/// </summary>
		/// <param name="value">装置Noと接続番号を取得したい文字列("装置No:接続番号"の形式)</param>
		/// <returns>入力された文字列から装置Noと接続番号を抽出したデータ</returns>
		public stEquipmentAndSomeNo GetEquipmentAndNoFromString(string value)
		{
			stEquipmentAndSomeNo val;
			short Equipment = 0;
			short No = 0;

			// Splits at the first colon; without one both fields are -1.
			int SepPosi = value.IndexOf(':');
			if (SepPosi != -1)
			{
				// The part before the colon must parse as a short from 1 to 192, otherwise
				// equipment is -1; "5:3" gives (5, 3) and "200:3" gives (-1, 3).
				if (short.TryParse(value.Substring(0, SepPosi), out Equipment))
				{
					if ((0 < Equipment) && (Equipment <= 192))
					{
						val.equipment = Equipment;
					}
					else
					{
						val.equipment = -1;
					}
				}
				else
				{
					val.equipment = -1;
				}
			}
			else
			{
				val.equipment = -1;
			}
			if (SepPosi != -1)
			{
				// Everything after the first colon is parsed, so "5:3:4" fails here and gives
				// otherNo -1; zero and negative numbers also become -1.
				if (short.TryParse(value.Substring(SepPosi + 1), out No))
				{
					if (0 < No)
					{
						val.otherNo = No;
					}
					else
					{
						val.otherNo = -1;
					}
				}
				else
				{
					val.otherNo = -1;
				}
			}
			else
			{
				val.otherNo = -1;
			}

			return val;
		}

		/// <summary>
		/// 入力された文字列からIDからNoの変換後の装置Noと接続番号を取得する
		/// </summary>
		/// <param name="value">IDからNoの変換後の装置Noと接続番号を取得したい文字列("ID:接続番号"の形式)</param>
		/// <returns>入力された文字列からIDからNoの変換後の装置Noと接続番号を抽出したデータ</returns>
		public stEquipmentAndSomeNo GetEquipmentAndNoFromStringWithID(string value, DataTable EquipmentDataOfDataSet, string systemName)
		{
			stEquipmentAndSomeNo result;
			// The ID part goes through the same 1 to 192 rule, so an invalid ID is -1 and is
			// looked up as id = -1.
			stIDAndSomeNo idAndNo = GetIDAndNoFromString(value);
			// Only system_name is quoted and escaped; the ID is written into the filter as a bare
			// number.
			DataRow[] hit = EquipmentDataOfDataSet.Select("system_name = '" + EscapeFilterValue(systemName) + "' and id = " + idAndNo.ID);
			if (hit.Count() != 0)
			{
				// The first matching row wins; the unboxing cast needs ex_id stored as a 16-bit
				// integer or it throws InvalidCastException.
				result.equipment = (short)hit.ElementAt(0)["ex_id"];
			}
			else
			{
				// With no matching row the ID itself is returned as the equipment number.
				result.equipment = idAndNo.ID;
			}
			result.otherNo = idAndNo.otherNo;
			return result;
		}


		/// <summary>
		/// 入力された文字列からIDと接続番号を取得する
		/// </summary>
		/// <param name="value">IDと接続番号を取得したい文字列("ID:接続番号"の形式)</param>
		/// <returns>入力された文字列からIDと接続番号を抽出したデータ</returns>
		public stIDAndSomeNo GetIDAndNoFromString(string value)
		{
			// Reuses the equipment parser, so the ID must be 1 to 192, and -1 marks a missing or
			// invalid part.
			stEquipmentAndSomeNo equipmentAndNo = GetEquipmentAndNoFromString(value);
			stIDAndSomeNo result;
			result.ID = equipmentAndNo.equipment;
			result.otherNo = equipmentAndNo.otherNo;

			return result;
		}

		/// <summary>
		/// IDから装置Noへの変換
		/// </summary>
		/// <param name="id">装置No取得したいID</param>
		/// <returns>装置No</returns>
		public short IDtoEquipmentNoConverter(short id, DataTable EquipmentDataOfDataSet, string systemName)
		{
			// Delegates to the string overload with the ID as decimal text.
			return this.IDtoEquipmentNoConverter(id.ToString(), EquipmentDataOfDataSet, systemName);
		}

		/// <summary>
		/// IDから装置Noへの変換
		/// </summary>
		/// <param name="id">装置No取得したいID</param>
		/// <returns>装置No</returns>
		public short IDtoEquipmentNoConverter(string id, DataTable EquipmentDataOfDataSet, string systemName)
		{
			// id is inserted unquoted, so it must be text the filter parser reads as a number; the
			// first row's ex_id is returned, or -1 when no row matches.
			DataRow[] hit = EquipmentDataOfDataSet.Select("system_name ='" + EscapeFilterValue(systemName) + "' and id = " + id);
			if (hit.Count() != 0)
			{
				return (short)hit.ElementAt(0)["ex_id"];
			}
			return -1;
		}

		/// <summary>
		/// 装置NoからIDへの変換
		/// </summary>
		/// <param name="exId">ID取得したいEquipNo</param>
		/// <returns>ID</returns>
		public short EquipmentNotoIDConverter(short exId, DataTable EquipmentDataOfDataSet, string systemName)
		{
			return this.EquipmentNotoIDConverter(exId.ToString(), EquipmentDataOfDataSet, systemName);
		}

		/// <summary>
		/// 装置NoからIDへの変換
		/// </summary>
		/// <param name="exId">ID取得したいEquipNo</param>
		/// <returns>ID</returns>
		public short EquipmentNotoIDConverter(string exId, DataTable EquipmentDataOfDataSet, string systemName)
		{
			// Reverse of IDtoEquipmentNoConverter: matches ex_id and returns the first row's id,
			// or -1.
			DataRow[] hit = EquipmentDataOfDataSet.Select("system_name = '" + EscapeFilterValue(systemName) + "' and ex_id = " + exId);
			if (hit.Count() != 0)
			{
				return (short)hit.ElementAt(0)["id"];
			}
			return -1;
		}
		/// <summary>
		/// 駅NoからIDと回線Noへの変換
		/// </summary>
		/// <param name="staNo">ID取得したい駅No</param>
		/// <param name="systemName">システム名</param>
		/// <returns>IDと回線No(ID:回線No)</returns>
		public string StaNoToIDLineNoConverter(int staNo, DataTable StationDataOfDataSet, string systemName)
		{
			// Delegates with the station number as decimal text, which the string overload
			// compares as text.
			return this.StaNoToIDLineNoConverter(staNo.ToString(), StationDataOfDataSet, systemName);
		}

		/// <summary>
		/// 駅NoからIDと回線Noへの変換
		/// </summary>
		/// <param name="staNo">ID取得したい駅No</param>
		/// <param name="systemName">システム名</param>
		/// <returns>IDと回線No(ID:回線No)</returns>
		public string StaNoToIDLineNoConverter(string staNo, DataTable StationDataOfDataSet, string systemName)
		{
			// Selects every row of the system and compares sta_no as text, so staNo must equal its
			// ToString form exactly: "007" does not match 7.
			DataRow[] hit = StationDataOfDataSet.Select("system_name = '" + EscapeFilterValue(systemName) + "'");
			foreach (DataRow dr in hit)
			{
				if (dr["sta_no"].ToString() == staNo)
				{
					// These unboxing casts require id stored as Int16 and line_no as Byte.
					short id = (short)dr["id"];
					byte line_no = (byte)dr["line_no"];
					return id.ToString() + ':' + line_no.ToString();
				}
			}
			return "";
		}

		/// <summary>
		/// IDと回線Noから駅Noへの変換
		/// </summary>
		/// <param name="IDLineNo">駅No取得したいID:回線No</param>
		/// <returns>駅No</returns>
		public int IDLineNoToStaNoConverter(string IDLineNo, DataTable StationDataOfDataSet, string systemName)
		{
			// Parsed with GetIDAndNoFromString, so an ID outside 1 to 192 or a non-positive line
			// number is written as -1 into the filter.
			stIDAndSomeNo val = GetIDAndNoFromString(IDLineNo);
			DataRow[] hit = StationDataOfDataSet.Select("system_name = '" + EscapeFilterValue(systemName) + "' and id = " + val.ID.ToString() + " and line_no = " + val.otherNo.ToString());
			if (hit.Count() != 0)
			{
				// sta_no must be stored as Int32 for this unboxing cast; -1 is returned when
				// nothing matches.
				return (int)hit.ElementAt(0)["sta_no"];
			}
			return -1;
		}

		/// <summary>
		/// DataTableの抽出条件に埋め込む文字列値の引用符をエスケープする
		/// </summary>
		/// <param name="value">埋め込む文字列値</param>
		/// <returns>エスケープされた文字列値</returns>
		private static string EscapeFilterValue(string value)
		{
			// Doubles each single quote so the value stays inside the quoted filter literal, e.g.
			// A'B becomes A''B; null passes through and then concatenates as an empty string.
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// 通話録音パスワードの暗号化
		/// </summary>
		/// <param name="password">暗号化したいパスワード</param>
		/// <param name="key">解除パスワード</param>
		/// <returns>暗号化されたパスワード</returns>
		public string PasswordEncorder(string password, string key)
		{
			int passwordLength = 16;                                 // デフォルト限界値

			// Both inputs are limited to 16 characters; longer ones return null rather than being
			// cut.
			if ((password.Length > passwordLength) || (key.Length > passwordLength))
			{
				return null;
			}

			char[] pCode = new char[passwordLength];                 // 入力パスワード用
			char[] kCode = new char[passwordLength];                 // 解除パスワード用
			// Each output slot below takes one password character from a fixed shuffled position,
			// XORed with one key character and two index constants; applying the same XOR again
			// undoes it, which is what PasswordDecorder does.
			char[] eCode = new char[passwordLength];                 // 暗号化コード
			int[] e = new int[4];                                    // 暗号化コードを2進数で数値化
			int i;

			// パスワード、解除パスワード、暗号化コードの配列格納(入力文字長差異調整)
			for (i = 0; i < passwordLength; i++)
			{
				if (i < password.Length)
				{
					pCode[i] = password[i];
				}
				else
				{
					pCode[i] = '\0';
				}

				if (i < key.Length)
				{
					kCode[i] = key[i];
				}
				else
				{
					kCode[i] = '\0';
				}
			}

			// passwordLength = 16のとき
			eCode[0] = (char)((pCode[11] ^ kCode[2] ^ 11 ^ 2));
			eCode[1] = (char)((pCode[6] ^ kCode[5] ^ 6 ^ 5));
			eCode[2] = (char)((pCode[1] ^ kCode[8] ^ 1 ^ 8));
			eCode[3] = (char)((pCode[12] ^ kCode[15] ^ 12 ^ 15));

			eCode[4] = (char)((pCode[7] ^ kCode[7] ^ 7 ^ 7));
			eCode[5] = (char)((pCode[2] ^ kCode[10] ^ 2 ^ 10));
			eCode[6] = (char)((pCode[13] ^ kCode[13] ^ 13 ^ 13));
			eCode[7] = (char)((pCode[8] ^ kCode[0] ^ 8));

			eCode[8] = (char)((pCode[3] ^ kCode[1] ^ 3 ^ 1));
			eCode[9] = (char)((pCode[14] ^ kCode[4] ^ 14 ^ 4));
			eCode[10] = (char)((pCode[9] ^ kCode[11] ^ 9 ^ 11));
			eCode[11] = (char)((pCode[4] ^ kCode[14] ^ 4 ^ 14));

			eCode[12] = (char)((pCode[15] ^ kCode[3] ^ 15 ^ 3));
			eCode[13] = (char)((pCode[10] ^ kCode[6] ^ 10 ^ 6));
			eCode[14] = (char)((pCode[5] ^ kCode[9] ^ 5 ^ 9));
			// Worked example with an empty key: password "AB" puts 'A' (0x41) here as 0x41 ^ 0 ^
			// 12 = 0x4D.
			eCode[15] = (char)((pCode[0] ^ kCode[12] ^ 12));

			// Packs four output characters per int big-endian, keeping only the low 8 bits of
			// each, so a character above U+00FF loses its upper bits.
			for (i = 0; i < 4; i++)
			{
				e[i] = ((eCode[i * 4] & 0xFF) << 24)
						| ((eCode[i * 4 + 1] & 0xFF) << 16)
						| ((eCode[i * 4 + 2] & 0xFF) << 8)
						| (eCode[i * 4 + 3] & 0xFF);
			}

			// Each int is written with format D10, zero-padded to at least ten decimal digits, and
			// the four pieces are concatenated.
			string retString = String.Format("{0, 10:D10}", e[0]) + String.Format("{0, 10:D10}", e[1])
							 + String.Format("{0, 10:D10}", e[2]) + String.Format("{0, 10:D10}", e[3]);

			return retString;
		}

		/// <summary>
		/// 通話録音パスワードの復号化
		/// </summary>
		/// <param name="password">復号化したい暗号化パスワード</param>
		/// <param name="key">解除パスワード</param>
		/// <returns>復号化されたパスワード</returns>
		public string PasswordDecorder(string password, string key)
		{
			int eCodeLength = 40;									// デフォルト暗号化文字列長
			int passwordLength = 16;								// デフォルト限界値

			// Accepts only text of exactly 40 characters, read as four 10-character decimal
			// fields; the key limit matches the encoder's.
			if ((password.Length != eCodeLength) || (key.Length > passwordLength))
			{
				return null;
			}

			string[] strNumCode = new string[4];
			char[] pCode = new char[passwordLength];
			char[] kCode = new char[passwordLength];
			char[] eCode = new char[passwordLength];
			int[] e = new int[4];

			// 入力文字列から暗号を読込む
			for (int i = 0; i < 4; i++)
			{
				strNumCode[i] = password.Substring(i * 10, 10);		// 暗号1文字列の取り出し
				// Any field that does not parse as an int returns null.
				if (!int.TryParse(strNumCode[i], out e[i]))			// 暗号1が数値化出来ない場合は返却
				{
					return null;
				}
			}

			// passwordLength = 16のとき
			for (int i = 0; i < passwordLength; i++)
			{
				if (i < key.Length)
				{
					kCode[i] = key[i];
				}
				else
				{
					kCode[i] = '\0';
				}
			}

			// Unpacks each int big-endian into four bytes, the reverse of the encoder's packing.
			eCode[0] = (char)((e[0] >> 24) & 0xFF);
			eCode[1] = (char)((e[0] >> 16) & 0xFF);
			eCode[2] = (char)((e[0] >> 8) & 0xFF);
			eCode[3] = (char)(e[0] & 0xFF);
			eCode[4] = (char)((e[1] >> 24) & 0xFF);
			eCode[5] = (char)((e[1] >> 16) & 0xFF);
			eCode[6] = (char)((e[1] >> 8) & 0xFF);
			eCode[7] = (char)(e[1] & 0xFF);
			eCode[8] = (char)((e[2] >> 24) & 0xFF);
			eCode[9] = (char)((e[2] >> 16) & 0xFF);
			eCode[10] = (char)((e[2] >> 8) & 0xFF);
			eCode[11] = (char)(((e[2]) & 0xFF));
			eCode[12] = (char)((e[3] >> 24) & 0xFF);
			eCode[13] = (char)((e[3] >> 16) & 0xFF);
			eCode[14] = (char)((e[3] >> 8) & 0xFF);
			eCode[15] = (char)(e[3] & 0xFF);

			// passwordLength = 16のとき
			pCode[0] = (char)((eCode[15] ^ kCode[12] ^ 12));
			// Each line repeats the encoder's XOR with the same indexes; continuing the example,
			// eCode[15] = 0x4D with key "" gives pCode[0] = 0x4D ^ 0 ^ 12 = 0x41, 'A'.
			pCode[1] = (char)((eCode[2] ^ kCode[8] ^ 1 ^ 8));
			pCode[2] = (char)((eCode[5] ^ kCode[10] ^ 2 ^ 10));
			pCode[3] = (char)((eCode[8] ^ kCode[1] ^ 3 ^ 1));
			pCode[4] = (char)((eCode[11] ^ kCode[14] ^ 4 ^ 14));

			pCode[5] = (char)((eCode[14] ^ kCode[9] ^ 5 ^ 9));
			pCode[6] = (char)((eCode[1] ^ kCode[5] ^ 6 ^ 5));
			pCode[7] = (char)((eCode[4] ^ kCode[7] ^ 7 ^ 7));
			pCode[8] = (char)((eCode[7] ^ kCode[0] ^ 8));
			pCode[9] = (char)((eCode[10] ^ kCode[11] ^ 9 ^ 11));

			pCode[10] = (char)((eCode[13] ^ kCode[6] ^ 10 ^ 6));
			pCode[11] = (char)((eCode[0] ^ kCode[2] ^ 11 ^ 2));
			pCode[12] = (char)((eCode[3] ^ kCode[15] ^ 12 ^ 15));
			pCode[13] = (char)((eCode[6] ^ kCode[13] ^ 13 ^ 13));
			pCode[14] = (char)((eCode[9] ^ kCode[4] ^ 14 ^ 4));

			pCode[15] = (char)((eCode[12] ^ kCode[3] ^ 15 ^ 3));

			string retString = "";
			// Stops at the first '\0', the encoder's padding, so the result has the original
			// length when the password itself holds no '\0'.
			for (int i = 0; i < passwordLength; i++)
			{
				if (pCode[i] == 0)
				{
					break;
				}
				retString += pCode[i];
			}
			return retString;
		}

		/// <summary>
		/// ひらがな文字列であるかどうかを判定する
		/// </summary>
		/// <param name="str">判定対象の文字列</param>
		/// <returns>true:対象の文字列はひらがなのみで構成されている, false:それ以外</returns>
		public bool IsHiragana(string str)
		{
			// Uses the .NET named block IsHiragana with *, so the empty string returns true; a
			// null string makes Regex.IsMatch throw.
			return Regex.IsMatch(str, @"^\p{IsHiragana}*$");
		}

		/// <summary>
		/// カタカナ文字列であるかどうかを判定する
		/// </summary>
		/// <param name="str">判定対象の文字列</param>
		/// <returns>true:対象の文字列はカタカナのみで構成されている, false:それ以外</returns>
		public bool IsKatakana(string str)
		{
			// Only the Katakana block is matched, so half-width katakana (U+FF65 to U+FF9F) fail;
			// the empty string returns true.
			return Regex.IsMatch(str, @"^\p{IsKatakana}*$");
		}

		/// <summary>
		/// 漢字文字列であるかどうかを判定する
		/// </summary>
		/// <param name="str">判定対象の文字列</param>
		/// <returns>true:対象の文字列は漢字のみで構成されている, false:それ以外</returns>
		public bool IsKanji(string str)
		{
			// Only the CJK Unified Ideographs block is matched, so the iteration mark 々 and
			// extension-block ideographs return false; the empty string returns true.
			return Regex.IsMatch(str, @"^\p{IsCJKUnifiedIdeographs}*$");
		}

		/// <summary>
		/// Selects the rule CheckCharacters applies.
		/// </summary>
		public enum Mode
		{
			/// <summary>数字</summary>
			NUMBER,
			/// <summary>文字列</summary>
			STRING,
		}
		/// <summary>
		/// 文字列チェック
		/// </summary>
		/// <param name="value">文字列へ変換する文字</param>
		/// <param name="charMode">文字種</param>
		/// <returns>入力文字等 エラーの場合は""</returns>
		public string CheckCharacters(string value, Mode charMode)
		{
			string returnString = "";
			short number;
			switch (charMode)
			{
				case Mode.NUMBER:
					// Each character must parse on its own as a short, so a sign, space or letter
					// returns the empty string; an empty value also returns empty.
					for (int index = 0; index < value.Length; index++)
					{
						if (!short.TryParse(value.Substring(index, 1), out number))
						{
							return returnString;
						}
					}
					returnString = value;

					break;
				case Mode.STRING:
					// The value is returned unchanged only when it contains none of these nine
					// characters; otherwise the empty string is returned.
					char[] s = { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };
					if (value.IndexOfAny(s) == -1)
					{
						returnString = value;
					}

					break;
				// Any other Mode value passes the input through unchanged.
				default:
					returnString = value;
					break;
			}

			return returnString;
		}

		/// <summary>
		/// CFGファイルからシステム名取得
		/// </summary>
		/// <param name="fileName">CFGファイル名称(フルパス)</param>
		/// <returns>システム名</returns>
		public string GetSystemNameFromCFGFile(string fileName)
		{
			// Stays empty when no line matches.
			string retString = string.Empty;
			// StreamReader throws if the file cannot be opened; the using block disposes it even
			// if ReadLine throws.
			using (StreamReader sr = new StreamReader(fileName))
			{
				if (sr != null)
				{
					string strLine = string.Empty;
					while (sr.Peek() >= 0)
					{
						strLine = sr.ReadLine();
						// The prefix test is case-insensitive and the first matching line wins;
						// Substring(12) skips the 11-character key plus one separator, so
						// "SYSTEM_NAME=ABC" yields "ABC".
						if (strLine.ToUpper().StartsWith("SYSTEM_NAME"))
						{
							// System_Name以下を取得（値の無い行は空）
							retString = strLine.Length > 12 ? strLine.Substring(12) : string.Empty;
							break;
						}
					}
					sr.Close();
				}
			}
			return retString;
		}
	}
}
