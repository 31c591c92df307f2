using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Encoder;
using LabelPrinting.BarcodeHandling;

namespace LabelPrinting
{
    /// <summary>
    /// Label ("Etikett") with the data of an encoder: a preview on the print page and the same
    /// label drawn on the printed sheet.
    /// </summary>
    public class TextboxEtikett : Control
    {
        public enum Version { Large, Small }

        private readonly Version m_version;
        private IEncoder m_encoder;

        public TextboxEtikett(Version version)
        {
            m_version = version;
            Size = version == Version.Large ? new Size(131, 66) : new Size(68, 66);
            BackColor = Color.White;
            DoubleBuffered = true;
        }

        /// <summary>
        /// The encoder whose data the label shows.
        /// </summary>
        public IEncoder Encoder
        {
            get { return m_encoder; }
            set
            {
                m_encoder = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The text lines of the label; the large label carries every setting.
        /// </summary>
        public List<string> GetLines()
        {
            List<string> lines = new List<string>();
            if (m_encoder == null)
            {
                return lines;
            }
            lines.Add(m_encoder.DeviceName);
            if (m_version == Version.Large)
            {
                lines.Add(string.Format("{0}/{1} ppr", m_encoder.StrResolutionA, m_encoder.StrResolutionB));
                lines.Add(string.Format("{0} {1}", m_encoder.StrOutDriver, m_encoder.StrRotationDir));
                lines.Add(m_encoder.StrZeroType);
                if (m_encoder.HasSerialAndArticleNo)
                {
                    lines.Add(string.Format("SN {0} / {1}", m_encoder.SerialNumber, m_encoder.ArticleNumber));
                }
            }
            else
            {
                lines.Add(string.Format("{0} ppr {1} {2}", m_encoder.StrResolutionA, m_encoder.StrOutDriver, m_encoder.StrRotationDir));
            }
            return lines;
        }

        /// <summary>
        /// Content of the barcode: serial number where the encoder has one, else the device name
        /// and resolution.
        /// </summary>
        public string GetBarcodeContent()
        {
            if (m_encoder == null)
            {
                return null;
            }
            return m_encoder.HasSerialAndArticleNo ? m_encoder.SerialNumber : m_encoder.DeviceName + "-" + m_encoder.StrResolutionA;
        }

        /// <summary>
        /// Draws the label into rect: the text lines from the top, the barcode below them.
        /// </summary>
        public void Draw(Graphics g, RectangleF rect, Font font)
        {
            float y = rect.Top;
            float fLineHeight = font.GetHeight(g);
            foreach (string line in GetLines())
            {
                g.DrawString(line, font, Brushes.Black, rect.Left, y);
                y += fLineHeight;
            }
            string strContent = GetBarcodeContent();
            float fBarcodeHeight = rect.Bottom - y;
            if (!string.IsNullOrEmpty(strContent) && fBarcodeHeight > 0)
            {
                using (Bitmap barcode = Barcode.Create(strContent, 300, 60))
                {
                    g.DrawImage(barcode, new RectangleF(rect.Left, y, rect.Width, fBarcodeHeight));
                }
            }
        }

        /// <summary>
        /// The label as a picture of the given size and resolution, its text in the given font.
        /// </summary>
        public Bitmap Render(int iWidth, int iHeight, Font font, float fDpi)
        {
            Bitmap bmp = new Bitmap(iWidth, iHeight);
            bmp.SetResolution(fDpi, fDpi);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                Draw(g, new RectangleF(2, 2, iWidth - 4, iHeight - 4), font);
            }
            return bmp;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Font font = new Font(FontFamily.GenericSansSerif, Height / 9f, GraphicsUnit.Pixel))
            {
                Draw(e.Graphics, new RectangleF(2, 2, Width - 4, Height - 4), font);
            }
            e.Graphics.DrawRectangle(Pens.Gray, 0, 0, Width - 1, Height - 1);
        }
    }
}
