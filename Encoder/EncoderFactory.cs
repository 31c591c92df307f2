using System;
using System.Linq;
using System.Text;

namespace Encoder
{
    /// <summary>
    /// This class serves the sole purpose of delegation of the construction of encoder to encoder model. 
    /// It's a factory. The rest of this class is singleton, because there shlould not be another such.
    /// </summary>
    public class EncoderFactory
    {

        #region singleton

        private static EncoderFactory m_theInstance;
        private EncoderFactory()
        {
        }

        /// <summary>
        /// singleton instance (y'know - hardware stuff always last for years, so don't change this during the program.)
        /// </summary>
        public static EncoderFactory Instance
        {
            get
            {
                if (m_theInstance == null)
                    m_theInstance = new EncoderFactory();

                return m_theInstance;
            }
            set
            {
                m_theInstance = value;
            }
        }
        #endregion singleton

        /// <summary>
        /// creates a concrete IEncoder instance from strELabel
        /// </summary>
        /// <param name="strELabel">String consisting of E-label information about Encoder, e.g. Device Name, Software Version</param>
        /// <returns>a concrete factory based on constructor variable</returns>
        public IEncoder getEncoder(string strELabel)
        {
            // Picks the encoder class from the start of the first label field and lets it parse
            // the whole label; null is returned for an empty label, an unknown device or a label
            // the encoder rejects.
            if (strELabel != null && strELabel.Trim().Length > 0)
            {
                string[] cElabels = strELabel.Split(',');
                if (cElabels != null && cElabels.Length >= 1)
                {
                    IEncoder theEncoder = null;
                    string strDeviceLabel = cElabels[0].Trim();
                    // "ITD2P.2" must be tested before the plain "ITD2P" prefix, which would also
                    // match it.
                    if (strDeviceLabel.StartsWith("ITD2P.2"))
                    {
                        theEncoder = new EncoderITD2P2();
                    }
                    else if (strDeviceLabel.StartsWith("HS35P"))
                    {
                        theEncoder = new EncoderHS35P();
                    }
                    else if (strDeviceLabel.StartsWith("EIL580P"))
                    {
                        theEncoder = new EncoderEIL580();
                    }
					else if (strDeviceLabel.StartsWith("ITD2P") || strDeviceLabel.StartsWith("ITD4P"))
					{
						theEncoder = new EncoderITD2P();
					}

                    if (theEncoder != null)
                    {
                        // An encoder whose label has fewer than eight fields is discarded rather
                        // than returned half filled.
                        if (!theEncoder.setElabel(strELabel))
                            return null;
                    }

					return theEncoder;
                }
            }
            return null;
        }
    }
}
