using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using MivoTor.Properties;

namespace MivoTor
{
    public partial class FormMivoTor : Form
    {
        /// <summary>
        /// Tab control is added first so it fills space below header and menu.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormMivoTor));
            menuStrip1 = new MenuStrip();
            fileCommandToolStripMenuItem = new ToolStripMenuItem();
            quickboardToolStripMenuItem = new ToolStripMenuItem();
            positionToolStripMenuItem = new ToolStripMenuItem();
            settingsToolStripMenuItem = new ToolStripMenuItem();
            languageToolStripMenuItem = new ToolStripMenuItem();
            autoUpdateToolStripMenuItem = new ToolStripMenuItem();
            ProtokollToolStripMenuItem = new ToolStripMenuItem();
            viewLogFileToolStripMenuItem = new ToolStripMenuItem();
            deleteLogFileToolStripMenuItem = new ToolStripMenuItem();
            fileLocationToolStripMenuItem = new ToolStripMenuItem();
            exportExelFileToolStripMenuItem = new ToolStripMenuItem();
            helpToolStripMenuItem = new ToolStripMenuItem();
            manualToolStripMenuItem = new ToolStripMenuItem();
            contextToolStripMenuItem = new ToolStripMenuItem();
            updateToolStripMenuItem = new ToolStripMenuItem();
            aboutToolStripMenuItem = new ToolStripMenuItem();
            toolStrip1 = new ToolStrip();
            tsButton1 = new ToolStripButton();
            tsButton2 = new ToolStripButton();
            tsButton3 = new ToolStripButton();
            imgListLinked = new ImageList(components);
            printDocSettingsLabel = new PrintDocument();
            m_pbLogo = new PictureBox();
            panHeader = new Panel();
            grpB_QB_Settings = new GroupBox();
            panel5 = new Panel();
            l_autoprintsettings = new Label();
            pan_QB_PrintSettings = new Panel();
            cb_QB_customLog = new CheckBox();
            cB_QB_labelAutoPrint = new CheckBox();
            timerStartMainForm = new Timer(components);
            timerStartWatchDog = new Timer(components);
            toolTip_main = new ToolTip(components);
            toolTip_QBAutoprintSettings = new ToolTip(components);
            m_tablessTabControl = new TablessTabControl();
            tp_File_Command = new TabPage();
            panelMain = new Panel();
            m_tbArticleNumber = new TextBox();
            m_lblArticleNumber = new Label();
            label7 = new Label();
            label6 = new Label();
            label5 = new Label();
            label4 = new Label();
            groupBox2 = new GroupBox();
            m_pbRotationIcon = new PictureBox();
            m_btnLinkSymbol = new Button();
            m_pbPulseMust = new PictureBox();
            m_nupResolutionB = new NumericUpDown();
            m_nupResolutionA = new NumericUpDown();
            m_lblPPRBNew = new Label();
            m_lblPPRANew = new Label();
            b_btnWriteSettings = new Button();
            m_btnSetZero = new Button();
            m_cbZeroType = new ComboBox();
            panel2 = new Panel();
            m_rbCW = new RadioButton();
            m_rbCCW = new RadioButton();
            radioButton6 = new RadioButton();
            panel1 = new Panel();
            m_rbTTL = new RadioButton();
            m_rbHTL = new RadioButton();
            radioButton1 = new RadioButton();
            groupBox1 = new GroupBox();
            m_lblPPRB = new Label();
            m_lblPPRA = new Label();
            m_tbResolutionA = new TextBox();
            m_tbRotationDir = new TextBox();
            m_pbPulseIs = new PictureBox();
            m_tbZeroType = new TextBox();
            m_tbOutDriver = new TextBox();
            m_tbResolutionB = new TextBox();
            m_tbSerialNumber = new TextBox();
            m_tbFirmWare = new TextBox();
            m_tbDeviceName = new TextBox();
            m_lblSerialNumber = new Label();
            label2 = new Label();
            lblDeviceName = new Label();
            tp_Print_Label = new TabPage();
            panelPrint = new Panel();
            m_tplLabelSelection = new BCTableLayoutPanel();
            panPrintTop = new Panel();
            m_pB_design2 = new PictureBox();
            m_rB_design1 = new RadioButton();
            m_rB_design2 = new RadioButton();
            label9 = new Label();
            m_pB_design1 = new PictureBox();
            m_btn_editPrintfile = new Button();
            m_btn_deletePrintfile = new Button();
            m_btn_createPrintfile = new Button();
            llPrinter = new LinkLabel();
            m_cbLabels = new ComboBox();
            lblLabelFormat = new Label();
            panPrintBottom = new Panel();
            m_btnSelectAll = new Button();
            m_lblLabelCopieCount = new Label();
            m_nUD_NumberOfCopies = new NumericUpDown();
            m_panelNotice = new Panel();
            m_lblLabelNotice = new Label();
            m_btnSelectNone = new Button();
            m_btnPrintLabel = new Button();
            tp_Quickboard = new TabPage();
            panQuickBoard = new Panel();
            pB_qbProgress = new ProgressBar();
            m_fLPQuickboard = new FlowLayoutPanel();
            m_fLPQuickboardStandard = new FlowLayoutPanel();
            tp_Position = new TabPage();
            panPosition = new Panel();
            panel4 = new Panel();
            m_pb360Scale = new PictureBox();
            m_pbArrow = new PictureBox();
            label3 = new Label();
            m_tbMaxImpuls = new TextBox();
            m_lblUnitDegree = new Label();
            m_lblImpulse = new Label();
            m_tbImpuls = new TextBox();
            m_tbPosition = new TextBox();
            m_lblPosition = new Label();
            tpSplash = new TabPage();
            panel3 = new Panel();
            tableLayoutPanel2 = new TableLayoutPanel();
            label1 = new Label();
            label10 = new Label();
            tableLayoutPanel1 = new TableLayoutPanel();
            panEncoderConnect = new Panel();
            pbEncoderConnect = new PictureBox();
            panPCConnect = new Panel();
            pbPCConnect = new PictureBox();
            panBoxUSB = new Panel();
            pbBoxConnect = new PictureBox();
            pbMarquis = new ProgressBar();
            menuStrip1.SuspendLayout();
            toolStrip1.SuspendLayout();
            ((ISupportInitialize)m_pbLogo).BeginInit();
            panHeader.SuspendLayout();
            grpB_QB_Settings.SuspendLayout();
            panel5.SuspendLayout();
            m_tablessTabControl.SuspendLayout();
            tp_File_Command.SuspendLayout();
            panelMain.SuspendLayout();
            groupBox2.SuspendLayout();
            ((ISupportInitialize)m_pbRotationIcon).BeginInit();
            ((ISupportInitialize)m_pbPulseMust).BeginInit();
            ((ISupportInitialize)m_nupResolutionB).BeginInit();
            ((ISupportInitialize)m_nupResolutionA).BeginInit();
            panel2.SuspendLayout();
            panel1.SuspendLayout();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)m_pbPulseIs).BeginInit();
            tp_Print_Label.SuspendLayout();
            panelPrint.SuspendLayout();
            panPrintTop.SuspendLayout();
            ((ISupportInitialize)m_pB_design2).BeginInit();
            ((ISupportInitialize)m_pB_design1).BeginInit();
            panPrintBottom.SuspendLayout();
            ((ISupportInitialize)m_nUD_NumberOfCopies).BeginInit();
            m_panelNotice.SuspendLayout();
            tp_Quickboard.SuspendLayout();
            panQuickBoard.SuspendLayout();
            tp_Position.SuspendLayout();
            panPosition.SuspendLayout();
            panel4.SuspendLayout();
            ((ISupportInitialize)m_pb360Scale).BeginInit();
            ((ISupportInitialize)m_pbArrow).BeginInit();
            tpSplash.SuspendLayout();
            panel3.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            panEncoderConnect.SuspendLayout();
            ((ISupportInitialize)pbEncoderConnect).BeginInit();
            panPCConnect.SuspendLayout();
            ((ISupportInitialize)pbPCConnect).BeginInit();
            panBoxUSB.SuspendLayout();
            ((ISupportInitialize)pbBoxConnect).BeginInit();
            SuspendLayout();
            //
            // menuStrip1
            //
            menuStrip1.Font = new Font("Segoe UI", 12F);
            menuStrip1.Items.AddRange(new ToolStripItem[]
            {
                fileCommandToolStripMenuItem, this.quickboardToolStripMenuItem, this.positionToolStripMenuItem,
                settingsToolStripMenuItem, ProtokollToolStripMenuItem, helpToolStripMenuItem
            });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new Size(1033, 29);
            menuStrip1.TabIndex = 0;
            menuStrip1.Text = "menuStrip1";
            menuStrip1.MouseUp += containerHelp_MouseUp;
            //
            // fileCommandToolStripMenuItem
            //
            fileCommandToolStripMenuItem.Enabled = false;
            fileCommandToolStripMenuItem.Name = "fileCommandToolStripMenuItem";
            fileCommandToolStripMenuItem.Size = new Size(132, 25);
            fileCommandToolStripMenuItem.Tag = "MNU_FILEANDCOMMAND";
            fileCommandToolStripMenuItem.Text = "&File&&Command";
            fileCommandToolStripMenuItem.Click += fileCommandToolStripMenuItem_Click;
            //
            // quickboardToolStripMenuItem
            //
            quickboardToolStripMenuItem.Enabled = false;
            quickboardToolStripMenuItem.Name = "quickboardToolStripMenuItem";
            quickboardToolStripMenuItem.Size = new Size(103, 25);
            quickboardToolStripMenuItem.Tag = "MNU_QUICKBOARD";
            quickboardToolStripMenuItem.Text = "&Quickboard";
            quickboardToolStripMenuItem.Click += quickboardToolStripMenuItem_Click;
            //
            // positionToolStripMenuItem
            //
            positionToolStripMenuItem.Enabled = false;
            positionToolStripMenuItem.Name = "positionToolStripMenuItem";
            positionToolStripMenuItem.Size = new Size(78, 25);
            positionToolStripMenuItem.Tag = "MNU_POSITION";
            positionToolStripMenuItem.Text = "&Position";
            positionToolStripMenuItem.Click += positionToolStripMenuItem_Click;
            //
            // settingsToolStripMenuItem
            //
            settingsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.languageToolStripMenuItem, this.autoUpdateToolStripMenuItem
            });
            settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            settingsToolStripMenuItem.Size = new Size(78, 25);
            settingsToolStripMenuItem.Tag = "MNU_SETTINGS";
            settingsToolStripMenuItem.Text = "Set&tings";
            //
            // languageToolStripMenuItem
            //
            languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            languageToolStripMenuItem.Size = new Size(163, 26);
            languageToolStripMenuItem.Tag = "MNU_LANGUAGE";
            languageToolStripMenuItem.Text = "Language";
            //
            // autoUpdateToolStripMenuItem
            //
            autoUpdateToolStripMenuItem.Checked = true;
            autoUpdateToolStripMenuItem.CheckOnClick = true;
            autoUpdateToolStripMenuItem.CheckState = CheckState.Checked;
            autoUpdateToolStripMenuItem.Name = "autoUpdateToolStripMenuItem";
            autoUpdateToolStripMenuItem.Size = new Size(163, 26);
            autoUpdateToolStripMenuItem.Tag = "MNU_AUTO_INSTALL_UPDATES";
            autoUpdateToolStripMenuItem.Text = "AutoUpdate";
            autoUpdateToolStripMenuItem.Click += autoUpdateToolStripMenuItem_Click;
            //
            // ProtokollToolStripMenuItem
            //
            ProtokollToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.viewLogFileToolStripMenuItem, this.deleteLogFileToolStripMenuItem,
                this.fileLocationToolStripMenuItem, this.exportExelFileToolStripMenuItem
            });
            ProtokollToolStripMenuItem.Name = "ProtokollToolStripMenuItem";
            ProtokollToolStripMenuItem.Size = new Size(133, 25);
            ProtokollToolStripMenuItem.Tag = "MNU_PROTOCOL";
            ProtokollToolStripMenuItem.Text = "Protocol/Logfile";
            //
            // viewLogFileToolStripMenuItem
            //
            viewLogFileToolStripMenuItem.Name = "viewLogFileToolStripMenuItem";
            viewLogFileToolStripMenuItem.Size = new Size(192, 26);
            viewLogFileToolStripMenuItem.Tag = "MNU_LOGFILE";
            viewLogFileToolStripMenuItem.Text = "View Logfile";
            viewLogFileToolStripMenuItem.Click += viewLogFileToolStripMenuItem_Click;
            //
            // deleteLogFileToolStripMenuItem
            //
            deleteLogFileToolStripMenuItem.Name = "deleteLogFileToolStripMenuItem";
            deleteLogFileToolStripMenuItem.Size = new Size(192, 26);
            deleteLogFileToolStripMenuItem.Tag = "MNU_DELETE_LOG";
            deleteLogFileToolStripMenuItem.Text = "Delete Logfile";
            deleteLogFileToolStripMenuItem.Click += deleteLogFileToolStripMenuItem_Click;
            //
            // fileLocationToolStripMenuItem
            //
            fileLocationToolStripMenuItem.Name = "fileLocationToolStripMenuItem";
            fileLocationToolStripMenuItem.Size = new Size(192, 26);
            fileLocationToolStripMenuItem.Tag = "MNU_SHOW_LOG_DIR";
            fileLocationToolStripMenuItem.Text = "File Location";
            fileLocationToolStripMenuItem.Click += fileLocationToolStripMenuItem_Click;
            //
            // exportExelFileToolStripMenuItem
            //
            exportExelFileToolStripMenuItem.Name = "exportExelFileToolStripMenuItem";
            exportExelFileToolStripMenuItem.Size = new Size(192, 26);
            exportExelFileToolStripMenuItem.Tag = "MNU_EXPORT_EXCEL";
            exportExelFileToolStripMenuItem.Text = "Export Excel-File";
            exportExelFileToolStripMenuItem.Click += exportExelFileToolStripMenuItem_Click;
            //
            // helpToolStripMenuItem
            //
            helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
                {this.manualToolStripMenuItem, this.contextToolStripMenuItem, this.updateToolStripMenuItem, this.aboutToolStripMenuItem});
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Size = new Size(54, 25);
            helpToolStripMenuItem.Tag = "MNU_HELP";
            helpToolStripMenuItem.Text = "&Help";
            //
            // manualToolStripMenuItem
            //
            manualToolStripMenuItem.Name = "manualToolStripMenuItem";
            manualToolStripMenuItem.Size = new Size(133, 26);
            manualToolStripMenuItem.Tag = "MNU_MANUAL";
            manualToolStripMenuItem.Text = "Manual";
            manualToolStripMenuItem.Click += manualToolStripMenuItem_Click;
            //
            // contextToolStripMenuItem
            //
            contextToolStripMenuItem.Name = "contextToolStripMenuItem";
            contextToolStripMenuItem.Size = new Size(133, 26);
            contextToolStripMenuItem.Tag = "MNU_CONTEXT";
            contextToolStripMenuItem.Text = "Context";
            contextToolStripMenuItem.Click += contextToolStripMenuItem_Click;
            //
            // updateToolStripMenuItem
            //
            updateToolStripMenuItem.Name = "updateToolStripMenuItem";
            updateToolStripMenuItem.Size = new Size(133, 26);
            updateToolStripMenuItem.Tag = "MNU_UPDATE";
            updateToolStripMenuItem.Text = "Update";
            updateToolStripMenuItem.Click += updateToolStripMenuItem_Click;
            //
            // aboutToolStripMenuItem
            //
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Size = new Size(133, 26);
            aboutToolStripMenuItem.Tag = "MNU_ABOUT";
            aboutToolStripMenuItem.Text = "About";
            aboutToolStripMenuItem.Click += aboutToolStripMenuItem_Click;
            //
            // toolStrip1
            //
            toolStrip1.AutoSize = false;
            toolStrip1.BackColor = Color.Transparent;
            toolStrip1.Dock = DockStyle.Fill;
            toolStrip1.Font = new Font("Segoe UI", 12F);
            toolStrip1.ImageScalingSize = new Size(64, 64);
            toolStrip1.Items.AddRange(new ToolStripItem[] { tsButton1, tsButton2, tsButton3 });
            toolStrip1.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(1033, 106);
            toolStrip1.Stretch = true;
            toolStrip1.TabIndex = 12;
            toolStrip1.Text = "toolStrip1";
            toolStrip1.MouseUp += containerHelp_MouseUp;
            //
            // tsButton1
            //
            tsButton1.Image = (Image)resources.GetObject("tsButton1.Image");
            tsButton1.ImageTransparentColor = Color.Magenta;
            tsButton1.Name = "tsButton1";
            tsButton1.Size = new Size(156, 103);
            tsButton1.Tag = "BTN_OPEN_PARAMETERFILE";
            tsButton1.Text = "&Open Parameter File";
            tsButton1.TextImageRelation = TextImageRelation.ImageAboveText;
            tsButton1.Click += tsButtonOpenParamFile_Click;
            //
            // tsButton2
            //
            tsButton2.Image = (Image)resources.GetObject("tsButton2.Image");
            tsButton2.ImageTransparentColor = Color.Magenta;
            tsButton2.Name = "tsButton2";
            tsButton2.Size = new Size(151, 103);
            tsButton2.Tag = "SAVE_PARAMFILE";
            tsButton2.Text = "&Save Parameter File";
            tsButton2.TextImageRelation = TextImageRelation.ImageAboveText;
            tsButton2.Click += tsButtonSaveParamFile_Click;
            //
            // tsButton3
            //
            tsButton3.Image = (Image)resources.GetObject("tsButton3.Image");
            tsButton3.ImageTransparentColor = Color.Magenta;
            tsButton3.Name = "tsButton3";
            tsButton3.Size = new Size(68, 103);
            tsButton3.Tag = "PRINT_LABEL";
            tsButton3.Text = "&Label";
            tsButton3.TextImageRelation = TextImageRelation.ImageAboveText;
            tsButton3.Click += tsButtonPrintLabels_Click;
            //
            // imgListLinked
            //
            imgListLinked.ImageStream = (ImageListStreamer)resources.GetObject("imgListLinked.ImageStream");
            imgListLinked.TransparentColor = Color.Transparent;
            imgListLinked.Images.SetKeyName(0, "linked.ico");
            imgListLinked.Images.SetKeyName(1, "unlinked.ico");
            //
            // printDocSettingsLabel
            //
            printDocSettingsLabel.PrintPage += printDocSettingsLabel_PrintPage;
            //
            // m_pbLogo
            //
            m_pbLogo.BackColor = Color.Transparent;
            m_pbLogo.Dock = DockStyle.Right;
            m_pbLogo.Location = new Point(790, 0);
            m_pbLogo.Name = "m_pbLogo";
            m_pbLogo.Size = new Size(243, 106);
            m_pbLogo.SizeMode = PictureBoxSizeMode.Zoom;
            m_pbLogo.TabIndex = 13;
            m_pbLogo.TabStop = false;
            //
            // panHeader
            //
            panHeader.BackColor = Color.Transparent;
            panHeader.Controls.Add(grpB_QB_Settings);
            panHeader.Controls.Add(m_pbLogo);
            panHeader.Controls.Add(toolStrip1);
            panHeader.Dock = DockStyle.Top;
            panHeader.Location = new Point(0, 29);
            panHeader.Name = "panHeader";
            panHeader.Size = new Size(1033, 106);
            panHeader.TabIndex = 11;
            //
            // grpB_QB_Settings
            //
            grpB_QB_Settings.Controls.Add(panel5);
            grpB_QB_Settings.Controls.Add(pan_QB_PrintSettings);
            grpB_QB_Settings.Controls.Add(cb_QB_customLog);
            grpB_QB_Settings.Controls.Add(cB_QB_labelAutoPrint);
            grpB_QB_Settings.Font = new Font("Segoe UI", 12);
            grpB_QB_Settings.Location = new Point(424, 3);
            grpB_QB_Settings.Name = "grpB_QB_Settings";
            grpB_QB_Settings.Size = new Size(302, 103);
            grpB_QB_Settings.TabIndex = 14;
            grpB_QB_Settings.TabStop = false;
            grpB_QB_Settings.Tag = "QB_SETTINGS";
            grpB_QB_Settings.Text = "Quickboard Settings";
            //
            // panel5
            //
            panel5.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            panel5.AutoSize = true;
            panel5.Controls.Add(l_autoprintsettings);
            panel5.Location = new Point(98, 74);
            panel5.Name = "panel5";
            panel5.Size = new Size(198, 23);
            panel5.TabIndex = 4;
            //
            // l_autoprintsettings
            //
            l_autoprintsettings.AutoSize = true;
            l_autoprintsettings.Dock = DockStyle.Right;
            l_autoprintsettings.Font = new Font("Segoe UI", 12F);
            l_autoprintsettings.Location = new Point(12, 0);
            l_autoprintsettings.Name = "l_autoprintsettings";
            l_autoprintsettings.Size = new Size(186, 21);
            l_autoprintsettings.TabIndex = 3;
            l_autoprintsettings.Tag = "BTN_QB_PRINTSETTINGS";
            l_autoprintsettings.Text = "BTN_QB_PRINTSETTINGS";
            //
            // pan_QB_PrintSettings
            //
            pan_QB_PrintSettings.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            pan_QB_PrintSettings.BackColor = Color.Gainsboro;
            pan_QB_PrintSettings.BackgroundImageLayout = ImageLayout.Stretch;
            pan_QB_PrintSettings.Location = new Point(241, 18);
            pan_QB_PrintSettings.Name = "pan_QB_PrintSettings";
            pan_QB_PrintSettings.Size = new Size(55, 55);
            pan_QB_PrintSettings.TabIndex = 2;
            pan_QB_PrintSettings.MouseClick += pan_QB_PrintSettings_MouseClick;
            pan_QB_PrintSettings.MouseEnter += pan_QB_PrintSettings_MouseEnter;
            pan_QB_PrintSettings.MouseLeave += pan_QB_PrintSettings_MouseLeave;
            //
            // cb_QB_customLog
            //
            cb_QB_customLog.AutoSize = true;
            cb_QB_customLog.Font = new Font("Segoe UI", 8.25F);
            cb_QB_customLog.Location = new Point(6, 51);
            cb_QB_customLog.Name = "cb_QB_customLog";
            cb_QB_customLog.Size = new Size(98, 17);
            cb_QB_customLog.TabIndex = 1;
            cb_QB_customLog.Tag = "CUSTOM_LOG";
            cb_QB_customLog.Text = "CUSTOM_LOG";
            cb_QB_customLog.UseVisualStyleBackColor = true;
            cb_QB_customLog.CheckedChanged += cb_QBcustomLog_CheckedChanged;
            //
            // cB_QB_labelAutoPrint
            //
            cB_QB_labelAutoPrint.AutoSize = true;
            cB_QB_labelAutoPrint.Font = new Font("Segoe UI", 8.25F);
            cB_QB_labelAutoPrint.Location = new Point(6, 28);
            cB_QB_labelAutoPrint.Name = "cB_QB_labelAutoPrint";
            cB_QB_labelAutoPrint.Size = new Size(119, 17);
            cB_QB_labelAutoPrint.TabIndex = 0;
            cB_QB_labelAutoPrint.Tag = "LABEL_AUTOPRINT";
            cB_QB_labelAutoPrint.Text = "LABEL_AUTOPRINT";
            cB_QB_labelAutoPrint.UseVisualStyleBackColor = true;
            cB_QB_labelAutoPrint.CheckedChanged += cB_QBlabelAutoPrint_CheckedChanged;
            //
            // timerStartMainForm
            //
            timerStartMainForm.Interval = 1750;
            timerStartMainForm.Tick += timerStartMainForm_Tick;
            //
            // timerStartWatchDog
            //
            timerStartWatchDog.Interval = 650;
            timerStartWatchDog.Tick += timerStartWatchDog_Tick;
            //
            // m_tablessTabControl
            //
            m_tablessTabControl.Controls.Add(tp_File_Command);
            m_tablessTabControl.Controls.Add(tp_Print_Label);
            m_tablessTabControl.Controls.Add(tp_Quickboard);
            m_tablessTabControl.Controls.Add(tp_Position);
            m_tablessTabControl.Controls.Add(tpSplash);
            m_tablessTabControl.Dock = DockStyle.Fill;
            m_tablessTabControl.Location = new Point(0, 135);
            m_tablessTabControl.Name = "m_tablessTabControl";
            m_tablessTabControl.SelectedIndex = 0;
            m_tablessTabControl.Size = new Size(1033, 662);
            m_tablessTabControl.TabIndex = 15;
            m_tablessTabControl.TabStop = false;
            m_tablessTabControl.SelectedIndexChanged += m_tablessTabControl_SelectedIndexChanged;
            //
            // tp_File_Command
            //
            tp_File_Command.Controls.Add(panelMain);
            tp_File_Command.Location = new Point(4, 22);
            tp_File_Command.Name = "tp_File_Command";
            tp_File_Command.Padding = new Padding(3);
            tp_File_Command.Size = new Size(1025, 636);
            tp_File_Command.TabIndex = 0;
            tp_File_Command.Text = "File&&Command";
            tp_File_Command.UseVisualStyleBackColor = true;
            //
            // panelMain
            //
            panelMain.AutoScroll = true;
            panelMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panelMain.BackColor = Color.Chartreuse;
            panelMain.BackgroundImage = (Image)resources.GetObject("panelMain.BackgroundImage");
            panelMain.Controls.Add(m_tbArticleNumber);
            panelMain.Controls.Add(m_lblArticleNumber);
            panelMain.Controls.Add(label7);
            panelMain.Controls.Add(label6);
            panelMain.Controls.Add(label5);
            panelMain.Controls.Add(label4);
            panelMain.Controls.Add(groupBox2);
            panelMain.Controls.Add(groupBox1);
            panelMain.Controls.Add(m_tbSerialNumber);
            panelMain.Controls.Add(m_tbFirmWare);
            panelMain.Controls.Add(m_tbDeviceName);
            panelMain.Controls.Add(m_lblSerialNumber);
            panelMain.Controls.Add(label2);
            panelMain.Controls.Add(lblDeviceName);
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(3, 3);
            panelMain.Name = "panelMain";
            panelMain.Size = new Size(1019, 630);
            panelMain.TabIndex = 1;
            panelMain.MouseUp += containerHelp_MouseUp;
            //
            // m_tbArticleNumber
            //
            m_tbArticleNumber.Enabled = false;
            m_tbArticleNumber.Font = new Font("Microsoft Sans Serif", 12F);
            m_tbArticleNumber.Location = new Point(240, 121);
            m_tbArticleNumber.Name = "m_tbArticleNumber";
            m_tbArticleNumber.ReadOnly = true;
            m_tbArticleNumber.Size = new Size(BtnMainWidth, 26);
            m_tbArticleNumber.TabIndex = 0;
            m_tbArticleNumber.TabStop = false;
            //
            // m_lblArticleNumber
            //
            m_lblArticleNumber.AutoSize = true;
            m_lblArticleNumber.BackColor = Color.Transparent;
            m_lblArticleNumber.Font = new Font("Microsoft Sans Serif", 12F);
            m_lblArticleNumber.ForeColor = Color.WhiteSmoke;
            m_lblArticleNumber.Location = new Point(12, 124);
            m_lblArticleNumber.Name = "m_lblArticleNumber";
            m_lblArticleNumber.Size = new Size(117, 20);
            m_lblArticleNumber.TabIndex = 12;
            m_lblArticleNumber.Tag = "ARTICLENO";
            m_lblArticleNumber.Text = "Article Number:";
            //
            // label7
            //
            label7.AutoSize = true;
            label7.BackColor = Color.Transparent;
            label7.Font = new Font("Microsoft Sans Serif", 12F);
            label7.ForeColor = Color.WhiteSmoke;
            label7.Location = new Point(12, 265);
            label7.Name = "label7";
            label7.Size = new Size(141, 20);
            label7.TabIndex = 11;
            label7.Tag = "ROTATION";
            label7.Text = "Rotation Direction:";
            //
            // label6
            //
            label6.AutoSize = true;
            label6.BackColor = Color.Transparent;
            label6.Font = new Font("Microsoft Sans Serif", 12F);
            label6.ForeColor = Color.WhiteSmoke;
            label6.Location = new Point(12, 296);
            label6.Name = "label6";
            label6.Size = new Size(84, 20);
            label6.TabIndex = 10;
            label6.Tag = "ZTYPE";
            label6.Text = "Zero Type:";
            //
            // label5
            //
            label5.AutoSize = true;
            label5.BackColor = Color.Transparent;
            label5.Font = new Font("Microsoft Sans Serif", 12F);
            label5.ForeColor = Color.WhiteSmoke;
            label5.Location = new Point(12, 236);
            label5.Name = "label5";
            label5.Size = new Size(110, 20);
            label5.TabIndex = 9;
            label5.Tag = "OUTDIR";
            label5.Text = "Signal Output:";
            //
            // label4
            //
            label4.AutoSize = true;
            label4.BackColor = Color.Transparent;
            label4.Font = new Font("Microsoft Sans Serif", 12F);
            label4.ForeColor = Color.WhiteSmoke;
            label4.Location = new Point(12, 204);
            label4.Name = "label4";
            label4.Size = new Size(89, 20);
            label4.TabIndex = 8;
            label4.Tag = "RESOLUTION";
            label4.Text = "Resolution:";
            //
            // groupBox2
            //
            groupBox2.BackColor = Color.White;
            groupBox2.Controls.Add(m_pbRotationIcon);
            groupBox2.Controls.Add(m_btnLinkSymbol);
            groupBox2.Controls.Add(m_pbPulseMust);
            groupBox2.Controls.Add(m_nupResolutionB);
            groupBox2.Controls.Add(m_nupResolutionA);
            groupBox2.Controls.Add(m_lblPPRBNew);
            groupBox2.Controls.Add(m_lblPPRANew);
            groupBox2.Controls.Add(b_btnWriteSettings);
            groupBox2.Controls.Add(m_btnSetZero);
            groupBox2.Controls.Add(m_cbZeroType);
            groupBox2.Controls.Add(panel2);
            groupBox2.Controls.Add(panel1);
            groupBox2.Font = new Font("Microsoft Sans Serif", 12F);
            groupBox2.Location = new Point(564, 170);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(BtnMainWidth, 364);
            groupBox2.TabIndex = 7;
            groupBox2.TabStop = false;
            groupBox2.Tag = "NEW_SETTINGS";
            groupBox2.Text = "New Encoder Settings";
            groupBox2.MouseUp += containerHelp_MouseUp;
            //
            // m_pbRotationIcon
            //
            m_pbRotationIcon.BackColor = SystemColors.ButtonHighlight;
            m_pbRotationIcon.Location = new Point(183, 73);
            m_pbRotationIcon.Name = "m_pbRotationIcon";
            m_pbRotationIcon.Size = new Size(40, 50);
            m_pbRotationIcon.TabIndex = 21;
            m_pbRotationIcon.TabStop = false;
            //
            // m_btnLinkSymbol
            //
            m_btnLinkSymbol.BackColor = SystemColors.Control;
            m_btnLinkSymbol.BackgroundImageLayout = ImageLayout.Stretch;
            m_btnLinkSymbol.FlatAppearance.BorderSize = 0;
            m_btnLinkSymbol.FlatStyle = FlatStyle.Flat;
            m_btnLinkSymbol.Location = new Point(125, 32);
            m_btnLinkSymbol.Name = "m_btnLinkSymbol";
            m_btnLinkSymbol.Size = new Size(30, 30);
            m_btnLinkSymbol.TabIndex = 2;
            m_btnLinkSymbol.UseVisualStyleBackColor = false;
            m_btnLinkSymbol.Click += m_btnLinkSymbol_Click_1;
            //
            // m_pbPulseMust
            //
            m_pbPulseMust.BackColor = Color.Black;
            m_pbPulseMust.Location = new Point(29, 168);
            m_pbPulseMust.Name = "m_pbPulseMust";
            m_pbPulseMust.Size = new Size(242, 76);
            m_pbPulseMust.SizeMode = PictureBoxSizeMode.StretchImage;
            m_pbPulseMust.TabIndex = 20;
            m_pbPulseMust.TabStop = false;
            //
            // m_nupResolutionB
            //
            m_nupResolutionB.Location = new Point(177, 34);
            m_nupResolutionB.Name = "m_nupResolutionB";
            m_nupResolutionB.Size = new Size(94, 26);
            m_nupResolutionB.TabIndex = 3;
            m_nupResolutionB.ValueChanged += m_nupResolutionB_ValueChanged;
            //
            // m_nupResolutionA
            //
            m_nupResolutionA.Location = new Point(29, 34);
            m_nupResolutionA.Name = "m_nupResolutionA";
            m_nupResolutionA.Size = new Size(94, 26);
            m_nupResolutionA.TabIndex = 0;
            m_nupResolutionA.ValueChanged += m_nupResolutionA_ValueChanged;
            //
            // m_lblPPRBNew
            //
            m_lblPPRBNew.AutoSize = true;
            m_lblPPRBNew.Location = new Point(156, 37);
            m_lblPPRBNew.Name = "m_lblPPRBNew";
            m_lblPPRBNew.Size = new Size(24, 20);
            m_lblPPRBNew.TabIndex = 16;
            m_lblPPRBNew.Text = "B:";
            //
            // m_lblPPRANew
            //
            m_lblPPRANew.AutoSize = true;
            m_lblPPRANew.Location = new Point(2, 37);
            m_lblPPRANew.Name = "m_lblPPRANew";
            m_lblPPRANew.Size = new Size(24, 20);
            m_lblPPRANew.TabIndex = 15;
            m_lblPPRANew.Text = "A:";
            //
            // b_btnWriteSettings
            //
            b_btnWriteSettings.BackColor = SystemColors.Control;
            b_btnWriteSettings.Location = new Point(29, 296);
            b_btnWriteSettings.Name = "b_btnWriteSettings";
            b_btnWriteSettings.Size = new Size(242, 53);
            b_btnWriteSettings.TabIndex = 8;
            b_btnWriteSettings.Tag = "WRITE_SETTINGS";
            b_btnWriteSettings.Text = "&Write Settings";
            b_btnWriteSettings.UseVisualStyleBackColor = true;
            b_btnWriteSettings.Click += b_btnWriteSettings_Click;
            //
            // m_btnSetZero
            //
            m_btnSetZero.Location = new Point(29, 251);
            m_btnSetZero.Name = "m_btnSetZero";
            m_btnSetZero.Size = new Size(242, 36);
            m_btnSetZero.TabIndex = 7;
            m_btnSetZero.Tag = "SET_ZERO";
            m_btnSetZero.Text = "Set &Zero Pulse at current shaft position";
            m_btnSetZero.UseVisualStyleBackColor = true;
            m_btnSetZero.Click += m_btnSetZero_Click;
            //
            // m_cbZeroType
            //
            m_cbZeroType.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbZeroType.FormattingEnabled = true;
            m_cbZeroType.Location = new Point(29, 126);
            m_cbZeroType.Name = "m_cbZeroType";
            m_cbZeroType.Size = new Size(242, 28);
            m_cbZeroType.TabIndex = 6;
            m_cbZeroType.SelectedIndexChanged += m_cbZeroType_SelectedIndexChanged;
            //
            // panel2
            //
            panel2.Controls.Add(m_rbCW);
            panel2.Controls.Add(m_rbCCW);
            panel2.Controls.Add(radioButton6);
            panel2.Location = new Point(29, 96);
            panel2.Name = "panel2";
            panel2.Size = new Size(149, 26);
            panel2.TabIndex = 5;
            panel2.TabStop = true;
            //
            // m_rbCW
            //
            m_rbCW.AutoSize = true;
            m_rbCW.Location = new Point(12, 3);
            m_rbCW.Name = "m_rbCW";
            m_rbCW.Size = new Size(53, 24);
            m_rbCW.TabIndex = 0;
            m_rbCW.TabStop = true;
            m_rbCW.Text = "CW";
            m_rbCW.UseVisualStyleBackColor = true;
            m_rbCW.CheckedChanged += RbRotationChanged;
            //
            // m_rbCCW
            //
            m_rbCCW.AutoSize = true;
            m_rbCCW.Location = new Point(82, 2);
            m_rbCCW.Name = "m_rbCCW";
            m_rbCCW.Size = new Size(64, 24);
            m_rbCCW.TabIndex = 1;
            m_rbCCW.TabStop = true;
            m_rbCCW.Text = "CCW";
            m_rbCCW.UseVisualStyleBackColor = true;
            m_rbCCW.CheckedChanged += RbRotationChanged;
            //
            // radioButton6
            //
            radioButton6.AutoSize = true;
            radioButton6.Location = new Point(12, 66);
            radioButton6.Name = "radioButton6";
            radioButton6.Size = new Size(54, 24);
            radioButton6.TabIndex = 0;
            radioButton6.TabStop = true;
            radioButton6.Text = "TTL";
            radioButton6.UseVisualStyleBackColor = true;
            //
            // panel1
            //
            panel1.Controls.Add(m_rbTTL);
            panel1.Controls.Add(m_rbHTL);
            panel1.Controls.Add(radioButton1);
            panel1.Location = new Point(29, 64);
            panel1.Name = "panel1";
            panel1.Size = new Size(149, 26);
            panel1.TabIndex = 4;
            panel1.TabStop = true;
            //
            // m_rbTTL
            //
            m_rbTTL.AutoSize = true;
            m_rbTTL.Location = new Point(12, 3);
            m_rbTTL.Name = "m_rbTTL";
            m_rbTTL.Size = new Size(54, 24);
            m_rbTTL.TabIndex = 0;
            m_rbTTL.TabStop = true;
            m_rbTTL.Text = "TTL";
            m_rbTTL.UseVisualStyleBackColor = true;
            m_rbTTL.CheckedChanged += RadioButtonChanged;
            //
            // m_rbHTL
            //
            m_rbHTL.AutoSize = true;
            m_rbHTL.Location = new Point(82, 2);
            m_rbHTL.Name = "m_rbHTL";
            m_rbHTL.Size = new Size(57, 24);
            m_rbHTL.TabIndex = 1;
            m_rbHTL.TabStop = true;
            m_rbHTL.Text = "HTL";
            m_rbHTL.UseVisualStyleBackColor = true;
            m_rbHTL.CheckedChanged += RadioButtonChanged;
            //
            // radioButton1
            //
            radioButton1.AutoSize = true;
            radioButton1.Location = new Point(12, 66);
            radioButton1.Name = "radioButton1";
            radioButton1.Size = new Size(54, 24);
            radioButton1.TabIndex = 0;
            radioButton1.TabStop = true;
            radioButton1.Text = "TTL";
            radioButton1.UseVisualStyleBackColor = true;
            //
            // groupBox1
            //
            groupBox1.BackColor = Color.White;
            groupBox1.Controls.Add(m_lblPPRB);
            groupBox1.Controls.Add(m_lblPPRA);
            groupBox1.Controls.Add(m_tbResolutionA);
            groupBox1.Controls.Add(m_tbRotationDir);
            groupBox1.Controls.Add(m_pbPulseIs);
            groupBox1.Controls.Add(m_tbZeroType);
            groupBox1.Controls.Add(m_tbOutDriver);
            groupBox1.Controls.Add(m_tbResolutionB);
            groupBox1.Font = new Font("Microsoft Sans Serif", 12F);
            groupBox1.Location = new Point(240, 170);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(BtnMainWidth, 364);
            groupBox1.TabIndex = 6;
            groupBox1.TabStop = false;
            groupBox1.Tag = "CURRENT_SETTINGS";
            groupBox1.Text = "Current Encoder Settings";
            groupBox1.MouseUp += containerHelp_MouseUp;
            //
            // m_lblPPRB
            //
            m_lblPPRB.AutoSize = true;
            m_lblPPRB.Location = new Point(148, 37);
            m_lblPPRB.Name = "m_lblPPRB";
            m_lblPPRB.Size = new Size(24, 20);
            m_lblPPRB.TabIndex = 12;
            m_lblPPRB.Text = "B:";
            //
            // m_lblPPRA
            //
            m_lblPPRA.AutoSize = true;
            m_lblPPRA.Location = new Point(2, 37);
            m_lblPPRA.Name = "m_lblPPRA";
            m_lblPPRA.Size = new Size(24, 20);
            m_lblPPRA.TabIndex = 11;
            m_lblPPRA.Text = "A:";
            //
            // m_tbResolutionA
            //
            m_tbResolutionA.Enabled = false;
            m_tbResolutionA.Font = new Font("Microsoft Sans Serif", 12F);
            m_tbResolutionA.Location = new Point(29, 34);
            m_tbResolutionA.Name = "m_tbResolutionA";
            m_tbResolutionA.ReadOnly = true;
            m_tbResolutionA.Size = new Size(94, 26);
            m_tbResolutionA.TabIndex = 0;
            m_tbResolutionA.TabStop = false;
            //
            // m_tbRotationDir
            //
            m_tbRotationDir.Enabled = false;
            m_tbRotationDir.Font = new Font("Microsoft Sans Serif", 12F);
            m_tbRotationDir.Location = new Point(29, 96);
            m_tbRotationDir.Name = "m_tbRotationDir";
            m_tbRotationDir.ReadOnly = true;
            m_tbRotationDir.Size = new Size(242, 26);
            m_tbRotationDir.TabIndex = 0;
            m_tbRotationDir.TabStop = false;
            m_tbRotationDir.Text = "CW";
            //
            // m_pbPulseIs
            //
            m_pbPulseIs.BackColor = Color.Black;
            m_pbPulseIs.Location = new Point(29, 168);
            m_pbPulseIs.Name = "m_pbPulseIs";
            m_pbPulseIs.Size = new Size(242, 76);
            m_pbPulseIs.TabIndex = 7;
            m_pbPulseIs.TabStop = false;
            //
            // m_tbZeroType
            //
            m_tbZeroType.Enabled = false;
            m_tbZeroType.Font = new Font("Microsoft Sans Serif", 12F);
            m_tbZeroType.Location = new Point(29, 126);
            m_tbZeroType.Name = "m_tbZeroType";
            m_tbZeroType.ReadOnly = true;
            m_tbZeroType.Size = new Size(242, 26);
            m_tbZeroType.TabIndex = 0;
            m_tbZeroType.TabStop = false;
            m_tbZeroType.Text = "90° A&B";
            //
            // m_tbOutDriver
            //
            m_tbOutDriver.Enabled = false;
            m_tbOutDriver.Font = new Font("Microsoft Sans Serif", 12F);
            m_tbOutDriver.Location = new Point(29, 64);
            m_tbOutDriver.Name = "m_tbOutDriver";
            m_tbOutDriver.ReadOnly = true;
            m_tbOutDriver.Size = new Size(242, 26);
            m_tbOutDriver.TabIndex = 0;
            m_tbOutDriver.TabStop = false;
            m_tbOutDriver.Text = "TTL";
            //
            // m_tbResolutionB
            //
            m_tbResolutionB.Enabled = false;
            m_tbResolutionB.Font = new Font("Microsoft Sans Serif", 12F);
            m_tbResolutionB.Location = new Point(177, 34);
            m_tbResolutionB.Name = "m_tbResolutionB";
            m_tbResolutionB.ReadOnly = true;
            m_tbResolutionB.Size = new Size(94, 26);
            m_tbResolutionB.TabIndex = 0;
            m_tbResolutionB.TabStop = false;
            //
            // m_tbSerialNumber
            //
            m_tbSerialNumber.Enabled = false;
            m_tbSerialNumber.Font = new Font("Microsoft Sans Serif", 12F);
            m_tbSerialNumber.Location = new Point(240, Sleep);
            m_tbSerialNumber.Name = "m_tbSerialNumber";
            m_tbSerialNumber.ReadOnly = true;
            m_tbSerialNumber.Size = new Size(BtnMainWidth, 26);
            m_tbSerialNumber.TabIndex = 0;
            m_tbSerialNumber.TabStop = false;
            m_tbSerialNumber.Tag = "";
            //
            // m_tbFirmWare
            //
            m_tbFirmWare.Enabled = false;
            m_tbFirmWare.Font = new Font("Microsoft Sans Serif", 12F);
            m_tbFirmWare.Location = new Point(240, 59);
            m_tbFirmWare.Name = "m_tbFirmWare";
            m_tbFirmWare.ReadOnly = true;
            m_tbFirmWare.Size = new Size(BtnMainWidth, 26);
            m_tbFirmWare.TabIndex = 0;
            m_tbFirmWare.TabStop = false;
            //
            // m_tbDeviceName
            //
            m_tbDeviceName.Enabled = false;
            m_tbDeviceName.Font = new Font("Microsoft Sans Serif", 12F);
            m_tbDeviceName.Location = new Point(240, 29);
            m_tbDeviceName.Name = "m_tbDeviceName";
            m_tbDeviceName.ReadOnly = true;
            m_tbDeviceName.Size = new Size(BtnMainWidth, 26);
            m_tbDeviceName.TabIndex = 0;
            m_tbDeviceName.TabStop = false;
            m_tbDeviceName.Tag = "";
            //
            // m_lblSerialNumber
            //
            m_lblSerialNumber.AutoSize = true;
            m_lblSerialNumber.BackColor = Color.Transparent;
            m_lblSerialNumber.Font = new Font("Microsoft Sans Serif", 12F);
            m_lblSerialNumber.ForeColor = Color.WhiteSmoke;
            m_lblSerialNumber.Location = new Point(12, 93);
            m_lblSerialNumber.Name = "m_lblSerialNumber";
            m_lblSerialNumber.Size = new Size(113, 20);
            m_lblSerialNumber.TabIndex = 2;
            m_lblSerialNumber.Tag = "SERIALNO";
            m_lblSerialNumber.Text = "Serial Number:";
            //
            // label2
            //
            label2.AutoSize = true;
            label2.BackColor = Color.Transparent;
            label2.Font = new Font("Microsoft Sans Serif", 12F);
            label2.ForeColor = Color.WhiteSmoke;
            label2.Location = new Point(12, 62);
            label2.Name = "label2";
            label2.Size = new Size(78, 20);
            label2.TabIndex = 1;
            label2.Tag = "FIRMWARE";
            label2.Text = "Firmware:";
            //
            // lblDeviceName
            //
            lblDeviceName.AutoSize = true;
            lblDeviceName.BackColor = Color.Transparent;
            lblDeviceName.Font = new Font("Microsoft Sans Serif", 12F);
            lblDeviceName.ForeColor = Color.WhiteSmoke;
            lblDeviceName.Location = new Point(12, 31);
            lblDeviceName.Name = "lblDeviceName";
            lblDeviceName.Size = new Size(107, 20);
            lblDeviceName.TabIndex = 0;
            lblDeviceName.Tag = "DEVICENAME";
            lblDeviceName.Text = "Device Name:";
            //
            // tp_Print_Label
            //
            tp_Print_Label.AutoScroll = true;
            tp_Print_Label.Controls.Add(panelPrint);
            tp_Print_Label.Location = new Point(4, 22);
            tp_Print_Label.Name = "tp_Print_Label";
            tp_Print_Label.Padding = new Padding(3);
            tp_Print_Label.Size = new Size(1025, 636);
            tp_Print_Label.TabIndex = 1;
            tp_Print_Label.Text = "Print Label";
            tp_Print_Label.UseVisualStyleBackColor = true;
            //
            // panelPrint
            //
            panelPrint.BackColor = Color.Chartreuse;
            panelPrint.BackgroundImage = (Image)resources.GetObject("panelPrint.BackgroundImage");
            panelPrint.Controls.Add(m_tplLabelSelection);
            panelPrint.Controls.Add(panPrintTop);
            panelPrint.Controls.Add(panPrintBottom);
            panelPrint.Dock = DockStyle.Fill;
            panelPrint.Location = new Point(3, 3);
            panelPrint.Name = "panelPrint";
            panelPrint.Size = new Size(1019, 630);
            panelPrint.TabIndex = 16;
            //
            // m_tplLabelSelection
            //
            m_tplLabelSelection.BackColor = Color.WhiteSmoke;
            m_tplLabelSelection.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            m_tplLabelSelection.ColumnCount = 1;
            m_tplLabelSelection.ColumnStyles.Add(new ColumnStyle());
            m_tplLabelSelection.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tplLabelSelection.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tplLabelSelection.Dock = DockStyle.Fill;
            m_tplLabelSelection.Location = new Point(0, 78);
            m_tplLabelSelection.Name = "m_tplLabelSelection";
            m_tplLabelSelection.RowCount = 1;
            m_tplLabelSelection.RowStyles.Add(new RowStyle());
            m_tplLabelSelection.Size = new Size(1019, 507);
            m_tplLabelSelection.TabIndex = 3;
            //
            // panPrintTop
            //
            panPrintTop.BackColor = Color.Transparent;
            panPrintTop.Controls.Add(m_pB_design2);
            panPrintTop.Controls.Add(m_rB_design1);
            panPrintTop.Controls.Add(m_rB_design2);
            panPrintTop.Controls.Add(label9);
            panPrintTop.Controls.Add(m_pB_design1);
            panPrintTop.Controls.Add(m_btn_editPrintfile);
            panPrintTop.Controls.Add(m_btn_deletePrintfile);
            panPrintTop.Controls.Add(m_btn_createPrintfile);
            panPrintTop.Controls.Add(llPrinter);
            panPrintTop.Controls.Add(m_cbLabels);
            panPrintTop.Controls.Add(lblLabelFormat);
            panPrintTop.Dock = DockStyle.Top;
            panPrintTop.Location = new Point(0, 0);
            panPrintTop.Name = "panPrintTop";
            panPrintTop.Size = new Size(1019, 78);
            panPrintTop.TabIndex = 6;
            //
            // m_pB_design2
            //
            m_pB_design2.Location = new Point(964, 6);
            m_pB_design2.Name = "m_pB_design2";
            m_pB_design2.Size = new Size(131, 66);
            m_pB_design2.TabIndex = 14;
            m_pB_design2.TabStop = false;
            m_pB_design2.MouseHover += m_pB_design2_MouseHover;
            //
            // m_rB_design1
            //
            m_rB_design1.AutoSize = true;
            m_rB_design1.Checked = true;
            m_rB_design1.Location = new Point(813, 34);
            m_rB_design1.Name = "m_rB_design1";
            m_rB_design1.Size = new Size(14, 13);
            m_rB_design1.TabIndex = 13;
            m_rB_design1.TabStop = true;
            m_rB_design1.UseVisualStyleBackColor = true;
            m_rB_design1.CheckedChanged += m_rB_design1_CheckedChanged;
            //
            // m_rB_design2
            //
            m_rB_design2.AutoSize = true;
            m_rB_design2.Location = new Point(944, 34);
            m_rB_design2.Name = "m_rB_design2";
            m_rB_design2.Size = new Size(14, 13);
            m_rB_design2.TabIndex = 15;
            m_rB_design2.UseVisualStyleBackColor = true;
            m_rB_design2.CheckedChanged += m_rB_design2_CheckedChanged;
            //
            // label9
            //
            label9.AutoSize = true;
            label9.BackColor = Color.Transparent;
            label9.Font = new Font("Microsoft Sans Serif", 12F);
            label9.ForeColor = Color.WhiteSmoke;
            label9.Location = new Point(12, 46);
            label9.Name = "label9";
            label9.Size = new Size(59, 20);
            label9.TabIndex = 11;
            label9.Tag = "LBL_TARGET";
            label9.Text = "Target:";
            //
            // m_pB_design1
            //
            m_pB_design1.Location = new Point(833, 6);
            m_pB_design1.Name = "m_pB_design1";
            m_pB_design1.Size = new Size(68, 66);
            m_pB_design1.TabIndex = 12;
            m_pB_design1.TabStop = false;
            m_pB_design1.MouseHover += m_pB_design1_MouseHover;
            //
            // m_btn_editPrintfile
            //
            m_btn_editPrintfile.BackgroundImageLayout = ImageLayout.Stretch;
            m_btn_editPrintfile.Location = new Point(665, 3);
            m_btn_editPrintfile.Name = "m_btn_editPrintfile";
            m_btn_editPrintfile.Size = new Size(35, 35);
            m_btn_editPrintfile.TabIndex = 9;
            m_btn_editPrintfile.UseVisualStyleBackColor = true;
            m_btn_editPrintfile.Click += m_btn_editPrintfile_Click;
            //
            // m_btn_deletePrintfile
            //
            m_btn_deletePrintfile.BackgroundImageLayout = ImageLayout.Stretch;
            m_btn_deletePrintfile.Location = new Point(704, 3);
            m_btn_deletePrintfile.Name = "m_btn_deletePrintfile";
            m_btn_deletePrintfile.Size = new Size(35, 35);
            m_btn_deletePrintfile.TabIndex = 8;
            m_btn_deletePrintfile.UseVisualStyleBackColor = true;
            m_btn_deletePrintfile.Click += m_btn_deletePrintfile_Click;
            //
            // m_btn_createPrintfile
            //
            m_btn_createPrintfile.BackgroundImageLayout = ImageLayout.Stretch;
            m_btn_createPrintfile.Location = new Point(743, 3);
            m_btn_createPrintfile.Name = "m_btn_createPrintfile";
            m_btn_createPrintfile.Size = new Size(35, 35);
            m_btn_createPrintfile.TabIndex = 7;
            m_btn_createPrintfile.UseVisualStyleBackColor = true;
            m_btn_createPrintfile.Click += m_btn_createPrintfile_Click;
            //
            // llPrinter
            //
            llPrinter.ActiveLinkColor = Color.WhiteSmoke;
            llPrinter.AutoSize = true;
            llPrinter.Font = new Font("Microsoft Sans Serif", 12F);
            llPrinter.LinkColor = Color.WhiteSmoke;
            llPrinter.Location = new Point(185, 46);
            llPrinter.Name = "llPrinter";
            llPrinter.Size = new Size(21, 20);
            llPrinter.TabIndex = 6;
            llPrinter.TabStop = true;
            llPrinter.Text = "...";
            llPrinter.VisitedLinkColor = Color.WhiteSmoke;
            llPrinter.LinkClicked += llPrinter_LinkClicked;
            //
            // m_cbLabels
            //
            m_cbLabels.DropDownStyle = ComboBoxStyle.DropDownList;
            m_cbLabels.Font = new Font("Microsoft Sans Serif", 12F);
            m_cbLabels.FormattingEnabled = true;
            m_cbLabels.Location = new Point(189, 6);
            m_cbLabels.Name = "m_cbLabels";
            m_cbLabels.Size = new Size(458, 28);
            m_cbLabels.TabIndex = 4;
            m_cbLabels.SelectedIndexChanged += m_cbLabels_SelectedIndexChanged;
            m_cbLabels.Format += m_cbLabels_Format;
            //
            // lblLabelFormat
            //
            lblLabelFormat.AutoSize = true;
            lblLabelFormat.BackColor = Color.Transparent;
            lblLabelFormat.Font = new Font("Microsoft Sans Serif", 12F);
            lblLabelFormat.ForeColor = Color.WhiteSmoke;
            lblLabelFormat.Location = new Point(12, 10);
            lblLabelFormat.Name = "lblLabelFormat";
            lblLabelFormat.Size = new Size(107, 20);
            lblLabelFormat.TabIndex = 3;
            lblLabelFormat.Tag = "LBL_FORMAT";
            lblLabelFormat.Text = "Label Format:";
            //
            // panPrintBottom
            //
            panPrintBottom.BackColor = Color.Transparent;
            panPrintBottom.Controls.Add(m_btnSelectAll);
            panPrintBottom.Controls.Add(m_lblLabelCopieCount);
            panPrintBottom.Controls.Add(m_nUD_NumberOfCopies);
            panPrintBottom.Controls.Add(m_panelNotice);
            panPrintBottom.Controls.Add(m_btnSelectNone);
            panPrintBottom.Controls.Add(m_btnPrintLabel);
            panPrintBottom.Dock = DockStyle.Bottom;
            panPrintBottom.Location = new Point(0, 585);
            panPrintBottom.Name = "panPrintBottom";
            panPrintBottom.Size = new Size(1019, 45);
            panPrintBottom.TabIndex = 7;
            //
            // m_btnSelectAll
            //
            m_btnSelectAll.Location = new Point(5, 6);
            m_btnSelectAll.Name = "m_btnSelectAll";
            m_btnSelectAll.Size = new Size(75, 36);
            m_btnSelectAll.TabIndex = 10;
            m_btnSelectAll.Tag = "BTN_ALL";
            m_btnSelectAll.Text = "All";
            m_btnSelectAll.UseVisualStyleBackColor = true;
            m_btnSelectAll.Click += m_btnSelectAll_Click;
            //
            // m_lblLabelCopieCount
            //
            m_lblLabelCopieCount.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_lblLabelCopieCount.Location = new Point(742, 18);
            m_lblLabelCopieCount.Name = "m_lblLabelCopieCount";
            m_lblLabelCopieCount.Size = new Size(65, 13);
            m_lblLabelCopieCount.TabIndex = 15;
            m_lblLabelCopieCount.Tag = "LBL_COPIECOUNT";
            m_lblLabelCopieCount.Text = "Copies:";
            //
            // m_nUD_NumberOfCopies
            //
            m_nUD_NumberOfCopies.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_nUD_NumberOfCopies.Location = new Point(813, 16);
            m_nUD_NumberOfCopies.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            m_nUD_NumberOfCopies.Name = "m_nUD_NumberOfCopies";
            m_nUD_NumberOfCopies.Size = new Size(42, 20);
            m_nUD_NumberOfCopies.TabIndex = 14;
            m_nUD_NumberOfCopies.TextAlign = HorizontalAlignment.Right;
            m_nUD_NumberOfCopies.Value = new decimal(new int[] { 1, 0, 0, 0 });
            //
            // m_panelNotice
            //
            m_panelNotice.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            m_panelNotice.AutoSize = true;
            m_panelNotice.BackColor = Color.Transparent;
            m_panelNotice.Controls.Add(m_lblLabelNotice);
            m_panelNotice.Location = new Point(167, 9);
            m_panelNotice.Name = "m_panelNotice";
            m_panelNotice.Size = new Size(569, 34);
            m_panelNotice.TabIndex = 13;
            //
            // m_lblLabelNotice
            //
            m_lblLabelNotice.AutoSize = true;
            m_lblLabelNotice.Font = new Font("Microsoft Sans Serif", 12F);
            m_lblLabelNotice.ForeColor = Color.Black;
            m_lblLabelNotice.Location = new Point(174, 7);
            m_lblLabelNotice.Name = "m_lblLabelNotice";
            m_lblLabelNotice.Size = new Size(263, 20);
            m_lblLabelNotice.TabIndex = 0;
            m_lblLabelNotice.Tag = "LBL_LABELNOTICE";
            m_lblLabelNotice.Text = "Standard labels available at Lorsavo";
            m_lblLabelNotice.TextAlign = ContentAlignment.MiddleCenter;
            //
            // m_btnSelectNone
            //
            m_btnSelectNone.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            m_btnSelectNone.Location = new Point(86, 6);
            m_btnSelectNone.Name = "m_btnSelectNone";
            m_btnSelectNone.Size = new Size(75, 36);
            m_btnSelectNone.TabIndex = 11;
            m_btnSelectNone.Tag = "BTN_NONE";
            m_btnSelectNone.Text = "None";
            m_btnSelectNone.UseVisualStyleBackColor = true;
            m_btnSelectNone.Click += m_btnSelectNone_Click;
            //
            // m_btnPrintLabel
            //
            m_btnPrintLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_btnPrintLabel.Location = new Point(861, 6);
            m_btnPrintLabel.Name = "m_btnPrintLabel";
            m_btnPrintLabel.Size = new Size(153, 36);
            m_btnPrintLabel.TabIndex = 12;
            m_btnPrintLabel.Tag = "BTN_PRINT_DOT";
            m_btnPrintLabel.Text = "Print Label...";
            m_btnPrintLabel.UseVisualStyleBackColor = true;
            m_btnPrintLabel.Click += m_btnPrintLabel_Click;
            //
            // tp_Quickboard
            //
            tp_Quickboard.Controls.Add(panQuickBoard);
            tp_Quickboard.Location = new Point(4, 22);
            tp_Quickboard.Name = "tp_Quickboard";
            tp_Quickboard.Size = new Size(1025, 636);
            tp_Quickboard.TabIndex = 2;
            tp_Quickboard.Text = "Quickboard";
            tp_Quickboard.UseVisualStyleBackColor = true;
            //
            // panQuickBoard
            //
            panQuickBoard.BackColor = Color.Chartreuse;
            panQuickBoard.BackgroundImage = (Image)resources.GetObject("panQuickBoard.BackgroundImage");
            panQuickBoard.Controls.Add(pB_qbProgress);
            panQuickBoard.Controls.Add(m_fLPQuickboard);
            panQuickBoard.Controls.Add(m_fLPQuickboardStandard);
            panQuickBoard.Dock = DockStyle.Fill;
            panQuickBoard.Location = new Point(0, 0);
            panQuickBoard.Name = "panQuickBoard";
            panQuickBoard.Size = new Size(1025, 636);
            panQuickBoard.TabIndex = 2;
            //
            // pB_qbProgress
            //
            pB_qbProgress.Dock = DockStyle.Bottom;
            pB_qbProgress.Location = new Point(0, 613);
            pB_qbProgress.Name = "pB_qbProgress";
            pB_qbProgress.Size = new Size(1025, 23);
            pB_qbProgress.TabIndex = 2;
            pB_qbProgress.UseWaitCursor = true;
            //
            // m_fLPQuickboard
            //
            m_fLPQuickboard.AutoScroll = true;
            m_fLPQuickboard.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_fLPQuickboard.BackColor = Color.Transparent;
            m_fLPQuickboard.Dock = DockStyle.Fill;
            m_fLPQuickboard.Location = new Point(0, 0);
            m_fLPQuickboard.Name = "m_fLPQuickboard";
            m_fLPQuickboard.Size = new Size(1025, 636);
            m_fLPQuickboard.TabIndex = 1;
            //
            // m_fLPQuickboardStandard
            //
            m_fLPQuickboardStandard.AutoScroll = true;
            m_fLPQuickboardStandard.AutoSize = true;
            m_fLPQuickboardStandard.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_fLPQuickboardStandard.BackColor = Color.Transparent;
            m_fLPQuickboardStandard.Dock = DockStyle.Top;
            m_fLPQuickboardStandard.Location = new Point(0, 0);
            m_fLPQuickboardStandard.Name = "m_fLPQuickboardStandard";
            m_fLPQuickboardStandard.Size = new Size(1025, 0);
            m_fLPQuickboardStandard.TabIndex = 0;
            //
            // tp_Position
            //
            tp_Position.Controls.Add(panPosition);
            tp_Position.Location = new Point(4, 22);
            tp_Position.Name = "tp_Position";
            tp_Position.Size = new Size(1025, 636);
            tp_Position.TabIndex = 3;
            tp_Position.Text = "Position";
            tp_Position.UseVisualStyleBackColor = true;
            //
            // panPosition
            //
            panPosition.BackColor = Color.Chartreuse;
            panPosition.BackgroundImage = (Image)resources.GetObject("panPosition.BackgroundImage");
            panPosition.Controls.Add(panel4);
            panPosition.Controls.Add(label3);
            panPosition.Controls.Add(m_tbMaxImpuls);
            panPosition.Controls.Add(m_lblUnitDegree);
            panPosition.Controls.Add(m_lblImpulse);
            panPosition.Controls.Add(m_tbImpuls);
            panPosition.Controls.Add(m_tbPosition);
            panPosition.Controls.Add(m_lblPosition);
            panPosition.Dock = DockStyle.Fill;
            panPosition.Location = new Point(0, 0);
            panPosition.Name = "panPosition";
            panPosition.Size = new Size(1025, 636);
            panPosition.TabIndex = 3;
            //
            // panel4
            //
            panel4.BackColor = Color.Transparent;
            panel4.Controls.Add(m_pb360Scale);
            panel4.Controls.Add(m_pbArrow);
            panel4.Location = new Point(13, 109);
            panel4.Name = "panel4";
            panel4.Size = new Size(470, 470);
            panel4.TabIndex = 11;
            //
            // m_pb360Scale
            //
            m_pb360Scale.BackColor = Color.Transparent;
            m_pb360Scale.Location = new Point(10, 10);
            m_pb360Scale.Name = "m_pb360Scale";
            m_pb360Scale.Size = new Size(450, 450);
            m_pb360Scale.TabIndex = 4;
            m_pb360Scale.TabStop = false;
            //
            // m_pbArrow
            //
            m_pbArrow.BackColor = Color.Transparent;
            m_pbArrow.Location = new Point(30, 30);
            m_pbArrow.Name = "m_pbArrow";
            m_pbArrow.Size = new Size(410, 410);
            m_pbArrow.TabIndex = 5;
            m_pbArrow.TabStop = false;
            //
            // label3
            //
            label3.AutoSize = true;
            label3.BackColor = Color.Transparent;
            label3.Font = new Font("Microsoft Sans Serif", 12F);
            label3.ForeColor = Color.WhiteSmoke;
            label3.Location = new Point(89, 66);
            label3.Name = "label3";
            label3.Size = new Size(14, 20);
            label3.TabIndex = 10;
            label3.Text = "-";
            //
            // m_tbMaxImpuls
            //
            m_tbMaxImpuls.Font = new Font("Microsoft Sans Serif", 12F);
            m_tbMaxImpuls.Location = new Point(109, 66);
            m_tbMaxImpuls.Name = "m_tbMaxImpuls";
            m_tbMaxImpuls.ReadOnly = true;
            m_tbMaxImpuls.Size = new Size(BtnMainHeight, 26);
            m_tbMaxImpuls.TabIndex = 9;
            m_tbMaxImpuls.Tag = "";
            //
            // m_lblUnitDegree
            //
            m_lblUnitDegree.AutoSize = true;
            m_lblUnitDegree.BackColor = Color.Transparent;
            m_lblUnitDegree.Font = new Font("Microsoft Sans Serif", 12F);
            m_lblUnitDegree.ForeColor = Color.WhiteSmoke;
            m_lblUnitDegree.Location = new Point(119, 32);
            m_lblUnitDegree.Name = "m_lblUnitDegree";
            m_lblUnitDegree.Size = new Size(63, 20);
            m_lblUnitDegree.TabIndex = 8;
            m_lblUnitDegree.Tag = "LBL_POSITION_UNIT_DEGREE";
            m_lblUnitDegree.Text = "degree:";
            //
            // m_lblImpulse
            //
            m_lblImpulse.AutoSize = true;
            m_lblImpulse.BackColor = Color.Transparent;
            m_lblImpulse.Font = new Font("Microsoft Sans Serif", 12F);
            m_lblImpulse.ForeColor = Color.WhiteSmoke;
            m_lblImpulse.Location = new Point(185, 66);
            m_lblImpulse.Name = "m_lblImpulse";
            m_lblImpulse.Size = new Size(36, 20);
            m_lblImpulse.TabIndex = 7;
            m_lblImpulse.Tag = "LBL_POSITION_UNIT_PPR";
            m_lblImpulse.Text = "ppt:";
            //
            // m_tbImpuls
            //
            m_tbImpuls.Font = new Font("Microsoft Sans Serif", 12F);
            m_tbImpuls.Location = new Point(13, 66);
            m_tbImpuls.Name = "m_tbImpuls";
            m_tbImpuls.ReadOnly = true;
            m_tbImpuls.Size = new Size(BtnMainHeight, 26);
            m_tbImpuls.TabIndex = 3;
            m_tbImpuls.Tag = "";
            //
            // m_tbPosition
            //
            m_tbPosition.Font = new Font("Microsoft Sans Serif", 12F);
            m_tbPosition.Location = new Point(13, 32);
            m_tbPosition.Name = "m_tbPosition";
            m_tbPosition.ReadOnly = true;
            m_tbPosition.Size = new Size(100, 26);
            m_tbPosition.TabIndex = 1;
            m_tbPosition.Tag = "";
            m_tbPosition.TextChanged += m_tbPosition_TextChanged;
            //
            // m_lblPosition
            //
            m_lblPosition.AutoSize = true;
            m_lblPosition.BackColor = Color.Transparent;
            m_lblPosition.Font = new Font("Microsoft Sans Serif", 12F);
            m_lblPosition.ForeColor = Color.WhiteSmoke;
            m_lblPosition.Location = new Point(9, 9);
            m_lblPosition.Name = "m_lblPosition";
            m_lblPosition.Size = new Size(69, 20);
            m_lblPosition.TabIndex = 0;
            m_lblPosition.Tag = "LBL_POSITION_POSITION";
            m_lblPosition.Text = "Position:";
            //
            // tpSplash
            //
            tpSplash.Controls.Add(panel3);
            tpSplash.Location = new Point(4, 22);
            tpSplash.Name = "tpSplash";
            tpSplash.Size = new Size(1025, 636);
            tpSplash.TabIndex = 4;
            tpSplash.Text = "Splash";
            tpSplash.UseVisualStyleBackColor = true;
            //
            // panel3
            //
            panel3.BackColor = Color.Chartreuse;
            panel3.BackgroundImage = Resources.bg_mivotor;
            panel3.Controls.Add(tableLayoutPanel2);
            panel3.Controls.Add(tableLayoutPanel1);
            panel3.Controls.Add(pbMarquis);
            panel3.Dock = DockStyle.Fill;
            panel3.Location = new Point(0, 0);
            panel3.Name = "panel3";
            panel3.Size = new Size(1025, 636);
            panel3.TabIndex = 1;
            //
            // tableLayoutPanel2
            //
            tableLayoutPanel2.BackColor = Color.Transparent;
            tableLayoutPanel2.ColumnCount = 1;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.Controls.Add(label1, 0, 1);
            tableLayoutPanel2.Controls.Add(label10, 0, 0);
            tableLayoutPanel2.Dock = DockStyle.Bottom;
            tableLayoutPanel2.Location = new Point(0, 491);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 2;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel2.Size = new Size(1025, 100);
            tableLayoutPanel2.TabIndex = 16;
            //
            // label1
            //
            label1.Anchor = AnchorStyles.None;
            label1.AutoSize = true;
            label1.BackColor = Color.Transparent;
            label1.Font = new Font("Microsoft Sans Serif", 12F);
            label1.ForeColor = Color.WhiteSmoke;
            label1.Location = new Point(474, 65);
            label1.Name = "label1";
            label1.Size = new Size(76, 20);
            label1.TabIndex = 17;
            label1.Tag = "CONNECT_STEP_TWO";
            label1.Text = "lbl_Step2";
            //
            // label10
            //
            label10.Anchor = AnchorStyles.None;
            label10.AutoSize = true;
            label10.BackColor = Color.Transparent;
            label10.Font = new Font("Microsoft Sans Serif", 12F);
            label10.ForeColor = Color.WhiteSmoke;
            label10.Location = new Point(474, 15);
            label10.Name = "label10";
            label10.Size = new Size(76, 20);
            label10.TabIndex = 16;
            label10.Tag = "CONNECT_STEP_ONE";
            label10.Text = "lbl_Step1";
            //
            // tableLayoutPanel1
            //
            tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.BackColor = Color.Transparent;
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
            tableLayoutPanel1.Controls.Add(panEncoderConnect, 2, 0);
            tableLayoutPanel1.Controls.Add(panPCConnect, 0, 0);
            tableLayoutPanel1.Controls.Add(panBoxUSB, 1, 0);
            tableLayoutPanel1.ImeMode = ImeMode.NoControl;
            tableLayoutPanel1.Location = new Point(15, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Padding = new Padding(5);
            tableLayoutPanel1.RightToLeft = RightToLeft.No;
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 291F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 291F));
            tableLayoutPanel1.Size = new Size(993, 301);
            tableLayoutPanel1.TabIndex = 10;
            //
            // panEncoderConnect
            //
            panEncoderConnect.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            panEncoderConnect.BackColor = Color.Firebrick;
            panEncoderConnect.Controls.Add(pbEncoderConnect);
            panEncoderConnect.Location = new Point(662, 38);
            panEncoderConnect.Name = "panEncoderConnect";
            panEncoderConnect.Size = new Size(323, 225);
            panEncoderConnect.TabIndex = 17;
            //
            // pbEncoderConnect
            //
            pbEncoderConnect.Dock = DockStyle.Fill;
            pbEncoderConnect.Image = Resources.encoder_out;
            pbEncoderConnect.Location = new Point(0, 0);
            pbEncoderConnect.Name = "pbEncoderConnect";
            pbEncoderConnect.Padding = new Padding(8);
            pbEncoderConnect.Size = new Size(323, 225);
            pbEncoderConnect.SizeMode = PictureBoxSizeMode.Zoom;
            pbEncoderConnect.TabIndex = 2;
            pbEncoderConnect.TabStop = false;
            //
            // panPCConnect
            //
            panPCConnect.Anchor = AnchorStyles.None;
            panPCConnect.BackColor = Color.Firebrick;
            panPCConnect.Controls.Add(pbPCConnect);
            panPCConnect.Location = new Point(8, 38);
            panPCConnect.Name = "panPCConnect";
            panPCConnect.Size = new Size(321, 225);
            panPCConnect.TabIndex = 16;
            //
            // pbPCConnect
            //
            pbPCConnect.Dock = DockStyle.Fill;
            pbPCConnect.Image = Resources.usb_pc_in;
            pbPCConnect.Location = new Point(0, 0);
            pbPCConnect.Margin = new Padding(0);
            pbPCConnect.Name = "pbPCConnect";
            pbPCConnect.Size = new Size(321, 225);
            pbPCConnect.SizeMode = PictureBoxSizeMode.Zoom;
            pbPCConnect.TabIndex = 2;
            pbPCConnect.TabStop = false;
            //
            // panBoxUSB
            //
            panBoxUSB.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            panBoxUSB.BackColor = Color.Firebrick;
            panBoxUSB.Controls.Add(pbBoxConnect);
            panBoxUSB.Location = new Point(335, 38);
            panBoxUSB.Name = "panBoxUSB";
            panBoxUSB.Size = new Size(321, 225);
            panBoxUSB.TabIndex = 15;
            //
            // pbBoxConnect
            //
            pbBoxConnect.Dock = DockStyle.Fill;
            pbBoxConnect.Image = Resources.usb_box_out;
            pbBoxConnect.Location = new Point(0, 0);
            pbBoxConnect.Name = "pbBoxConnect";
            pbBoxConnect.Padding = new Padding(8);
            pbBoxConnect.Size = new Size(321, 225);
            pbBoxConnect.SizeMode = PictureBoxSizeMode.Zoom;
            pbBoxConnect.TabIndex = 0;
            pbBoxConnect.TabStop = false;
            //
            // pbMarquis
            //
            pbMarquis.BackColor = Color.Navy;
            pbMarquis.Dock = DockStyle.Bottom;
            pbMarquis.Location = new Point(0, 591);
            pbMarquis.Margin = new Padding(3, 3, 3, 30);
            pbMarquis.MarqueeAnimationSpeed = 50;
            pbMarquis.Name = "pbMarquis";
            pbMarquis.Size = new Size(1025, 45);
            pbMarquis.Style = ProgressBarStyle.Marquee;
            pbMarquis.TabIndex = 3;
            //
            // FormMivoTor
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            ClientSize = new Size(1033, 797);
            Controls.Add(m_tablessTabControl);
            Controls.Add(panHeader);
            Controls.Add(menuStrip1);
            HelpButton = true;
            Icon = (Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            MainMenuStrip = menuStrip1;
            MinimumSize = new Size(955, 835);
            Name = "FormMivoTor";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Encoder Software";
            FormClosing += FormMivoTor_FormClosing;
            Load += FormMivoTor_Load;
            SizeChanged += FormMivoTor_SizeChanged;
            HelpRequested += FormMivoTor_HelpRequested;
            KeyUp += FormMivoTor_KeyUp;
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ((ISupportInitialize)m_pbLogo).EndInit();
            panHeader.ResumeLayout(false);
            grpB_QB_Settings.ResumeLayout(false);
            grpB_QB_Settings.PerformLayout();
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            m_tablessTabControl.ResumeLayout(false);
            tp_File_Command.ResumeLayout(false);
            panelMain.ResumeLayout(false);
            panelMain.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((ISupportInitialize)m_pbRotationIcon).EndInit();
            ((ISupportInitialize)m_pbPulseMust).EndInit();
            ((ISupportInitialize)m_nupResolutionB).EndInit();
            ((ISupportInitialize)m_nupResolutionA).EndInit();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((ISupportInitialize)m_pbPulseIs).EndInit();
            tp_Print_Label.ResumeLayout(false);
            panelPrint.ResumeLayout(false);
            panPrintTop.ResumeLayout(false);
            panPrintTop.PerformLayout();
            ((ISupportInitialize)m_pB_design2).EndInit();
            ((ISupportInitialize)m_pB_design1).EndInit();
            panPrintBottom.ResumeLayout(false);
            panPrintBottom.PerformLayout();
            ((ISupportInitialize)m_nUD_NumberOfCopies).EndInit();
            m_panelNotice.ResumeLayout(false);
            m_panelNotice.PerformLayout();
            tp_Quickboard.ResumeLayout(false);
            panQuickBoard.ResumeLayout(false);
            tp_Position.ResumeLayout(false);
            panPosition.ResumeLayout(false);
            panPosition.PerformLayout();
            panel4.ResumeLayout(false);
            ((ISupportInitialize)m_pb360Scale).EndInit();
            ((ISupportInitialize)m_pbArrow).EndInit();
            tpSplash.ResumeLayout(false);
            panel3.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            panEncoderConnect.ResumeLayout(false);
            ((ISupportInitialize)pbEncoderConnect).EndInit();
            panPCConnect.ResumeLayout(false);
            ((ISupportInitialize)pbPCConnect).EndInit();
            panBoxUSB.ResumeLayout(false);
            ((ISupportInitialize)pbBoxConnect).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
