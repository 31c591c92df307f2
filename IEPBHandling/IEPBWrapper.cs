using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Encoder;
using IEPBHandling.IEPB.NET;
using Settings;

namespace IEPBHandling
{
    /// <summary>
    /// Access to the USB programming box (IEPB) and the encoder on it. Singleton, because there is
    /// only one box.
    /// </summary>
    public class IEPBWrapper
    {
        public delegate void Notify(bool blnConnected);
        public delegate void DataWritten(int iStep, string strMessage);

        /// <summary>
        /// Raised by the watchdog whenever an encoder is put on the box or taken off.
        /// </summary>
        public event Notify OnNotify;

        /// <summary>
        /// Raised for the write steps 1 to 3; the message is a text key of the language files.
        /// </summary>
        public event DataWritten OnDataWritten;

        private const int C_I_WATCHDOG_CYCLE = 500;
        private const int C_I_COMMAND_TIMEOUT = 1000;
        private const int C_I_DEFAULT_WRITE_TIMEOUT = 5000;

        private static IEPBWrapper m_theInstance;
        private readonly object m_lock = new object();
        private IEPBDevice m_box;
        private Thread m_threadWatchDog;
        private volatile bool m_blnWatching;
        private bool? m_blnEncoderPresent;

        private IEPBWrapper()
        {
        }

        public static IEPBWrapper Instance
        {
            get
            {
                if (m_theInstance == null)
                {
                    m_theInstance = new IEPBWrapper();
                }
                return m_theInstance;
            }
        }

        /// <summary>
        /// Waits the given time; on the window's thread the window keeps handling its messages.
        /// </summary>
        public static void ActiveWait(int iMilliseconds, string strReason)
        {
            System.Diagnostics.Trace.WriteLine(string.Format("ActiveWait {0:d} ms: {1}", iMilliseconds, strReason));
            Stopwatch watch = Stopwatch.StartNew();
            bool blnUiThread = Application.OpenForms.Count > 0 && !Application.OpenForms[0].InvokeRequired;
            while (watch.ElapsedMilliseconds < iMilliseconds)
            {
                if (blnUiThread)
                {
                    Application.DoEvents();
                }
                Thread.Sleep(10);
            }
        }

        private string send(string strCommand, int iTimeout = C_I_COMMAND_TIMEOUT)
        {
            lock (m_lock)
            {
                return m_box == null ? null : m_box.Send(strCommand, iTimeout);
            }
        }

        /// <summary>
        /// Opens the box named in the configuration and starts watching for the encoder.
        /// </summary>
        /// <returns>false when the box does not answer</returns>
        public bool StartWatchDog()
        {
            lock (m_lock)
            {
                if (m_box == null)
                {
                    m_box = IEPBDevice.Open(Configuration.Instance.IEPBVendorID, Configuration.Instance.IEPBProductID, Configuration.Instance.BoxDescription);
                }
            }
            if (send("PING") != "OK")
            {
                lock (m_lock)
                {
                    m_box = null;
                }
                return false;
            }
            if (!m_blnWatching)
            {
                m_blnWatching = true;
                m_blnEncoderPresent = null;
                m_threadWatchDog = new Thread(watchDog) { Name = "IEPB watchdog", IsBackground = true };
                m_threadWatchDog.Start();
            }
            return true;
        }

        private void watchDog()
        {
            while (m_blnWatching)
            {
                bool blnPresent = send("ENC?") == "1";
                if (m_blnWatching && blnPresent != m_blnEncoderPresent)
                {
                    m_blnEncoderPresent = blnPresent;
                    System.Diagnostics.Trace.WriteLine(blnPresent ? "Encoder connected" : "Encoder disconnected");
                    OnNotify?.Invoke(blnPresent);
                }
                Thread.Sleep(C_I_WATCHDOG_CYCLE);
            }
        }

        /// <summary>
        /// Stops watching and releases the box.
        /// </summary>
        /// <param name="blnNotify">tell the listeners that the encoder is gone</param>
        public void StopWatchDog(bool blnNotify)
        {
            m_blnWatching = false;
            lock (m_lock)
            {
                m_box = null;
            }
            if (blnNotify && m_blnEncoderPresent == true && OnNotify != null)
            {
                OnNotify(false);
            }
            m_blnEncoderPresent = null;
        }

        public void LeaveConfig()
        {
            send("LEAVE");
        }

        /// <summary>
        /// Reads the e-label of the encoder on the box.
        /// </summary>
        /// <returns>null when there is no encoder or the read fails</returns>
        public IEncoder GetEncoder()
        {
            IEncoder encoder = EncoderFactory.Instance.getEncoder(send("ELABEL?"));
            if (encoder != null && encoder.HasSerialAndArticleNo)
            {
                encoder.SerialNumber = send("SERIAL?") ?? encoder.SerialNumber;
                encoder.ArticleNumber = send("ARTICLE?") ?? encoder.ArticleNumber;
            }
            return encoder;
        }

        /// <summary>
        /// Writes the settings handed in; null (or false for the rotation) leaves a setting as it is.
        /// </summary>
        /// <returns>false when the box fails or times out</returns>
        public bool WriteData(IEncoder encoder, bool blnRotationChanged, int? iOutDriver, int? iZeroType, string strResolutionEntry, int iTimeout)
        {
            int iWriteTimeout = iTimeout > 0 ? iTimeout : C_I_DEFAULT_WRITE_TIMEOUT;
            OnDataWritten?.Invoke(1, "MSG_WRITE_STEP_CONFIG");
            if (send("CFG") != "OK")
            {
                return false;
            }
            OnDataWritten?.Invoke(2, "MSG_WRITE_STEP_DATA");
            if (strResolutionEntry != null && send("RES=" + strResolutionEntry, iWriteTimeout) != "OK")
            {
                return false;
            }
            if (iOutDriver != null && send("DRV=" + iOutDriver, iWriteTimeout) != "OK")
            {
                return false;
            }
            if (blnRotationChanged && send("ROT", iWriteTimeout) != "OK")
            {
                return false;
            }
            if (iZeroType != null && send((char)encoder.ZeroTypeCommand + "=" + iZeroType, iWriteTimeout) != "OK")
            {
                return false;
            }
            OnDataWritten?.Invoke(3, "MSG_WRITE_STEP_STORE");
            ActiveWait(encoder.WriteWaitTime, "store settings");
            return send("LEAVE") == "OK";
        }

        /// <summary>
        /// Switches the encoder to position reading.
        /// </summary>
        public bool InitPosition()
        {
            return send("POSMODE") == "OK";
        }

        /// <summary>
        /// Reads the shaft position.
        /// </summary>
        /// <returns>null when the read fails</returns>
        public SensorPosition GetPosition(int iResolution, bool blnInvert)
        {
            int iImpuls;
            if (iResolution <= 0 || !int.TryParse(send("POS?"), out iImpuls))
            {
                return null;
            }
            iImpuls %= iResolution;
            return new SensorPosition(blnInvert ? (iResolution - iImpuls) % iResolution : iImpuls, iResolution);
        }

        public bool SetZeroPosition()
        {
            return send("ZERO") == "OK";
        }
    }
}
