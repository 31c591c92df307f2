/*
 * Holds the layout of a sheet of labels: the font name, size and style, the paper size and
 * orientation, four borders, and a grid of label columns and rows with each label's width and
 * height. Each setter assigns a group of related fields without checking them. All fields are
 * public, so callers can also set them directly.
 */
namespace MivoTor {

    public class LabelFormat {

        public string name;
        public string font;
        public float size;
        public bool italic;
        public bool bold;
        public int paperX;
        public int paperY;
        public string orientation;

        public int borderLeft;
        public int borderRight;
        public int borderTop;
        public int borderBottom;

        public int labelCols;
        public int labelRows;
        public int labelWidth;
        public int labelHeight;

        public void setPaperSize(int x, int y) {
            this.paperX = x;
            this.paperY = y;
        }

        public void setBorderSize(int borderLeft, int borderRight, int borderTop, int borderBottom) {
            this.borderLeft = borderLeft;
            this.borderRight = borderRight;
            this.borderTop = borderTop;
            this.borderBottom = borderBottom;
        }

        public void setLabelSize(int labelCols, int labelRows, int labelWidth, int labelHeight) {
            this.labelCols = labelCols;
            this.labelRows = labelRows;
            this.labelWidth = labelWidth;
            this.labelHeight = labelHeight;
        }

        public LabelFormat(string name) {
            this.name = name;
        }

        public void setStyle(bool italic, bool bold) {
            this.italic = italic;
            this.bold = bold;
        }

        /// <summary>
        /// With this constructor, name, font and orientation start as null and every number starts
        /// at zero.
        /// </summary>
        public LabelFormat() { }
    }
}
