/*
 * Shows the progress and result of a write run, then optionally records it in a log. The writer
 * reports each step through Actualize, which advances a 1–4 progress bar, appends the message and,
 * once a final result arrives, stores success and swaps the status image. ToggleBtnOk flips the
 * buttons and lets the protocol fields open only after a successful write. On closing, a
 * successful run prompts for a log directory if none is set and then logs the name and both
 * individual fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MivoTor
{
    public class FormWriteProgress : Form
    {
        protected override void Dispose(bool disposing)
        {
            if (disposing && ( components != null )) components.Dispose();
            base.Dispose(disposing);
        }

        #region Vom Designer generierter Code

        /// <summary>
        /// Die zum Designer zugehörige Methode benötigt - den Inhalt dieser Methode
        /// können Sie mit dem Codeeditor ändern.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_pbMarquee = new System.Windows.Forms.ProgressBar();
            this.m_btnOK = new System.Windows.Forms.Button();
            this.m_btn_OpenLabelTab = new System.Windows.Forms.Button();
            this.m_grpB_Protocol = new System.Windows.Forms.GroupBox();
            this.m_tB_individual_2 = new System.Windows.Forms.TextBox();
            this.m_lbl_individual_2 = new System.Windows.Forms.Label();
            this.m_lbl_optionalData = new System.Windows.Forms.Label();
            this.m_tB_individual_1 = new System.Windows.Forms.TextBox();
            this.m_tB_name = new System.Windows.Forms.TextBox();
            this.m_lbl_individual_1 = new System.Windows.Forms.Label();
            this.m_lbl_name = new System.Windows.Forms.Label();
            this.m_tbStatus = new System.Windows.Forms.RichTextBox();
            this.pB_status = new System.Windows.Forms.PictureBox();
            this.m_grpB_Protocol.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pB_status ) ).BeginInit();
            this.SuspendLayout();
            // 
            // m_pbMarquee
            // 
            this.m_pbMarquee.Location = new System.Drawing.Point( 12, 178 );
            this.m_pbMarquee.Maximum = 4;
            this.m_pbMarquee.Minimum = 1;
            this.m_pbMarquee.Name = "m_pbMarquee";
            this.m_pbMarquee.Size = new System.Drawing.Size( 222, 30 );
            this.m_pbMarquee.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.m_pbMarquee.TabIndex = 0;
            this.m_pbMarquee.Value = 1;
            // 
            // m_btnOK
            // 
            this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnOK.Location = new System.Drawing.Point( 196, 384 );
            this.m_btnOK.Name = "m_btnOK";
            this.m_btnOK.Size = new System.Drawing.Size( 75, 23 );
            this.m_btnOK.TabIndex = 5;
            this.m_btnOK.Tag = "BTN_NEWLABEL_OK";
            this.m_btnOK.Text = "ok";
            this.m_btnOK.UseVisualStyleBackColor = true;
            this.m_btnOK.Click += new System.EventHandler( this.m_btnOK_Click_1 );
            // 
            // m_btn_OpenLabelTab
            // 
            this.m_btn_OpenLabelTab.Location = new System.Drawing.Point( 75, 384 );
            this.m_btn_OpenLabelTab.Name = "m_btn_OpenLabelTab";
            this.m_btn_OpenLabelTab.Size = new System.Drawing.Size( 115, 23 );
            this.m_btn_OpenLabelTab.TabIndex = 4;
            this.m_btn_OpenLabelTab.Tag = "BTN_OPENLABELTAB";
            this.m_btn_OpenLabelTab.Text = "Lapel printing";
            this.m_btn_OpenLabelTab.UseVisualStyleBackColor = true;
            this.m_btn_OpenLabelTab.Click += new System.EventHandler( this.m_btn_OpenLabelTab_Click );
            // 
            // m_grpB_Protocol
            // 
            this.m_grpB_Protocol.BackColor = System.Drawing.SystemColors.Control;
            this.m_grpB_Protocol.Controls.Add( this.m_tB_individual_2 );
            this.m_grpB_Protocol.Controls.Add( this.m_lbl_individual_2 );
            this.m_grpB_Protocol.Controls.Add( this.m_lbl_optionalData );
            this.m_grpB_Protocol.Controls.Add( this.m_tB_individual_1 );
            this.m_grpB_Protocol.Controls.Add( this.m_tB_name );
            this.m_grpB_Protocol.Controls.Add( this.m_lbl_individual_1 );
            this.m_grpB_Protocol.Controls.Add( this.m_lbl_name );
            this.m_grpB_Protocol.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10.25F );
            this.m_grpB_Protocol.Location = new System.Drawing.Point( 13, 215 );
            this.m_grpB_Protocol.Name = "m_grpB_Protocol";
            this.m_grpB_Protocol.Size = new System.Drawing.Size( 258, 163 );
            this.m_grpB_Protocol.TabIndex = 13;
            this.m_grpB_Protocol.TabStop = false;
            this.m_grpB_Protocol.Tag = "LBL_PROTOCOL";
            this.m_grpB_Protocol.Text = "Protocol";
            // 
            // m_tB_individual_2
            // 
            this.m_tB_individual_2.Location = new System.Drawing.Point( 85, 121 );
            this.m_tB_individual_2.MaxLength = 50;
            this.m_tB_individual_2.Name = "m_tB_individual_2";
            this.m_tB_individual_2.Size = new System.Drawing.Size( 167, 23 );
            this.m_tB_individual_2.TabIndex = 3;
            // 
            // m_lbl_individual_2
            // 
            this.m_lbl_individual_2.AutoSize = true;
            this.m_lbl_individual_2.BackColor = System.Drawing.Color.Transparent;
            this.m_lbl_individual_2.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.m_lbl_individual_2.ForeColor = System.Drawing.Color.Black;
            this.m_lbl_individual_2.Location = new System.Drawing.Point( 6, 122 );
            this.m_lbl_individual_2.Name = "m_lbl_individual_2";
            this.m_lbl_individual_2.Size = new System.Drawing.Size( 73, 15 );
            this.m_lbl_individual_2.TabIndex = 19;
            this.m_lbl_individual_2.Tag = "LBL_INDIVIDUAL_2";
            this.m_lbl_individual_2.Text = "Individual_2";
            // 
            // m_lbl_optionalData
            // 
            this.m_lbl_optionalData.AutoSize = true;
            this.m_lbl_optionalData.BackColor = System.Drawing.Color.Transparent;
            this.m_lbl_optionalData.Font = new System.Drawing.Font( "Microsoft Sans Serif", 7F );
            this.m_lbl_optionalData.ForeColor = System.Drawing.Color.Black;
            this.m_lbl_optionalData.Location = new System.Drawing.Point( 6, 19 );
            this.m_lbl_optionalData.Name = "m_lbl_optionalData";
            this.m_lbl_optionalData.Size = new System.Drawing.Size( 72, 13 );
            this.m_lbl_optionalData.TabIndex = 18;
            this.m_lbl_optionalData.Tag = "LBL_OPTIONALDATA";
            this.m_lbl_optionalData.Text = "Optional Data";
            // 
            // m_tB_individual_1
            // 
            this.m_tB_individual_1.Location = new System.Drawing.Point( 85, 88 );
            this.m_tB_individual_1.MaxLength = 50;
            this.m_tB_individual_1.Name = "m_tB_individual_1";
            this.m_tB_individual_1.Size = new System.Drawing.Size( 167, 23 );
            this.m_tB_individual_1.TabIndex = 2;
            // 
            // m_tB_name
            // 
            this.m_tB_name.Location = new System.Drawing.Point( 85, 46 );
            this.m_tB_name.MaxLength = 50;
            this.m_tB_name.Name = "m_tB_name";
            this.m_tB_name.Size = new System.Drawing.Size( 167, 23 );
            this.m_tB_name.TabIndex = 1;
            // 
            // m_lbl_individual_1
            // 
            this.m_lbl_individual_1.AutoSize = true;
            this.m_lbl_individual_1.BackColor = System.Drawing.Color.Transparent;
            this.m_lbl_individual_1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.m_lbl_individual_1.ForeColor = System.Drawing.Color.Black;
            this.m_lbl_individual_1.Location = new System.Drawing.Point( 6, 89 );
            this.m_lbl_individual_1.Name = "m_lbl_individual_1";
            this.m_lbl_individual_1.Size = new System.Drawing.Size( 73, 15 );
            this.m_lbl_individual_1.TabIndex = 15;
            this.m_lbl_individual_1.Tag = "LBL_INDIVIDUAL_1";
            this.m_lbl_individual_1.Text = "Individual_1";
            // 
            // m_lbl_name
            // 
            this.m_lbl_name.AutoSize = true;
            this.m_lbl_name.BackColor = System.Drawing.Color.Transparent;
            this.m_lbl_name.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.m_lbl_name.ForeColor = System.Drawing.Color.Black;
            this.m_lbl_name.Location = new System.Drawing.Point( 6, 47 );
            this.m_lbl_name.Name = "m_lbl_name";
            this.m_lbl_name.Size = new System.Drawing.Size( 41, 15 );
            this.m_lbl_name.TabIndex = 14;
            this.m_lbl_name.Tag = "LBL_NEWLABEL_NAME";
            this.m_lbl_name.Text = "Name";
            // 
            // m_tbStatus
            // 
            this.m_tbStatus.Location = new System.Drawing.Point( 12, 12 );
            this.m_tbStatus.Name = "m_tbStatus";
            this.m_tbStatus.ReadOnly = true;
            this.m_tbStatus.Size = new System.Drawing.Size(258, 160);
            this.m_tbStatus.TabIndex = 0;
            this.m_tbStatus.Text = "";
            // 
            // pB_status
            // 
            this.pB_status.Image = global::MivoTor.Properties.Resources.img_process_pending;
            this.pB_status.Location = new System.Drawing.Point(240, 178);
            this.pB_status.Name = "pB_status";
            this.pB_status.Size = new System.Drawing.Size(30, 30);
            this.pB_status.TabIndex = 14;
            this.pB_status.TabStop = false;
            // 
            // WriteProgressForm
            // 
            this.AcceptButton = this.m_btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackgroundImage = global::MivoTor.Properties.Resources.bg_mivotor;
            this.CancelButton = this.m_btnOK;
            this.ClientSize = new System.Drawing.Size(283, 413);
            this.ControlBox = false;
            this.Controls.Add(this.pB_status);
            this.Controls.Add( this.m_tbStatus );
            this.Controls.Add( this.m_grpB_Protocol );
            this.Controls.Add( this.m_btn_OpenLabelTab );
            this.Controls.Add( this.m_btnOK );
            this.Controls.Add( this.m_pbMarquee );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "WriteProgressForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "WriteProgressForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.WriteProgressForm_FormClosed);
            this.Load += new System.EventHandler( this.WriteProgressForm_Load );
            this.m_grpB_Protocol.ResumeLayout( false );
            this.m_grpB_Protocol.PerformLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pB_status ) ).EndInit();
            this.ResumeLayout( false );

        }

        #endregion

        private IContainer components;
        private ProgressBar m_pbMarquee;
        private Button m_btnOK;
        private Button m_btn_OpenLabelTab;
        private GroupBox m_grpB_Protocol;
        private TextBox m_tB_individual_2;
        private Label m_lbl_individual_2;
        private Label m_lbl_optionalData;
        private TextBox m_tB_individual_1;
        private TextBox m_tB_name;
        private Label m_lbl_individual_1;
        private Label m_lbl_name;
        /// <summary>
        /// Owner form, used to open label printing and to ask for the log directory.
        /// </summary>
        private readonly FormMivoTor _mainForm;
        private RichTextBox m_tbStatus;
        /// <summary>
        /// Set by Actualize or WritingSuccessful; it gates re-enabling the protocol group and the
        /// logging on close.
        /// </summary>
        private bool _writingSuccessful;
        private PictureBox pB_status;


        public FormWriteProgress(FormMivoTor main)
        {
            InitializeComponent();
            _mainForm = main;
        }

        public bool WritingSuccessful
        {
            set { _writingSuccessful = value; }
        }

        private void WriteProgressForm_Load(object sender, EventArgs e)
        {
            // Translation
            Text = Localize.Localizer.Instance.getLocalizedText("FRM_WRITE_STATUS");
            Localize.Localizer.Instance.translateControls(Controls);
        }

        public void Actualize(int iStep, string strMessage, bool? success)
        {
            // Invoke runs the body on the progress bar's UI thread and waits for it, so a worker
            // thread can report steps.
            m_pbMarquee.Invoke(new MethodInvoker(delegate()
            {
                // The bar's range is 1 to 4, so any other step number throws
                // ArgumentOutOfRangeException.
                m_pbMarquee.Value = iStep;

                m_tbStatus.AppendText(string.Format(strMessage + "\r\n"));
                m_tbStatus.Refresh();
                // Pumps pending messages so the new text and bar value paint even while a long
                // write is running.
                Application.DoEvents();

                // Null marks an intermediate step: only the bar and text change, and the stored
                // result stays as it was.
                if(success != null)
                {
                    _writingSuccessful = (bool)success;
                

                    if(success==true )
                    {
                        pB_status.Image = global::MivoTor.Properties.Resources.img_process_succes;
                    }
                    if(success == false)
                    {
                        pB_status.Image = global::MivoTor.Properties.Resources.img_process_failure;

                        // A panel with the red image is laid over the progress bar and brought to
                        // front to hide it after a failure.
                        Panel p = new Panel();
                        p.Size = m_pbMarquee.Size;
                        p.Location = m_pbMarquee.Location;
                        p.BackgroundImage = global::MivoTor.Properties.Resources.redLight;
                        Controls.Add(p);
                        p.BringToFront();
                    }
                }
            }));
          
        }

        public void ToggleBtnOk()
        {
            m_btnOK.Enabled = !m_btnOK.Enabled;
            m_btn_OpenLabelTab.Enabled = !m_btn_OpenLabelTab.Enabled;
           
            // The group is always disabled if it is enabled; if it is disabled, it is enabled only
            // after success, so a failed run never unlocks the protocol fields.
            if(m_grpB_Protocol.Enabled)
            {
                m_grpB_Protocol.Enabled = !m_grpB_Protocol.Enabled;
            }
            else
            {
                if(_writingSuccessful)
                {
                    m_grpB_Protocol.Enabled = !m_grpB_Protocol.Enabled;
                }
            }

        }

        private void m_btnOK_Click_1(object sender, EventArgs e)
        {
            Close();
        }

        private void m_btn_OpenLabelTab_Click(object sender, EventArgs e)
        {
            // Close after the print handler raises FormClosed, so a successful write is still
            // logged.
            _mainForm.tsButtonPrintLabels_Click(sender,e );
            Close();
        }

        private void WriteProgressForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_writingSuccessful)
            {
                // An empty LogDir first asks the user for one; the second check then sees whether
                // they chose a directory.
                if (String.IsNullOrEmpty(Settings.Configuration.Instance.LogDir))
                {
                    //show log dialog
                    _mainForm.OpenLogDirectoryDialog();
                }

                //no directory then unable to log
                if (String.IsNullOrEmpty(Settings.Configuration.Instance.LogDir))
                {
                    return;
                }

                // a log deleted since the last write is made anew before the entry is added
                Log.LogMain.checkLog();
                Log.LogMain.AddLogWithIndividualsToXml(m_tB_name.Text, m_tB_individual_1.Text, m_tB_individual_2.Text);
            }
        }
    }
}
