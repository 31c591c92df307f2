/*
 * Describes the encoder model the factory picks for labels starting with ITD2P or ITD4P, once the
 * more specific ITD2P.2 prefix has been ruled out. It offers five zero-mark types named with high
 * levels, a 4096 resolution ceiling, a 5000 write wait and the same alternate zero-type command as
 * HS35P. One private lookup supplies the display text for StrZeroType and getZeroTypes, and a
 * parallel switch supplies the images.
 */
using System.Collections.Generic;
using System.Text;

namespace Encoder
{
	/// <summary>
	/// 02401 - ITD2P encoder
	/// </summary>
	public class EncoderITD2P : BaseEncoder, IEncoder
	{
		private string getZeroTypeString(int i)
		{
			switch (i)
			{
				case 0:
					return "None";
				case 1:
					return "90° A&B high";
				case 2:
					return "180° A high";
				case 3:
					return "180° B high";
				case 4:
					return "270° A or B high";
				default:
					return DefaultZeroType;
			}
		}

		private string m_strSerialNumber="./.";
		private string m_strArticleNumber="./.";
		public EncoderITD2P()
			: base()
		{
			// This matches the base default. A ~15~ code in the device name would still raise it
			// to 8192 when setElabel runs.
			m_iMaxResolution = 4096;
			// 'p' instead of 'r'
			m_byZeroTypeCommand = 0x70;
			m_iWriteWait = 5000;
		}

		#region BaseEncoder Members

		public override string getZeroTypeImageName(int iZeroType, bool blnResolutionEqual)
		{
			switch (iZeroType)
			{
				case 0:
					return blnResolutionEqual ? "None.png" : "None_ug.png";
				case 1:
					return blnResolutionEqual ? "90° A&B high.png" : "90° A&B high_ug.png";
				case 2:
					return blnResolutionEqual ? "180° A high.png" : "180° A high_ug.png";
				case 3:
					return blnResolutionEqual ? "180° B high.png" : "180° B high_ug.png";
				case 4:
					return blnResolutionEqual ? "270° A or B high.png" : "270° A or B high_ug.png";
				default:
					// Out-of-range indices show the picture for type 1, matching DefaultZeroType.
					// The _ug variant is chosen when the two resolutions are not equal.
					return blnResolutionEqual ? "90° A&B high.png" : "90° A&B high_ug.png";
			}
		}

		public override string DefaultZeroType
		{
			get { return "90° A&B high"; }
		}

		#endregion BaseEncoder Members


		#region IEncoder Members

		public override string SerialNumber
		{
			get
			{
				return m_strSerialNumber;
			}
			set
			{
				m_strSerialNumber = value;
			}
		}

		public override string ArticleNumber
		{
			get
			{
				return m_strArticleNumber;
			}
			set
			{
				m_strArticleNumber = value;
			}
		}

		public override string StrZeroType
		{
			get
			{
				return getZeroTypeString(m_iZeroLenType);
			}
		}

		public override SortedList<int, ZeroType> getZeroTypes()
		{
			SortedList<int, ZeroType> zeroTypes = new SortedList<int, ZeroType>();
			for (int i = 0; i < 5; i++)
			{
				zeroTypes.Add(i, new ZeroType(i, getZeroTypeString(i)));
			}
			return zeroTypes;
		}

		public override byte[] getResolutionData(int iResolutionA, int iResolutionB)
		{
			string strInfo = string.Format("{0:0000}{1:0000}", iResolutionA, iResolutionB);
			return Encoding.ASCII.GetBytes(strInfo);
		}
		#endregion
	}
}
