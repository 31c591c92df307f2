namespace MivoTor
{
    partial class FormCreateQuicklink
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCreateQuicklink));
            this.m_lblSelectFile = new System.Windows.Forms.Label();
            this.m_lblQuicklinkName = new System.Windows.Forms.Label();
            this.m_tbQuicklinkName = new System.Windows.Forms.TextBox();
            this.m_lblSelectColor = new System.Windows.Forms.Label();
            this.m_btnCreateQuicklink = new System.Windows.Forms.Button();
            this.m_btnCancel = new System.Windows.Forms.Button();
            this.m_colorDialog = new System.Windows.Forms.ColorDialog();
            this.m_btnSetColor = new System.Windows.Forms.Button();
            this.m_tbShowColor = new System.Windows.Forms.TextBox();
            this.m_lblTitle = new System.Windows.Forms.Label();
            this.m_btnSelectParameterfile = new System.Windows.Forms.Button();
            this.m_tbFilepicker = new System.Windows.Forms.TextBox();
            this.m_btnHelp = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_lblSelectFile
            // 
            this.m_lblSelectFile.AutoSize = true;
            this.m_lblSelectFile.Location = new System.Drawing.Point(17, 64);
            this.m_lblSelectFile.Name = "m_lblSelectFile";
            this.m_lblSelectFile.Size = new System.Drawing.Size(59, 13);
            this.m_lblSelectFile.TabIndex = 2;
            this.m_lblSelectFile.Tag = "LBL_SELECTFILE";
            this.m_lblSelectFile.Text = "Select File:";
            // 
            // m_lblQuicklinkName
            // 
            this.m_lblQuicklinkName.AutoSize = true;
            this.m_lblQuicklinkName.Location = new System.Drawing.Point(17, 146);
            this.m_lblQuicklinkName.Name = "m_lblQuicklinkName";
            this.m_lblQuicklinkName.Size = new System.Drawing.Size(38, 13);
            this.m_lblQuicklinkName.TabIndex = 4;
            this.m_lblQuicklinkName.Tag = "LBL_QUICKLINK_NAME";
            this.m_lblQuicklinkName.Text = "Name:";
            // 
            // m_tbQuicklinkName
            // 
            this.m_tbQuicklinkName.Location = new System.Drawing.Point(131, 143);
            this.m_tbQuicklinkName.Name = "m_tbQuicklinkName";
            this.m_tbQuicklinkName.Size = new System.Drawing.Size(227, 20);
            this.m_tbQuicklinkName.TabIndex = 2;
            this.m_tbQuicklinkName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_tbQuicklinkName_KeyDown);
            // 
            // m_lblSelectColor
            // 
            this.m_lblSelectColor.AutoSize = true;
            this.m_lblSelectColor.Location = new System.Drawing.Point(17, 105);
            this.m_lblSelectColor.Name = "m_lblSelectColor";
            this.m_lblSelectColor.Size = new System.Drawing.Size(67, 13);
            this.m_lblSelectColor.TabIndex = 6;
            this.m_lblSelectColor.Tag = "LBL_SELECT_COLOR";
            this.m_lblSelectColor.Text = "Select Color:";
            // 
            // m_btnCreateQuicklink
            // 
            this.m_btnCreateQuicklink.Location = new System.Drawing.Point(173, 181);
            this.m_btnCreateQuicklink.Name = "m_btnCreateQuicklink";
            this.m_btnCreateQuicklink.Size = new System.Drawing.Size(75, 23);
            this.m_btnCreateQuicklink.TabIndex = 3;
            this.m_btnCreateQuicklink.Tag = "BTN_CREATE_QUICKLINK";
            this.m_btnCreateQuicklink.Text = "&OK";
            this.m_btnCreateQuicklink.UseVisualStyleBackColor = true;
            this.m_btnCreateQuicklink.Click += new System.EventHandler(this.m_btnCreateQuicklink_Click);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(254, 181);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 4;
            this.m_btnCancel.Tag = "BTN_CANCEL";
            this.m_btnCancel.Text = "&Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = true;
            this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
            // 
            // m_btnSetColor
            // 
            this.m_btnSetColor.Location = new System.Drawing.Point(131, 100);
            this.m_btnSetColor.Name = "m_btnSetColor";
            this.m_btnSetColor.Size = new System.Drawing.Size(98, 23);
            this.m_btnSetColor.TabIndex = 1;
            this.m_btnSetColor.Tag = "BTN_SET_COLOR";
            this.m_btnSetColor.Text = "&Color";
            this.m_btnSetColor.UseVisualStyleBackColor = true;
            this.m_btnSetColor.Click += new System.EventHandler(this.m_btnSetColor_Click);
            // 
            // m_tbShowColor
            // 
            this.m_tbShowColor.Enabled = false;
            this.m_tbShowColor.Location = new System.Drawing.Point(236, 102);
            this.m_tbShowColor.Name = "m_tbShowColor";
            this.m_tbShowColor.Size = new System.Drawing.Size(122, 20);
            this.m_tbShowColor.TabIndex = 10;
            this.m_tbShowColor.TabStop = false;
            // 
            // m_lblTitle
            // 
            this.m_lblTitle.AutoSize = true;
            this.m_lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTitle.Location = new System.Drawing.Point(15, 13);
            this.m_lblTitle.Name = "m_lblTitle";
            this.m_lblTitle.Size = new System.Drawing.Size(218, 26);
            this.m_lblTitle.TabIndex = 11;
            this.m_lblTitle.Tag = "";
            this.m_lblTitle.Text = "Create new Quicklink";
            // 
            // m_btnSelectParameterfile
            // 
            this.m_btnSelectParameterfile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_btnSelectParameterfile.Image = global::MivoTor.Properties.Resources.openFolder;
            this.m_btnSelectParameterfile.Location = new System.Drawing.Point(328, 55);
            this.m_btnSelectParameterfile.Name = "m_btnSelectParameterfile";
            this.m_btnSelectParameterfile.Size = new System.Drawing.Size(30, 30);
            this.m_btnSelectParameterfile.TabIndex = 0;
            this.m_btnSelectParameterfile.UseVisualStyleBackColor = true;
            this.m_btnSelectParameterfile.Click += new System.EventHandler(this.m_btnSelectParameterfile_Click);
            // 
            // m_tbFilepicker
            // 
            this.m_tbFilepicker.Location = new System.Drawing.Point(131, 61);
            this.m_tbFilepicker.Name = "m_tbFilepicker";
            this.m_tbFilepicker.ReadOnly = true;
            this.m_tbFilepicker.Size = new System.Drawing.Size(191, 20);
            this.m_tbFilepicker.TabIndex = 13;
            this.m_tbFilepicker.TabStop = false;
            // 
            // m_btnHelp
            // 
            this.m_btnHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_btnHelp.Location = new System.Drawing.Point(335, 181);
            this.m_btnHelp.Name = "m_btnHelp";
            this.m_btnHelp.Size = new System.Drawing.Size(23, 23);
            this.m_btnHelp.TabIndex = 5;
            this.m_btnHelp.Text = "?";
            this.m_btnHelp.UseVisualStyleBackColor = true;
            this.m_btnHelp.Click += new System.EventHandler(this.m_btnHelp_Click);
            // 
            // FormCreateQuicklink
            // 
            this.AcceptButton = this.m_btnCreateQuicklink;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(375, 216);
            this.Controls.Add(this.m_btnHelp);
            this.Controls.Add(this.m_tbFilepicker);
            this.Controls.Add(this.m_btnSelectParameterfile);
            this.Controls.Add(this.m_lblTitle);
            this.Controls.Add(this.m_tbShowColor);
            this.Controls.Add(this.m_btnSetColor);
            this.Controls.Add(this.m_btnCancel);
            this.Controls.Add(this.m_btnCreateQuicklink);
            this.Controls.Add(this.m_lblSelectColor);
            this.Controls.Add(this.m_tbQuicklinkName);
            this.Controls.Add(this.m_lblQuicklinkName);
            this.Controls.Add(this.m_lblSelectFile);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FormCreateQuicklink";
            this.Tag = "FORM_CREATE_QUICKLINK";
            this.Text = global::MivoTor.Properties.Resources.Applicationname;
            this.Load += new System.EventHandler(this.FormCreateQuicklink_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormCreateQuicklink_KeyUp);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label m_lblSelectFile;
        private System.Windows.Forms.Label m_lblQuicklinkName;
        private System.Windows.Forms.TextBox m_tbQuicklinkName;
        private System.Windows.Forms.Label m_lblSelectColor;
        private System.Windows.Forms.Button m_btnCreateQuicklink;
        private System.Windows.Forms.Button m_btnCancel;
        private System.Windows.Forms.ColorDialog m_colorDialog;
        private System.Windows.Forms.Button m_btnSetColor;
        private System.Windows.Forms.TextBox m_tbShowColor;
        private System.Windows.Forms.Label m_lblTitle;
        private System.Windows.Forms.Button m_btnSelectParameterfile;
        private System.Windows.Forms.TextBox m_tbFilepicker;
        private System.Windows.Forms.Button m_btnHelp;
    }
}
