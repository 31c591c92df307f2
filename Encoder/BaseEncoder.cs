using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Encoder
{
	/// <summary>
	/// base class for all special encoders
	/// </summary>
	public abstract class BaseEncoder : IEncoder
	{

		#region variables
		protected int m_iMaxResolution = 4096;
        protected int? m_iWriteTimeout = null;
        protected bool m_blnInvertRotation = true;
		protected byte m_byZeroTypeCommand = 0x72;
		protected int m_iWriteWait = 300;

        private string m_strDeviceName;
        private string m_strSoftwareVersion;
        private string m_strResolutionA;
        private string m_strResolutionB;
        private string m_strProductionDate;
        protected int m_iZeroLenType;
        private OutDriver m_enOutDriver;
        private RotationDir m_enRotationDir;
        protected bool m_blnHasArticleAndSerialno;
		protected bool m_blnHasSingleResolution;

		/// <summary>
		/// the encoder can not read zero mark position. So, why display them?
		/// </summary>
		protected bool m_blnPositionDisplayEnabled;
		#endregion variables

        #region ctor, dtor

        protected BaseEncoder()
		{
		}

		#endregion ctor, dtor

		#region methods
		public abstract string SerialNumber { get; set; }
		public abstract string ArticleNumber { get; set; }
		public abstract SortedList<int, ZeroType> getZeroTypes();
		public abstract byte[] getResolutionData(int iResolutionA, int iResolutionB);
		public abstract string getZeroTypeImageName(int iZeroType, bool blnResolutionEqual);
		public abstract string DefaultZeroType
		{
			get;
		}

		/// <summary>
		/// this is an internal code for the machine, not to be displayed to users
		/// </summary>
		/// <param name="strInfo"></param>
		/// <returns></returns>
		private int getCodedResolution(string strInfo)
		{
			// The coded value sits between two tildes in the label, e.g. "ITD2P~15~" yields 15;
			// without such a pair the result is -9.
			Regex rex = new Regex(@"~[0-9]+~");
			Match match = rex.Match(strInfo);
			if (match != null && match.Success)
			{
				string strCodedValue = match.Value.Replace("~", "");
				return int.Parse(strCodedValue);
			}
			else
				return -9;
		}

		/// <summary>
		/// Maps the coded value to a resolution limit and also sets the write timeout as a side
		/// effect; an unknown code keeps the current limit and timeout.
		/// </summary>
		private int getMaxResolution(string strInformation)
		{
			int iCodedResolution = getCodedResolution(strInformation);
			switch (iCodedResolution)
			{
                case 14: // 4096/14 (max. 300kHz)
					// allow longer timeouts. Some E-motors need longer time
					m_iWriteTimeout = 8000;
					return 4096;
					
				case 15: // 4096/15 (>300kHz)
					// give it ample time, so it can positiion itself
					m_iWriteTimeout = 15000;
					// Code 15 doubles the base limit: 4096 * 2 = 8192.
					return 4096 * 2;

				case 16: // 4096/16 >>300kHz)
					// optimise the time-outs for yet higher resolutions
					m_iWriteTimeout = 3000;
					return 4096 * 4;

				case 18: // 4096/18 (min. 4 marks / rev)
					// use short writetime
					m_iWriteTimeout = 2000;
					// Code 18 gives 4096 * 16 = 65536.
					return 4096 * 16;
				default:
					return m_iMaxResolution;
			}
		}

		/// <summary>
		/// Empty, null or non-numeric fields fall back to 1, which is the default zero type index.
		/// </summary>
		private int getIntValue(string strValue)
		{
			int iValue;
			if (strValue != null && strValue.Trim().Length > 0
				&& int.TryParse(strValue.Trim(), out iValue))
				return iValue;

			else
				return 1;
		}

		#endregion methods


		#region IEncoder Members

		public byte ZeroTypeCommand
		{
			get { return m_byZeroTypeCommand; }
			set { m_byZeroTypeCommand = value; }
		}

		public string DeviceName
		{
			get { return m_strDeviceName; }
			// The limit is worked out from the full value before the tilde part is cut off, so
			// this order matters; a null value throws.
			set
			{
				// e-motors have max resolution based on device name
				m_iMaxResolution = getMaxResolution(value);
				// take off everything after ~
				if (value.Contains("~"))
				{
					// "ITD2P~15~" is stored as "ITD2P".
					m_strDeviceName = value.Substring(0, value.IndexOf('~'));
				}
				else
					m_strDeviceName = value;
			}
		}

		public string SoftwareVersion
		{
			get
			{
				return m_strSoftwareVersion;
			}
			set
			{

				m_strSoftwareVersion = value;
			}
		}

		public string StrResolutionA
		{
			get { return m_strResolutionA; }
			set { m_strResolutionA = value; }
		}

		public string StrResolutionB
		{
			get { return m_strResolutionB; }
			set { m_strResolutionB = value; }
		}

		public string ProductionDate
		{
			get
			{
				return m_strProductionDate;
			}
			set
			{
				m_strProductionDate = value;
			}
		}

		public int ZeroType
		{
			get { return m_iZeroLenType; }
			set { m_iZeroLenType = value; }
		}

		public int WriteWaitTime
		{
			get { return m_iWriteWait; }
			set { m_iWriteWait = value; }
		}

		public OutDriver OutDriver
		{
			get { return m_enOutDriver; }
			set { m_enOutDriver = value; }
		}

		public RotationDir RotationDir
		{
			get { return m_enRotationDir; }
			set { m_enRotationDir = value; }
		}

		public int MaxResolution
		{
			get { return m_iMaxResolution; }
			set { m_iMaxResolution = value; }
		}

		public virtual string StrOutDriver
		{
			get
			{
				switch (m_enOutDriver)
				{
					case Encoder.OutDriver.HTL:
						return "HTL";
					case Encoder.OutDriver.TTL:
						return "TTL";
					default:
						return "";
				}
			}
		}

		public virtual string StrRotationDir
		{
			get
			{
				switch (m_enRotationDir)
				{
					case Encoder.RotationDir.CCW:
						return "CCW";
					case Encoder.RotationDir.CW:
						return "CW";
					default:
						return "";
				}
			}
		}

		public int DefaultZeroTypeInt
		{
			get { return 1; }
		}

		public virtual string StrZeroType
		{
			get
			{
				return string.Format("{0:d}", m_iZeroLenType);
			}
		}

		/// <summary>
		/// single or double resolution setting
		/// </summary>
		public bool HasSingleResolution
		{
			get
			{
				return m_blnHasSingleResolution;
			}
			set
			{
				m_blnHasSingleResolution = value;
			}
		}

		/// <summary>
		/// encoder can not read out zero mark positions. So don't display them.
		/// </summary>
		public bool PositionDisplayEnabled
		{
			get
			{
				return m_blnPositionDisplayEnabled;
			}
			set
			{
				m_blnPositionDisplayEnabled = value;
			}
		}

		/// <summary>
		/// allow display of article and serial no
		/// </summary>
		public bool HasSerialAndArticleNo
		{
			get
			{
				return m_blnHasArticleAndSerialno;
			}
			set
			{
				m_blnHasArticleAndSerialno = value;
			}
		}

		/// <summary>
		/// Label layout by comma: name, software version, resolution A, resolution B, production
		/// date, zero type, out driver, rotation direction. Fewer than eight fields leaves the
		/// object unchanged and returns false.
		/// </summary>
		public bool setElabel(string strELabel)
		{
			// is it none at all?
			if (string.IsNullOrEmpty(strELabel))
				return false;
			string[] cValues = strELabel.Split(',');
			// and here we want to have all entries present - or none at all
			if (cValues.Length < 8)
				return false;

			// Goes through the property so the resolution limit and timeout are updated from the
			// name.
			DeviceName = cValues[0].Trim();
			m_strSoftwareVersion = cValues[1].Trim();
			// Single-resolution encoders use field 2 for both channels, and field 3 is ignored.
			if (m_blnHasSingleResolution)
			{
				m_strResolutionA = cValues[2].Trim();
				m_strResolutionB = cValues[2].Trim();
			}
			else
			{
				m_strResolutionA = cValues[2].Trim();
				m_strResolutionB = cValues[3].Trim();
			}
			m_strProductionDate = cValues[4].Trim();
			m_iZeroLenType = getIntValue(cValues[5]);
			int iDriver = getIntValue(cValues[6].Trim());
			// Only 0 and 1 map to enum values; anything else becomes TTL, so a missing value
			// (parsed as 1) is also TTL.
			m_enOutDriver = iDriver > 1 || iDriver < 0 ? OutDriver.TTL : (OutDriver)iDriver;
			int iDir = getIntValue(cValues[7].Trim());
			// Out-of-range directions become CW, as does a missing value.
			m_enRotationDir = iDir > 1 || iDir < 0 ? RotationDir.CW : (RotationDir)iDir;
			return true;
		}

		public bool InvertRotation
		{
			get { return m_blnInvertRotation; }
			set {  
				m_blnInvertRotation= value;
			}
		}

        public int? WriteTimeout
        {
            get { return m_iWriteTimeout; }
            set { m_iWriteTimeout= value;}
        }
		#endregion
	}
}
