/*
 * Shows a dialog that collects a name, a colour and an .ini file, and builds a QuickBoard_Entry
 * for the caller to read from the public Entry field after the form closes. The second constructor
 * fills the controls from an existing entry and shows the edit title instead. The full path is
 * kept in _parafilePath, while the text box shows only the file name. Entry is assigned only when
 * the OK handler's checks pass, and the cancel handler sets it to null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ContextHelp;
using Localize;

namespace MivoTor
{
    public partial class FormCreateQuicklink : Form
    {
        private string _parafilePath = "";
        private readonly List<string> _nameList;
        private HelpTag _helpTag;
        public QuickBoard_Entry Entry;

        public FormCreateQuicklink(List<string> nameList)
        {
            // Only the reference to the list is stored, so the duplicate check sees the caller's
            // list as it is when OK is pressed.
            _nameList = nameList;
            InitializeComponent();
            _helpTag = new HelpTag("CreateQuicklink.htm");

            m_lblTitle.Text = Localizer.Instance.getLocalizedText("LBL_NEWQUICKLINK_TITLE");
        }

        /// <summary>
        /// Runs the first constructor first, so its title is replaced at the end of this body.
        /// </summary>
        public FormCreateQuicklink(QuickBoard_Entry e, List<string> nameList) : this(nameList)
        {
            m_tbFilepicker.Text = Path.GetFileName(e.path);
            m_tbQuicklinkName.Text = e.title;
            _parafilePath = e.path;
            m_tbShowColor.BackColor = Color.FromArgb(e.colorARGB);

            m_lblTitle.Text = Localizer.Instance.getLocalizedText("LBL_EDITQUICKLINK_TITLE");

        }

        private void m_btnCreateQuicklink_Click(object sender, EventArgs e)
        {
            // Both the shown file name and the stored full path must be non-empty, along with the
            // name.
            if (!m_tbQuicklinkName.Text.Equals("") && !m_tbFilepicker.Text.Equals("") && !_parafilePath.Equals(""))
            {
                // List.Contains uses ordinal string equality, so "Home" is rejected when "Home" is
                // in the list, but "home" is accepted.
                if (_nameList.Contains(m_tbQuicklinkName.Text))
                {
                    MessageBox.Show(Localizer.Instance.getLocalizedText("MSG_DUPLICATE_FOUND"), Properties.Resources.Applicationname, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Entry = new QuickBoard_Entry(m_tbQuicklinkName.Text, m_tbShowColor.BackColor, _parafilePath);
                Close();
            }
            else
            {
                MessageBox.Show(Localizer.Instance.getLocalizedText("MSG_NO_NAME_OR_FILE_SET"), Properties.Resources.Applicationname, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            Entry = null;
            Close();
        }

        private void m_btnSetColor_Click(object sender, EventArgs e)
        {
            if (m_colorDialog.ShowDialog() == DialogResult.OK)
            {
                m_tbShowColor.BackColor = m_colorDialog.Color;
            }
        }

        private void m_cbFilepicker_Format(object sender, ListControlConvertEventArgs e)
        {
            // A value such as "C:\cfg\run.ini" is shown as "run.ini".
            e.Value = e.Value.ToString().Split('\\').Last();
        }

        private void FormCreateQuicklink_Load(object sender, EventArgs e)
        {
            Localizer.Instance.translateControls(Controls);
        }

        private void m_tbQuicklinkName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the name box runs the same checks as the OK button.
                m_btnCreateQuicklink_Click(sender,e);
            }
        }

        private void m_btnSelectParameterfile_Click(object sender, EventArgs e)
        {
            // CheckFileExists makes the dialog refuse a name that does not exist, so a confirmed
            // path points to an existing file at the time it is chosen.
            var dialog = new OpenFileDialog
            {
                Filter = "*.ini|*.ini",
                CheckPathExists = true,
                CheckFileExists = true
            };
            var result = dialog.ShowDialog();
            if (result == DialogResult.OK)
            {
                _parafilePath = dialog.FileName;
                // The user sees only the file name, but the full path from _parafilePath is what
                // goes into the entry.
                m_tbFilepicker.Text = Path.GetFileName(dialog.FileName);
            }
        }

        private void m_btnHelp_Click(object sender, EventArgs e)
        {
            FormMivoTor.ShowHelp(this, "CreateQuicklink.htm");
        }

        private void FormCreateQuicklink_KeyUp(object sender, KeyEventArgs e)
        {
            // The designer sets KeyPreview, so the form gets F1 here whichever control has focus.
            if (e.KeyCode == Keys.F1)
            {
                FormMivoTor.ShowHelp(this, "CreateQuicklink.htm");
            }
        }
    }
}
