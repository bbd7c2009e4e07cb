using System;
using System.Windows.Forms;

namespace N8000
{
    public class ConfigFileUpload : MySocket.HTTPSocket
    {
        #region 初期化

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ipaddress">IP地址</param>
        /// <param name="port">端口</param>
        /// <param name="url">路径</param>
        public ConfigFileUpload(string ipaddress, int port, string url)
            : base(ipaddress, port, url)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ipaddress">IP地址</param>
        /// <param name="port">端口</param>
        /// <param name="url">路径</param>
        public ConfigFileUpload(int id, string ipaddress, int port, string url)
            : base(id, ipaddress, port, url)
        {
        }

        #endregion

        /// <summary>
        /// 开始升级配置文件
        /// </summary>
        public void UploadStart()
        {
            try
            {
                //【1】升级配置文件
                //发送http cgi命令
                Post();
                //如果成功
                if (m_receiveString == "OK")
                {
                    // Restarting is requested only after the device answers exactly "OK" to the
                    // upload; any other reply leaves the device unrestarted.
                    ChangeTargetURL("reset.cgi");
                    // The reset request gets a short timeout of one second.
                    SetTimeoutTime(1000);

                    //【2】重新启动
                    //发送http cgi命令
                    Get();
                }
            }
            catch (Exception ex)
            {
                IP_ST2015_Setting_Software.Program.logInfo.Error(ex);
            }
        }
    }
}
