using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Encoder
{
	/// <summary>
	/// The numeric values match the 0 or 1 the label carries for driver and direction.
	/// </summary>
	public enum OutDriver { HTL = 0, TTL = 1 };
	public enum RotationDir { CCW = 0, CW = 1 };

	public interface IEncoder
    {

        #region properties from e-label

		string DeviceName { get; set; }
		string ProductionDate { get; set; }
		string SoftwareVersion { get; set; }
		OutDriver OutDriver { get; set; }
		/// <summary>
		/// for gui data binding
		/// </summary>
		string StrOutDriver { get; }
		string StrResolutionA { get; set; }
		string StrResolutionB { get; set; }
		RotationDir RotationDir { get; set; }
		bool HasSingleResolution { get; set; }
		/// <summary>
		/// for gui data binding
		/// </summary>
		string StrRotationDir { get; }
		/// <summary>
		/// Index of the zero-mark type as read from the label; its meaning depends on the encoder
		/// class.
		/// </summary>
		int ZeroType { get; set; }
		int DefaultZeroTypeInt { get; }
		/// <summary>
		/// for gui data binding
		/// </summary>
		string StrZeroType { get; }
		
        #endregion

		string SerialNumber { get; set; }
		string ArticleNumber { get; set; }
		/// <summary>
		/// Set from the tilde code in the device name when one is present, otherwise the class
		/// default.
		/// </summary>
		int MaxResolution { get; set; }
		/// <summary>
		/// create encoder from E-Label string
		/// </summary>
		/// <param name="strELabel">string from which to parse E-label data</param>
		/// <returns>true, if driver has E-LAbel</returns>
		bool setElabel(string strELabel);

		// get zero types. They differ between encoders. The integer references the encoder's info. 
		// The resulting zero types are not necessarily consecutive, so there might be holes 
		// between indizes.
		SortedList<int, ZeroType> getZeroTypes();
		/// <summary>
		/// Bytes to be written to the device for the two channel resolutions.
		/// </summary>
		byte[] getResolutionData(int iResolutionA, int iResolutionB);
		/// <summary>
		/// any encoders do not have article nor serial no..
		/// </summary>
		bool HasSerialAndArticleNo
		{
			get;
			set;
		}
		/// <summary>
		/// the encoder can not read zero mark position. So, why display them?
		/// </summary>
		bool PositionDisplayEnabled
		{
			get;
			set;
		}
		// returns graphics filename for post-encoder marker shapes 
		string getZeroTypeImageName(int iZeroType, bool blnResolutionEqual);

		/// <summary>
		/// Not all controllers signal rotation direction the same. This flags this incident.
		/// </summary>
		bool InvertRotation
		{
			get;
			set;
		}

        /// <summary>
        /// Because writing to the EEProm takes a very long time, some drivers go to high temperatures in right before 
        /// the writing process is fhinished.
        /// </summary>
        int? WriteTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// Drivers use different command to set the zero position. The constant parameters of the command are the same, just 
        /// the command letter differs.
        /// </summary>
        byte ZeroTypeCommand
        {
            get;
            set;
        }

        /// <summary>
        /// Newer drivers need time to calculate the new settings and store them in the ROM. This time seems to vary. 
        /// </summary>
        int WriteWaitTime
        {
            get;
            set;
        }
	}
}
