/*
 * Turns a text into a Code 128 bitmap of the asked pixel size with ZXing's BarcodeWriter.
 */
using System.Drawing;
using ZXing;
using ZXing.Common;

namespace LabelPrinting.BarcodeHandling
{
    /// <summary>
    /// The barcode printed on the label (Code 128).
    /// </summary>
    public static class Barcode
    {
        public static Bitmap Create(string strContent, int iWidth, int iHeight)
        {
            // PureBarcode leaves out the text under the bars, and Margin 0 asks for no quiet zone
            // around them.
            BarcodeWriter writer = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = new EncodingOptions { Width = iWidth, Height = iHeight, PureBarcode = true, Margin = 0 }
            };
            return writer.Write(strContent);
        }
    }
}
