/*
 * Implements the main window's toolbar, menu and tab commands: opening and saving encoder
 * parameter files, managing quickboard links, setting the zero position, writing settings to the
 * connected encoder, and maintaining the XML log shown in a browser. One shared set of toolbar
 * buttons is relabelled whenever the tab changes, and the click handlers branch on the same tab
 * index to decide what each button does. Writing compares the form's controls against the cached
 * _iEnc, sends only the changed fields through IEPBWrapper, then re-reads the device into _iEnc.
 * After a write from the write button, the device is read again to verify it, and the result is
 * copied into the last log entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ContextHelp;

using Encoder;
using IEPBHandling;
using Localize;
using Log;
using LabelPrinting;
using Settings;
using System.Diagnostics;
using UpdateHandling;

namespace MivoTor {
    public partial class FormMivoTor : Form {
        #region Tabless Tabfunction eventhandlers

        /// <summary>
        /// Dispatches the first toolbar button by the selected tab index, matching the labels set
        /// in m_tablessTabControl_SelectedIndexChanged; unlisted indexes do nothing. On tabs 0 and
        /// 3, a pending help-mode request is handled first and then cleared, so the next click runs
        /// the command.
        /// </summary>
        private void tsButtonOpenParamFile_Click(object sender, EventArgs e) {
            switch(this.m_tablessTabControl.SelectedIndex) {
                default: {
                    return;
                }
                case 2: {

                    // At most 16 quickboard links are allowed; the 17th request only shows a
                    // message. The XML is saved and the panel re-sorted even when the dialog
                    // returns no entry.
                    if(this._quickboardLinkList.Count < 16) {
                        FormCreateQuicklink newform = new FormCreateQuicklink(this.GetQbeNamesFromFlp());
                        newform.StartPosition = FormStartPosition.CenterParent;
                        newform.ShowDialog();

                        if(newform.Entry != null) {
                            this._quickboardLinkList.Add(newform.Entry);
                            this.AddButtonOfLastElement();
                        }

                        this.Quickboard_SaveXML();
                        this.SortFlp(this.m_fLPQuickboard);
                    } else {
                        MessageBox.Show(Localizer.Instance.getLocalizedText("MSG_QUICKBOARD_COUNT_REACHED"), Properties.Resources.Applicationname);
                    }
                    return;
                }
                case 3: {
                    if(this.inHelpMode) {
                        FormMivoTor.ShowHelp(this, "SetZeroPosition.htm");
                        this.inHelpMode = false;
                        return;
                    }

                    // Position polling is stopped before the zero command and the panel is
                    // reopened afterwards. The 200 ms pauses keep the zero command apart from the
                    // polling traffic.
                    this.StopGetPosition();
                    System.Threading.Thread.Sleep(200);
                    bool success = IEPBWrapper.Instance.SetZeroPosition();
                    System.Threading.Thread.Sleep(200);
                    this.OpenPanelPosition();
                    MessageBox.Show(success ? Localizer.Instance.getLocalizedText("MSG_SET_ZERO_POINT") : Localizer.Instance.getLocalizedText("MSG_SET_ZERO_POINT_ERROR"), Properties.Resources.Applicationname);
                    return;
                }
                case 0: {
                    if(this.inHelpMode) {
                        FormMivoTor.ShowHelp(this, "Open-SaveParameterFile.htm");
                        this.inHelpMode = false;
                        return;
                    }

                    OpenFileDialog dialog = new OpenFileDialog();
                    dialog.Filter = "*.ini|*.ini";
                    dialog.CheckPathExists = true;
                    dialog.CheckFileExists = true;

                    if(dialog.ShowDialog() == DialogResult.OK) {
                        string strFileName = dialog.FileName;

                        if(!this.OpenParameterFile(strFileName)) {
                            MessageBox.Show(Localizer.Instance.getLocalizedText("MSG_PARAM_DOESNT_MATCH"), Properties.Resources.Applicationname, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    break;
                }
                case 1: {
                    // The chosen folder is stored in Configuration before the print-label handler
                    // is reused, so that handler sees the new label path.
                    FolderBrowserDialog dialog = new FolderBrowserDialog();
                    if(!string.IsNullOrEmpty(Configuration.Instance.PathLabelFiles)) {
                        dialog.SelectedPath = Configuration.Instance.PathLabelFiles;
                    }
                    dialog.Description = Localizer.Instance.getLocalizedText("CAPTION_FOLDERDIALOG_LABELS");

                    if(dialog.ShowDialog() == DialogResult.OK) {
                        Configuration.Instance.PathLabelFiles = dialog.SelectedPath;
                        this.tsButtonPrintLabels_Click(sender, e);
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Applies a saved .ini to the controls and returns false when the file's device name
        /// differs from the connected encoder (compared trimmed and case-insensitively), when
        /// parsing yields null, or when any step throws. Keys are looked up in lower case. A
        /// missing key makes the SortedList indexer throw, and the catch turns that into false.
        /// Values applied before the failing key stay applied.
        /// </summary>
        private bool OpenParameterFile(string strFileName) {
            ParamFileHandler ph = new ParamFileHandler();
            StreamReader reader = new StreamReader(strFileName);
            string content = reader.ReadToEnd();
            reader.Close();

            SortedList<string, string> paramEntries = ph.getKeyValuePairs(content);

            if(paramEntries != null) {
                try {
                    string strDevice = paramEntries["device name"];

                    if(!strDevice.ToLower().Trim().Equals(this._iEnc.DeviceName.ToLower().Trim())) {
                        return false;
                    }

                    string strBuffer = paramEntries["resolution_equal"];
                    // Any value other than 1 leaves the resolutions unlinked. The link image is
                    // refreshed before the spinners are set.
                    this._blnResolutionLinked = ph.getIntValue(strBuffer) == 1 ? true : false;
                    this.ActualizeLinkedImage(this._blnResolutionLinked);

                    strBuffer = paramEntries["resolutiona"];
                    // Setting NumericUpDown.Value outside its Minimum/Maximum throws
                    // ArgumentOutOfRangeException, which also ends in a false return.
                    this.m_nupResolutionA.Value = ph.getDecimalValue(strBuffer);

                    strBuffer = paramEntries["resolutionb"];
                    this.m_nupResolutionB.Value = ph.getDecimalValue(strBuffer);

                    strBuffer = paramEntries["zero"];
                    int intZero = ph.getIntValue(strBuffer);
                    SortedList<int, ZeroType> zeroList = this._iEnc.getZeroTypes();

                    // An index the encoder does not offer leaves the current zero-type selection
                    // unchanged instead of failing.
                    if(zeroList != null && zeroList.ContainsKey(intZero)) {
                        this.m_cbZeroType.SelectedItem = zeroList[intZero];
                    }

                    strBuffer = paramEntries["driver"];

                    // Only the exact string "TTL" selects TTL; any other value, including
                    // different casing, selects HTL. Rotation works the same way: only "CCW"
                    // selects CCW, and anything else selects CW.
                    if(strBuffer == "TTL") {
                        this.m_rbTTL.Checked = true;
                    } else {
                        this.m_rbHTL.Checked = true;
                    }

                    strBuffer = paramEntries["rotation"];

                    if(strBuffer == "CCW") {
                        this.m_rbCCW.Checked = true;
                    } else {
                        this.m_rbCW.Checked = true;
                    }
                    return true;
                } catch(Exception) { }
            }

            return false;
        }

        /// <summary>
        /// Dispatches the second toolbar button by tab: tab 0 saves the parameter file, tab 2 picks
        /// the quickboard settings folder, and the others do nothing.
        /// </summary>
        private void tsButtonSaveParamFile_Click(object sender, EventArgs e) {
            switch(this.m_tablessTabControl.SelectedIndex) {
                default: {
                    return;
                }
                case 0: {

                    if(this.inHelpMode) {
                        FormMivoTor.ShowHelp(this, "Open-SaveParameterFile.htm");
                        this.inHelpMode = false;
                        return;
                    }

                    // Builds the same [Config] layout that OpenParameterFile reads, with CRLF line
                    // ends. The "{0:0}" format drops the spinner's fraction digits, e.g. 1024
                    // becomes "1024". A zero type must be selected, because its Index is read
                    // through a direct cast.
                    StringBuilder sb = new StringBuilder();
                    sb.Append("[Config]\r\n");
                    sb.AppendFormat("Device Name = \"{0}\"\r\n", this._iEnc.DeviceName);
                    sb.AppendFormat("ResolutionA = {0:0}\r\n", this.m_nupResolutionA.Value);
                    sb.AppendFormat("ResolutionB = {0:0}\r\n", this.m_nupResolutionB.Value);
                    sb.AppendFormat("Resolution_equal = {0:d}\r\n", this._blnResolutionLinked ? 1 : 0);
                    sb.AppendFormat("Driver = \"{0}\"\r\n", this.m_rbHTL.Checked ? "HTL" : "TTL");
                    sb.AppendFormat("Rotation = \"{0}\"\r\n", this.m_rbCCW.Checked ? "CCW" : "CW");
                    ZeroType z = (ZeroType)this.m_cbZeroType.SelectedItem;
                    sb.AppendFormat("Zero = {0:d}\r\n", z.Index);

                    // The default file name is the device name plus "_Parameter.ini", e.g.
                    // "X_Parameter.ini" for a device named X.
                    SaveFileDialog dialog = new SaveFileDialog() {
                        Filter = "*.ini|*.ini",
                        AddExtension = true,
                        FileName = string.Format("{0}_Parameter.ini", this._iEnc.DeviceName),
                        OverwritePrompt = true
                    };

                    if(dialog.ShowDialog() == DialogResult.OK) {
                        // The append flag false replaces an existing file. Encoding.Default writes
                        // in the system's ANSI code page rather than UTF-8.
                        using(StreamWriter writer = new StreamWriter(dialog.FileName, false, Encoding.Default)) {
                            writer.Write(sb.ToString());
                        }

                        MessageBox.Show("Parameter File successfully saved", Properties.Resources.Applicationname);
                    }
                    break;
                }
                case 2: {

                    //set Last Useddir for Quicklinks;
                    FolderBrowserDialog dialog = new FolderBrowserDialog();
                    if(!string.IsNullOrEmpty(Configuration.Instance.Path_QB_Settings)) {
                        dialog.SelectedPath = Configuration.Instance.Path_QB_Settings;
                    }
                    dialog.Description = Localizer.Instance.getLocalizedText("CAPTION_FOLDERDIALOG_QB");

                    if(dialog.ShowDialog() == DialogResult.OK) {
                        // The folder is stored before Quickboard_LoadXML runs, so the links are
                        // loaded from the newly chosen location.
                        Configuration.Instance.Path_QB_Settings = dialog.SelectedPath;
                        this.Quickboard_LoadXML();
                    }
                    break;
                }
                case 1: {
                    return;
                }
            }
        }

        /// <summary>
        /// Replaces each control's Tag with a HelpTag naming its help topic. Buttons whose Tag
        /// already holds a text id keep it in TextID. Those buttons must still hold that string
        /// when this runs, and a second call would store the HelpTag's ToString instead.
        /// </summary>
        private void InitHelpTags() {

            this.m_tbDeviceName.Tag = new HelpTag("DeviceName.htm");
            this.m_tbFirmWare.Tag = new HelpTag("Firmware.htm");
            this.m_tbSerialNumber.Tag = new HelpTag("SerialNumber.htm");
            this.m_tbArticleNumber.Tag = new HelpTag("ArticleNumber.htm");
            this.m_tbResolutionA.Tag = new HelpTag("Resolution.htm");
            this.m_tbResolutionB.Tag = new HelpTag("Resolution.htm");
            this.m_nupResolutionA.Tag = new HelpTag("Resolution.htm");
            this.m_nupResolutionB.Tag = new HelpTag("Resolution.htm");
            this.m_tbOutDriver.Tag = new HelpTag("SignalOutput.htm");
            this.m_rbHTL.Tag = new HelpTag("SignalOutput.htm");
            this.m_rbTTL.Tag = new HelpTag("SignalOutput.htm");
            this.m_tbRotationDir.Tag = new HelpTag("RotationDirection.htm");
            this.m_rbCCW.Tag = new HelpTag("RotationDirection.htm");
            this.m_rbCW.Tag = new HelpTag("RotationDirection.htm");
            this.m_tbZeroType.Tag = new HelpTag("ZeroType.htm");
            this.m_cbZeroType.Tag = new HelpTag("ZeroType.htm");

            HelpTag _tag = new HelpTag("write.html") { TextID = this.b_btnWriteSettings.Tag.ToString() };
            this.b_btnWriteSettings.Tag = _tag;


            this.m_cbLabels.Tag = new HelpTag("LabelFormatSelection.htm");
            this.m_btn_editPrintfile.Tag = new HelpTag("LabelFormatSelection.htm");
            this.m_btn_deletePrintfile.Tag = new HelpTag("LabelFormatSelection.htm");
            this.m_btn_createPrintfile.Tag = new HelpTag("LabelFormatSelection.htm");

            _tag = new HelpTag("LabelEditing.htm") { TextID = this.m_btnSelectAll.Tag.ToString() };
            this.m_btnSelectAll.Tag = _tag;

            _tag = new HelpTag("LabelEditing.htm") { TextID = this.m_btnSelectNone.Tag.ToString() };
            this.m_btnSelectNone.Tag = _tag;

            _tag = new HelpTag("LabelEditing.htm") { TextID = this.m_btnPrintLabel.Tag.ToString() };
            this.m_btnPrintLabel.Tag = _tag;

            this.m_tbPosition.Tag = new HelpTag("PositionDisplay.htm");
            this.m_tbImpuls.Tag = new HelpTag("PositionDisplay.htm");
            this.m_tbMaxImpuls.Tag = new HelpTag("PositionDisplay.htm");
            this.m_pb360Scale.Tag = new HelpTag("PositionDisplay.htm");
            this.m_pbArrow.Tag = new HelpTag("PositionDisplay.htm");
        }

        private void fileCommandToolStripMenuItem_Click(object sender, EventArgs e) {
            this.m_tablessTabControl.SelectedIndex = 0;
        }

        private void quickboardToolStripMenuItem_Click(object sender, EventArgs e) {
            this.m_tablessTabControl.SelectedIndex = 2;
        }

        private void positionToolStripMenuItem_Click(object sender, EventArgs e) {
            this.m_tablessTabControl.SelectedIndex = 3;
        }

        /// <summary>
        /// Resets state tied to the tab being left: leaving tab 1 ends quickboard print mode and
        /// restores the print button text, and leaving tab 3 stops position polling. It then
        /// relabels the shared toolbar buttons for the new tab. Each button's Tag stores the
        /// localization key of its current text.
        /// </summary>
        private void m_tablessTabControl_SelectedIndexChanged(object sender, EventArgs e) {
            if(this.m_tablessTabControl.SelectedIndex != 1) {
                this._isInQBprintMode = false;
                this.m_btnPrintLabel.Text = Localizer.Instance.getLocalizedText("BTN_PRINT_DOT");
            }

            if(this.m_tablessTabControl.SelectedIndex != 3) {
                this.StopGetPosition();
            }

            switch(this.m_tablessTabControl.SelectedIndex) {
                default: {
                    return;
                }
                case 0: {
                    this.tsButton1.Visible = true;
                    this.tsButton1.Tag = "BTN_OPEN_PARAMETERFILE";
                    this.tsButton1.Text = Localizer.Instance.getLocalizedText("BTN_OPEN_PARAMETERFILE");
                    this.tsButton1.Image = this._imgOpenParameterFile;

                    this.tsButton2.Visible = true;
                    this.tsButton2.Tag = "SAVE_PARAMFILE";
                    this.tsButton2.Text = Localizer.Instance.getLocalizedText("SAVE_PARAMFILE");
                    this.tsButton2.Image = this._imgSaveParameterFile;
                    this.grpB_QB_Settings.Visible = false;

                    this.tsButton3.Visible = true;

                    break;
                }
                case 4: {
                    this.tsButton3.Visible = false;
                    this.tsButton2.Visible = false;
                    this.tsButton1.Visible = false;
                    this.grpB_QB_Settings.Visible = false;
                    break;
                }
                case 1: {
                    this.tsButton1.Visible = true;

                    this.tsButton1.Tag = "BTN_OPEN_LABELDIR";
                    this.tsButton1.Text = Localizer.Instance.getLocalizedText("BTN_OPEN_LABELDIR");
                    this.tsButton1.Image = this._imgOpenParameterFile;

                    this.tsButton2.Visible = false;
                    this.grpB_QB_Settings.Visible = false;
                    this.tsButton3.Visible = false;

                    break;
                }
                case 2: {
                    // Autoprint is initialised each time the quickboard tab is shown, before its
                    // buttons are set up.
                    this.InitAutoprint();
                    this.tsButton1.Visible = true;

                    this.tsButton1.Tag = "BTN_CREATEBUTTON";
                    this.tsButton1.Text = Localizer.Instance.getLocalizedText("BTN_CREATEBUTTON");
                    this.tsButton1.Image = this._imgAddButton;

                    this.tsButton2.Visible = true;
                    this.tsButton2.Tag = "BTN_OPEN_QB_DIR";
                    this.tsButton2.Text = Localizer.Instance.getLocalizedText("BTN_OPEN_QB_DIR");
                    this.tsButton2.Image = this._imgOpenParameterFile;

                    this.grpB_QB_Settings.Visible = true;

                    this.tsButton3.Visible = false;

                    break;
                }
                case 3: {
                    this.tsButton1.Visible = true;

                    this.tsButton1.Tag = "BTN_SETZERO";
                    this.tsButton1.Text = Localizer.Instance.getLocalizedText("BTN_SETZERO");
                    this.tsButton1.Image = this._imgZero;

                    this.tsButton2.Visible = false;
                    this.grpB_QB_Settings.Visible = false;
                    this.tsButton3.Visible = false;
                    // Opening the position tab starts the position panel; the stop at the top of
                    // this method ends it again when another tab is chosen.
                    this.OpenPanelPosition();
                    break;
                }
            }
        }
        #endregion


        #region Encoder Handling

        /// <summary>
        /// Polls the wrapper until it returns an encoder: up to 10 attempts with 500 ms waits
        /// between them, about 4.5 s in total. If it gives up, _iEnc and the displayed data stay as
        /// they were. On success, _iEnc is replaced and the controls are refreshed through
        /// InitEncoderData.
        /// </summary>
        private void ReadSettings() {
            Encoder.IEncoder tempEnc = null;
            int intCnt = 0;

            while((tempEnc = IEPBWrapper.Instance.GetEncoder()) == null) {
                if(intCnt > 8) {
                    return;
                }
                IEPBWrapper.ActiveWait(500, "read after write");
                ++intCnt;
            }

            this._iEnc = tempEnc;
            System.Diagnostics.Trace.WriteLine(string.Format("readSettings(...) after {0:d} samplings\r\n", intCnt));

            this.InitEncoderData();
        }

        /// <summary>
        /// Uses the same 10-attempt polling as ReadSettings but returns the encoder, or null on
        /// timeout, without touching _iEnc or the controls. VerifyWriting relies on this to compare
        /// a fresh read against the requested values.
        /// </summary>
        private IEncoder GetEncoderSettings() {
            Encoder.IEncoder tempEnc = null;
            int intCnt = 0;

            while((tempEnc = IEPBWrapper.Instance.GetEncoder()) == null) {
                if(intCnt > 8) {
                    return null;
                }
                IEPBWrapper.ActiveWait(500, "read after write");
                ++intCnt;
            }
            return tempEnc;
        }

        private void m_btnSetZero_Click(object sender, EventArgs e) {
            this.setZeroPosition();
        }

        private void setZeroPosition() {
            MessageBox.Show(IEPBWrapper.Instance.SetZeroPosition() ? Localizer.Instance.getLocalizedText("MSG_SET_ZERO_POINT") : Localizer.Instance.getLocalizedText("MSG_SET_ZERO_POINT_ERROR"), Properties.Resources.Applicationname);
        }

        private void autoUpdateToolStripMenuItem_Click(object sender, EventArgs e) {
            Configuration.Instance.AutoUpdate = !Configuration.Instance.AutoUpdate;
        }
        #endregion

        /// <summary>
        /// Progress callback from the wrapper. In quickboard mode no progress window is created, so
        /// updates are dropped there.
        /// </summary>
        private void IEPB_OnDataWritten(int iStep, string strMessage) {
            if(!this._qbOn) {
                this._mWriteProgressForm.Actualize(iStep, Localizer.Instance.getLocalizedText(strMessage), null);
            }
        }

        /// <summary>
        /// Compares the controls with the cached _iEnc and passes only the differences to
        /// WriteData, with null or false meaning unchanged. With isInQb true, progress shows as a
        /// marquee on the quickboard bar and no verification follows. Otherwise a modal-like
        /// progress window is shown and the result is verified. If nothing differs, only a "no
        /// changes" message appears.
        /// </summary>
        private void WriteSettings(bool isInQb) {
            this._qbOn = isInQb;

            bool blnRotationDirChanged = false;
            Encoder.RotationDir newRotationDir = this.m_rbCCW.Checked ? global::Encoder.RotationDir.CCW : global::Encoder.RotationDir.CW;
            int? newOutDriver = null;
            Encoder.OutDriver newDriver = this.m_rbHTL.Checked ? global::Encoder.OutDriver.HTL : global::Encoder.OutDriver.TTL;
            int? newZero = null;
            string newResolutionListEntry = null;

            // Snapshot of what the user asked for, kept for VerifyWriting after _iEnc has been
            // replaced by the read-back.
            EncoderSettings savedSettings = new EncoderSettings();
            savedSettings.OutDriver = newDriver;
            savedSettings.RotationDir = newRotationDir;
            savedSettings.ZeroType = ((ZeroType)this.m_cbZeroType.SelectedItem).Index;
            savedSettings.ResolutionA = this.m_nupResolutionA.Value.ToString();
            savedSettings.ResolutionB = this.m_nupResolutionB.Value.ToString();

            // check changes
            if(this._iEnc.RotationDir != newRotationDir) {
                blnRotationDirChanged = true;
            }
            if(newDriver != this._iEnc.OutDriver) {
                newOutDriver = (int)newDriver;
            }
            if(this._iEnc.ZeroType != ((ZeroType)this.m_cbZeroType.SelectedItem).Index) {
                newZero = ((ZeroType)this.m_cbZeroType.SelectedItem).Index;
            }

            // A single-resolution device compares its A value against spinner B. A non-numeric
            // device value becomes -1, so it counts as changed. The entry is six zero-padded
            // digits, e.g. 1024 gives "001024".
            if(this._iEnc.HasSingleResolution) {
                int intRes;
                int intVal = -1;

                if(int.TryParse(this._iEnc.StrResolutionA, out intRes)) {
                    intVal = intRes;
                }

                if(intVal != (int)this.m_nupResolutionB.Value) {
                    newResolutionListEntry = string.Format("{0:000000}", this.m_nupResolutionB.Value);
                }
            } else {
                // Two-channel devices must report numeric strings, because int.Parse throws
                // otherwise. The entry joins two four-digit fields, e.g. A=500 and B=1024 give
                // "05001024".
                int intResA = int.Parse(this._iEnc.StrResolutionA);
                int intResB = int.Parse(this._iEnc.StrResolutionB);

                if(intResA != (int)this.m_nupResolutionA.Value || intResB != (int)this.m_nupResolutionB.Value) {
                    newResolutionListEntry = string.Format("{0:0000}{1:0000}", this.m_nupResolutionA.Value, this.m_nupResolutionB.Value);
                }
            }

            if(blnRotationDirChanged || newOutDriver != null || newZero != null || newResolutionListEntry != null) {
                if(isInQb) {
                    this.pB_qbProgress.Style = ProgressBarStyle.Marquee;
                    this.pB_qbProgress.MarqueeAnimationSpeed = 100;

                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    this.Enabled = false;
                    // The form is disabled and DoEvents runs so the wait cursor and marquee are
                    // painted before the blocking write starts.
                    Application.DoEvents();

                    this._blnWriting = true;


                    // After a successful write, a 2 s wait gives the device time before
                    // ReadSettings refreshes _iEnc. The controls are re-enabled on both success
                    // and failure.
                    if(IEPBWrapper.Instance.WriteData(this._iEnc, blnRotationDirChanged, newOutDriver, newZero, newResolutionListEntry, this._iEnc.WriteTimeout.GetValueOrDefault(0))) {
                        IEPBWrapper.ActiveWait(2000, "Read after Write");
                        this.ReadSettings();
                    }

                    this.pB_qbProgress.Style = ProgressBarStyle.Continuous;
                    this.pB_qbProgress.MarqueeAnimationSpeed = 0;

                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    this.Enabled = true;

                    this._blnWriting = false;
                    return;
                }

                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // The progress window is centred over the main form, and its FormClosing handler
                // re-enables the main form. The form therefore stays disabled until the user
                // closes that window, not when writing ends.
                this._mWriteProgressForm = new FormWriteProgress(this);
                this._mWriteProgressForm.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                this._mWriteProgressForm.FormClosing += new FormClosingEventHandler(this.m_WriteProgressForm_FormClosing);
                this._mWriteProgressForm.Location = new System.Drawing.Point(this.Left + this.Width / 2 - this._mWriteProgressForm.Width / 2, this.Top + this.Height / 2 - this._mWriteProgressForm.Height / 2);
                this._mWriteProgressForm.ToggleBtnOk();
                this._mWriteProgressForm.Show(this);

                this.Enabled = false;
                Application.DoEvents();

                this._blnWriting = true;
                if(IEPBWrapper.Instance.WriteData(this._iEnc, blnRotationDirChanged, newOutDriver, newZero, newResolutionListEntry, this._iEnc.WriteTimeout.GetValueOrDefault(0))) {
                    IEPBWrapper.ActiveWait(2000, "Read after Write");
                    this.ReadSettings();
                    // Step 4 is the final progress step; the third argument marks the outcome as
                    // success or failure.
                    this._mWriteProgressForm.Actualize(4, Localizer.Instance.getLocalizedText("MSG_DATA_WRITTEN"), true);
                } else {
                    this._mWriteProgressForm.WritingSuccessful = false;
                    this._mWriteProgressForm.Actualize(4, "", false);
                }

                // Verification runs even after a failed write, so a mismatch message can follow
                // the failure report.
                this.VerifyWriting(savedSettings);

                this.Cursor = System.Windows.Forms.Cursors.Default;
                this._mWriteProgressForm.Cursor = System.Windows.Forms.Cursors.Default;
                this._mWriteProgressForm.ToggleBtnOk();


            } else {
                MessageBox.Show(Localizer.Instance.getLocalizedText("MSG_DATA_NO_CHANGES"), Properties.Resources.Applicationname);
            }

        }

        /// <summary>
        /// Reads the device again and shows an error if the read times out or any field differs
        /// from the snapshot. Resolution strings lose their leading zeros before being compared
        /// with the decimal text, e.g. "001024" becomes "1024", which matches 1024.
        /// </summary>
        private void VerifyWriting(EncoderSettings savedSettings) {
            bool success = true;
            Encoder.IEncoder verifyEncoder = this.GetEncoderSettings();

            if(verifyEncoder == null) {
                MessageBox.Show(Localizer.Instance.getLocalizedText("MSG_DATA_ERROR_WRITING"), Properties.Resources.Applicationname);
                return;
            }

            if(verifyEncoder.OutDriver != savedSettings.OutDriver) {
                success = false;
            }
            if(verifyEncoder.ZeroType != savedSettings.ZeroType) {
                success = false;
            }
            if(!verifyEncoder.StrResolutionA.TrimStart(new char[] { '0' }).Equals(savedSettings.ResolutionA)) {
                success = false;
            }
            if(!verifyEncoder.StrResolutionB.TrimStart(new char[] { '0' }).Equals(savedSettings.ResolutionB)) {
                success = false;
            }
            if(verifyEncoder.RotationDir != savedSettings.RotationDir) {
                success = false;
            }

            if(!success) {
                MessageBox.Show(Localizer.Instance.getLocalizedText("MSG_DATA_ERROR_WRITING"), Properties.Resources.Applicationname);
            }
        }

        /// <summary>
        /// Counterpart to the disabling in WriteSettings: closing the progress window ends the
        /// writing state and gives control back to the main form.
        /// </summary>
        private void m_WriteProgressForm_FormClosing(object sender, FormClosingEventArgs e) {
            this.Enabled = true;
            this._blnWriting = false;
        }

        /// <summary>
        /// A log entry is created first because WriteIntoLogEntry fills whatever entry is last in
        /// LogMain.LogList. It fills that entry even when nothing was written, using _iEnc as it
        /// stands.
        /// </summary>
        private void b_btnWriteSettings_Click(object sender, EventArgs e) {
            LogMain.createLog();
            this.WriteSettings(false);
            this.WriteIntoLogEntry();
        }

        /// <summary>
        /// Copies the encoder's current state into the last log entry. After a successful write,
        /// that state comes from the device read-back rather than from the controls. The date is
        /// stored as day.month.year, e.g. "05.03.2021". The reference-pulse title requires the
        /// current ZeroType to be a key of getZeroTypes.
        /// </summary>
        private void WriteIntoLogEntry() {
            LogMain.LogList.Last<LogEntry>().Timestamp = DateTime.Now.Date.ToString("dd.MM.yyyy");
            LogMain.LogList.Last<LogEntry>().Article_number = this._iEnc.ArticleNumber;
            LogMain.LogList.Last<LogEntry>().EncoderType = this._iEnc.DeviceName;
            LogMain.LogList.Last<LogEntry>().Firmware_version = this._iEnc.SoftwareVersion;
            LogMain.LogList.Last<LogEntry>().Output_level = this._iEnc.OutDriver.ToString();
            LogMain.LogList.Last<LogEntry>().Pulse_sequence = this._iEnc.RotationDir.ToString();
            LogMain.LogList.Last<LogEntry>().Pulses_revA = this._iEnc.StrResolutionA;
            LogMain.LogList.Last<LogEntry>().Pulses_revB = this._iEnc.StrResolutionB;
            LogMain.LogList.Last<LogEntry>().Referenrce_pulse = this._iEnc.getZeroTypes()[this._iEnc.ZeroType].Title;
            LogMain.LogList.Last<LogEntry>().Serial_number = this._iEnc.SerialNumber;

            // Export is enabled only if viewing the log is already possible, that is, when a log
            // directory has been set.
            if(!exportExelFileToolStripMenuItem.Enabled && viewLogFileToolStripMenuItem.Enabled) {
                exportExelFileToolStripMenuItem.Enabled = true;
            }
        }

        #region App Menu

        private void FormMivoTor_KeyUp(object sender, KeyEventArgs e) {
            // Ctrl+Alt+T opens the trace window and skips the F1 check. F1 alone opens the start
            // topic.
            if(e.KeyCode == Keys.T && e.Control && e.Alt) {
                //Tracing
                Trace.FormTrace formTrace = new Trace.FormTrace();
                formTrace.Show();
                return;
            }

            if(e.KeyCode == Keys.F1) {
                FormMivoTor.ShowHelp(this, "start.htm");
            }
        }

        /// <summary>
        /// Helpfile Handling
        /// </summary>
        /// <param name="parent">Parentcontrol</param>
        /// <param name="helpfile">Topic inside the help file of the current language</param>
        public static void ShowHelp(System.Windows.Forms.Control parent, string helpfile) {
            // The help file is chosen by the configured short language code, and the topic name is
            // resolved inside that file.
            string strLangShort = Configuration.Instance.LanguageShort;
            string strHelpFile = Configuration.Instance.getHelpFile(strLangShort);

            Help.ShowHelp(parent, strHelpFile, helpfile);
        }

        #endregion

        #region RadioButton Settings eventhandlers
        private void RadioButtonChanged(object sender, EventArgs e) {
            // Writing is allowed only when one output driver and one rotation direction are both
            // checked.
            this.b_btnWriteSettings.Enabled = (this.m_rbTTL.Checked || this.m_rbHTL.Checked) && (this.m_rbCCW.Checked || this.m_rbCW.Checked);
        }

        private void RbRotationChanged(object sender, EventArgs e) {
            this.b_btnWriteSettings.Enabled = (this.m_rbTTL.Checked || this.m_rbHTL.Checked) && (this.m_rbCCW.Checked || this.m_rbCW.Checked);
            // The rotation icon follows the CCW button: CCW shows the CCW image, and anything else
            // shows the CW image.
            this.m_pbRotationIcon.Image = this.m_rbCCW.Checked ? _imgCcwIcon : _imgCwIcon;
        }
        #endregion


        #region LOG File

        /// <summary>
        /// Lets the user pick the log folder, then checks the log files in the configured folder.
        /// If the dialog is cancelled, the previously configured folder is still checked. The DTD
        /// always comes from the application folder.
        /// </summary>
        public void OpenLogDirectoryDialog() {
            this.fileLocationToolStripMenuItem_Click(null, null);

            if(!string.IsNullOrEmpty(Configuration.Instance.LogDir)) {
                string strFileName = Path.Combine(Configuration.Instance.LogDir, Configuration.Instance.LogFileName);
                string strXslName = Path.Combine(Configuration.Instance.LogDir, Configuration.Instance.LogXslName);
                string strDtdName = Path.Combine(Application.StartupPath, Configuration.Instance.LogDTDName);

                LogMain.checkLog(strFileName, strXslName, strDtdName);
            }
        }

        private void fileLocationToolStripMenuItem_Click(object sender, EventArgs e) {
            FolderBrowserDialog FBDLogFile = new FolderBrowserDialog();

            if(!string.IsNullOrEmpty(Configuration.Instance.LogDir)) {
                FBDLogFile.SelectedPath = Configuration.Instance.LogDir;
            }

            FBDLogFile.Description = Localizer.Instance.getLocalizedText("CAPTION_FOLDERDIALOG");

            if(FBDLogFile.ShowDialog() == DialogResult.OK) {
                // A changed folder sets _dirChanged, which makes the next view start a new browser
                // instead of refreshing an open tab.
                if(!Configuration.Instance.LogDir.Equals(FBDLogFile.SelectedPath)) {
                    this._dirChanged = true;
                }

                Configuration.Instance.LogDir = FBDLogFile.SelectedPath;

                string strFileName = Path.Combine(Configuration.Instance.LogDir, Configuration.Instance.LogFileName);
                string strXslName = Path.Combine(Configuration.Instance.LogDir, Configuration.Instance.LogXslName);
                string strDtdName = Path.Combine(Application.StartupPath, Configuration.Instance.LogDTDName);

                LogMain.checkLog(strFileName, strXslName, strDtdName);

                // The three log menu items are enabled together whenever a log folder is set.
                this.viewLogFileToolStripMenuItem.Enabled = !string.IsNullOrEmpty(Configuration.Instance.LogDir);
                this.deleteLogFileToolStripMenuItem.Enabled = !string.IsNullOrEmpty(Configuration.Instance.LogDir);
                this.exportExelFileToolStripMenuItem.Enabled = !string.IsNullOrEmpty(Configuration.Instance.LogDir);
            }
        }

        private void deleteLogFileToolStripMenuItem_Click(object sender, EventArgs e) {
            if(string.IsNullOrEmpty(Configuration.Instance.LogDir)) {
                return;
            }

            // Deletes only after confirmation. The log cache is cleared together with the file so
            // stale entries are not written back. The XSL is removed unless its path is the copy
            // in the application folder. I/O errors are ignored, and export is then left as it
            // was.
            DialogResult result = MessageBox.Show(Localizer.Instance.getLocalizedText("MSG_DELETE_CONFIRMATION_LOG"), Properties.Resources.Applicationname, MessageBoxButtons.YesNo);

            if(result == DialogResult.Yes) {
                string Filename = Path.Combine(Configuration.Instance.LogDir, Configuration.Instance.LogFileName);
                string XslFilename = Path.Combine(Configuration.Instance.LogDir, Configuration.Instance.LogXslName);

                try {
                    if(File.Exists(Filename)) {
                        File.Delete(Filename);
                        Log.LogMain.clearLogChache();
                    }
                    if(File.Exists(XslFilename) && !XslFilename.Equals(Path.Combine(Application.StartupPath, Configuration.Instance.LogXslName))) {
                        File.Delete(XslFilename);
                    }

                    this.exportExelFileToolStripMenuItem.Enabled = false;
                } catch(System.IO.IOException) { }
            }
        }

        /// <summary>
        /// Shows the logfile - Sheet 0 in Internetbrowser
        /// </summary>
        private void viewLogFileToolStripMenuItem_Click(object sender, EventArgs e) {
            // Makes sure the log, XSL and DTD are in place before showing the log in a browser. If
            // no browser path is found, "iexplore" is used.
            string Filename = Path.Combine(Configuration.Instance.LogDir, Configuration.Instance.LogFileName);
            string xslFileName = Path.Combine(Configuration.Instance.LogDir, Configuration.Instance.LogXslName);
            string dtdFilename = Path.Combine(Application.StartupPath, Configuration.Instance.LogDTDName);

            LogMain.checkLog(Filename, xslFileName, dtdFilename);

            try {
                string strBrowserPath = FormMivoTor.GetBrowserPath();

                if(strBrowserPath == string.Empty) {
                    strBrowserPath = "iexplore";
                }

                // A new browser process is started with the quoted log path when the folder
                // changed or no matching window was found. Otherwise the existing window is
                // refreshed. _dirChanged is cleared only after a new process has started.
                if(this._dirChanged || !RefreshBrowserTab(strBrowserPath)) {
                    System.Diagnostics.Process process = new Process();
                    process.StartInfo = new ProcessStartInfo(strBrowserPath) { Arguments = "\"" + Filename + "\"" };
                    process.Start();
                    this._dirChanged = false;
                }

                if(!this.exportExelFileToolStripMenuItem.Enabled) {
                    this.exportExelFileToolStripMenuItem.Enabled = true;
                }
            } catch(System.IO.IOException) { }
            // a browser that is not on the machine
            catch(System.ComponentModel.Win32Exception) { }
        }

        private void SetTablessTab(int tab) {
            this.m_tablessTabControl.SelectedIndex = tab;
        }

        /// <summary>
        /// Brings every process window of the browser whose title contains "Encoder" to the front;
        /// with several matches, the last one ends on top. It then sends Ctrl+R to the window that
        /// has focus, whether or not a match was found, and returns whether any window matched.
        /// </summary>
        private static bool RefreshBrowserTab(string browserPath) {
            bool foundWindow = false;
            string browserProcessName = Path.GetFileNameWithoutExtension(browserPath);

            Process[] processList = Process.GetProcessesByName(browserProcessName);
            foreach(Process process in processList) {
                if(process.MainWindowTitle.Contains("Encoder")) {
                    //Process is the searched one.
                    FormMivoTor.SetForegroundWindow(process.MainWindowHandle);
                    foundWindow = true;
                }
            }

            SendKeys.SendWait("^r");
            return foundWindow;
        }
        #endregion

    }
}
