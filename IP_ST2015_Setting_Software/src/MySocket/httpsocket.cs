/*
 * Wraps HttpWebRequest for one device endpoint. The constructors build a full URL from host, port
 * and path; setters store credentials, timeout and POST fields; and Get, GetMP3, Post and PostTime
 * each send one request and leave the outcome in fields read back through the getters. On a
 * WebException each request method records the HTTP status name and description, or an empty code
 * and the exception message when no response came back. Callers therefore read GetStatusCode and
 * GetDescription after the call. Settings and results persist on the instance across calls, so
 * setters must run before the request they are meant to affect.
 */
using System;
using System.Text;
using System.Net;
using System.IO;
using System.Windows.Forms;
using IP_ST2015_Setting_Software;

namespace MySocket
{
    public class HTTPSocket
    {
        #region インスタンス変数

        private int m_id;  //ID番号
        private int m_timeout; //timeout時間(ms)
        private int m_port; // ポート番号
        private string m_ipaddress; //IPアドレス
        private string m_url; // URL
        /// <summary>
        /// The full request URL built by PutAddress and used by every request method.
        /// </summary>
        private string m_address; // IPアドレス:ポート/URL
        private string m_userName; // 认证名
        private string m_password; // 认证密码       
        /// <summary>
        /// Each row is a form field: element 0 is the field name and the rest are values; a "file"
        /// row holds a file path in element 1.
        /// </summary>
        private string[][] m_postParam; // Post内容 
        /// <summary>
        /// When not null, replaces reading the file named in a "file" row.
        /// </summary>
        private byte[] m_postDataBuf; // Postファイルバッファ
        private bool m_authOnOff; // 認証したかどうか
        protected string m_receiveString; // Get/Post接收到的内容
        /// <summary>
        /// Filled only by a complete GetMP3; it stays null on a new instance because Initialization
        /// does not set it.
        /// </summary>
        protected byte[] m_receiveBytes;  // Get/Post接收到的内容(MP3)
        private string m_statusCode; // Get/Post接收到的HTTPステータスコード
        private string m_description; // Get/Post接收到的HTTPステータスコード描　-状态码详细  
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ipaddress">IPアドレス</param>
        /// <param name="port">ポート番号</param>
        /// <param name="url">URL</param>
        public HTTPSocket(string ipaddress, int port, string url)
        {
            //Initialize
            Initialization();
            // Runs after Initialization, so the given port replaces the default 80.
            PutAddress(ipaddress, port, url);
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">機器番号</param>
        /// <param name="ipaddress">IPアドレス</param>
        /// <param name="port">ポート番号</param>
        /// <param name="url">URL</param>
        public HTTPSocket(int id, string ipaddress, int port, string url)
        {
            // Initialization resets m_id to 0, so the id must be assigned after it.
            Initialization();
            m_id = id;
            PutAddress(ipaddress, port, url);
        }
        #endregion

        #region インスタンス変数初期化
        /// <summary>
        /// インスタンス変数初期化
        /// </summary>
        private void Initialization()
        {
            m_id = 0;
            m_timeout = 0;
            m_port = 80;
            m_ipaddress = string.Empty;
            m_url = string.Empty;
            m_address = string.Empty;
            m_userName = string.Empty;
            m_password = string.Empty;
            m_receiveString = string.Empty;
            m_authOnOff = false;
            m_postDataBuf = null;
            m_statusCode = string.Empty;
            m_description = string.Empty;
        }
        #endregion

        #region metthod
        /// <summary>
        /// アドレス格納
        /// </summary>
        /// <param name="address">アドレス</param>
        private void PutAddress(string address)
        {
            if (address.ToLower().StartsWith("http://"))
            {
                m_address = address;
            }
            else
            {
                m_address = "http://" + address; // httpをつける
            }
            if (m_address.EndsWith("/"))
            {
                // Only one trailing slash is removed.
                m_address = m_address.Substring(0, m_address.Length - 1);// '/'を削除
            }
            // Kept so that ChangeTargetURL can rebuild the URL from the host without the old path.
            m_ipaddress = m_address;
        }

        /// <summary>
        /// アドレス格納
        /// </summary>
        /// <param name="ipaddress">IPアドレス</param>
        /// <param name="port">ポート番号</param>
        /// <param name="url">URL</param>
        private void PutAddress(string ipaddress, int port, string url)
        {
            PutAddress(ipaddress); // IPアドレスを設定
            m_port = port;
            m_url = url;
            m_address = m_address + ":" + m_port.ToString() + "/" + m_url;
        }

        /// <summary>
        /// 機器番号取得
        /// </summary>
        /// <returns>id</returns>
        public int GetID()
        {
            return m_id;
        }
        
        /// <summary>
        /// Get結果取得
        /// </summary>
        /// <returns>result strings</returns>
		public string GetReceiveData()
        {
            return m_receiveString;
        }

        /// <summary>
        /// Get結果取得(MP3)
        /// </summary>
        /// <returns>result buffers</returns>
        public byte[] GetReceiveMP3Data()
        {
            return m_receiveBytes;
        }

        /// <summary>
        /// Get/Post接收ステータスコード取得
        /// </summary>
        /// <returns>statusCode</returns>
        public string GetStatusCode()
        {
            return m_statusCode;
        }

        /// <summary>
        /// Get/Post接收ステータス詳細取得
        /// </summary>
        /// <returns>description</returns>
        public string GetDescription()
        {
            return m_description;
        }
        
        /// <summary>
        /// URL変更
        /// </summary>
        /// <param name="url">URL</param>
		public void ChangeTargetURL(string url)
        {
            m_url = url;
            PutAddress(m_ipaddress, m_port, m_url);
        }

        /// <summary>
        /// 認証設定onoff
        /// </summary>
        /// <param name="onoff">オンオフ切替</param>
        public void SetAuthentication(bool onoff)
        {
            // Credentials are attached to requests only while this flag is true; turning it off
            // keeps the stored name and password for later use.
            m_authOnOff = onoff;
        }

        /// <summary>
        /// 認証設定
        /// </summary>
        /// <param name="onoff">オンオフ切替</param>
        /// <param name="username">ユーザー名</param>
        /// <param name="password">パスワード</param>
        public void SetAuthentication(bool onoff, string username, string password)
        {
            try
            {
                m_userName = username;
                m_password = password;
                SetAuthentication(onoff);
            }
            catch (System.Exception e)
            {
                Program.logInfo.Error(e);
            }
        }

        /// <summary>
        /// Get/Postタイムアウト時間設定
        /// </summary>
        /// <param name="timeout">タイムアウト時間</param>
        public void SetTimeoutTime(int timeout)
        {
            try
            {
                if (timeout < 0)
                {
                    // A negative value is stored as 0, which the request methods treat as leaving
                    // the library's default timeout in place.
                    m_timeout = 0;
                }
                else
                {
                    m_timeout = timeout;
                }
            }
            catch (System.Exception e)
            {
                Program.logInfo.Error(e);
            }
        }

        /// <summary>
		/// Postパラメータ設定
		/// </summary>
        /// <param name="array">Post</param>
        public void SetPostParam(string[][] array)
        {
            try
            {
                if (m_postParam != null)
                {
                    m_postParam.Initialize();
                }
                // Dropping the buffer makes a later Post read the "file" field from the disk path
                // in the parameter rows.
                m_postDataBuf = null;
                m_postParam = array;
            }
            catch (System.Exception e)
            {
                Program.logInfo.Error(e);
            }
        }

        /// <summary>
		/// Postパラメータ設定
		/// </summary>
        /// <param name="array">Post</param>
        /// <param name="data">Post data buffer</param>
        public void SetPostParam(string[][] array, byte[] data)
        {
            try
            {
                if (m_postParam != null)
                {
                    m_postParam.Initialize();
                }
                // Post sends this buffer as the "file" content instead of opening the path.
                m_postDataBuf = data;
                m_postParam = array;
            }
            catch (System.Exception e)
            {
                Program.logInfo.Error(e);
            }
        }

        /// <summary>
        /// Get処理
        /// </summary>
        public void Get()
        {
            try
            {
                //Request setting
                WebRequest request = HttpWebRequest.Create(m_address);

                //认证
                if (m_authOnOff == true)
                {
                    // Only user name and password are supplied; the server's challenge decides the
                    // scheme used.
                    request.Credentials = new NetworkCredential(m_userName, m_password);
                }
                
                // 超时
                if (m_timeout > 0)
                {
                    request.Timeout = m_timeout;
                }

                // Response
                WebResponse response = request.GetResponse();
                HttpWebResponse httpWebResponse = (HttpWebResponse)response;
                // Stores the enum name of the status (for example "OK"), not the numeric code.
                m_statusCode = httpWebResponse.StatusCode.ToString();
                if (httpWebResponse.StatusDescription != null)
                {
                    m_description = httpWebResponse.StatusDescription.ToString();
                }
                
                // Response data
                Stream stream = response.GetResponseStream();
                // The body is decoded as Shift_JIS here, while Post and PostTime read with the
                // StreamReader default of UTF-8.
                StreamReader strread = new StreamReader(stream, Encoding.GetEncoding("Shift_JIS"));
                m_receiveString = strread.ReadToEnd();

                // Close instance 
                strread.Close();
                stream.Close();
            }
            catch (WebException e)
            {
                // ProtocolError means the server answered with an error status and e.Response
                // holds that answer. Other statuses, such as a timeout or a refused connection,
                // carry no usable response.
                if ( e.Status == WebExceptionStatus.ProtocolError )
                {
                    HttpWebResponse httpWebResponse = (HttpWebResponse)e.Response;
                    m_statusCode = httpWebResponse.StatusCode.ToString();
                    if( httpWebResponse.StatusDescription !=null )
                    {
                        m_description = httpWebResponse.StatusDescription.ToString();
                    }
                }
                else
                {
                    // An empty code tells callers that no HTTP answer arrived; the description
                    // holds the exception text.
                    m_statusCode = string.Empty;
                    m_description = e.Message;
                }
                Program.logInfo.Error(e);
            }
        }

        /// <summary>
        /// Get処理
        /// </summary>
        public void GetMP3()
        {
            try
            {
                //Request setting
                WebRequest request = HttpWebRequest.Create(m_address);

                //认证
                if (m_authOnOff == true)
                {
                    request.Credentials = new NetworkCredential(m_userName, m_password);
                }

                // 超时
                if (m_timeout > 0)
                {
                    request.Timeout = m_timeout;
                }

                // Response
                WebResponse response = request.GetResponse();
                HttpWebResponse httpWebResponse = (HttpWebResponse)response;
                m_statusCode = httpWebResponse.StatusCode.ToString();
                if (httpWebResponse.StatusDescription != null)
                {
                    m_description = httpWebResponse.StatusDescription.ToString();
                }

                // Response data
                UInt32 mp3Size = 0;
                // One buffer holds the header followed by the audio data, so the final result can
                // be copied out in a single piece.
                Byte[] buf = new byte[dllIP2DB.MP3MaxFileSize];
                Stream stream = response.GetResponseStream();
                BinaryReader reader = new BinaryReader(stream);
                byte[] result;
                int offset = 0;

                #region Mp3 Header読み込み
                // The header is read first because it holds the size of the audio data that
                // follows.
                result = reader.ReadBytes(dllIP2DB.MP3HeaderSize);
                // Mp3ヘッダまでのデータであれば
                if (result.Length == dllIP2DB.MP3HeaderSize)
                {
                    System.Array.Copy(result, 0, buf, 0, result.Length);
                }
                else
                {
                    // 指定した大きさのデータになるまで読み込む
                    while(result.Length > 0 && result.Length+offset < dllIP2DB.MP3HeaderSize)
                    {
                        System.Array.Copy(result, 0, buf, offset, result.Length);
                        offset += result.Length;
                        result = reader.ReadBytes(dllIP2DB.MP3HeaderSize- offset);
                    }
                    System.Array.Copy(result, 0, buf, offset, result.Length);
                }
                ConfigurationSoft.Mp3FileHeader mp3Header = new ConfigurationSoft.Mp3FileHeader();
                // The header is parsed from the buffer even when it may be incomplete; the check
                // below decides whether it is used.
                mp3Header.SetHeader(buf);
                mp3Size = mp3Header.size;
                // ヘッダが途中で切れた場合、ヘッダのサイズがバッファに収まらない場合は読み込まない
                if (offset + result.Length < dllIP2DB.MP3HeaderSize || mp3Size > (UInt32)(buf.Length - dllIP2DB.MP3HeaderSize))
                {
                    // Two rejections share this branch. The first is a short header, where the
                    // bytes read (offset plus the last read) are fewer than the header size. The
                    // second is a declared size that will not fit after the header; for example,
                    // with a 1000-byte buffer and a 10-byte header, any size above 990 is refused.
                    // m_receiveBytes keeps its previous value in both cases.
                    m_statusCode = string.Empty;
                    m_description = "Invalid MP3 data size";
                    Program.logInfo.Error(m_description);
                    reader.Close();
                    stream.Close();
                    return;
                }
                #endregion

                #region MP3Data読み込み
                offset = 0;
                // The int cast cannot overflow, because the check above bounds mp3Size by the
                // buffer length.
                result = reader.ReadBytes((int)mp3Size);
                // Mp3データサイズ分のデータであれば
                if (result.Length == mp3Size)
                {
                    System.Array.Copy(result, 0, buf, dllIP2DB.MP3HeaderSize, result.Length);
                }
                else
                {
                    // 指定した大きさのデータになるまで読み込む
                    while (result.Length > 0 && result.Length + offset < mp3Size)
                    {
                        // Data is written just after the header area, shifted by the bytes already
                        // received.
                        System.Array.Copy(result, 0, buf, dllIP2DB.MP3HeaderSize + offset, result.Length);
                        offset += result.Length;
                        result = reader.ReadBytes((int)mp3Size - offset);
                    }
                    System.Array.Copy(result, 0, buf, dllIP2DB.MP3HeaderSize + offset, result.Length);
                }
                // データが途中で切れた場合は受信データにしない
                if (offset + result.Length < mp3Size)
                {
                    // A payload that ends before the declared size is discarded, and
                    // m_receiveBytes keeps its previous value.
                    m_statusCode = string.Empty;
                    m_description = "Incomplete MP3 data";
                    Program.logInfo.Error(m_description);
                    reader.Close();
                    stream.Close();
                    return;
                }
                #endregion
                // The result is exactly header plus declared data; any bytes the server sends
                // beyond that are not read.
                m_receiveBytes = new byte[dllIP2DB.MP3HeaderSize + mp3Size];
                System.Array.Copy(buf, 0, m_receiveBytes, 0, m_receiveBytes.Length);

                // Close instance 
                reader.Close();
                stream.Close();
            }
            catch (WebException e)
            {
                if (e.Status == WebExceptionStatus.ProtocolError)
                {
                    HttpWebResponse httpWebResponse = (HttpWebResponse)e.Response;
                    m_statusCode = httpWebResponse.StatusCode.ToString();
                    if (httpWebResponse.StatusDescription != null)
                    {
                        m_description = httpWebResponse.StatusDescription.ToString();
                    }
                }
                else
                {
                    m_statusCode = string.Empty;
                    m_description = e.Message;
                }
                Program.logInfo.Error(e);
            }
            catch (Exception e)
            {
                // For non-web failures only the log records the error; status and description keep
                // their earlier values.
                Program.logInfo.Error(e);
            }
        }
        
        /// <summary>
        /// POST処理
        /// </summary>
        public void Post()
        {
            // An empty field list sends nothing and leaves every result field unchanged.
            if (m_postParam.Length == 0)
            {
                return;
            }

            // The boundary is the tick count as a decimal string, so it changes from call to call.
            String boundary = System.Environment.TickCount.ToString();

            Stream stream = null;
            StreamReader strread = null;
            WebResponse response = null;
            HttpWebResponse httpWebResponse = null;

            try
            {
                //Request setting
                WebRequest request = HttpWebRequest.Create(m_address) as HttpWebRequest;
                ((HttpWebRequest)request).KeepAlive = false;

                //认证
                if (m_authOnOff == true)
                {
                    ((HttpWebRequest)request).Credentials = new NetworkCredential(m_userName, m_password);
                }

                // 超时
                if (m_timeout > 0)
                {
                    request.Timeout = m_timeout;
                }

                String param = String.Empty;
                MemoryStream memstream = new MemoryStream();

                // The whole body is assembled in memory first and then written to the request
                // stream.
                request.Method = "POST";
                request.ContentType = "multipart/form-data; boundary=" + boundary;

                // The opening boundary is written once; each part below ends with the next
                // boundary line.
                param = "--" + boundary + "\r\n";
                byte[] buffParam = Encoding.UTF8.GetBytes(param);
                memstream.Write(buffParam, 0, buffParam.Length);
                // Make POST data buffers
                for (int iCnt = 0; iCnt < m_postParam.Length; iCnt++)
                {
                    String fieldName = m_postParam[iCnt][0];

                    if (fieldName == "file")
                    {
                        // A "file" row with more than two elements produces no part at all.
                        if (m_postParam[iCnt].Length <= 2)
                        {
                            param = "Content-Disposition: form-data; name=\"" + fieldName + "\"\r\n\r\n";

                            buffParam = Encoding.UTF8.GetBytes(param);
                            memstream.Write(buffParam, 0, buffParam.Length);

                            // A buffer set through SetPostParam takes priority over the path in
                            // the row.
                            if (m_postDataBuf != null)
                            {
                                memstream.Write(m_postDataBuf, 0, m_postDataBuf.Length);
                            }
                            else
                            {
                                // File
                                FileStream fileStream = new FileStream(m_postParam[iCnt][1], FileMode.Open, FileAccess.Read);
                                // The file is copied 4096 bytes at a time until Read returns 0 at
                                // end of file.
                                byte[] buff = new byte[4096];
                                int readSize = 0;

                                while (true)
                                {
                                    readSize = fileStream.Read(buff, 0, buff.Length);
                                    if (readSize == 0)
                                    {
                                        break;
                                    }
                                    memstream.Write(buff, 0, readSize);
                                }
                                fileStream.Close();
                            }

                            param = "--" + boundary + "\r\n";
                            buffParam = Encoding.UTF8.GetBytes(param);
                            memstream.Write(buffParam, 0, buffParam.Length);
                        }
                    }
                    else
                    {
                        // Every value is written on its own line. For example, the row
                        // {"mode","1","2"} becomes the header, a blank line, "1\r\n2\r\n", then
                        // the boundary line.
                        param = "Content-Disposition: form-data; name=\"" + fieldName + "\"\r\n\r\n";
                        for (int i = 1; i < m_postParam[iCnt].Length; i++)
                        {
                            param = param + m_postParam[iCnt][i] + "\r\n";
                        }
                        param = param + "--" + boundary + "\r\n";
                        buffParam = Encoding.UTF8.GetBytes(param);
                        memstream.Write(buffParam, 0, buffParam.Length);
                    }
                }
                // End POST data buffer
                buffParam = null;
                buffParam = new byte[memstream.Length];
                memstream.Seek(0, SeekOrigin.Begin);
                // Copies the assembled body into one array for the chunked write.
                memstream.Read(buffParam, 0, (int)memstream.Length);
                Stream wstream = request.GetRequestStream();
                int CHUNK_SIZE = 512;
                // The body is written in 512-byte pieces. For example, 1300 bytes gives 2 full
                // chunks (1024 bytes) plus a remainder of 276.
                int fullChunkCount = buffParam.Length / CHUNK_SIZE;
                int remainderLength = buffParam.Length % CHUNK_SIZE;
                int offset = 0;
                for (int i = 0; i < fullChunkCount; i++)
                {
                    wstream.Write(buffParam, offset, CHUNK_SIZE);
                    offset = offset + CHUNK_SIZE;
                }

                if (remainderLength > 0)
                {
                    wstream.Write(buffParam, offset, remainderLength);
                }

                wstream.Flush();

                memstream.Close();
                wstream.Close();
    
                // Response 
                response = request.GetResponse();
                httpWebResponse = (HttpWebResponse)response;
                // Stores the status name from the device's answer; the body is read next.
                m_statusCode = httpWebResponse.StatusCode.ToString();
                if (httpWebResponse.StatusDescription != null)
                {
                    m_description = httpWebResponse.StatusDescription.ToString();
                }

                // Response data
                stream = response.GetResponseStream();
                // Unlike Get, the reply is decoded with the StreamReader default encoding, UTF-8.
                strread = new StreamReader(stream);
                m_receiveString = strread.ReadToEnd();

                // Close instance
                httpWebResponse.Close();
                response.Close();
                strread.Close();
                stream.Close();
            }
            catch (WebException e)
            {
                // A failed post never leaves an earlier body in place: a refusal by the device
                // (401 and the like) leaves the text empty, as the callers test before they retry
                // with other credentials; a failure with no answer puts this marker in it.
                m_receiveString = e.Status == WebExceptionStatus.ProtocolError ? string.Empty : "ERROR-TRYCATCH";
                if (e.Status == WebExceptionStatus.ProtocolError)
                {
                    httpWebResponse = (HttpWebResponse)e.Response;
                    m_statusCode = httpWebResponse.StatusCode.ToString();
                    if (httpWebResponse.StatusDescription != null)
                    {
                        m_description = httpWebResponse.StatusDescription.ToString();
                    }
                }
                else
                {
                    m_statusCode = string.Empty;
                    m_description = e.Message;
                }

                // Close instance
                if (httpWebResponse != null)
                {
                    // Each object is closed only if it was created before the failure, hence the
                    // null checks.
                    httpWebResponse.Close();
                }
                if (response != null)
                {
                    response.Close();
                }
                if (strread != null)
                {
                    strread.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
            }
            catch (Exception e)
            {
                // Failures outside the HTTP exchange, such as a missing upload file, are shown to
                // the user and logged; status, description and received text are not changed.
                MessageBox.Show(e.Message);
                Program.logInfo.Error(e);

                // Close instance
                if (httpWebResponse != null)
                {
                    httpWebResponse.Close();
                }
                if (response != null)
                {
                    response.Close();
                }
                if (strread != null)
                {
                    strread.Close();
                }
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// POST処理
        /// </summary>
        public void PostTime()
        {
            try
            {
                //Request setting
                WebRequest request = (HttpWebRequest)WebRequest.Create(m_address);

                //认证
                if (m_authOnOff == true)
                {
                    ((HttpWebRequest)request).Credentials = new NetworkCredential(m_userName, m_password);
                }

                // 超时
                if (m_timeout > 0)
                {
                    request.Timeout = m_timeout;
                }

                string param = String.Empty;

                MemoryStream mem_s = new MemoryStream();
                {
                    request.Method = "POST";
                    // The fields go as one urlencoded string, and ContentLength is set before the
                    // stream is opened.
                    request.ContentType = "application/x-www-form-urlencoded";

                    DateTime dt = DateTime.Now;

                    int month;
                    // Parsing the two-digit month picks the English abbreviation below; for
                    // example "03" becomes "Mar".
                    if (int.TryParse(dt.ToString("MM"), out month))
                    {
                        param = "t_yy=";

                        switch (month)
                        {
                            case 1:
                                param += "Jan"; break;
                            case 2:
                                param += "Feb"; break;
                            case 3:
                                param += "Mar"; break;
                            case 4:
                                param += "Apr"; break;
                            case 5:
                                param += "May"; break;
                            case 6:
                                param += "Jun"; break;
                            case 7:
                                param += "Jul"; break;
                            case 8:
                                param += "Aug"; break;
                            case 9:
                                param += "Sep"; break;
                            case 10:
                                param += "Oct"; break;
                            case 11:
                                param += "Nov"; break;
                            case 12:
                                param += "Dec"; break;
                        }
                        // The invariant culture makes the "/" separators literal slashes, giving
                        // for example "Mar/07/yyyy&". The hour and minute below use the current
                        // culture.
                        param += dt.ToString("/dd/yyyy&", System.Globalization.CultureInfo.InvariantCulture);
                        param = param + "t_hh=" + dt.ToString("HH&");
                        // Result shape: "t_yy=Mon/dd/yyyy&t_hh=HH&t_mm=mm"; at 09:05 the time part
                        // reads "t_hh=09&t_mm=05".
                        param = param + "t_mm=" + dt.ToString("mm");
                    }
                    else
                    {
                        mem_s.Close();
                        return;
                    }

                    byte[] buffParam = Encoding.UTF8.GetBytes(param);
                    mem_s.Write(buffParam, 0, buffParam.Length);
                    // End POST data buffer
                    buffParam = null;
                    buffParam = new byte[mem_s.Length];
                    mem_s.Seek(0, SeekOrigin.Begin);
                    mem_s.Read(buffParam, 0, (int)mem_s.Length);
                    // The body length is declared here, while Post writes its body without setting
                    // it.
                    request.ContentLength = buffParam.Length;
                    Stream wstream = request.GetRequestStream();

                    //Write header
                    wstream.Write(buffParam, 0, buffParam.Length);

                    mem_s.Close();
                    wstream.Close();

                }// End POST data

                // Response 
                WebResponse response = request.GetResponse();
                HttpWebResponse httpWebResponse = (HttpWebResponse)response;
                // On success, status and description come from the device's answer and the body
                // goes to m_receiveString.
                m_statusCode = httpWebResponse.StatusCode.ToString();
                if (httpWebResponse.StatusDescription != null)
                {
                    m_description = httpWebResponse.StatusDescription.ToString();
                }

                // Response data
                Stream stream = response.GetResponseStream();
                StreamReader strread = new StreamReader(stream);
                m_receiveString = strread.ReadToEnd();

                // Close instance
                httpWebResponse.Close();
                response.Close();
                strread.Close();
                stream.Close();
            }
            catch (WebException e)
            {
                if (e.Status == WebExceptionStatus.ProtocolError)
                {
                    HttpWebResponse httpWebResponse = (HttpWebResponse)e.Response;
                    m_statusCode = httpWebResponse.StatusCode.ToString();
                    if (httpWebResponse.StatusDescription != null)
                    {
                        m_description = httpWebResponse.StatusDescription.ToString();
                    }
                }
                else
                {
                    m_statusCode = string.Empty;
                    m_description = e.Message;
                }
                // Unlike Post, any other exception type is not caught here and passes to the
                // caller.
                Program.logInfo.Error(e);
            }
            
        }
        #endregion
    }
}
