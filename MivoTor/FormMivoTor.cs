/*
 * Runs the Quickboard page and the live position readout of the encoder form. User Quickboard
 * entries are kept in _quickboardLinkList, saved as QuickBoardSave.xml and shown as sorted
 * buttons; standard entries are built from the *.ini files of a folder and get negative tags.
 * Clicking an entry whose parameter file names the connected device applies that file, writes the
 * settings to the encoder, can add a log entry and can print labels. The position view starts a
 * worker thread that polls IEPBWrapper until _blnRunning is cleared, posting each reading to the
 * UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using ContextHelp;
using Encoder;
using IEPBHandling;
using LabelPrinting;
using Localize;
using UpdateHandling;
using Log;
using Settings;

namespace MivoTor
{
    public partial class FormMivoTor : Form
    {
        #region Quickboard

        /// <summary>
        /// User Quickboard entries; each button's Tag is its index in this list, not its place in
        /// the sorted panel, so handlers can look entries up here after sorting.
        /// </summary>
        private List<QuickBoard_Entry> _quickboardLinkList;
        // save/load all quickboard entries to/from disk
        private string _pathQuickBoardSave;

        /// <summary>
        /// Set by InitAutoprint only when both a printer name and a label design are stored;
        /// clicking an entry with auto print checked is refused while it is false.
        /// </summary>
        private bool _havePrintSettings;

        /// <summary>
        /// Set when the label print page is opened from the Quickboard settings panel.
        /// </summary>
        private bool _isInQBprintMode;

        // Panel size for each entry in QuickBoard
        const int PanWidth = 380;
        const int PanHeight = 80;
        // Button size for each entry in QuickBoard
        const int BtnMainWidth = 300;
        const int BtnMainHeight = 70;
        /// <summary>
        /// The two side buttons are 35 high and stacked at y 0 and 35, so together they match the
        /// 70 high main button.
        /// </summary>
        const int BtnSideWidth = 35;
        const int BtnSideHeight = 35;
        /// <summary>
        /// Width used for standard entries, which have no side buttons and so take the 300 wide
        /// button plus the side column.
        /// </summary>
        const int BtnStandardWidth = 340;

        /// <summary>
        /// Side buttons start at x 305, just right of the 300 wide main button.
        /// </summary>
        const int BtnSide1X = 305;
        const int BtnSide1Y = 0;
        const int BtnSide2X = 305;
        const int BtnSide2Y = BtnSideHeight;
        #endregion

        // Thread for multithreaded access to the _threadGetPositions
        private Thread _threadGetPositions;

        /// <summary>
        /// Volatile so that the polling thread sees the change made on the UI thread and leaves its
        /// loop.
        /// </summary>
        private volatile bool _blnRunning = false;

        // the tab open before the encoder was lost; the window starts on tab 4
        private int _iLastIndex = 4;

        /// <summary>
        /// Pause in milliseconds between two position reads, giving at most about 11 reads per
        /// second.
        /// </summary>
        private const int Sleep = 90;

        /// <summary>
        /// These values match the Win32 WM_SYSCOMMAND message (0x0112) and its SC_CONTEXTHELP
        /// command (0xF180).
        /// </summary>
        private const int WM_SYSCOMMAND = 274;
        private const int SC_CONTEXTHELP = 61824;

        private string _strLanguageShort;
        private bool _blnWriting = false;

        #region Private Member

        /// <summary>
        /// Connected encoder; its DeviceName, SerialNumber, StrResolutionA and InvertRotation are
        /// read below.
        /// </summary>
        private IEncoder _iEnc;
        private Image _imgRotatedArrow;
        private Image _imgOpenParameterFile;
        private Image _imgSaveParameterFile;
        private Image _imgPrintMenue;
        private TextboxEtikett _tBeLarge;                    // box for large etiketts
        private TextboxEtikett _tBeSmall;                    // box for small etiketts
        private bool _qbOn;
        private FormWriteProgress _mWriteProgressForm;
        private bool _dirChanged;
        private static int _iNextColumn;
        private bool inHelpMode;
        private SettingsLabel _settingsLabel;
        private PrinterSettings _printerSettings;
        private List<PrintInfo> _liPrintInfo;
        private string[] _labelFileList;
        #endregion

        #region Controls

        private IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileCommandToolStripMenuItem;
        private ToolStripMenuItem quickboardToolStripMenuItem;
        private ToolStripMenuItem positionToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStripButton tsButton1;
        private ToolStripButton tsButton2;
        private ToolStripButton tsButton3;
        private PictureBox m_pbLogo;
        private ImageList imgListLinked;
        private PrintDocument printDocSettingsLabel;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem languageToolStripMenuItem;
        private ToolStripMenuItem manualToolStripMenuItem;
        private ToolStripMenuItem contextToolStripMenuItem;
        private ToolStripMenuItem updateToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private TablessTabControl m_tablessTabControl;
        private TabPage tp_File_Command;
        private Panel panelMain;
        private TextBox m_tbArticleNumber;
        private Label m_lblArticleNumber;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private GroupBox groupBox2;
        private PictureBox m_pbPulseMust;
        private NumericUpDown m_nupResolutionB;
        private NumericUpDown m_nupResolutionA;
        private Label m_lblPPRBNew;
        private Label m_lblPPRANew;
        private Button b_btnWriteSettings;
        private Button m_btnSetZero;
        private ComboBox m_cbZeroType;
        private Panel panel2;
        private RadioButton m_rbCW;
        private RadioButton m_rbCCW;
        private RadioButton radioButton6;
        private Panel panel1;
        private RadioButton m_rbTTL;
        private RadioButton m_rbHTL;
        private RadioButton radioButton1;
        private GroupBox groupBox1;
        private Label m_lblPPRB;
        private Label m_lblPPRA;
        private TextBox m_tbResolutionA;
        private TextBox m_tbRotationDir;
        private PictureBox m_pbPulseIs;
        private TextBox m_tbZeroType;
        private TextBox m_tbOutDriver;
        private TextBox m_tbResolutionB;
        private TextBox m_tbSerialNumber;
        private TextBox m_tbFirmWare;
        private TextBox m_tbDeviceName;
        private Label m_lblSerialNumber;
        private Label label2;
        private Label lblDeviceName;
        private TabPage tp_Print_Label;
        private Panel panelPrint;
        private BCTableLayoutPanel m_tplLabelSelection;
        private Panel panPrintTop;
        private LinkLabel llPrinter;
        private ComboBox m_cbLabels;
        private Label lblLabelFormat;
        private Panel panPrintBottom;
        private TabPage tp_Quickboard;
        private Panel panQuickBoard;
        private TabPage tp_Position;
        private Panel panPosition;
        private FlowLayoutPanel m_fLPQuickboard;
        private Label m_lblPosition;
        private ToolStripMenuItem autoUpdateToolStripMenuItem;
        private Button m_btn_createPrintfile;
        private Button m_btn_editPrintfile;
        private Button m_btn_deletePrintfile;
        private Button m_btnLinkSymbol;
        private PictureBox m_pbRotationIcon;
        private Button m_btnPrintLabel;
        private Button m_btnSelectNone;
        private Button m_btnSelectAll;
        private Label label9;
        private Panel m_panelNotice;
        private Label m_lblLabelNotice;
        private Panel panHeader;
        private FlowLayoutPanel m_fLPQuickboardStandard;
        private TabPage tpSplash;
        private Panel panel3;
        private ProgressBar pbMarquis;
        private System.Windows.Forms.Timer timerStartMainForm;
        private System.Windows.Forms.Timer timerStartWatchDog;
        private ToolTip toolTip_main;
        private RadioButton m_rB_design2;
        private PictureBox m_pB_design2;
        private RadioButton m_rB_design1;
        private PictureBox m_pB_design1;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label1;
        private Label label10;
        private Panel panPCConnect;
        private Panel panBoxUSB;
        private PictureBox pbBoxConnect;
        private Label m_lblLabelCopieCount;
        private NumericUpDown m_nUD_NumberOfCopies;
        private ToolStripMenuItem ProtokollToolStripMenuItem;
        private ToolStripMenuItem viewLogFileToolStripMenuItem;
        private ToolStripMenuItem deleteLogFileToolStripMenuItem;
        private ToolStripMenuItem fileLocationToolStripMenuItem;
        private Panel panEncoderConnect;
        private PictureBox pbPCConnect;
        private Label label3;
        private TextBox m_tbMaxImpuls;
        private Label m_lblUnitDegree;
        private Label m_lblImpulse;
        private PictureBox m_pbArrow;
        private PictureBox m_pb360Scale;
        private TextBox m_tbImpuls;
        private TextBox m_tbPosition;
        private PictureBox pbEncoderConnect;
        private ToolStripMenuItem exportExelFileToolStripMenuItem;
        private Panel panel4;
        private GroupBox grpB_QB_Settings;
        private CheckBox cb_QB_customLog;
        private CheckBox cB_QB_labelAutoPrint;
        private Panel pan_QB_PrintSettings;
        private Label l_autoprintsettings;
        private ToolTip toolTip_QBAutoprintSettings;
        private Panel panel5;
        private ProgressBar pB_qbProgress;
        #endregion

        #region Native Methods

        /// <summary>
        /// Win32 imports for bringing a window to the front, sending a window message and finding
        /// the window under a screen point.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        [DllImport("user32.dll", EntryPoint = "WindowFromPoint")]
        private static extern IntPtr WindowFromPoint(POINT Point);

        [DllImport("user32.dll", EntryPoint = "ScreenToClient")]
        private static extern bool ScreenToClient(IntPtr hWnd, ref POINT lpPoint);

        [DllImport("user32.dll", EntryPoint = "ChildWindowFromPoint")]
        private static extern IntPtr ChildWindowFromPoint(IntPtr hWndParent, POINT Point);
        #endregion

        #region Methods

        #region Quickboard Methods

        /// <summary>
        /// Rebuilds the user panel from _quickboardLinkList, tagging each button with its list
        /// index, then sorts panels by title; the current device name is read first because
        /// CreateButton colors buttons by comparing against it.
        /// </summary>
        private void Quickboard_RefreshFLP()
        {
            _currEncInQb = _iEnc.DeviceName;
            int index = 0;
            m_fLPQuickboard.Controls.Clear();

            // A null list leaves the panel empty.
            if (_quickboardLinkList != null)
            {
                foreach (QuickBoard_Entry e in _quickboardLinkList)
                {
                    CreateButton(e, index, m_fLPQuickboard); // create and add button for quickboard entry to the flowlayoutpanel
                    index++;
                }
            }
            SortFlp(m_fLPQuickboard);
        }

        /// <summary>
        /// Adds only the newest entry's button, with tag Count - 1 so it matches its list index; no
        /// sort is done, so it stays at the end until the next refresh.
        /// </summary>
        private void AddButtonOfLastElement()
        {
            QuickBoard_Entry last = _quickboardLinkList.Last();
            _currEncInQb = _iEnc.DeviceName;
            CreateButton(last, _quickboardLinkList.Count - 1, m_fLPQuickboard);
        }
        /// <summary>
        /// Create the button, add it to the Quickboard Main Tab
        /// </summary>
        /// <param name="e">QuickBoard_Entry includes : path to file, title of the button (shown nameof the file) and its full path.</param>
        /// <param name="index">Index in the qb main tab.</param>
        private void CreateButton(QuickBoard_Entry e, int index, FlowLayoutPanel flp)
        {
            // The main button carries the entry's title in an 18 point font.
            Button newButton = new Button
            {
                Text = e.title,
                Size = new Size(BtnMainWidth, BtnMainHeight)
            };
            newButton.Font = new Font(newButton.Font.FontFamily, 18);
            // Handlers read this index back: zero or more points into _quickboardLinkList,
            // negative values into _standardQuickboardLinkList.
            newButton.Tag = index;

            ToolTip toolTip = new ToolTip();

            string toolTipString;
            Ini.IniFile ini = new Ini.IniFile(e.path);
            // The tooltip shows the parameter file's Config values when the file exists, otherwise
            // a localized notice plus the file name after the last backslash.
            if (File.Exists(e.path))
            {
                toolTipString = string.Format(
                    "[Config]\n Device Name = {0}\n ResolutionA = {1}\n ResolutionB = {2}\n Resolution_equal = {3}\n Driver = {4}\n Rotation = {5}\n Zero = {6}\n",
                    ini.IniReadValue("Config", "Device Name"),
                    ini.IniReadValue("Config", "ResolutionA"),
                    ini.IniReadValue("Config", "ResolutionB"),
                    ini.IniReadValue("Config", "Resolution_equal"),
                    ini.IniReadValue("Config", "Driver"),
                    ini.IniReadValue("Config", "Rotation"),
                    ini.IniReadValue("Config", "Zero"));
            }
            else
            {
                toolTipString = Localizer.Instance.getLocalizedText("MSG_QUICKBOARD_NO_PARAMETERFILE") + e.path.Split('\\').Last();
            }
            toolTip.SetToolTip(newButton, toolTipString);

            // Only entries whose file names the connected device get their own color and the apply
            // handler; all others are grayed and only show a mismatch warning.
            if (ini.IniReadValue("Config", "Device Name").Equals(_currEncInQb))
            {
                newButton.BackColor = Color.FromArgb(e.colorARGB);
                // opaque, as Windows draws text whatever the alpha byte says
                newButton.ForeColor = Color.FromArgb(255, Color.FromArgb((int)InvertColor((uint)newButton.BackColor.ToArgb())));
                newButton.Click += quickButton_Click;
            } else
            {
                newButton.BackgroundImage = _imgGrayOut;
                newButton.ForeColor = Color.Gray;
                newButton.Click += newButton_ClickWrongEncoder;
            }

            Panel panQuickLink = new Panel { Size = new Size(PanWidth, PanHeight) };

            // User entries (index zero or more) get delete and edit buttons with the same tag and
            // a panel named by title, which SortFlp sorts on; standard entries get a wider button
            // and an unnamed panel.
            if (index >= 0)
            {
                Button newButtonDelete = new Button
                {
                    BackgroundImage = _imgDeleteQl,
                    Size = new Size(BtnSideWidth, BtnSideHeight)
                };
                newButtonDelete.Click += quickButtonDelete_Click;
                newButtonDelete.Tag = index;
                newButtonDelete.Location = new Point(BtnSide1X, BtnSide1Y);
                panQuickLink.Controls.Add(newButtonDelete);

                Button newButtonEdit = new Button()
                {
                    BackgroundImage = _imgEditQl,
                    Size = new Size(BtnSideWidth, BtnSideHeight)
                };
                newButtonEdit.Click += quickButtonEdit_Click;
                newButtonEdit.Tag = index;
                newButtonEdit.Location = new Point(BtnSide2X, BtnSide2Y);
                panQuickLink.Controls.Add(newButtonEdit);

                panQuickLink.Name = e.title;
            }
            else
            {
                newButton.Size = new Size(BtnStandardWidth, BtnMainHeight);
            }

            panQuickLink.Controls.Add(newButton);
            flp.Controls.Add(panQuickLink);
        }

        /// <summary>
        /// Reorders the panels of a FlowLayoutPanel by Name, using culture-aware string comparison,
        /// by removing them all and adding them back in order.
        /// </summary>
        private void SortFlp(FlowLayoutPanel flp)
        {
            // convert the existing buttons to a list of the control objects
            List<Panel> sortlist =
                flp.Controls.Cast<object>().Select(control => control as Panel).ToList();

            // sort panels by name
            sortlist.Sort((x, y) => String.Compare(x.Name, y.Name));

            // clear the flp
            flp.Controls.Clear();

            // add the sorted panels to the flp
            foreach (var panel in sortlist)
            {
                flp.Controls.Add(panel);
            }
        }

        /// <summary>
        /// Opens the edit dialog for the entry whose index is in the button tag; list, file and
        /// panel change only if the dialog returns an Entry.
        /// </summary>
        private void quickButtonEdit_Click(object sender, EventArgs e)
        {
            int index = 0;
            try
            {
                index = Convert.ToInt32(((Button)sender).Tag);
            } catch (FormatException)
            {
                System.Diagnostics.Trace.WriteLine(String.Format("Unable to convert '0x{0}' to an integer.", index));
                return;
            }
            // The titles currently shown, but the edited entry's own, are passed to the dialog
            // along with the entry being edited.
            FormCreateQuicklink form = new FormCreateQuicklink(_quickboardLinkList[index], GetQbeNamesFromFlp().Where(name => name != _quickboardLinkList[index].title).ToList()) { StartPosition = FormStartPosition.CenterParent };
            form.ShowDialog();
            // Saving comes before the refresh so the file and the buttons hold the same list.
            if (form.Entry != null)
            {
                _quickboardLinkList[index] = form.Entry;
                Quickboard_SaveXML();
                Quickboard_RefreshFLP();
            }
        }

        /// <summary>
        /// Panel names of the user panel, which CreateButton sets to entry titles.
        /// </summary>
        private List<String> GetQbeNamesFromFlp()
        {
            return (from control in m_fLPQuickboard.Controls.Cast<object>() select control as Panel
                    into panel
                    select panel.Name).ToList();
        }

        /// <summary>
        /// Applies the clicked entry's parameter file to the encoder, writes it, logs it and can
        /// print labels.
        /// </summary>
        private void quickButton_Click(object sender, EventArgs e)
        {
            // Checked before anything is written, so a missing print setup stops the whole action,
            // not just the printing.
            if (!_havePrintSettings && cB_QB_labelAutoPrint.Checked)
            {
                MessageBox.Show(Localizer.Instance.getLocalizedText("MSG_NO_PRINTSETTINGS"),
                                    Properties.Resources.Applicationname,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                return;
            }

            if (!(sender is Button))
                return;

            Button buttonSender = sender as Button;

            if (!(buttonSender.Tag is int))
                return;

            int tag = (int)buttonSender.Tag;

            string pathToParamFile = null;
            // Example: with _standardQuickboardLinkList holding the null slot and two files (Count
            // 3), tag -2 gives Math.Abs 2 and selects the second file; tags outside either list
            // leave the path null and nothing happens.
            if (tag >= 0 && _quickboardLinkList.Count > tag)
            {
                pathToParamFile = _quickboardLinkList[tag].path;
            }
            else if (tag < 0 && _standardQuickboardLinkList.Count > Math.Abs(tag))
            {
                pathToParamFile = _standardQuickboardLinkList[Math.Abs(tag)].path;
            }

            if (pathToParamFile == null || !File.Exists(pathToParamFile))
                return;

            // A false result means the file does not fit the encoder, and only the warning is
            // shown.
            if (OpenParameterFile(pathToParamFile))
            {
                // The notes last kept for this encoder, looked up before the new entry exists.
                string strIndividual1, strIndividual2;
                LogMain.getIndividuals(_iEnc.SerialNumber, out strIndividual1, out strIndividual2);
                LogMain.createLog();
                // Settings are written and the new log entry filled before the saved notes are
                // copied into it.
                WriteSettings(true);
                WriteIntoLogEntry();
                // The custom log is written only when it is checked and a log folder is set.
                if (cb_QB_customLog.Checked && !string.IsNullOrEmpty(Configuration.Instance.LogDir))
                {
                    LogMain.LogList.Last().Individual_1 = strIndividual1;
                    LogMain.LogList.Last().Individual_2 = strIndividual2;
                    LogMain.checkLog();
                    LogMain.AddLogToXml();
                }
                if (cB_QB_labelAutoPrint.Checked)
                {
                    AutoprintLabels();
                }
            }
            else
            {
                MessageBox.Show(Localizer.Instance.getLocalizedText("MSG_PARAM_DOESNT_MATCH"),
                    Properties.Resources.Applicationname, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Handler for grayed buttons: nothing is applied, only the mismatch warning is shown.
        /// </summary>
        private void newButton_ClickWrongEncoder(object sender, EventArgs e)
        {
            MessageBox.Show(Localizer.Instance.getLocalizedText("MSG_PARAM_DOESNT_MATCH"),
                Properties.Resources.Applicationname, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Reads the list index from the delete button's tag and asks for confirmation before
        /// removing it.
        /// </summary>
        private void quickButtonDelete_Click(object sender, EventArgs e)
        {
            int index = 0;
            try
            {
                index = Convert.ToInt32(((Button)sender).Tag);
            } catch (FormatException)
            {
                System.Diagnostics.Trace.WriteLine(String.Format("Unable to convert '0x{0}' to an integer.", index));
                return;
            }
            ValidateUserEntry(_quickboardLinkList[index].title, index);
        }

        /// <summary>
        /// Overwrites QuickBoardSave.xml in the configured folder, or in the application folder
        /// when none is set, with the current list; the Title element holds that full path.
        /// </summary>
        private void Quickboard_SaveXML()
        {
            string p = string.IsNullOrEmpty(Configuration.Instance.Path_QB_Settings) ? Application.StartupPath : Configuration.Instance.Path_QB_Settings;
            string savePath = Path.Combine(p, "QuickBoardSave.xml");
            var save = new QuickBoardSave { Title = savePath, LinkList = _quickboardLinkList };
            var serializer = new XmlSerializer(typeof(QuickBoardSave));
            using (var writer = new StreamWriter(savePath))
            {
                serializer.Serialize(writer, save);
            }
        }

        /// <summary>
        /// Loads the user entries from QuickBoardSave.xml and rebuilds the panel.
        /// </summary>
        private void Quickboard_LoadXML()
        {
            string p = string.IsNullOrEmpty(Configuration.Instance.Path_QB_Settings) ? Application.StartupPath : Configuration.Instance.Path_QB_Settings;
            _pathQuickBoardSave = Path.Combine(p, "QuickBoardSave.xml");
            // With no file yet, the current list is saved to create one and the method returns
            // without a refresh.
            if (!File.Exists(_pathQuickBoardSave))
            {
                Quickboard_SaveXML();
                return;
            }
            // Clears attributes such as read-only so that later saves can overwrite the file.
            File.SetAttributes(_pathQuickBoardSave, FileAttributes.Normal);
            XmlSerializer deserializer = new XmlSerializer(typeof(QuickBoardSave));
            QuickBoardSave save;
            try
            {
                using (FileStream fileStream = new FileStream(_pathQuickBoardSave, FileMode.Open))
                {
                    // without namespace specification of xsd
                    var xSettings = new XmlReaderSettings();
                    xSettings.IgnoreComments = true;
                    using (XmlReader reader = XmlReader.Create(fileStream, xSettings))
                    {
                        save = deserializer.Deserialize(reader) as QuickBoardSave;
                    }
                }
            }
            catch (InvalidOperationException)
            {
                // If the serializer rejects the file, it is read by element position; if that also
                // fails, the user is warned and the file is overwritten with the current list.
                save = ParseXml(_pathQuickBoardSave, "QuickBoard_Save");
                if (save == null)
                {
                    MessageBox.Show(Localizer.Instance.getLocalizedText("MSG_CANT_LOAD_QUICKBOARDSAVE"),
                        Properties.Resources.Employer, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Quickboard_SaveXML();
                }
            }

            // When nothing could be read, the current list is kept.
            if (save != null)
            {
                _quickboardLinkList = save.LinkList;
            }

            Quickboard_RefreshFLP();
        }

        /// <summary>
        /// Reads a QuickBoardSave by element position instead of by name; returns null when the
        /// root element is not rootName.
        /// </summary>
        private static QuickBoardSave ParseXml(string path, string rootName)
        {
            XmlDocument doc = new XmlDocument();
            // No resolver, so the document's external resources are not fetched.
            doc.XmlResolver = null;
            doc.Load(path);
            QuickBoardSave retSave = new QuickBoardSave();
            if (doc.DocumentElement != null && doc.DocumentElement.Name.Equals(rootName))
            {
                // The first child is read as the title and the second as the link list;
                // XmlNodeList gives null for a missing index rather than throwing.
                XmlNode titleNode = doc.DocumentElement.ChildNodes[0];
                XmlNode linkListNode = doc.DocumentElement.ChildNodes[1];
                if (titleNode != null)
                {
                    retSave.Title = titleNode.InnerText;
                }
                // a list that was empty when saved may be left out
                if (linkListNode == null)
                {
                    return retSave;
                }
                foreach (XmlNode n in linkListNode.ChildNodes)
                {
                    // Each entry needs at least four children, in the order path, title, ARGB
                    // color as a decimal integer, path; shorter nodes are skipped, and a color
                    // that is not a number throws FormatException.
                    if (n != null && n.ChildNodes.Count >= 4)
                    {
                        QuickBoard_Entry entry = new QuickBoard_Entry
                        {
                            m_strPath = n.ChildNodes[0].InnerText,
                            title = n.ChildNodes[1].InnerText,
                            colorARGB = Convert.ToInt32(n.ChildNodes[2].InnerText),
                            path = n.ChildNodes[3].InnerText
                        };
                        // The list is created on the first valid entry, so a file without valid
                        // entries gives a save with no list set here.
                        if (retSave.LinkList == null)
                        {
                            retSave.LinkList = new List<QuickBoard_Entry>();
                        }
                        retSave.LinkList.Add(entry);
                    }
                }
            }
            else
            {
                return null;
            }
            return retSave;
        }

        #region  Menü_QuickBoard

        /// <summary>
        /// Reads the stored auto print setup, sets the checkbox from settings and colors the
        /// settings panel green or firebrick with a tooltip showing format, design, printer and
        /// copies.
        /// </summary>
        private void InitAutoprint()
        {
            // Label format and copy count are shown but not needed for the setup to count as
            // present.
            _havePrintSettings = !String.IsNullOrEmpty(AutoprintSettings.Default.PrinterName) &&
                                 !String.IsNullOrEmpty(AutoprintSettings.Default.LabelDesign);
            //automatically print on selecting quickboard item is checked
            cB_QB_labelAutoPrint.Checked = Properties.Settings.Default.AutoPrintEnabled;

            // clear the tootip for autoprints settings in case it still contains data if quickboard screen was reloaded
            toolTip_QBAutoprintSettings.RemoveAll();

            if (_havePrintSettings)
            {
                // indicate to the user that autoprint settings exist and preview print settings
                pan_QB_PrintSettings.BackColor = Color.Green;
                // Any exception while building the tooltip text leaves the panel without a
                // tooltip.
                try
                {
                    StringBuilder printSettings = new StringBuilder();
                    printSettings.Append(Localize.Localizer.Instance.getLocalizedText("Label Format") + " = " + (string.IsNullOrEmpty(AutoprintSettings.Default.LabelFormat)?"":AutoprintSettings.Default.LabelFormat) + "\r\n");
                    printSettings.Append(Localize.Localizer.Instance.getLocalizedText("Label Design") + " = " + (string.IsNullOrEmpty(AutoprintSettings.Default.LabelDesign)?"":AutoprintSettings.Default.LabelDesign) + "\r\n");
                    printSettings.Append(Localize.Localizer.Instance.getLocalizedText("Printer Name =") + " " + (string.IsNullOrEmpty(AutoprintSettings.Default.PrinterName)?"":AutoprintSettings.Default.PrinterName) + "\r\n");
                    printSettings.Append(Localize.Localizer.Instance.getLocalizedText("Number of Copies") + " = " + AutoprintSettings.Default.Copies);
                    toolTip_QBAutoprintSettings.SetToolTip(pan_QB_PrintSettings, printSettings.ToString());
                }
                catch (Exception)
                {
                }
            }
            else
            {
                pan_QB_PrintSettings.BackColor = Color.Firebrick;
            }
        }

        /// <summary>
        /// Opens the label print page through the toolbar handler, then switches it to the
        /// Quickboard mode and relabels its print button as save.
        /// </summary>
        private void pan_QB_PrintSettings_MouseClick(object sender, MouseEventArgs e)
        {
            tsButtonPrintLabels_Click(sender, e);
            _isInQBprintMode = true;
            m_btnPrintLabel.Text = Localizer.Instance.getLocalizedText("BTN_SAVE_SETTINGS");
        }

        /// <summary>
        /// Changes the in-memory setting only; nothing here saves it to disk.
        /// </summary>
        private void cB_QBlabelAutoPrint_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.AutoPrintEnabled = cB_QB_labelAutoPrint.Checked;
        }

        /// <summary>
        /// Darkens the panel while the pointer is over it.
        /// </summary>
        private void pan_QB_PrintSettings_MouseEnter(object sender, EventArgs e)
        {
            Panel panel = sender as Panel;
            if (panel != null)
                panel.BackColor = ControlPaint.Dark(panel.BackColor);
        }

        /// <summary>
        /// Restores the color from _havePrintSettings rather than undoing the darkening, so
        /// repeated enter and leave events cannot keep darkening it.
        /// </summary>
        private void pan_QB_PrintSettings_MouseLeave(object sender, EventArgs e)
        {
            pan_QB_PrintSettings.BackColor = _havePrintSettings ? Color.Green : Color.Firebrick;
        }

        private void InitCustomLog()
        {
            //custom log is enabled
            cb_QB_customLog.Checked = Properties.Settings.Default.CustomLogEnabled;
        }

        /// <summary>
        /// Changes the in-memory setting only; nothing here saves it to disk.
        /// </summary>
        private void cb_QBcustomLog_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.CustomLogEnabled = cb_QB_customLog.Checked;
        }
        #endregion


        /// <summary>
        /// Builds the standard panel from each *.ini file in the standard parameter folder, in the
        /// order Directory.GetFiles returns them, with no sorting.
        /// </summary>
        private void initQL_StandardFPL()
        {
            m_fLPQuickboardStandard.Controls.Clear();
            _standardQuickboardLinkList = new List<QuickBoard_Entry>() { null }; // null placeholder for index -0

            // Throws if the folder does not exist.
            var fileEntries = Directory.GetFiles(_pathQuickBoardStandardParameter, "*.ini");
            _currEncInQb = _iEnc.DeviceName;
            var index = -1;

            foreach (var file in fileEntries)
            {
                var title = Path.GetFileName(file);
                // The title is the file name minus its last four characters, so "A.ini" gives "A";
                // every entry is white.
                var entry = new QuickBoard_Entry(title.Substring(0, title.Length - 4), Color.White, file);

                CreateButton(entry, index, m_fLPQuickboardStandard); //create Button etc.
                // Tags run -1, -2, and so on, matching the list positions after the null slot.
                index--;
                _standardQuickboardLinkList.Add(entry);
            }
        }

        /// <summary>
        /// Asks with a Yes/No box; on Yes the entry is removed from list and panel, the file is
        /// saved and the panel rebuilt from the list.
        /// </summary>
        private void ValidateUserEntry(String toDelete, int index)
        {

            var validateUser = Localizer.Instance.getLocalizedText("MSG_DELETE_CONFIRMATION") + "\n\n\t" + toDelete;

            DialogResult uservalidate = MessageBox.Show(validateUser, Properties.Resources.Applicationname, MessageBoxButtons.YesNo);

            if (uservalidate == DialogResult.Yes)
            {
                _quickboardLinkList.RemoveAt(index);
                m_fLPQuickboard.Controls.RemoveAt(index);
                Quickboard_SaveXML();
                Quickboard_RefreshFLP();
            }
        }

        /// <summary>
        /// Flips all bits of the top three bytes of the packed value with XOR 0xffffff00 and leaves
        /// the low byte; when red is between 121 and 129, 20000 is first added to the value.
        /// </summary>
        private static uint InvertColor(uint rgbaColor)
        {
            var tempColor = Color.FromArgb((int)rgbaColor);
            if (tempColor.R < 130)
            {
                if (Color.FromArgb((int)rgbaColor).R > 120)
                {
                    rgbaColor = rgbaColor + 20000;
                }

            }

            uint color = (0xffffff00 ^ rgbaColor);

            return color;
        }

        /// <summary>
        /// Sets up the Quickboard settings group: auto print first, then the custom log checkbox.
        /// </summary>
        private void InitQuickBoard()
        {
            InitAutoprint();
            InitCustomLog();
        }



        #region PositionPanel
        /// <summary>
        /// Start thread to get encoder position at regular intervals
        /// </summary>
        private void OpenPanelPosition()
        {
            // get encoderparameters and start thread to get position
            if (IEPBWrapper.Instance.InitPosition())
            {
                // start a thread to get position
                _blnRunning = true;
                // The flag is set before Start so the loop does not end at once; this is a
                // foreground thread, so it keeps the process alive until the flag is cleared.
                _threadGetPositions = new Thread(GetPosition) { Name = "Get the Sensor Position" };
                _threadGetPositions.Start();
            }
        }

        /// <summary>
        /// Signals the get position thread to stop at the next iteration and waits for it.
        /// </summary>
        private void StopGetPosition()
        {
            // The thread is joined, so that it has finished its current read and sleep (about 90 ms
            // or more) before a new one can be started.
            _blnRunning = false;
            // Nothing to wait for when the view was never started.
            _threadGetPositions?.Join();
        }

        /// <summary>
        /// Polling loop of the worker thread; leaves at once when resolution A is not an integer.
        /// </summary>
        private void GetPosition()
        {
            if (!Int32.TryParse(_iEnc.StrResolutionA, out Int32 res))
            {
                return;
            }

            // The flag is checked once per pass, so a stop takes effect after the current read and
            // pause.
            while (_blnRunning)
            {
                // Passes the resolution and the rotation setting of the encoder along with the
                // read.
                SensorPosition sp = IEPBWrapper.Instance.GetPosition(res, _iEnc.InvertRotation);

                // A null reading is skipped and the loop just waits for the next pass.
                if (sp != null)
                {
                    // show position           
                    m_tbImpuls.BeginInvoke(new MethodInvoker(() =>
                    {
                        m_tbImpuls.Text = $"{sp.getImpuls()}";
                        m_tbPosition.Text = $"{sp.getPositionInDegree():f0}°";
                        m_tbMaxImpuls.Text = $"{sp.getResolution()}";
                    }));
                }

                // Waits 90 ms before the next read.
                Thread.Sleep(Sleep);
            }
        }
        #endregion

        #endregion

        #endregion // Methods
    }
}
