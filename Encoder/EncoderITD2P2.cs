/*
 * Describes the encoder model the factory picks for labels starting with ITD2P.2, which is checked
 * ahead of the plain ITD2P prefix. It has one shared resolution of up to 65536, two zero-mark
 * types, and serial/article and position display turned on. It keeps the base write wait and
 * zero-type command. One private lookup supplies the zero-type text for both StrZeroType and
 * getZeroTypes.
 */
using System.Collections.Generic;
using System.Text;

namespace Encoder
{
	/// <summary>
	/// 02405 - ITD 2.2
	/// </summary>
	public class EncoderITD2P2 : BaseEncoder, IEncoder
	{
		private string getZeroTypeString(int i)
		{
			switch (i)
			{
				case 0:
					return "180° B low";
				case 1:
					return "90° A&B high";
				default:
					return DefaultZeroType;
			}
		}

		private string m_strSerialNumber="./.";
		private string m_strArticleNumber="./.";
		public EncoderITD2P2()
			: base()
		{
			// Turning this flag on allows the serial and article fields to be displayed; they read
			// "./." until something sets them.
			m_blnHasArticleAndSerialno = true;
			m_blnHasSingleResolution = true;
			m_blnPositionDisplayEnabled = true;
			m_iMaxResolution = 65536; // up to now
		}

		#region BaseEncoder Members

		public override string getZeroTypeImageName(int iZeroType, bool blnResolutionEqual)
		{
			// The resolution flag is not consulted, so both channels always get the same picture
			// for a given type.
			switch (iZeroType)
			{
				case 0:
					return "180° B low.png";
				case 1:
					return "90° A&B high.png";
				default:
					return "90° A&B high.png";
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
			for (int i = 0; i < 2; i++)
			{
				zeroTypes.Add(i, new ZeroType(i, getZeroTypeString(i)));
			}
			return zeroTypes;
		}

		/// <summary>
		/// Five-digit ASCII per channel, enough for the maximum of 65536, e.g. 100 and 200 give "0010000200".
		/// </summary>
		public override byte[] getResolutionData(int iResolutionA, int iResolutionB)
		{
			string strInfo = string.Format("{0:00000}{1:00000}", iResolutionA, iResolutionB);
			return Encoding.ASCII.GetBytes(strInfo);
		}
		#endregion
	}
}
