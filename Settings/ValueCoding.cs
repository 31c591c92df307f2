using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Settings
{
    /// <summary>
    /// Encryption of passwords and encoding of values.
    /// </summary>
    public class ValueCoding
    {
        private const string C_DELIMITER = "_";
        private const string C_KRYPTKEY = "<KRYPT_KEY_PLACEHOLDER>";

        /// <summary>
        /// Singelton instance
        /// </summary>
        private static readonly ValueCoding m_oInstance = new ValueCoding();

        /// <summary>
        /// key used for encoding and decoding values
        /// </summary>
        private short m_iKey = 123;

        /// <summary>
        /// get singelton instance
        /// </summary>
        public static ValueCoding Instance
        {
            get
            {
                return ValueCoding.m_oInstance;
            }
        }

        /// <summary>
        /// private, because of singelton implementation
        /// </summary>
        private ValueCoding()
        {
        }


        /// <summary>
        /// key of the password crypt
        /// </summary>
        private string KryptKey
        {
            get
            {
                return C_KRYPTKEY;
            }
        }

        /// <summary>
        /// crypts a userPWD just replacing letters by numbers
        /// </summary>
        /// <param name="strUserPWD"></param>
        /// <returns></returns>
        public string cryptUserPWD(string strUserPWD)
        {
            string retVal = string.Format("{0:d}1202", 126);

            char[] signs = strUserPWD.ToCharArray();

            for (int i = 0; i < signs.Length; i++)
            {
                retVal += string.Format("{0:d}", signs[i] ^ signs[signs.Length - i - 1]);
            }

            return retVal;

        }

        public string dekryptPWD(string strPWD)
        {
            return decryptMessage(strPWD);
        }

        public string dekryptPWD(ref string str, ref string pass)
        {
            return decryptMessage(str, pass);
        }

        /// <summary>
        /// Decrypts a base-64-encoded string with the 3DES algorithm and the internal key.
        /// </summary>
        /// <param name="encryptedBase64"></param>
        /// <returns></returns>
        private string decryptMessage(string encryptedBase64)
        {
            return this.decryptMessage(encryptedBase64, this.KryptKey);
        }

        /// <summary>
        /// Decrypts a base-64-encoded string with the 3DES algorithm and a given password and returns the plain text.
        /// </summary>
        /// <param name="encryptedBase64"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        private string decryptMessage(string encryptedBase64, string password)
        {
            if (encryptedBase64 == "")
            {
                return "";
            }

            byte[] IV = new byte[8];
            byte[] salt = new byte[0];
            byte[] rgbKey = new byte[8];
            Byte[] oBytesEncrypted = null;
            TripleDESCryptoServiceProvider oTDES = new TripleDESCryptoServiceProvider();
            oTDES.IV = IV;

            PasswordDeriveBytes pb = new PasswordDeriveBytes(password, salt);
            // the key CryptDeriveKey("RC2", "MD5", 128, ...) gives: the MD5 hash of the password (Mono lacks CryptDeriveKey)
            oTDES.Key = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(password));

            try
            {
                oBytesEncrypted = Convert.FromBase64String(encryptedBase64);
            }
            catch
            {
                return null;
            }

            MemoryStream oMSMessage = new MemoryStream(encryptedBase64.Length);

            CryptoStream oCS = new CryptoStream(oMSMessage,
               oTDES.CreateDecryptor(),
               CryptoStreamMode.Write);

            oCS.Write(oBytesEncrypted, 0, oBytesEncrypted.Length - 1);
            oCS.FlushFinalBlock();


            byte[] aEncrypted = new byte[oMSMessage.Length];

            oMSMessage.Position = 0;

            oMSMessage.Read(aEncrypted, 0, (int)oMSMessage.Length);

            oCS.Close();

            return Convert.ToString(System.Text.Encoding.UTF8.GetString(aEncrypted));

        }

        /// <summary>
        /// Applies 3DES algorithm with the internal key to a string parameter and turns the result into a base-64-encoded string.
        /// </summary>
        /// <param name="strPWD"></param>
        /// <returns></returns>
        public string kryptPWD(string strPWD)
        {
            return kryptPWD(ref strPWD, KryptKey);
        }

        public string kryptPWD(ref string str, string pass)
        {
            return encryptMessage(str, pass);
        }

        /// <summary>
        /// Applies 3DES algorithm to pass to a string parameter and a given password and turns the result into a base-64-encoded string.
        /// </summary>
        /// <param name="plainMessage"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        private string encryptMessage(string plainMessage, string password)
        {
            byte[] IV = new byte[8];
            byte[] salt = new byte[0];
            byte[] rgbKey = new byte[8];
            Byte[] oBytesEncrypted = null;
            TripleDESCryptoServiceProvider oTDES = new TripleDESCryptoServiceProvider();
            oTDES.IV = IV;

            PasswordDeriveBytes pb = new PasswordDeriveBytes(password, salt);
            // the key CryptDeriveKey("RC2", "MD5", 128, ...) gives: the MD5 hash of the password (Mono lacks CryptDeriveKey)
            oTDES.Key = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(password));


            MemoryStream oMSMessage = new MemoryStream(plainMessage.Length * 2);
            CryptoStream oCS = new CryptoStream(oMSMessage,
                 oTDES.CreateEncryptor(),
                 CryptoStreamMode.Write);

            oBytesEncrypted = Encoding.UTF8.GetBytes(plainMessage);

            oCS.Write(oBytesEncrypted, 0, oBytesEncrypted.Length);
            oCS.FlushFinalBlock();

            byte[] encrypted = new byte[oMSMessage.Length + 1];

            oMSMessage.Position = 0;
            oMSMessage.Read(encrypted, 0, (Int32)oMSMessage.Length + 1);


            oCS.Close();
            return Convert.ToBase64String(encrypted);

        }
        /// <summary>
        /// codes an integerstring into a new encoded string
        /// the encoded string has the following structure:
        /// first character => sign, if empty then no sign
        /// value before separator '_' are the numbers before the comma ',' 
        /// value after separator '_' are the numbers after the comma, led by a 1
        ///	
        /// the decoding has to be done completely (not only value after the comma then value before.)
        /// because when decoding only 1st value then it is not known whether then was a sign in front of it.
        /// 
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        public string encode(ref string strValue)
        {
            int iBefore = 0;
            int iAfter = 0;

            bool blnIsNegative = false;

            byte[] aBeforeBytes;
            byte[] aAfterBytes;
            string strRetVal = "";

            float dec = 0;

            if (!float.TryParse(strValue, out dec))
            {
                return strValue;
            }

            if (this.parseValue(ref strValue, ref blnIsNegative, ref iBefore, ref iAfter))
            {
                aBeforeBytes = this.getCodedByteArray(iBefore);
                aAfterBytes = this.getCodedByteArray(iAfter);
            }
            else
            {
                return "0";
            }

            if (blnIsNegative)
            {
                strRetVal = "-";
            }

            for (int i = 0; i < aBeforeBytes.Length; i++)
            {
                strRetVal += string.Format("{0:X2}{1}", aBeforeBytes[i], ValueCoding.C_DELIMITER);
            }

            if (iAfter != 0)
            {
                strRetVal += ",";

                for (int i = 0; i < aAfterBytes.Length; i++)
                {
                    strRetVal += string.Format("{0:X2}{1}", aAfterBytes[i], ValueCoding.C_DELIMITER);
                }
            }

            return strRetVal;
        }


        /// <summary>
        /// parse the value of the string
        /// out values for sign -> blnOutIsNegative
        /// and for the value before and after the comma
        /// if any error occured, false is returned in other case true.
        /// </summary>
        /// <param name="strValue">value to decode</param>
        /// <param name="blnOutIsNegative">out sign</param>
        /// <param name="iOutBefore">value before comma</param>
        /// <param name="iOutAfter">value after comma</param>
        /// <returns>true if parsing was successful</returns>
        private bool parseValue(ref string strValue, ref bool blnOutIsNegative, ref int iOutBefore, ref int iOutAfter)
        {
            strValue = strValue.Trim();
            strValue = strValue.Replace(",", ".");

            double tempD;
            try
            {
                tempD = Double.Parse(strValue);

            }
            catch (Exception)
            {
                return false;
            }

            //if parse successful
            //checking to see if it is negative 
            if (tempD < 0)
            {
                blnOutIsNegative = true;
            }
            else
            {
                blnOutIsNegative = false;
            }

            if (strValue.IndexOf(".") > 0)
            {
                iOutBefore = Math.Abs(int.Parse(strValue.Substring(0, strValue.IndexOf(".")).Trim()));

                //the numbers after the comma are led by a 1, so that their leading zeros are kept
                iOutAfter = Math.Abs(int.Parse("1" + strValue.Substring(strValue.IndexOf(".") + 1).Trim()));
            }
            else
            {
                iOutBefore = Math.Abs(int.Parse(strValue));
                iOutAfter = 0;
            }

            return true;
        }

        /// <summary>
        /// creates new byte Array with 8 byte
        /// each byte is xor-ed with the key.
        /// 
        /// </summary>
        /// <param name="iValue">Value to encode</param>
        /// <returns>byte-Array with encoded bytes</returns>
        private byte[] getCodedByteArray(int iValue)
        {
            int divide = 255;
            byte[] retVal = new byte[8];

            for (int i = 0; i < 8; i++)
            {
                retVal[i] = (byte)(iValue & divide ^ this.m_iKey);
                iValue = iValue / 256;
            }

            return retVal;

        }

        /// <summary>
        /// Note: sign is getting decoded for the last time here!!!
        /// (only this call is capable of retrieving the signe mark!)
        /// 
        /// format is s_xx_xx_xx_xx_xx_xx_xx_xx_xx,xx_xx_xx_xx_xx_xx_xx_xx_xx
        /// the values in the code are decoded byte-wise
        /// set 1: value before the comma is decoded
        /// set 2: set after the comma is decoded.
        /// s: sign
        /// </summary>
        /// <param name="strCodedValue"></param>
        /// <returns></returns>
        public string decode(ref string strCodedValue)
        {
            if (strCodedValue == "" || (!strCodedValue.Contains("_")))
            {
                return strCodedValue;
            }

            bool blnIsNegative = false;
            bool blnSetOnlyBefore = false;
            string[] aInputParts;
            string strRetVal = "";
            string strBefore;
            string strAfter;


            if (strCodedValue.Substring(0, 1) == "-")
            {
                blnIsNegative = true;
            }
            else
            {
                blnIsNegative = false;
            }

            //1. removing signs (-, +), since the precision character 
            //('.' or ',') is not dedectable when using floats with sign.
            strCodedValue = strCodedValue.Replace("-", "").Trim();

            aInputParts = strCodedValue.Split(new char[] { ',' });
            if (aInputParts.Length == 1)
            {
                blnSetOnlyBefore = true;
            }
            else
            {
                blnSetOnlyBefore = false;
            }

            strBefore = this.getDecodedValue(ref aInputParts[0]);

            //Der Wert nach dem Komma muss nur dann decodiert werden wenn das nach dem Komma vorhanden ist!
            strAfter = "";
            if (!blnSetOnlyBefore)
            {
                strAfter = this.getDecodedValue(ref aInputParts[1]).Substring(1);
            }

            if (blnIsNegative)
            {
                strRetVal = "-";
            }

            strRetVal += strBefore;

            if (!blnSetOnlyBefore)
            {
                strRetVal += "," + strAfter;
            }

            return strRetVal;
        }

        /// <summary>
        /// decodes the String containing hexadecimal bytes separated by '_'.
        /// 
        /// e.g. strCodedValue = "05_d5_09_78_7B_7B_7B_7B"
        /// 
        /// see method getCodedByteArray for more information.
        /// </summary>
        /// <param name="strCodedValue"></param>
        /// <returns></returns>
        private string getDecodedValue(ref string strCodedValue)
        {
            string[] aInputParts;
            byte[] aDecodedBytes;

            int basis = 256;
            //For each byte encoded into the string the value (<256) is multiplied with the 
            //power of 256. (256^1) -> for the 2nd byte, 256^2 -> 3rd byte and so on.


            int iValue = 0;

            //decrypting process

            aInputParts = strCodedValue.Split(new char[] { '_' });
            aDecodedBytes = new byte[8];

            for (int i = 0; i < 8; i++)
            {
                aDecodedBytes[i] = (byte)(int.Parse(aInputParts[i], System.Globalization.NumberStyles.HexNumber) ^ this.m_iKey);
            }

            //loop for multiplying the value of each byte with a new exponent for former special byte
            //calculation process while encrypting
            for (int i = 0; i < aDecodedBytes.Length; i++)
            {
                if (i == 0)
                {
                    iValue = aDecodedBytes[i];
                }
                else
                {
                    iValue += (aDecodedBytes[i] * basis);

                    basis *= 256;
                }




            }
            return iValue.ToString();
        }

    }

}
