using ConfigurationSoft;

namespace IP_ST2015_Setting_Software
{
    /// <summary>
    /// The program's one settings database and the sound file sizes the device transfers.
    /// </summary>
    public static class dllIP2DB
    {
        public static IP2DB.DBConfig ip2 = new IP2DB.DBConfig();

        public static readonly int MP3HeaderSize = (int)DBDataConverter.MP3HeaderSize;

        /// <summary>
        /// Largest sound file the program sends or receives: 10 MB.
        /// </summary>
        public static readonly int MP3MaxFileSize = 10 * 1024 * 1024;
    }
}
