/*
 * Builds the About dialog in code: a localized title, a fixed frame, a bold heading with the
 * configured software name and version, and a read-only scrolling box with the version info the
 * update handler gathers from the startup folder.
 */
using System.Drawing;
using System.Windows.Forms;
using UpdateHandling;

namespace MivoTor
{
    /// <summary>
    /// About dialog: the program's name and version and the versions of its libraries.
    /// </summary>
    public class FormAbout : Form
    {
        public FormAbout()
        {
            Text = Localize.Localizer.Instance.getLocalizedText("MNU_ABOUT");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(520, 360);
            Button btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            TextBox tbVersions = new TextBox
            {
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Vertical,
                Dock = DockStyle.Fill,
                Text = UpdateHandler.Instance.getVersionInfo(Application.StartupPath)
            };
            Label lblName = new Label
            {
                Text = string.Format("{0} {1}", Settings.Configuration.Instance.SoftwareName, Settings.Configuration.Instance.Version),
                Font = new Font(Font.FontFamily, 14, FontStyle.Bold),
                Dock = DockStyle.Top,
                Height = 36
            };
            // Docking is laid out from the last added control to the first, so adding the Fill box
            // first leaves it only the room the label and the button don't take.
            Controls.Add(tbVersions);
            Controls.Add(lblName);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
        }
    }
}
