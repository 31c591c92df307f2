/*
 * Describes one encoder model with a single shared resolution of up to 65536, serial/article
 * display and position display turned on, and two zero-mark types. One private index-to-text
 * lookup serves both StrZeroType and getZeroTypes, and a parallel switch picks the picture.
 * getResolutionData packs both channel values into fixed-width ASCII.
 */
using System.Collections.Generic;
using System.Text;

namespace Encoder
{
	/// <summary>
	/// 02415 - 580PL encoder. EIL - means that it counts lines BETWEEN marks - not like most which count marks like rods on a fence
	/// </summary>
	public class EncoderEIL580 : BaseEncoder, IEncoder
	{
		private string getZeroTypeString(int i)
		{
			// Indices other than 0 and 1 fall back to the default text, so a zero type of 5 read
			// from the label shows as "90° A&B high".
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

		public EncoderEIL580()
			: base()
		{
			m_blnHasArticleAndSerialno = true;
			// With a single resolution, setElabel copies the third label field into both A and B
			// and ignores the fourth.
			m_blnHasSingleResolution = true;
			m_blnPositionDisplayEnabled = true;
			// setElabel resets this through DeviceName; only a ~14~, ~15~, ~16~ or ~18~ code in
			// the name replaces it, e.g. ~15~ gives 8192.
			m_iMaxResolution = 65536; // up to now
		}

		#region BaseEncoder Members

		public override string getZeroTypeImageName(int iZeroType, bool blnResolutionEqual)
		{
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
		/// Five-digit ASCII per channel, enough for the maximum of 65536, e.g. 1024 and 512 give "0102400512".
		/// </summary>
		public override byte[] getResolutionData(int iResolutionA, int iResolutionB)
		{
			string strInfo = string.Format("{0:00000}{1:00000}", iResolutionA, iResolutionB);
			return Encoding.ASCII.GetBytes(strInfo);
		}
		#endregion
	}
}
