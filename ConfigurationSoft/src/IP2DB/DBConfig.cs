/*
 * Loads a .PI8 file into a shared ConfigDataSet, writes the dataset back out as PI8 and IP2 files,
 * and answers lookups about the loaded system. The constructor creates and connects the dataset,
 * then gives it to a DBDataConverter, so both work on the same tables. ReadDataToDB should run
 * before the SystemInfo lookups, because they filter on the SystemName it stores. Until then
 * SystemName is null, so those lookups search for an empty name. Several getters only forward to
 * the converter.
 */
namespace IP2DB
{
    using System;
    using System.Data;
    using ConfigurationSoft;

    public class DBConfig
    {
        /// <summary>
        /// Built on the same ConfigDataSet as DB, so data read from a file fills the tables that
        /// the lookups below query.
        /// </summary>
        public DBDataConverter dataConverter;

        /// <summary>
        /// 시스템명.
        /// </summary>
        public string SystemName { get; set; }

        /// <summary>
        /// DataSet DB.
        /// </summary>
        public ConfigDataSet DB { get; set; }

        public DBConfig()
        {
            DB = new ConfigDataSet();

            // The dataset is connected before the converter receives it.
            DB.ConnectDB();

            dataConverter = new DBDataConverter(DB, null);
        }

        /// <summary>
        /// 현재 읽혀있는 system name을 반환
        /// </summary>
        public string GetSystemname()
        {
            return SystemName;
        }

        /// <summary>
        /// 선택된 .PI8 파일을 DB화 하여 System Name을 반환한다.
        /// </summary>
        public string ReadDataToDB(string filePath)
        {
            // Keeps the name the converter returns, which the SystemInfo lookups filter on.
            SystemName = dataConverter.ReadPI8File(filePath);

            return SystemName;
        }

        /// <summary>
        /// DB화 된 데이터를 ip2 kernal 파일로 변환한다.
        /// </summary>
        /// <param name="filePath">pi8과 ip2 파일이 만들어질 경로</param>
        /// <returns>ip2 파일이 만들어 졌는지 반환</returns>
        public bool MakeDBToConfig(string filePath)
        {
            return dataConverter.MakePI8AndIP2File(filePath);
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted Select filter, so A'B
        /// becomes A''B. A null value becomes an empty string.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        public int GetStaNoDigits()
        {
            int result = 0;

            // Reads only the first matching row. The result stays 0 if no row matches or if the
            // value is DBNull or cannot be converted, because the catch swallows the exception.
            try
            {
                DataRow[] dr = DB.SystemInfo.Select("system_name = '" + EscapeFilterValue(SystemName) + "'");
                foreach(DataRow drs in dr)
                {
                    result = Convert.ToInt32(drs["sta_no_digits"]);
                    break;
                }
            }
            catch
            {

            }

            return result;
        }

        public int GetPagNoDigits()
        {
            int result = 0;

            // Uses the same first-row, zero-on-failure lookup as GetStaNoDigits, but reads
            // pag_no_digits.
            try
            {
                DataRow[] dr = DB.SystemInfo.Select("system_name = '" + EscapeFilterValue(SystemName) + "'");
                foreach (DataRow drs in dr)
                {
                    result = Convert.ToInt32(drs["pag_no_digits"]);
                    break;
                }
            }
            catch
            {

            }

            return result;
        }

        public string GetAudioIn()
        {
            return dataConverter.GetAudioIn();
        }

        public string GetOtherEx()
        {
            return dataConverter.GetOtherEx();
        }

        public string GetStation()
        {
            return dataConverter.GetStation();
        }

        public string GetSystem(int exid)
        {
            return dataConverter.GetSystem(exid);
        }

        public string GetPaging(int exid)
        {
            return dataConverter.GetPaging(exid);
        }

        public string GetSystemPlayPath(Int16 sta_id)
        {
            return dataConverter.GetSystemPlayPath(sta_id);
        }

        public int GetResponseModeInSystemInfo()
        {
            int result = 0;

            // Uses the same pattern to read response_mode.
            try
            {
                DataRow[] dr = DB.SystemInfo.Select("system_name = '" + EscapeFilterValue(SystemName) + "'");
                foreach (DataRow drs in dr)
                {
                    result = Convert.ToInt32(drs["response_mode"]);
                    break;
                }
            }
            catch
            {

            }

            return result;
        }

        public string GetStaidByExid(string exid)
        {
            string stationId = string.Empty;
            // Matches on ex_id and returns the first row's id, or an empty string when no row
            // matches. There is no try/catch here, so an exception from Select reaches the caller.
            DataRow[] dr = DB.Equipment.Select("ex_id = '" + EscapeFilterValue(exid) + "'");
            foreach (DataRow drs in dr)
            {
                stationId = drs["id"].ToString();
                break;
            }

            return stationId;
        }
    }
}
