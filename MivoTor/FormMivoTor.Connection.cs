/*
 * Connects the main window to the encoder hardware and shows the encoder's settings. USB
 * notifications from USBDeviceNotification reach Instance_OnNotify, which updates the cable status
 * and starts the IEPBWrapper watchdog. The watchdog's notifications mark the encoder status and,
 * through the one-shot timerStartMainForm, call ShowMainForm, which fetches the encoder, fills the
 * controls in InitEncoderData and leaves the disconnected page (tab 4). The shared _iEnc, set
 * through the Encoder property, backs the resolution, link-button and zero-type handlers. Load
 * restores window state and localization, and FormClosing stops the device and persists settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Encoder;
using LabelPrinting;
using Log;
using Settings;
using Localize;
using UpdateHandling;
using IEPBHandling;
using USBHandling;
using Trace;

namespace MivoTor
{
    public partial class FormMivoTor : Form
    {
        private List<QuickBoard_Entry> _standardQuickboardLinkList = new List<QuickBoard_Entry>();
        private string _currEncInQb = "";
        private readonly string _pathQuickBoardStandardParameter = Path.Combine(Application.StartupPath, "Standard Parameter");
        /// <summary>
        /// True while resolutions A and B are coupled: a change in either NumericUpDown is copied
        /// to the other, and the zero-type picture is chosen for equal resolutions.
        /// </summary>
        private bool _blnResolutionLinked = true;
        private readonly Image _imgLogo = Properties.Resources.logo;
        private readonly Image _imgChain = Properties.Resources.chain;
        private readonly Image _imgChainOpen = Properties.Resources.chainOpen;
        private readonly Image _imgArrow = Properties.Resources.arrowShort;
        private readonly Image _imgScale360 = Properties.Resources.skala;
        private readonly Image _imgAddButton = Properties.Resources.addButton;
        private readonly Image _imgZero = Properties.Resources.zero;
        private readonly Image _imgNewLabelFormat = Properties.Resources.newLabelFormat;
        private readonly Image _imgEditLabelFormat = Properties.Resources.editLabelFormat;
        private readonly Image _imgDeleteLabelFormat = Properties.Resources.deleteLabelFormat;
        private readonly Image _imgCwIcon = Properties.Resources.cwIcon;
        private readonly Image _imgCcwIcon = Properties.Resources.ccwIcon;
        private readonly Image _imgDeleteQl = Properties.Resources.deleteQL;
        private readonly Image _imgEditQl = Properties.Resources.editQL;
        private readonly Image _imgGrayOut = Properties.Resources.grayOut;
        private readonly PictureBox _pBHover = new PictureBox();

        /// <summary>
        /// Device, configuration and window setup happen in FormMivoTor_Load, not here.
        /// </summary>
        public FormMivoTor()
        {
            InitializeComponent();
            InitHelpTags();
            _pBHover.MouseLeave += design_MouseLeave;
        }

        /// <summary>
        /// Write-only: assigning stores the encoder in _iEnc, which InitEncoderData, SetZTypeImage
        /// and InitZTypeImage read; ShowMainForm sets it before calling InitEncoderData.
        /// </summary>
        private IEncoder Encoder
        {
            set { _iEnc = value; }
        }

        /// <summary>
        /// Returns a new bitmap of the same size and resolution with the image turned by angle
        /// degrees about offset; positive angles turn clockwise on screen. Parts turned outside the
        /// frame are cut off, and the caller owns the returned bitmap.
        /// </summary>
        private static Bitmap RotateArrow(Image image, PointF offset, float angle)
        {
            if (image == null)
            {
                throw new ArgumentNullException("image");
            }

            //create a new empty bitmap to hold rotated image
            Bitmap returnBitmap = new Bitmap(image.Width, image.Height);
            //make a graphics object from the empty bitmap
            returnBitmap.SetResolution(image.HorizontalResolution, image.VerticalResolution);
            // The translate, rotate, translate-back sequence makes offset the pivot; without the
            // two translations the image would turn about its top-left corner.
            Graphics g = Graphics.FromImage(returnBitmap);
            //move rotation point to center of image
            g.TranslateTransform(offset.X, offset.Y);
            //rotate
            g.RotateTransform(angle);
            //move image back
            g.TranslateTransform(-offset.X, -offset.Y);
            //draw passed in image onto graphics object
            g.DrawImage(image, new PointF(0, 0));
            g.Dispose();



            return returnBitmap;
        }


        /// <summary>
        /// Turns the arrow over the 360 scale to the angle typed in m_tbPosition. Accepted input is
        /// digits with an optional trailing degree sign, from 0 to 360: "90°" becomes "90" and
        /// turns the arrow 90 degrees, while "-5", "400" or "9a" return early and leave the arrow
        /// as it was.
        /// </summary>
        private void m_tbPosition_TextChanged(object sender, EventArgs e)
        {
            if (m_tbPosition.Text.Equals(""))
            {
                // Empty text resets the arrow to 0 degrees; at angle 0 the pivot has no effect.
                _imgRotatedArrow = RotateArrow(_imgArrow, new Point {X = 25, Y=25}, 0);

                // Assign rotated image to the picture box 
                m_pbArrow.Image = _imgRotatedArrow;
                return;
            }

            string strValue = m_tbPosition.Text;
            bool flagNumber = false;
            
            // strValue is not empty here, because the empty case returned above.
            if (strValue[strValue.Length - 1].Equals('°'))
            {
                strValue = strValue.Substring(0, strValue.Length - 1);
                System.Diagnostics.Trace.WriteLine("new value: " + strValue);
            }

            // Any non-digit, including a minus sign or a space, ends the handler without
            // redrawing.
            foreach (char c in strValue)
            {
                if (c < '0' || c > '9')
                {
                    return;
                }
                flagNumber = true;
            }

            // a degree sign alone or a number too long for an int leaves the arrow as well
            int iValue;
            if (!int.TryParse(strValue, out iValue))
            {
                return;
            }

            if (flagNumber && (iValue <= 360 && iValue >= 0))
            {
                // Each redraw starts from the unrotated _imgArrow, so angles do not add up between
                // edits.
                _imgRotatedArrow = RotateArrow(_imgArrow, new Point {X = 250, Y=250}, iValue);

                // Assign rotated image to the picture box 
                m_pbArrow.Image = _imgRotatedArrow;
            }
           
        }
        /// <summary>
        /// Loads the configuration, then the language file, then starts USB device notification for
        /// the configured vendor and product IDs. If the configuration fails to load, the error is
        /// traced and everything after it is skipped, so no language file is loaded and no USB
        /// notification is started.
        /// </summary>
        private void InitSplash()
        {
            string strError;
            if (!Settings.Configuration.Instance.init(Application.StartupPath, out strError))
            {
               
                System.Diagnostics.Trace.Write(string.Format("Error while reading the cofiguration" + strError));
                return;
            }
            if (Settings.Configuration.Instance.TraceActive)
            {
                FormTrace formTrace = new FormTrace();
                formTrace.Show();
            }

            // Example: LanguageShort "de" gives the file lang_de.xml in the start-up folder.
            string strLocalizationFilePath = Application.StartupPath + "\\lang_" + Settings.Configuration.Instance.LanguageShort + ".xml";

            Localizer.Instance.init(strLocalizationFilePath);


            Localizer.Instance.translateControls(Controls);
            // The handler is attached before start is called, so notifications from the start on
            // reach Instance_OnNotify.
            USBDeviceNotification.Instance.OnNotify += Instance_OnNotify;
            USBDeviceNotification.Instance.start(Settings.Configuration.Instance.IEPBVendorID, Settings.Configuration.Instance.IEPBProductID);
            
        }
        /// <summary>
        /// Watchdog notification. A connection does not show the form directly: it enables
        /// timerStartMainForm on label1's UI thread, and the tick calls ShowMainForm(true). A
        /// disconnection stops position reading and switches to the disconnected page, but only
        /// once label1 has a window handle, since BeginInvoke needs one.
        /// </summary>
        void m_IEPBWatchDog_OnNotify(bool blnConnected)
        {
            ChangeEncoderConnectionStatus(blnConnected);
            if (blnConnected)
            {
                label1.BeginInvoke(new MethodInvoker(delegate { timerStartMainForm.Enabled = true; }));
            }
            else
            {
                if (label1.IsHandleCreated)
                {
                    label1.BeginInvoke(new MethodInvoker(delegate 
                    {
                        StopGetPosition();
                        ShowMainForm(false);
                    }));
                }
            }
        }
        /// <summary>
        /// Switches between the connected view and the disconnected page, tab 4. With true it calls
        /// GetEncoder up to five times, sleeping 30 ms between tries on the calling thread, about
        /// 120 ms at most; if all five return null the encoder is shown as disconnected and the
        /// form is left as it was. With false it disables the three device menus and keeps the
        /// current tab in _iLastIndex before switching to tab 4.
        /// </summary>
        void ShowMainForm(bool blnVisible)
        {
            if (blnVisible)
            {
                IEncoder encoder;
            	int idx = 0;
                while((encoder = IEPBWrapper.Instance.GetEncoder()) == null)
                {
                    if(idx > 3) 
                    {
                        ChangeEncoderConnectionStatus(false);
                        return;
                    }
                    idx++;
                    Thread.Sleep(30);
                }
                Encoder = encoder;
    
                InitEncoderData();
                // Set after InitEncoderData; the one-shot timer started there can disable the form
                // again 250 ms later while a write is running.
                Enabled = true;
                if (Properties.Settings.Default.ClosedInTab == 1)
                    m_tablessTabControl.SelectedIndex = 0;
                else
                {
                    // Tab 4 is the page shown while disconnected. A stored tab of 1 reopens on tab
                    // 0. Coming from tab 4, as at start, uses the tab stored at closing; otherwise
                    // the tab open before the disconnect is used.
                    m_tablessTabControl.SelectedIndex = _iLastIndex == 4 ? Properties.Settings.Default.ClosedInTab : _iLastIndex;
                }
                fileCommandToolStripMenuItem.Enabled = true;
                quickboardToolStripMenuItem.Enabled = true;
                positionToolStripMenuItem.Enabled = true;
            }
            else
            {
                fileCommandToolStripMenuItem.Enabled = false;
                quickboardToolStripMenuItem.Enabled = false;
                positionToolStripMenuItem.Enabled = false;
                _iLastIndex = m_tablessTabControl.SelectedIndex;
                m_tablessTabControl.SelectedIndex = 4;
            }

        }
        /// <summary>
        /// Runs on label1's UI thread. Connected turns the box and PC panels green but leaves the
        /// encoder panel to ChangeEncoderConnectionStatus; disconnected also resets the encoder
        /// panel and picture to their red, unplugged state.
        /// </summary>
        private void ChangeUsbConnectionStatus(bool blnConnected)
        {

            label1.BeginInvoke(new MethodInvoker(delegate
            {
                if (blnConnected)
                {
                    panBoxUSB.BackColor = Color.Chartreuse;
                    panPCConnect.BackColor = Color.Chartreuse;
                    pbBoxConnect.Image = Properties.Resources.usb_box_in;
                    pbPCConnect.Image = Properties.Resources.usb_pc_out;

                }
                else
                {
                    panBoxUSB.BackColor = Color.Firebrick;
                    panEncoderConnect.BackColor = Color.Firebrick;
                    panPCConnect.BackColor = Color.Firebrick;
                    pbBoxConnect.Image = Properties.Resources.usb_box_out;
                    pbEncoderConnect.Image = Properties.Resources.encoder_out;
                    pbPCConnect.Image = Properties.Resources.usb_pc_in;
                }
            }));
        }
        private void ChangeEncoderConnectionStatus(bool blnConnected)
        {
        	// Skips the update while label1 has no handle yet, because BeginInvoke would throw
        	// then.
        	if(label1.IsHandleCreated)
        	{
            label1.BeginInvoke(new MethodInvoker(delegate
            {
                if (blnConnected)
                {
                    panEncoderConnect.BackColor = Color.Chartreuse;
                    pbEncoderConnect.Image = Properties.Resources.encoder_in;

                }
                else
                {
                    panEncoderConnect.BackColor = Color.Firebrick;
                    pbEncoderConnect.Image = Properties.Resources.encoder_out;
                }
            }));
            }
        }
        /// <summary>
        /// USB notification. On connect it tries to start the watchdog up to five times, calling
        /// IEPBWrapper.ActiveWait with 1000 before each try, and stops at the first success; if all
        /// five fail, nothing more is done here. On disconnect the watchdog is stopped with true,
        /// whereas FormClosing passes false.
        /// </summary>
        void Instance_OnNotify(bool blnConnected)
        {
            ChangeUsbConnectionStatus(blnConnected);
            if (blnConnected)
            {
            	for(int idx = 0; idx < 5; idx++)
            	{
                System.Diagnostics.Trace.WriteLine(string.Format("Start Watchdog waitcycle {0:d}", idx));
                IEPBWrapper.ActiveWait(1000, "Start Watchdog");
                System.Diagnostics.Trace.WriteLine("Now start the Watchdog");
                //Befehl zum Aktivieren des Watchdogs
                if(IEPBWrapper.Instance.StartWatchDog())
               		return;
            	}
            }
            else
            {
                IEPBWrapper.Instance.StopWatchDog(true);
            }
        }
        private void timerStartMainForm_Tick(object sender, EventArgs e)
        {
            // Disabling first makes the timer one-shot, so each enable from
            // m_IEPBWatchDog_OnNotify runs ShowMainForm once, on the UI thread.
            timerStartMainForm.Enabled = false;
            ShowMainForm(true);
        }
        private void timerStartWatchDog_Tick(object sender, EventArgs e)
        {
            // One-shot like timerStartMainForm; the result of StartWatchDog is not checked here.
            timerStartWatchDog.Enabled = false;
            IEPBWrapper.Instance.StartWatchDog();
        }

        /// <summary>
        /// Shows the picture the encoder names for a zero type and for equal or unequal
        /// resolutions, taken from the img folder under the start-up path. A missing file clears
        /// the picture instead of throwing. blnBoth also copies it to m_pbPulseIs, as
        /// InitEncoderData does for the encoder's stored state; the edit handlers pass false, so
        /// only m_pbPulseMust follows the user's choices. Needs _iEnc set.
        /// </summary>
        private void SetZTypeImage(int iZType, bool blnResolutionEqual, bool blnBoth)
        {
            string path = Path.Combine(System.Windows.Forms.Application.StartupPath, "img", _iEnc.getZeroTypeImageName(iZType, blnResolutionEqual));
            m_pbPulseMust.Image = File.Exists(path) ? Image.FromFile(path) : null;
            if (blnBoth)
                m_pbPulseIs.Image = m_pbPulseMust.Image;
        }

        /// <summary>
        /// Fills the connection page from _iEnc: device info, resolutions, output driver, rotation,
        /// zero types and the quickboard lists. ShowMainForm calls it after setting the encoder.
        /// With _iEnc null, only the link state is reset to unlinked and the focus timer still
        /// runs.
        /// </summary>
        private void InitEncoderData()
        {
            if (_iEnc != null) //somehow sometimes null?
            {
                // Set before the NumericUpDown values below change, because their ValueChanged
                // handlers read it to mirror A and B.
                _blnResolutionLinked = _iEnc.HasSingleResolution || _iEnc.StrResolutionA.Equals(_iEnc.StrResolutionB); //due to verifications
                
                m_nupResolutionA.Maximum = _iEnc.MaxResolution;
                m_nupResolutionB.Maximum = _iEnc.MaxResolution;

                if (_iEnc.PositionDisplayEnabled)
                {
                    positionToolStripMenuItem.Visible = true;
                    // Tab 3 is the position panel: it is reopened for encoders with a position
                    // display and left for tab 0 otherwise.
                    if (m_tablessTabControl.SelectedIndex == 3)
                        OpenPanelPosition();
                }
                else
                {
                    positionToolStripMenuItem.Visible = false;
                    if (m_tablessTabControl.SelectedIndex == 3)
                        m_tablessTabControl.SelectedIndex = 0;
                }

                if (_iEnc.HasSerialAndArticleNo)
                {
                    m_lblSerialNumber.Visible = true;
                    m_tbSerialNumber.Visible = true;
                    m_lblArticleNumber.Visible = true;
                    m_tbArticleNumber.Visible = true;
                }
                else
                {
                    m_lblSerialNumber.Visible = false;
                    m_tbSerialNumber.Visible = false;
                    m_lblArticleNumber.Visible = false;
                    m_tbArticleNumber.Visible = false;
                }

                m_tbDeviceName.Text = _iEnc.DeviceName;
                m_tbFirmWare.Text = _iEnc.SoftwareVersion;
                m_tbSerialNumber.Text = _iEnc.SerialNumber;
                m_tbArticleNumber.Text = _iEnc.ArticleNumber;
                string strResA = _iEnc.StrResolutionA;
                // A resolution string longer than five characters loses its first character for
                // display unless that character is '\0'. For example, "012345" shows as "12345
                // ppr", while "1024" stays "1024 ppr". The NumericUpDowns below parse the
                // untouched strings.
                if(strResA.Length > 5 && strResA[0] != '\0')
                {
                    strResA = strResA.Substring(1);
                }
                m_tbResolutionA.Text = string.Format("{0} ppr", strResA);
                string strResB = _iEnc.StrResolutionB;
                if (strResB.Length > 5 && strResB[0] != '\0')
                {
                    strResB = strResB.Substring(1);
                }
                m_tbResolutionB.Text =  string.Format("{0} ppr", strResB);
                m_tbOutDriver.Text = _iEnc.StrOutDriver;
                m_tbZeroType.Text = _iEnc.StrZeroType;
                m_tbRotationDir.Text = _iEnc.StrRotationDir;

                bool blnResolutionEqual = false;

                // Single-resolution encoders hide the B row and the link button and always count
                // as having equal resolutions for the zero-type picture.
                if (_iEnc.HasSingleResolution)
                {
                    m_lblPPRA.Visible = false;
                    m_lblPPRB.Visible = false;
                    m_lblPPRANew.Visible = false;
                    m_lblPPRBNew.Visible = false;
                    m_tbResolutionB.Visible = false;
                    m_nupResolutionB.Visible = false;
                    m_btnLinkSymbol.Visible = false;
                    blnResolutionEqual = true;
                }
                else
                {
                    m_lblPPRA.Visible = true;
                    m_lblPPRB.Visible = true;
                    m_lblPPRANew.Visible = true;
                    m_lblPPRBNew.Visible = true;
                    m_tbResolutionA.Visible = true;
                    m_tbResolutionB.Visible = true;
                    m_nupResolutionB.Visible = true;
                    m_btnLinkSymbol.Visible = true;
                    blnResolutionEqual = _iEnc.StrResolutionA.Equals(_iEnc.StrResolutionB);
                }
                
                // Both pictures start from the encoder's stored zero type.
                SetZTypeImage(_iEnc.ZeroType, blnResolutionEqual, true);

                m_nupResolutionA.Maximum = _iEnc.MaxResolution;
                m_nupResolutionB.Maximum = _iEnc.MaxResolution;
                // If either string fails to parse or lies outside Minimum to Maximum, both
                // controls fall back to Minimum, so a valid A is reset too when B fails. Each
                // assignment raises ValueChanged, which mirrors the value to the other control
                // while linked.
                try
                {
                    m_nupResolutionA.Value = decimal.Parse(_iEnc.StrResolutionA);
                    m_nupResolutionB.Value = decimal.Parse(_iEnc.StrResolutionB);
                }
                catch
                {
                    m_nupResolutionA.Value = m_nupResolutionA.Minimum;
                    m_nupResolutionB.Value = m_nupResolutionB.Minimum;
                }

                

                // Any driver other than TTL is shown as HTL, and any direction other than CW as
                // CCW.
                if (_iEnc.OutDriver == OutDriver.TTL)
                {
                    m_rbTTL.Checked = true;
                }
                else
                {
                    m_rbHTL.Checked = true;
                }

                if (_iEnc.RotationDir == global::Encoder.RotationDir.CW)
                {
                    m_rbCW.Checked = true;
                }
                else
                {
                    m_rbCCW.Checked = true;
                }

                // Items come from a SortedList, so they appear in key order. The encoder's zero
                // type is selected if it is listed, otherwise the default one. Selecting raises
                // SelectedIndexChanged, which redraws m_pbPulseMust; if neither is listed, nothing
                // is selected and the picture stays.
                m_cbZeroType.Items.Clear();
                SortedList<int, ZeroType> zTypes = _iEnc.getZeroTypes();
                if (zTypes != null)
                {
                    m_cbZeroType.Items.AddRange(zTypes.Values.ToArray());
                    if (zTypes.Keys.Contains(_iEnc.ZeroType))
                    {
                        m_cbZeroType.SelectedItem = zTypes[_iEnc.ZeroType];
                    }
                    else if (zTypes.Keys.Contains(_iEnc.DefaultZeroTypeInt))
                    {
                        m_cbZeroType.SelectedItem = zTypes[_iEnc.DefaultZeroTypeInt];
                    }
                }

                // The quickboard list is rebuilt for each encoder before its XML and standard
                // entries are loaded.
                _quickboardLinkList = new List<QuickBoard_Entry>();
                Quickboard_LoadXML();
                initQL_StandardFPL();

            }
            //due to init

            if(_iEnc != null && _iEnc.StrResolutionA.Equals(_iEnc.StrResolutionB))
            {
                // This replaces the value set at the top of the block: linking now depends only on
                // equal A and B strings. A single-resolution encoder with differing strings
                // therefore ends unlinked, and a null _iEnc always ends unlinked.
                _blnResolutionLinked = true;
                m_btnLinkSymbol.BackgroundImage = _imgChain;
            }else{
                 _blnResolutionLinked = false;
                 m_btnLinkSymbol.BackgroundImage  = _imgChainOpen;
                }


            // A one-shot 250 ms UI timer. Its tick stops it and, if a write is still running,
            // disables the form again and brings _mWriteProgressForm forward, since ShowMainForm
            // sets Enabled to true right after this method. It then focuses resolution A. Each
            // call creates a new timer.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 250 };
            
            t.Tick += (sender, args) =>
                {
                    if (_blnWriting)
                    {
                        Enabled = false;
                        if (_mWriteProgressForm != null)
                            _mWriteProgressForm.Activate();
                    }
                    t.Enabled = false;
                    
                    m_nupResolutionA.Focus();
                };
            t.Enabled = true;
            
        }


        /// <summary>
        /// Shows the closed or open chain. Linking also copies A into B. That raises B's
        /// ValueChanged, which copies the same value back; NumericUpDown raises no event for an
        /// unchanged value, so the mirroring stops there.
        /// </summary>
        private void ActualizeLinkedImage(bool blnLinked)
        {
            if (blnLinked)
            {
                m_btnLinkSymbol.BackgroundImage = Properties.Resources.chain;
                m_nupResolutionB.Value = m_nupResolutionA.Value;
            }
            else
            {
                m_btnLinkSymbol.BackgroundImage = Properties.Resources.chainOpen;
            }

        }

        private void m_btnLinkSymbol_Click_1(object sender, EventArgs e)
        {
            // The picture is redrawn afterwards because InitZTypeImage reads the link flag in its
            // equality test.
            _blnResolutionLinked = !_blnResolutionLinked;
            ActualizeLinkedImage(_blnResolutionLinked);
            InitZTypeImage();
        }

        private void m_nupResolutionA_ValueChanged(object sender, EventArgs e)
        {
            // While linked, B follows A, and B's handler then finds equal values, which ends the
            // chain. Example: setting A to 2048 makes B 2048, and the picture is drawn for equal
            // resolutions.
            if (_blnResolutionLinked)
            {
                m_nupResolutionB.Value = m_nupResolutionA.Value;
            }
            InitZTypeImage();
        }

        private void m_nupResolutionB_ValueChanged(object sender, EventArgs e)
        {
            if (_blnResolutionLinked)
            {
                m_nupResolutionA.Value = m_nupResolutionB.Value;
            }
            InitZTypeImage();
        }

        private void m_cbZeroType_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitZTypeImage();
        }

        /// <summary>
        /// Redraws only m_pbPulseMust for the selected zero type; nothing happens while no ZeroType
        /// is selected, as right after InitEncoderData clears the list. Resolutions count as equal
        /// for single-resolution encoders, while linked, or when A and B hold the same value. For
        /// example, unlinked A 1000 and B 500 choose the unequal picture.
        /// </summary>
        private void InitZTypeImage()
        {
            if (m_cbZeroType.SelectedItem == null || !(m_cbZeroType.SelectedItem is ZeroType))
                return; //initial
            ZeroType zType = (ZeroType)m_cbZeroType.SelectedItem;
            bool blnResolutionEqual = false;
            if (_iEnc.HasSingleResolution) //just display is changed to one row -> onchange not called
            {
                blnResolutionEqual = true;
            }
            else
            {
                blnResolutionEqual = _blnResolutionLinked || m_nupResolutionA.Value == m_nupResolutionB.Value;
            }

            SetZTypeImage(zType.Index, blnResolutionEqual, false);
        }

        private void FormMivoTor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Mono's Application.Exit below raises FormClosing again; the first call did the work.
            if (e.CloseReason == CloseReason.ApplicationExitCall)
                return;
            // Position reading, configuration mode and the watchdog are stopped before the
            // configuration and user settings are saved and the application exits.
            StopGetPosition();
            IEPBWrapper.Instance.LeaveConfig();
            IEPBWrapper.Instance.StopWatchDog(false);
            Settings.Configuration.Instance.serialize();
            // Stored before SaveUserSettings, because the Save call in it is what writes
            // WindowLocation.
            Properties.Settings.Default.WindowLocation = Location;
            SaveUserSettings();
            Application.Exit(new CancelEventArgs(true));
        }

        private void SaveUserSettings()
        {
            // While the window is maximised or minimised, RestoreBounds holds the normal-size
            // rectangle, so the stored size is the one to restore to. The label file keeps its
            // last saved value when none is selected. The open tab is stored for ShowMainForm's
            // next connect.
            Properties.Settings.Default.WindowSize = WindowState == FormWindowState.Normal ? Size : RestoreBounds.Size;
            Properties.Settings.Default.WindowState = WindowState;
            Properties.Settings.Default.ChoosenCopieCount = (int)m_nUD_NumberOfCopies.Value;
            Properties.Settings.Default.ChoosenLabelDesign = m_rB_design1.Checked ? 0 : 1;
            if (m_cbLabels.SelectedItem != null)
            {
                Properties.Settings.Default.ChoosenLabelFile = m_cbLabels.SelectedItem.ToString();
            }
            Properties.Settings.Default.ChoosenPrinter = llPrinter.Text;
            Properties.Settings.Default.ClosedInTab = m_tablessTabControl.SelectedIndex;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Startup. It hooks the watchdog notification before InitSplash starts USB notification,
        /// builds the other panels, restores window placement, hooks the data-written and update
        /// events, fills the language menu and sets the images. The form opens on tab 4 until the
        /// watchdog reports an encoder.
        /// </summary>
        private void FormMivoTor_Load(object sender, EventArgs e)
        {
            IEPBWrapper.Instance.OnNotify += m_IEPBWatchDog_OnNotify;
            InitSplash();
            InitQuickBoard();
            InitLog();
            InitLabelExampleViews();
            InitPrintPanelSettings();
            Text = string.Format("{0} ({1})", Settings.Configuration.Instance.SoftwareName, Settings.Configuration.Instance.Version);
            m_tablessTabControl.SelectedIndex = 4;
            if (Properties.Settings.Default == null)
            {
                WindowState = FormWindowState.Maximized;
            }

            // The stored place wins over the designer's centring, which Mono does after Load.
            StartPosition = FormStartPosition.Manual;
            // A negative stored coordinate places the window at (0, 0) instead.
            if (Properties.Settings.Default.WindowLocation.X >= 0 && Properties.Settings.Default.WindowLocation.Y >= 0)
            {
                Location = Properties.Settings.Default.WindowLocation;
            }
            else
            {
                Location = new Point(0, 0);
            }
            Size = Properties.Settings.Default.WindowSize;
            WindowState = Properties.Settings.Default.WindowState;

            // Removing the handler before adding it keeps a single subscription if Load runs more
            // than once.
            IEPBWrapper.Instance.OnDataWritten -= IEPB_OnDataWritten;
            IEPBWrapper.Instance.OnDataWritten += IEPB_OnDataWritten;

            autoUpdateToolStripMenuItem.Checked = Settings.Configuration.Instance.AutoUpdate;
            UpdateHandler.Instance.OnUpdateDetected += Instance_OnUpdateDetected;
            UpdateHandler.Instance.init();

            Localizer.Instance.translateControls(Controls);
            _strLanguageShort = Settings.Configuration.Instance.LanguageShort;
            if (Settings.Configuration.Instance.Languages != null)
            {
                // Adds one menu item per configured language, carrying its Settings.Language in
                // Tag for tsiLanguage_Click; the item for the current language starts checked.
                foreach (Settings.Language language in Settings.Configuration.Instance.Languages)
                {
                    ToolStripMenuItem languageItem = (ToolStripMenuItem)languageToolStripMenuItem.DropDownItems.Add(language.Name);
                    languageItem.Tag = language;
                    languageItem.Click += tsiLanguage_Click;
                    if (language.Short == Settings.Configuration.Instance.LanguageShort)
                    {
                        languageItem.Checked = true;
                    }
                }
            }

            try
            {
                _imgOpenParameterFile = tsButton1.Image;
                _imgSaveParameterFile = tsButton2.Image;
                _imgPrintMenue = tsButton3.Image;
                pan_QB_PrintSettings.BackgroundImage = _imgPrintMenue;
                System.Diagnostics.Trace.WriteLine("All images are loaded correctly");
            }
            catch (FileNotFoundException)
            {
                System.Diagnostics.Trace.WriteLine("Error: ImagesFile not found");
            }

            // Making the scale the arrow's parent lets the transparent arrow background show the
            // scale instead of the form. The arrow's location is rebased by the scale's offset: an
            // arrow at (120, 80) and a scale at (100, 60) give (20, 20) inside the scale.
            if (_imgArrow != null && _imgScale360 != null)
            {
                m_pbArrow.Image = _imgArrow;
                m_pb360Scale.Image = _imgScale360;
                m_pb360Scale.SizeMode = PictureBoxSizeMode.StretchImage;
                m_pbArrow.SizeMode = PictureBoxSizeMode.StretchImage;
                m_pbArrow.Parent = m_pb360Scale;
                m_pbArrow.BackColor = Color.Transparent;
                m_pbArrow.Location = new Point(m_pbArrow.Location.X - m_pb360Scale.Location.X, m_pbArrow.Location.Y - m_pb360Scale.Location.Y);
            }

            m_pbRotationIcon.Image = m_rbCW.Checked ? _imgCwIcon : _imgCcwIcon;
            m_btn_createPrintfile.Image = _imgNewLabelFormat;
            m_btn_editPrintfile.Image = _imgEditLabelFormat;
            m_btn_deletePrintfile.Image = _imgDeleteLabelFormat;
            m_pbLogo.SizeMode = PictureBoxSizeMode.StretchImage;
            m_pbLogo.Image = _imgLogo;
            m_btnLinkSymbol.BackgroundImageLayout = ImageLayout.Stretch;
            // With the initial linked state, this also copies A into B.
            ActualizeLinkedImage(_blnResolutionLinked);
            m_pB_design1.SizeMode = PictureBoxSizeMode.StretchImage;
            m_pB_design2.SizeMode = PictureBoxSizeMode.StretchImage;
            // Resolutions cannot go below 1; InitEncoderData's parse fallback uses this Minimum.
            m_nupResolutionA.Minimum = 1;
            m_nupResolutionB.Minimum = 1;

            toolTip_main.SetToolTip(m_btn_editPrintfile, Localizer.Instance.getLocalizedText("TOOLTIP_BTN_EDIT_PRINTFILE"));
            toolTip_main.SetToolTip(m_btn_createPrintfile, Localizer.Instance.getLocalizedText("TOOLTIP_BTN_CREATE_NEW_PRINTFILE"));
            toolTip_main.SetToolTip(m_btn_deletePrintfile, Localizer.Instance.getLocalizedText("TOOLTIP_BTN_DELETE_PRINTFILE"));
        }

        /// <summary>
        /// Checks the log files only when a log directory is configured, and the three log menu
        /// items are enabled under the same condition. The DTD is taken from the start-up folder,
        /// while the log and XSL files are in the log directory.
        /// </summary>
        private void InitLog()
        {
            if (!string.IsNullOrEmpty(Settings.Configuration.Instance.LogDir))
            {
                string strLogFile = Path.Combine(Settings.Configuration.Instance.LogDir, Settings.Configuration.Instance.LogFileName);
                string strXslFile = Path.Combine(Settings.Configuration.Instance.LogDir, Settings.Configuration.Instance.LogXslName);
                string strDtdFile = Path.Combine(Application.StartupPath, Settings.Configuration.Instance.LogDTDName);
                LogMain.checkLog(strLogFile, strXslFile, strDtdFile);
            }
            viewLogFileToolStripMenuItem.Enabled = !string.IsNullOrEmpty(Settings.Configuration.Instance.LogDir);
            deleteLogFileToolStripMenuItem.Enabled = !string.IsNullOrEmpty(Settings.Configuration.Instance.LogDir);
            exportExelFileToolStripMenuItem.Enabled = !string.IsNullOrEmpty(Settings.Configuration.Instance.LogDir);
        }

        /// <summary>
        /// The two TextboxEtikett views take the places of the design picture boxes, which are
        /// hidden: the large view at design 2, the small one at design 1.
        /// </summary>
        private void InitLabelExampleViews()
        {
            _tBeLarge = new TextboxEtikett(TextboxEtikett.Version.Large);
            _tBeSmall = new TextboxEtikett(TextboxEtikett.Version.Small);
            _tBeLarge.Location = m_pB_design2.Location;
            _tBeSmall.Location = m_pB_design1.Location;
            m_pB_design1.Visible = false;
            m_pB_design2.Visible = false;
            panPrintTop.Controls.Add(_tBeLarge);
            panPrintTop.Controls.Add(_tBeSmall);
        }

        private void Instance_OnUpdateDetected()
        {
            // The update notice is passed to the UI thread through m_lblImpulse before
            // handleUpdate runs.
            m_lblImpulse.BeginInvoke(new MethodInvoker(handleUpdate));
        }

        /// <summary>
        /// Unchecks every item in the clicked item's menu, so that menu must hold only
        /// ToolStripMenuItems; the cast fails on any other kind. The new language file is loaded
        /// and applied at once, and its short name goes into the configuration, which FormClosing
        /// serializes.
        /// </summary>
        private void tsiLanguage_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem clickedItem = (ToolStripMenuItem)sender;
            for (int idx = 0; idx < clickedItem.GetCurrentParent().Items.Count; idx++)
            {
                ((ToolStripMenuItem)clickedItem.GetCurrentParent().Items[idx]).Checked = false;
            }
            clickedItem.Checked = true;

            Settings.Language language = (Settings.Language)clickedItem.Tag;
            _strLanguageShort = language.Short;
            string strLocalizationFilePath = Application.StartupPath + "\\lang_" + language.Short + ".xml";
            Localizer.Instance.init(strLocalizationFilePath);
            Localizer.Instance.translateControls(Controls);
            Settings.Configuration.Instance.LanguageShort = _strLanguageShort;

            toolTip_main.SetToolTip(m_btn_editPrintfile, Localizer.Instance.getLocalizedText("TOOLTIP_BTN_EDIT_PRINTFILE"));
            toolTip_main.SetToolTip(m_btn_createPrintfile, Localizer.Instance.getLocalizedText("TOOLTIP_BTN_CREATE_NEW_PRINTFILE"));
            toolTip_main.SetToolTip(m_btn_deletePrintfile, Localizer.Instance.getLocalizedText("TOOLTIP_BTN_DELETE_PRINTFILE"));
        }
    }
}
