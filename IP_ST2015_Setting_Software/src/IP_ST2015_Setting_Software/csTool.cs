using System;

namespace IP_ST2015_Setting_Software
{
    public static class csTool
    {
        /// <summary>
        /// The name as the device stores it (same encoding as the play-list text).
        /// </summary>
        public static string ChnToHex(string val)
        {
            return dllIP2DB.ip2.dataConverter.ChnToHex(val);
        }

        /// <summary>
        /// Elapsed time since start, appended to an upload log line, e.g. " (1.25 s)".
        /// </summary>
        public static string DateDiff(DateTime start)
        {
            return " (" + (DateTime.Now - start).TotalSeconds.ToString("0.00") + " s)";
        }
    }
}
