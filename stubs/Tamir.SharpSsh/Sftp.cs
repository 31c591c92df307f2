// Stand-in for Tamir SharpSSH (not served by any registry): just what UpdateHandler calls,
// handing the work on to SSH.NET. The host may carry a port: "host:port" (default 22).
using Renci.SshNet;

namespace Tamir.SharpSsh
{
    public class Sftp
    {
        private readonly SftpClient m_client;

        public Sftp(string sftpHost, string user, string password)
        {
            string[] hostAndPort = sftpHost.Split(':');
            int port = hostAndPort.Length > 1 ? int.Parse(hostAndPort[1]) : 22;
            m_client = new SftpClient(hostAndPort[0], port, user, password);
        }

        public void Connect()
        {
            try
            {
                m_client.Connect();
            }
            catch (System.Exception ex)
            {
                throw new jsch.JSchException(ex.Message);
            }
        }

        public void Get(string fromFilePath, string toFilePath)
        {
            using (System.IO.FileStream file = System.IO.File.Create(toFilePath))
            {
                m_client.DownloadFile(fromFilePath, file);
            }
        }

        public void Close()
        {
            m_client.Disconnect();
        }
    }
}

namespace Tamir.SharpSsh.jsch
{
    public class JSchException : System.Exception
    {
        public JSchException(string message) : base(message) { }
    }
}
