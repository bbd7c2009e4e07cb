/*
 * Runs a firmware update on a device over HTTP through the base socket class. It posts the file,
 * asks the device to start flashing, and polls while the device answers BUSY. When the device
 * answers OK, it requests a reset and repeats that request while the reply begins with
 * "<!--NG-->". Each step decides what to do from m_receiveString, which the base Get and Post
 * calls fill in.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

namespace N8000
{
    public class FirmwareUpload : MySocket.HTTPSocket
    {
        #region 初期化

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ipaddress">IP地址</param>
        /// <param name="port">端口</param>
        /// <param name="url">路径</param>
        public FirmwareUpload(string ipaddress, int port, string url)
            : base(ipaddress, port, url)
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="ipaddress">IP地址</param>
        /// <param name="port">端口</param>
        /// <param name="url">路径</param>
        public FirmwareUpload(int id, string ipaddress, int port, string url)
            : base(id, ipaddress, port, url)
        {
        }

        #endregion

        /// <summary>
        /// 开始升级固件文件
        /// </summary>
        public void UploadStart()
        {
            try
            {
                //【1】升级固件文件
                //发送http cgi命令
                Post();
                // After the post, the target is switched to the flash start command. That Get's
                // reply decides the next step.
                ChangeTargetURL("prg_upload.cgi?access=APP");
                SetTimeoutTime(1000);
                //发送http cgi命令
                Get();
                
                //【2】开始闪写，如果DSP忙碌的场合，需要一直轮询直到DSP空闲。
                if (m_receiveString == "BUSY")
                {
                    // Makes at most 25 more requests, each one second after the last, and stops
                    // early once the reply is no longer BUSY. Each Get runs on a new thread that
                    // is joined at once, so the caller still blocks for the whole loop.
                    for (int i = 0; (m_receiveString == "BUSY") && i < 25; i++)
                    {
                        System.Threading.Thread.Sleep(1000);
                        Thread t = new Thread(Get);
                        t.Start();
                        t.Join();
                    }
                }

                //【3】重新启动
                if (m_receiveString == "OK")
                {
                    // Reached only on an OK reply. If the device is still BUSY after 25 tries, the
                    // method ends without a reset.
                    System.Threading.Thread.Sleep(1000);
                    ChangeTargetURL("reset.cgi?access=APP");
                    // The i == 0 term makes the first reset request unconditional, because
                    // m_receiveString still holds "OK" at this point. Later requests are sent only
                    // while the reply starts with "<!--NG-->", two seconds apart, up to 30
                    // requests in all.
                    for (int i = 0; i == 0 || ((m_receiveString.StartsWith("<!--NG-->")) && i < 30); i++)
                    {
                        System.Threading.Thread.Sleep(2000);
                        Thread t = new Thread(Get);
                        t.Start();
                        t.Join();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the sequence at its current step and is only logged.
                IP_ST2015_Setting_Software.Program.logInfo.Error(ex);
            }
        }

    }
}
