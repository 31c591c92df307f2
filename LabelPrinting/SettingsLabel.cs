/*
 * Reads a label sheet definition from an XML file into plain properties: the sheet name, font,
 * paper size and orientation, border widths, label size, grid columns and rows, and optional bold
 * and italic flags. readDefinitions is the only code that fills these values from a file, and the
 * setters let callers change them afterwards. A file that fails to load or parse makes
 * readDefinitions return false, which leaves the object partly updated.
 */
using System;
using System.Xml;

namespace LabelPrinting
{
    public class SettingsLabel
    {
        private bool m_blnItalic;
        public bool Italic
        {
            get { return m_blnItalic; }
            set { m_blnItalic = value;  }
        }

        private bool m_blnBold;
        public bool Bold
        {
            get { return m_blnBold; }
            set { m_blnBold = value;  }
        }


        private string m_strName;
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value;  }
        }

        private string m_strFileName;
        public string FileName
        {
            get { return m_strFileName; }
            set { m_strFileName = value;  }
        }


        private int m_iPageWidth;
        public int PageWidth
        {
            get { return m_iPageWidth; }
            set { m_iPageWidth = value;  }
        }


        private int m_iPageHeight;
        public int PageHeight
        {
            get { return m_iPageHeight; }
            set { m_iPageHeight = value;  }
        }

        private string m_strOrientation;
        public string Orientation
        {
            get { return m_strOrientation; }
            set { m_strOrientation = value;  }
        }


        private int m_iBorderLeft;
        public int BorderLeft
        {
            get { return m_iBorderLeft; }
            set { m_iBorderLeft = value;  }
        }


        private int m_iBorderRight;
        public int BorderRight
        {
            get { return m_iBorderRight; }
            set { m_iBorderRight = value;  }
        }


        private int m_iBorderTop;
        public int BorderTop
        {
            get { return m_iBorderTop; }
            set { m_iBorderTop = value;  }
        }


        private int m_iBorderBottom;
        public int BorderBottom
        {
            get { return m_iBorderBottom; }
            set { m_iBorderBottom = value; }
        }


        private int m_iColumns;
        public int Columns
        {
            get { return m_iColumns; }
            set { m_iColumns = value;  }
        }


        private int m_iRows;
        public int Rows
        {
            get { return m_iRows; }
            set { m_iRows = value;  }
        }


        private int m_iLabelWidth;
        public int LabelWidth
        {
            get { return m_iLabelWidth; }
            set { m_iLabelWidth = value;  }
        }


        private int m_iLabelHeight;
        public int LabelHeight
        {
            get { return m_iLabelHeight; }
            set { m_iLabelHeight = value;  }
        }


        private string m_strFontName;
        public string FontName
        {
            get { return m_strFontName; }
            set { m_strFontName = value;  }
        }


        private float m_fFontSize;
        public float FontSize
        {
            get { return m_fFontSize; }
            set { m_fFontSize = value;  }
        }

        /// <summary>
        /// FileName is assigned before the file is loaded, so it keeps the new path even when the
        /// load fails. If the root element is not named label, nothing else changes and the method
        /// still returns true.
        /// </summary>
        public bool readDefinitions(string strFileName)
        {
            m_strFileName = strFileName;
            XmlDocument doc = new XmlDocument();
            // With no resolver set, external resources such as DTDs or entities that the file
            // refers to are not fetched while it loads.
            doc.XmlResolver = null;
            try
            {
                doc.Load(m_strFileName);
                // Searching from the document node finds only a root element named label. A label
                // element nested deeper is not matched.
                XmlNode labelNode = doc.SelectSingleNode("label");
                if (labelNode != null)
                {
                    // If any element or attribute read in this block is missing, the lookup gives
                    // null and reading Value throws. The catch below then returns false, and every
                    // field assigned before that point keeps its new value.
                    m_strName = labelNode.Attributes["name"].Value;
                    XmlNode fontNode = labelNode.SelectSingleNode("font");
                    m_strFontName = fontNode.Attributes["name"].Value;
                    // The size is written with a decimal point, e.g. "8.5", whatever the machine's
                    // number format.
                    m_fFontSize = float.Parse(fontNode.Attributes["size"].Value, System.Globalization.CultureInfo.InvariantCulture);
                    XmlNode paperNode = labelNode.SelectSingleNode("paper");
                    // int.Parse uses the machine's current culture and accepts only whole numbers.
                    // For example, height="210" parses, but "210.5" throws and makes the method
                    // return false.
                    m_iPageHeight = int.Parse(paperNode.Attributes["height"].Value);
                    m_iPageWidth  = int.Parse(paperNode.Attributes["width"].Value);
                    m_strOrientation = paperNode.Attributes["orientation"].Value;
                    XmlNode borderNode = labelNode.SelectSingleNode("borders");
                    m_iBorderLeft   = int.Parse(borderNode.Attributes["left"].Value);
                    m_iBorderRight  = int.Parse(borderNode.Attributes["right"].Value);
                    m_iBorderTop    = int.Parse(borderNode.Attributes["top"].Value);
                    m_iBorderBottom = int.Parse(borderNode.Attributes["bottom"].Value);
                    XmlNode labelsNode = labelNode.SelectSingleNode("labels");
                    m_iLabelHeight = int.Parse(labelsNode.Attributes["height"].Value);
                    m_iLabelWidth = int.Parse(labelsNode.Attributes["width"].Value);
                    m_iColumns = int.Parse(labelsNode.Attributes["cols"].Value);
                    m_iRows = int.Parse(labelsNode.Attributes["rows"].Value);
                    XmlNode styleNode = labelNode.SelectSingleNode("style");

                    // The italic and bold flags are optional and are read from the paper element,
                    // not the font element. If an attribute is absent, the field keeps its
                    // previous value, which is false on a new object. Convert.ToBoolean accepts
                    // only "true" or "false" in any letter case, so a value such as "1" throws and
                    // the method returns false.
                    if (paperNode.Attributes["italic"] != null)
                    {
                        m_blnItalic = Convert.ToBoolean (paperNode.Attributes["italic"].Value);
                    }

                    if (paperNode.Attributes["bold"] != null)
                    {
                        m_blnBold = Convert.ToBoolean(paperNode.Attributes["bold"].Value);
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
