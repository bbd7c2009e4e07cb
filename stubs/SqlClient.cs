// Stand-in for SQL Server Express, which cannot run here.
// ConfigDataSet.ConnectDB attaches N8000Config.mdf from the program folder and reads each table
// with "select * from NAME". This file, compiled into the library, gives it only the five members
// it calls. Open reads the database's creation script, N8000Config.sql in the same folder as the
// .mdf named by AttachDbFilename, and Fill adds the named table with the columns and .NET types of
// its CREATE TABLE statement. No rows are invented. Because a source type wins over the
// framework's type of the same name (warning CS0436), the library uses these classes.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Data.SqlClient
{
    internal class SqlConnection
    {
        private static readonly Dictionary<string, Type> SqlTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
        {
            { "bit", typeof(bool) },
            { "tinyint", typeof(byte) },
            { "smallint", typeof(short) },
            { "int", typeof(int) },
            { "bigint", typeof(long) },
            { "nvarchar", typeof(string) },
            { "varchar", typeof(string) },
            { "nchar", typeof(string) },
            { "char", typeof(string) },
        };

        private readonly string scriptPath;

        public SqlConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            scriptPath = Path.ChangeExtension((string)builder["AttachDbFilename"], ".sql");
            // ConfigDataSet appends the file name to AppDomain.BaseDirectory, which under the test
            // host on Mono has no trailing separator ("…/debugN8000Config.mdf"): put it back.
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            if (!File.Exists(scriptPath) && scriptPath.StartsWith(baseDir, StringComparison.Ordinal))
                scriptPath = Path.Combine(baseDir, scriptPath.Substring(baseDir.Length));
        }

        /// <summary>Table name to its columns (name and .NET type), in script order; set by Open.</summary>
        internal Dictionary<string, List<KeyValuePair<string, Type>>> Tables { get; private set; }

        public void Open()
        {
            Tables = new Dictionary<string, List<KeyValuePair<string, Type>>>(StringComparer.OrdinalIgnoreCase);
            string script = File.ReadAllText(scriptPath);
            foreach (Match table in Regex.Matches(script, @"CREATE\s+TABLE\s+(?:\[?dbo\]?\.)?\[?(\w+)\]?\s*\((.*?)\n\s*\)", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                List<KeyValuePair<string, Type>> columns = new List<KeyValuePair<string, Type>>();
                foreach (Match column in Regex.Matches(table.Groups[2].Value, @"^\s*\[?(\w+)\]?\s+(\w+)", RegexOptions.Multiline))
                {
                    columns.Add(new KeyValuePair<string, Type>(column.Groups[1].Value, SqlTypes[column.Groups[2].Value]));
                }
                Tables[table.Groups[1].Value] = columns;
            }
        }

        /// <summary>Lets go of what Open read.</summary>
        public void Close()
        {
            Tables = null;
        }
    }

    internal class SqlDataAdapter
    {
        private readonly string tableName;
        private readonly SqlConnection connection;

        public SqlDataAdapter(string selectCommandText, SqlConnection selectConnection)
        {
            tableName = Regex.Match(selectCommandText, @"\bfrom\s+\[?(\w+)\]?", RegexOptions.IgnoreCase).Groups[1].Value;
            connection = selectConnection;
        }

        /// <summary>Adds the table (or the columns it lacks) to the DataSet; returns the rows added, always 0.</summary>
        public int Fill(DataSet dataSet, string srcTable)
        {
            List<KeyValuePair<string, Type>> columns = connection.Tables[tableName];
            DataTable table = dataSet.Tables.Contains(srcTable) ? dataSet.Tables[srcTable] : dataSet.Tables.Add(srcTable);
            foreach (KeyValuePair<string, Type> column in columns)
            {
                if (!table.Columns.Contains(column.Key))
                {
                    table.Columns.Add(column.Key, column.Value);
                }
            }
            return 0;
        }
    }
}
