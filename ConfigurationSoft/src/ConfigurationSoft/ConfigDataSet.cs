/*
 * Loads the configuration tables of a SQL Server Express database file into one in-memory DataSet
 * and exposes each table through its own property. The constructor only builds the connection
 * string. ConnectDB must run before the table properties are non-null: it fills every table in the
 * name list, then looks each one up by that same name. After loading, the three play-file tables
 * get generated keys and two parent-child relations, and Clear respects these by emptying the
 * relation table before its parents. If any clear throws, Clear loads from the database instead.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Microsoft.Win32;
using ConfigurationSoft;

namespace ConfigurationSoft
{
    //N-8000-30用設定ソフト
    public class ConfigDataSet
    {
        private string m_strConnectionString;
        /// <summary>
        /// Each entry is both the SQL table that ConnectDB reads and the name the filled DataTable
        /// gets inside DataSet. The properties below fetch their tables by these exact strings, so
        /// a name added here also needs a matching property and lookup; there are 22 names in all.
        /// </summary>
        private string[] m_strTableName = new string[]{  "AF",  "AFExternalCtrl",  "AudioMI",  "AudioTrigger",
                "BlockingGroup",  "BlockingPaging",  "CO",  "Contact",  "Equipment",  "EquipmentPagSetting",
                "Func",  "Paging",  "SamplingAdjust",  "ScanMonitorGroup",  "Station",  "SystemInfo",
                "TimeEvent",  "Transfer",/*IP200M对应 begin*/"StationIP2015ST","PlayFile", "PlayFileList","PlayFileRelation"/*IP200M对应 end*/};  

        /// <summary>
        /// Prefixed to each table name to form a query such as "select * from AF", which reads
        /// every column and every row of that table.
        /// </summary>
        private string m_strSelectHeader = "select * from ";
                 
        public ConfigDataSet()
        {
            this.DataSet = new DataSet();
            string nowdir = AppDomain.CurrentDomain.BaseDirectory;
            // Attaches N8000Config.mdf from the program's base directory to the local SQLEXPRESS
            // instance as a user instance with Windows authentication; Connection Timeout allows
            // 60 seconds for Open.
            this.m_strConnectionString = "Data Source=.\\SQLEXPRESS;AttachDbFilename=\"" + nowdir+ "N8000Config.mdf\";Integrated Security=TRUE;User Instance=TRUE;Connection Timeout=60";
        }
        /// <summary>
        /// Holds every filled table. ConnectDB does nothing while this is null, and because the
        /// setter is public a caller can replace it before loading.
        /// </summary>
        public DataSet DataSet { get; set; }
        /// <summary>
        /// Null until ConnectDB has run; afterwards each property refers to the same DataTable
        /// object held in DataSet.Tables, so edits made through either reach the same rows.
        /// </summary>
        public DataTable AF { get; private set; }
        public DataTable AFExternalCtrl { get; private set; }
        public DataTable AudioMI { get; private set; }
        public DataTable AudioTrigger { get; private set; }
        public DataTable BlockingGroup { get; private set; }
        public DataTable BlockingPaging { get; private set; }
        public DataTable CO { get; private set; }
        public DataTable Contact { get; private set; }
        public DataTable Equipment { get; private set; }
        public DataTable EquipmentPagSetting { get; private set; }
        public DataTable Func { get; private set; }
        public DataTable Paging { get; private set; }
        public DataTable SamplingAdjust { get; private set; }
        public DataTable ScanMonitorGroup { get; private set; }
        public DataTable Station { get; private set; }
        public DataTable SystemInfo { get; private set; }
        public DataTable TimeEvent { get; private set; }
        public DataTable Transfer { get; private set; }
        public DataTable StationIP2015ST { get; private set; }
        public DataTable PlayFile { get; private set; }
        public DataTable PlayFileList { get; private set; }
        public DataTable PlayFileRelation { get; private set; }

        /// <summary>
        /// DBと接続
        /// </summary>
        public void ConnectDB()
        {
            SqlConnection sqlcon = null;
            try
            {                
                // DataSetが無ければ終了
                if (null == DataSet)
                {
                    return;
                }

                // DBオープン
                sqlcon = new SqlConnection(this.m_strConnectionString);
                sqlcon.Open();

                // データ取得
                SqlDataAdapter dam;
                foreach (string name in m_strTableName)
                {
                    // A new adapter for each table shares the one open connection. Fill names the
                    // resulting DataTable after the SQL table and creates it on the first load.
                    dam = new SqlDataAdapter(this.m_strSelectHeader + name, sqlcon);
                    dam.Fill(DataSet, name);
                }

                // DataSetから各テーブルを取得
                AF = DataSet.Tables["AF"];
                AFExternalCtrl = DataSet.Tables["AFExternalCtrl"];
                AudioMI = DataSet.Tables["AudioMI"];
                AudioTrigger = DataSet.Tables["AudioTrigger"];
                BlockingGroup = DataSet.Tables["BlockingGroup"];
                BlockingPaging = DataSet.Tables["BlockingPaging"];
                CO = DataSet.Tables["CO"];
                Contact = DataSet.Tables["Contact"];
                Equipment = DataSet.Tables["Equipment"];
                EquipmentPagSetting = DataSet.Tables["EquipmentPagSetting"];
                Func = DataSet.Tables["Func"];
                Paging = DataSet.Tables["Paging"];
                SamplingAdjust = DataSet.Tables["SamplingAdjust"];
                ScanMonitorGroup = DataSet.Tables["ScanMonitorGroup"];
                Station = DataSet.Tables["Station"];
                SystemInfo = DataSet.Tables["SystemInfo"];
                TimeEvent = DataSet.Tables["TimeEvent"];
                Transfer = DataSet.Tables["Transfer"];
                /*IP200对应 begin*/
                StationIP2015ST = DataSet.Tables["StationIP2015ST"];
                PlayFile = DataSet.Tables["PlayFile"];
                PlayFileList = DataSet.Tables["PlayFileList"];
                PlayFileRelation = DataSet.Tables["PlayFileRelation"];
                // The key columns are configured after Fill, when the loaded schema exists. A row
                // added later in memory then gets a pk counted from seed 1 in steps of 1 without
                // the caller supplying one.
                DataColumn pkPlayFile = PlayFile.Columns["pk"];
                pkPlayFile.AutoIncrement = true;
                pkPlayFile.AutoIncrementSeed = 1;
                pkPlayFile.AutoIncrementStep = 1;
                //这些是物理主键，所以必须设置为自增量列，否则有些对应对象插入不了数据库
                DataColumn pkPlayFileList = PlayFileList.Columns["pk"];
                pkPlayFileList.AutoIncrement = true;
                pkPlayFileList.AutoIncrementSeed = 1;
                pkPlayFileList.AutoIncrementStep = 1;
                DataColumn pkPlayFileRelation = PlayFileRelation.Columns["pk"];
                pkPlayFileRelation.AutoIncrement = true;
                pkPlayFileRelation.AutoIncrementSeed = 1;
                pkPlayFileRelation.AutoIncrementStep = 1;
                //声明PlayFile表的主键
                PlayFile.PrimaryKey = new DataColumn[] { PlayFile.Columns["pk"] };
                //设置关联
                DataSet.Relations.Add(PlayFile.Columns["pk"], PlayFileRelation.Columns["file_pk"]);
                // The DataSet keeps these relations, so calling ConnectDB a second time adds them
                // again and throws.
                DataSet.Relations.Add(PlayFileList.Columns["pk"], PlayFileRelation.Columns["list_pk"]);
                /*IP200对应 end*/
            }
            // A database that cannot be opened or read reaches the caller; the connection is
            // closed either way.
            finally
            {
                if (sqlcon != null)
                {
                    sqlcon.Close();
                }
            }
        }
        #region DB->N8000文件转换部分
        /// <summary>
        /// 清除内存上的全部数据
        /// </summary>
        public void Clear()
        {
            try
            {
                AF.Clear();
                AFExternalCtrl.Clear();
                AudioMI.Clear();
                AudioTrigger.Clear();
                BlockingGroup.Clear();
                BlockingPaging.Clear();
                CO.Clear();
                Contact.Clear();
                Equipment.Clear();
                EquipmentPagSetting.Clear();
                Func.Clear();
                Paging.Clear();
                SamplingAdjust.Clear();
                ScanMonitorGroup.Clear();
                Station.Clear();
                SystemInfo.Clear();
                TimeEvent.Clear();
                Transfer.Clear();
                /*IP200对应 begin*/
                StationIP2015ST.Clear();
                // Relation rows are cleared first, because clearing a parent table while child
                // rows still refer to it throws under the foreign key constraints that ConnectDB
                // added.
                PlayFileRelation.Clear(); 
                PlayFile.Clear();
                PlayFileList.Clear();
                /*IP200对应 end*/ 
            }
            catch
            {
                // If Clear is called before the first load, AF is still null and the first call
                // throws. This load then leaves the tables filled rather than empty.
                ConnectDB();
            }
        }
        public string GetConnectionString()
        {
            // Returns the string built in the constructor, so callers reach the same data source
            // that ConnectDB uses.
            return this.m_strConnectionString;
        }
        #endregion
    }
}
