using System;
using System.Windows.Forms;
using log4net;

namespace IP_ST2015_Setting_Software
{
    static class Program
    {
        /// <summary>
        /// The program's log; App.config (log4net section) sends it to one plain file.
        /// </summary>
        public static readonly ILog logInfo = LogManager.GetLogger("logInfo");

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            log4net.Config.XmlConfigurator.Configure();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new IP2015STSettingFrm());
        }
    }
}
