/*
 * Two plain data pairs: one holds the strings currPK and syncPK, the other a sound file's name and
 * path as given.
 */
namespace IP_ST2015_Setting_Software
{
	public class PlayPkRelation
	{
		public string currPK;

		public string syncPK;

		public PlayPkRelation(string currPK, string syncPK)
		{
			this.currPK = currPK;
			this.syncPK = syncPK;
		}
	}
	public class PlaySoundInfo
	{
		public string filename;

		public string filepath;

		public PlaySoundInfo(string name, string path)
		{
			this.filename = name;
			this.filepath = path;
		}
	}
}
