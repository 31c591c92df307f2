using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using IEPBHandling;
using Settings;
using Tamir.SharpSsh;
using Tamir.SharpSsh.jsch;

namespace UpdateHandling
{
    public delegate void dgtSetStatus(string strMessage);

    /// <summary>
    /// Central access to update handling
    /// </summary>
    public class UpdateHandler
    {
        #region events

        /// <summary>
        /// Definition of an update detected event
        /// </summary>
        public delegate void updateDetected();

        /// <summary>
        /// Update detected event
        /// </summary>
        public event updateDetected OnUpdateDetected;

        #endregion events

        /// <summary>
        /// Internal representation of the singleton
        /// </summary>
        private static UpdateHandler m_theInstance;

        /// <summary>
        /// Server side update information
        /// </summary>
        private string m_strServerUpdateInfo;

        /// <summary>
        /// Local update information
        /// </summary>
        private string m_strLocalUpdateInfo;

        /// <summary>
        /// Possible updates to download
        /// </summary>
        private List<string> m_liUpdates = new List<string>();

        /// <summary>
        /// List of updates applied
        /// </summary>
        private List<string> m_liLocalUpdates = new List<string>();

        /// <summary>
        /// Flag if an update is available
        /// </summary>
        private bool? m_blnUpdateAvailable = null;

        /// <summary>
        /// Cons'
        /// </summary>
        private UpdateHandler()
        {
        }

        #region properties

        /// <summary>
        /// Singleton instance
        /// </summary>
        public static UpdateHandler Instance
        {
            get
            {
                if (m_theInstance == null)
                {
                    m_theInstance = new UpdateHandler();
                }
                return m_theInstance;
            }
            set { m_theInstance = value; }
        }

        /// <summary>
        /// READ: just calculates and tells, if an update is available
        /// </summary>
        public bool? UpdateAvailable
        {
            get
            {
                return m_blnUpdateAvailable;
            }
        }

        #endregion properties

        #region methods

        /// <summary>
        /// Init
        /// </summary>
        public void init()
        {
            m_strLocalUpdateInfo = getLocalUpdateInfo(Path.Combine(Application.StartupPath, "update", "updates.log"));
            var t1 = new System.Threading.Thread(setVersionInfoByFTP);
            t1.Start();
        }

        /// <summary>
        /// Gets the complete read update info found locally (updates.log)
        /// </summary>
        /// <param name="strUpdatesLogFile">Path to log file</param>
        /// <returns>File content or null if not found</returns>
        private string getLocalUpdateInfo(string strUpdatesLogFile)
        {
            if (File.Exists(strUpdatesLogFile))
            {
                StreamReader sr = new StreamReader(strUpdatesLogFile);
                string tmp = sr.ReadToEnd();

                sr.Close();
                sr.Dispose();

                return tmp;
            }
            return null;
        }

        /// <summary>
        /// Prepares the lorsavo patch --> download every patch to the update folder and extract all files to worker subfolder
        /// </summary>
        /// <returns>TRUE if succesful</returns>
        public bool prepareUpdate()
        {
            if (m_liUpdates != null)
            {
                for (int i = 0; i < m_liUpdates.Count; i++)
                {
                    if (!storeFile(m_liUpdates[i]))
                    {
                        return false;
                    }
                    LorsavoZip clsZip = new LorsavoZip();
                    if (!clsZip.unzip(Path.Combine(Application.StartupPath, "update", m_liUpdates[i]), Path.Combine(Application.StartupPath, "update", "worker"), null))
                    {
                        return false;
                    }
                    clsZip = null;
                    // only an unpacked patch counts as applied
                    logUpdate(Path.Combine(Application.StartupPath, "update", "updates.log"), m_liUpdates[i]);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Performs an update. Works not inside the same application instance. A new command file will be started, which closes the application.
        /// After this it will be killed. Then it copies the extracted files from the worker subfolder to the installation folder. Finally it starts
        /// a new instance of the program.
        /// </summary>
        /// <param name="frmMain">Main form instance</param>
        public void doUpdate(Form frmMain)
        {
            frmMain.Close();
            IEPBWrapper.ActiveWait(1500, "after close");
            string strCmdFile = Path.Combine(Application.StartupPath, "Patch.cmd");
            Process proc = new Process();
            proc.StartInfo.FileName = strCmdFile;
            proc.StartInfo.WorkingDirectory = Application.StartupPath;
            proc.StartInfo.CreateNoWindow = true;
            proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            proc.Start();
        }

        /// <summary>
        /// Logs an update within the history file
        /// </summary>
        /// <param name="strLogFileName">File.log</param>
        /// <param name="strUpdateName">Update name to append</param>
        private void logUpdate(string strLogFileName, string strUpdateName)
        {
            StreamWriter sw = new StreamWriter(strLogFileName, true);
            sw.Write(strUpdateName + "\r\n");
            sw.Flush();
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// Downloads (overwrites existing) an update from the sftp server
        /// </summary>
        /// <param name="strFileName"></param>
        private bool storeFile(string strFileName)
        {
            string strLocalFileName = Path.Combine(Application.StartupPath, "update", strFileName);
            string strServerFileName = Path.Combine(Configuration.Instance.UpdateSource, strFileName);
            if (File.Exists(strLocalFileName))
            {
                File.Delete(strLocalFileName);
            }
            try
            {
                Sftp sftp = new Sftp(Configuration.Instance.UpdateHost, Configuration.Instance.UpdateUser, Configuration.Instance.UpdatePWD);
                sftp.Connect();
                sftp.Get(strServerFileName, strLocalFileName);
                sftp.Close();
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Gets a complete content of the version info of the source delivery wit file names and update times
        /// </summary>
        /// <returns></returns>
        public string getVersionInfo(string strPath)
        {
            return getVersionInfo(strPath, true);
        }

        /// <summary>
        /// Gets a complete content of the version info of the source delivery wit file names and update times - and with date option
        /// </summary>
        /// <param name="strPath"></param>
        /// <param name="blnWithDate"></param>
        /// <returns></returns>
        public string getVersionInfo(string strPath, bool blnWithDate)
        {
            StringBuilder sb = new StringBuilder();
            // first get the version of the updatehandling assembly
            string strAssmbl = Path.GetFileName(Application.ExecutablePath);
            AssemblyName asmName = AssemblyName.GetAssemblyName(string.Format("{0:s}\\{1:s}", strPath, strAssmbl));
            string strInfo = asmName.Version.ToString();
            sb.AppendFormat("{0:s} ({1:s})\r\n", Configuration.Instance.SoftwareName, Configuration.Instance.Version);
            string strFileInfo = string.Format("{0:s} {1:s}", File.GetLastWriteTime(string.Format("{0:s}\\{1:s}", strPath, strAssmbl)).ToShortDateString(), File.GetLastWriteTime(string.Format("{0:s}\\{1:s}", strPath, strAssmbl)).ToShortTimeString());
            if (blnWithDate)
            {
                sb.AppendFormat("{2:s}: {0:s} ({1:s})\r\n", strInfo, strFileInfo, strAssmbl);
            }
            else
            {
                sb.AppendFormat("{1:s}: {0:s}\r\n", strInfo, strAssmbl);
            }
            // now get all dll assemblies
            string[] strFiles = Directory.GetFiles(strPath, "*.dll");
            if (strFiles != null && strFiles.Length > 0)
            {
                for (int i = 0; i < strFiles.Length; i++)
                {
                    try
                    {
                        asmName = AssemblyName.GetAssemblyName(strFiles[i]);
                        strInfo = asmName.Version.ToString();
                    }
                    catch (Exception)
                    {
                        strInfo = "???";
                    }
                    strAssmbl = Path.GetFileName(strFiles[i]);
                    strFileInfo = string.Format("{0:s} {1:s}", File.GetLastWriteTime(strFiles[i]).ToShortDateString(), File.GetLastWriteTime(strFiles[i]).ToShortTimeString());
                    if (blnWithDate)
                    {
                        sb.AppendFormat("{2:s}: {0:s} ({1:s})\r\n", strInfo, strFileInfo, strAssmbl);
                    }
                    else
                    {
                        sb.AppendFormat("{1:s}: {0:s}\r\n", strInfo, strAssmbl);
                    }
                }
            }

            return sb.ToString();
        }

        #region FTP access

        /// <summary>
        /// Create a FTP request from the ftp directory path and the user and password specified
        /// </summary>
        /// <param name="ftpDirectoryPath">FTP directory sharing your files, in the
        ///     form: ftp://[domain-or-ip]:[port]/Data</param>
        /// <keepAlive>
        /// <see langword="true"/> to conection kepps connected after command(s); otherwise, <see langword="false"/>.
        /// </keepAlive>
        /// <param name="userName">FTP server user's name</param>
        /// <param name="password">FTP server user's password</param>
        /// <returns></returns>
        private FtpWebRequest createFtpWebRequest(
            string ftpDirectoryPath, string userName, string password, bool keepAlive = false)
        {
            //Create FTP request

            //Note: format is ftp://server.com/file.ext
            //any directory path that you concatenate inside this constructor has to
            //already exists on the ftpserver side
            var ftp = (FtpWebRequest)FtpWebRequest.Create(new Uri(ftpDirectoryPath));

            // supposedly better performance
            ftp.Proxy = null;

            //method for passive connection
            ftp.UsePassive = true;

            //use binary, not ascii (affects ability to send non-text files)
            ftp.UseBinary = true;

            //or false, depending on requirement
            ftp.KeepAlive = keepAlive;

            // user / password authentication
            ftp.Credentials = new NetworkCredential(userName, password);

            return ftp;
        }

        /// <summary>
        /// Downloads a remote file and returns its content as ASCII text
        /// </summary>
        /// <param name="userName">FTP server user's name</param>
        /// <param name="password">FTP server user's password</param>
        /// <param name="ftpSourceFilePath">
        /// FTP file sharing your file, in the form: ftp://[domain-or-ip]:[port]/Data.txt
        ///  </param>
        /// <returns></returns>
        private string downloadFile(string userName, string password, string ftpSourceFilePath)
        {
            var readCount = 0;

            var buffer = new byte[2048];

            //Create FTP request, based on source file path - see method implementation for info about userName and password
            var ftp = createFtpWebRequest(ftpSourceFilePath, userName, password, true);

            //Download the file
            ftp.Method = WebRequestMethods.Ftp.DownloadFile;

            //Get the response stream
            var ftpResponseStream = ftp.GetResponse().GetResponseStream();

            // Now let's read it!
            var stringBuilder = new StringBuilder();
            while (true)
            {
                readCount = ftpResponseStream.Read(buffer, 0, buffer.Length);

                if (readCount == 0)
                {
                    break;
                }
                stringBuilder.Append(Encoding.ASCII.GetString(buffer, 0, readCount));
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Gets version info of a file by ftp
        /// </summary>
        private void setVersionInfoByFTP()
        {
            try
            {
                if (Configuration.Instance.UpdateMethod == "ftp")
                {
                    m_strServerUpdateInfo = downloadFile(
                        Configuration.Instance.UpdateUser,
                        Configuration.Instance.UpdatePWD,
                        string.Format("{0:s}/{1:s}", Configuration.Instance.UpdateHost, Configuration.Instance.UpdateVersion));
                }
                else
                {
                    Sftp sftp = new Sftp(Configuration.Instance.UpdateHost, Configuration.Instance.UpdateUser, Configuration.Instance.UpdatePWD);
                    sftp.Connect();
                    string strTempVersionFile = Path.GetTempFileName();
                    sftp.Get(Configuration.Instance.UpdateVersion, strTempVersionFile);
                    sftp.Close();
                    StreamReader sr = new StreamReader(strTempVersionFile);
                    m_strServerUpdateInfo = sr.ReadToEnd();
                    sr.Close();
                    sr.Dispose();
                    sr = null;
                    File.Delete(strTempVersionFile);
                }

                if (m_strServerUpdateInfo != null && m_strServerUpdateInfo.Trim().Length > 0)
                {
                    string[] strParse;
                    if (m_strLocalUpdateInfo != null && m_strLocalUpdateInfo.Trim().Length > 0)
                    {
                        m_liLocalUpdates = new List<string>();
                        // parse all local update informations into the localupdates list.
                        strParse = m_strLocalUpdateInfo.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < strParse.Length; i++)
                        {
                            string strItem = removeCommentary(strParse[i]);
                            if (!string.IsNullOrEmpty(strItem))
                            {
                                m_liLocalUpdates.Add(strItem.Trim());
                            }
                        }
                    }
                    else
                    {
                        m_blnUpdateAvailable = true;
                    }
                    // now parse the server side update info
                    strParse = m_strServerUpdateInfo.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < strParse.Length; i++)
                    {
                        string strParseItem = removeCommentary(strParse[i]);
                        if (!string.IsNullOrEmpty(strParseItem) && !m_liLocalUpdates.Contains(strParseItem.Trim()))
                        {
                            // a new one available
                            m_liUpdates.Add(strParseItem);
                            m_blnUpdateAvailable = true;
                        }
                    }
                    if (!m_blnUpdateAvailable.HasValue)
                    {
                        m_blnUpdateAvailable = false;
                    }
                }
                else
                {
                    m_blnUpdateAvailable = false;
                }
                if (m_blnUpdateAvailable.GetValueOrDefault(false) && Configuration.Instance.AutoUpdate)
                {
                    if (OnUpdateDetected != null)
                    {
                        OnUpdateDetected.BeginInvoke(null, null);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("Error Getting the Update-Info: {0:s} ({1:s})", ex.Message, ex.Source));
            }
        }

        /// <summary>
        /// Removes the // commentary in the update refernce files
        /// </summary>
        /// <param name="s1"></param>
        /// <returns></returns>
        private string removeCommentary(string s1)
        {
            if (string.IsNullOrEmpty(s1))
            {
                return "";
            }

            if (s1.Length == 1)
            {
                return s1.Trim();
            }

            if (s1[0] == '/' && s1[1] == '/')
            {
                return "";
            }

            // check for mid commentary
            if (s1.Contains("//"))
            {
                int intPos = s1.IndexOf("//");
                string s2 = s1.Substring(0, intPos);
                return s2.Trim();
            }
            return s1.Trim();
        }

        #endregion FTP access

        #endregion methods
    }
}
