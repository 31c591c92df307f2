/*
 * Describes an encoder model with five zero-mark types, an 8192 resolution ceiling, a longer write
 * wait and a different zero-type command byte than the base defaults. One private index-to-text
 * lookup serves both StrZeroType and the list from getZeroTypes. getZeroTypeImageName picks a
 * matching picture, with a separate variant when the two channel resolutions differ. Serial and
 * article display stay off, because the base leaves that flag false.
 */
using System.Collections.Generic;
using System.Text;

namespace Encoder
{
	/// <summary>
	/// 02417 - HS35P (server motors for machine applications)
	/// </summary>
	public class EncoderHS35P : BaseEncoder, IEncoder
	{
		private string getZeroTypeString(int i)
		{
			switch (i)
			{
				case 0:
					return "None";
				case 1:
					return "90° A&B low";
				case 2:
					return "180° A low";
				case 3:
					return "180° B low";
				case 4:
					return "270° A or B low";
				default:
					return DefaultZeroType;
			}
		}

		private string m_strSerialNumber="./.";
		private string m_strArticleNumber="./.";
		public EncoderHS35P()
			: base()
		{
			m_iMaxResolution = 8192;
			// 'p' instead of 'r'
			m_byZeroTypeCommand = 0x70;
			// Replaces the base wait of 300 with 5000, which is reported through WriteWaitTime.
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
					return blnResolutionEqual ? "90° A&B low.png" : "90° A&B low_ug.png";
				case 2:
					return blnResolutionEqual ? "180° A low.png" : "180° A low_ug.png";
				case 3:
					return blnResolutionEqual ? "180° B low.png" : "180° B low_ug.png";
				case 4:
					return blnResolutionEqual ? "270° A or B low.png" : "270° A or B low_ug.png";
				default:
					return blnResolutionEqual ? "90° A&B low.png" : "90° A&B low_ug.png";
			}
		}

		public override string DefaultZeroType
		{
			get { return "90° A&B low"; }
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
			// Keys 0 to 4 match the cases of getZeroTypeString, and the sorted list keeps them in
			// that order.
			for (int i = 0; i < 5; i++)
			{
				zeroTypes.Add(i, new ZeroType(i, getZeroTypeString(i)));
			}
			return zeroTypes;
		}

		public override byte[] getResolutionData(int iResolutionA, int iResolutionB)
		{
			// Four digits per channel, so 1024 and 512 give "10240512"; the 8192 ceiling still
			// fits in four digits.
			string strInfo = string.Format("{0:0000}{1:0000}", iResolutionA, iResolutionB);
			return Encoding.ASCII.GetBytes(strInfo);
		}
		#endregion
	}
}
