/*
 * Stores one quick-board entry: a title, a colour kept as a 32-bit ARGB integer, and a file path.
 * The path setter resolves paths that start with a backslash against the application's startup
 * folder.
 */
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace MivoTor {
    public class QuickBoard_Entry
    {
        public string title                       { get; set; }
        public int    colorARGB                   { get; set; }
        public string m_strPath;
        public string path
        {
            get
            {
                return m_strPath;
            }
            set
            {
                if (value.StartsWith("\\"))
                {
                    // Every leading backslash is trimmed, so Path.Combine does not treat the value
                    // as rooted. For example, "\cfg\a.ini" becomes StartupPath\cfg\a.ini.
                    m_strPath = Path.Combine(Application.StartupPath, value.TrimStart(new char[] { '\\' }));
                }
                else
                {
                    m_strPath = value;
                }
            }
        }

        public QuickBoard_Entry(string title, Color color, string path)
        {
            this.title = title;
            // Color.FromArgb turns this integer back into the same colour.
            this.colorARGB = color.ToArgb();
            this.path = path;
        }

        public QuickBoard_Entry() { }
    }
}
