/*
 * Holds the main form's menu and help handlers: exporting the XML log to a spreadsheet and opening
 * it, the About dialog, context help and update checks. The export reads each entry from
 * LogMain.getLogFromXml and writes label/value cell pairs through ExcelWriter. Those pairs depend
 * on the static column toggle in GetNextColumn, which every export shares. Context help starts
 * from the menu: it sets inHelpMode and puts the window into help-cursor mode. The next click is
 * handled by HelpRequested or MouseUp, which resolve a topic from HelpTag objects in control Tags
 * and then clear the mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using IEPBHandling.IEPB.NET;
using Log;
using System.Diagnostics;
using Settings;
using Trace;
using ContextHelp;
using Localize;
using Microsoft.Win32;
using System.IO;
using UpdateHandling;

namespace MivoTor
{
    public partial class FormMivoTor : Form
    {
        /// <summary>
        /// Reads the default HTTP open command from HKCR, or the HKCU URL association key if that
        /// is missing, and reduces it to an executable path. The result is lowercase and has no
        /// quotes, and it is empty on any error.
        /// </summary>
        private static string GetBrowserPath()
        {
            string browser = String.Empty;
            try
            {

                RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"HTTP\shell\open\command", false)
                                  ?? Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\Shell\Associations\UrlAssociations\http",
                                                                     false);
                if (key != null)
                {
                    // GetValue(null) reads the key's default value. For example, "C:\B\b.exe" -url
                    // "%1" becomes c:\b\b.exe -url %1 here, and the trim below cuts it at the last
                    // ".exe" to give c:\b\b.exe.
                    browser =  key.GetValue(null).ToString().ToLower().Replace("\"", "");
                    if (!browser.EndsWith("exe"))
                    {
                        //get rid of everything after the ".exe"
                        browser = browser.Substring(0, browser.LastIndexOf(".exe", StringComparison.Ordinal) + 4);
                    }
                    // The key is closed only after its value has been read and trimmed.
                    key.Close();
                }

            }
            catch
            {
                // This also covers a key with no default value: GetValue returns null, so ToString
                // throws.
                return String.Empty;
            }

            return browser;
        }

        /// <summary>
        /// Overwrites Logfile.xls in the log directory with a "Protocol" title and then 14
        /// label/value rows per log entry, and opens the file. Failures are swallowed without a
        /// message.
        /// </summary>
        private void exportExelFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FileStream fileStream = null;
            try
            {

                fileStream = new FileStream(Configuration.Instance.LogDir + "\\Logfile.xls", FileMode.Create);


                ExcelWriter myExcelWriter = new ExcelWriter(fileStream);

                myExcelWriter.BeginWrite();
                myExcelWriter.WriteCell(0, 0, "Protocol");

                // Row 1 stays empty under the title. The first entry fills rows 2 to 15, the extra
                // increment leaves row 16 blank, and the next entry starts at row 17.
                int row = 2;
                foreach (Log.LogEntry logEntry in LogMain.getLogFromXml())
                {

                    // The label is written first and the value second, with the same row and no
                    // increment between them, so both land on one line. Only the value call moves
                    // to the next row.
                    myExcelWriter.WriteCell(row, GetNextColumn(), "Individual1");
                    myExcelWriter.WriteCell(row++, GetNextColumn(), logEntry.Individual_1);

                    myExcelWriter.WriteCell(row, GetNextColumn(), "Individual2");
                    myExcelWriter.WriteCell(row++, GetNextColumn(), logEntry.Individual_2);

                    myExcelWriter.WriteCell(row, GetNextColumn(), "Number");
                    myExcelWriter.WriteCell(row++, GetNextColumn(), logEntry.Number);

                    myExcelWriter.WriteCell(row, GetNextColumn(), "Date");
                    myExcelWriter.WriteCell(row++, GetNextColumn(), logEntry.Timestamp);

                    myExcelWriter.WriteCell(row, GetNextColumn(), "Encoder Type");
                    myExcelWriter.WriteCell(row++, GetNextColumn(), logEntry.EncoderType);

                    myExcelWriter.WriteCell(row, GetNextColumn(), "Firmware Version");
                    myExcelWriter.WriteCell(row++, GetNextColumn(), logEntry.Firmware_version);

                    myExcelWriter.WriteCell(row, GetNextColumn(), "Serial Number");
                    myExcelWriter.WriteCell(row++, GetNextColumn(), logEntry.Serial_number);

                    myExcelWriter.WriteCell(row, GetNextColumn(), "Article Number");
                    myExcelWriter.WriteCell(row++, GetNextColumn(), logEntry.Article_number);

                    myExcelWriter.WriteCell(row, GetNextColumn(), "Pulses revA");
                    myExcelWriter.WriteCell(row++, GetNextColumn(), logEntry.Pulses_revA);

                    myExcelWriter.WriteCell(row, GetNextColumn(), "Pulses revB");
                    myExcelWriter.WriteCell(row++, GetNextColumn(), logEntry.Pulses_revB);

                    myExcelWriter.WriteCell(row, GetNextColumn(), "Output Level");
                    myExcelWriter.WriteCell(row++, GetNextColumn(), logEntry.Output_level);

                    myExcelWriter.WriteCell(row, GetNextColumn(), "Pulse Sequence");
                    myExcelWriter.WriteCell(row++, GetNextColumn(), logEntry.Pulse_sequence);

                    myExcelWriter.WriteCell(row, GetNextColumn(), "Reference Pulse");
                    myExcelWriter.WriteCell(row++, GetNextColumn(), logEntry.Referenrce_pulse);

                    myExcelWriter.WriteCell(row, GetNextColumn(), "Editor");
                    myExcelWriter.WriteCell(row++, GetNextColumn(), logEntry.User_name);

                    row++;

                }

                myExcelWriter.EndWrite();
                // The stream is closed before launch so its data is flushed and the file is
                // released for the program that opens it.
                fileStream.Close();
                Process myProcess = new Process();
                // The document itself is started instead of an executable, which relies on shell
                // execution to open it in whatever program is associated with .xls.
                myProcess.StartInfo.FileName = Path.Combine(Configuration.Instance.LogDir, "Logfile.xls");
                myProcess.Start();

            }
            catch (Exception)
            {
                // fileStream stays null if the FileStream constructor threw, so the
                // null-conditional call only closes a stream that was actually opened.
                fileStream?.Close();
            }
        }

        /// <summary>
        /// Alternates 0, 1, 0, 1 on successive calls through the static _iNextColumn. Every WriteCell pair
        /// below relies on this, so calls must always come in pairs for labels to stay in column 0
        /// and values in column 1. An unpaired call swaps the columns of every later row.
        /// </summary>
        private static int GetNextColumn()
        {
            // Trace: with 0 stored, 1 is stored and 0 is returned; with 1 stored, 0 is stored and
            // 1 is returned.
            if (_iNextColumn == 0)
            {
                _iNextColumn = 1;
                return _iNextColumn - 1;
            }

            _iNextColumn = 0;
            return _iNextColumn + 1;
        }

        #region Event Handlers

        private void manualToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ShowHelp(this, "start.htm");
        }

        private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            FormAbout formAbout = new FormAbout();
            formAbout.StartPosition = FormStartPosition.CenterParent;
            formAbout.ShowDialog(this);
        }

        /// <summary>
        /// On tab index 2 this opens the Quickboard.htm topic for the current language directly. On
        /// any other tab it enters context-help mode.
        /// </summary>
        private void contextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The culture comes from Configuration.Instance.LanguageShort here, while the other
            // help handlers use the form's _strLanguageShort field.
            if (m_tablessTabControl.SelectedIndex == 2)
            {
            String culture = Configuration.Instance.LanguageShort;

            String strHelpFile = Configuration.Instance.getHelpFile(culture);

                Help.ShowHelp(this, strHelpFile, "Quickboard.htm");

            }
            else
            {
            // Enable context help mode
            
                inHelpMode = true;

            // Send a help request to the window that has the focus
                SendMessage(this.Handle, WM_SYSCOMMAND, (IntPtr)SC_CONTEXTHELP, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Maps a screen point to the WinForms control under it, or returns null. The window found
        /// may be a control from another window, and Control.FromHandle yields null for handles
        /// that are not WinForms controls.
        /// </summary>
        private Control grabControl(Point mousePos)
        {
            IntPtr hWnd;
            POINT pt;

            // convert point to a POINT struct
            pt = POINT.FromPoint(mousePos);

            // grab the window at the mouse point with windows API
            hWnd = WindowFromPoint(pt);

            // verify that a window was found
            if (hWnd != IntPtr.Zero)
            {
                // convert screen coords to client coords
                if (ScreenToClient(hWnd, ref pt))
                {
                    // grab the child window, if there is one
                    IntPtr childHWnd = ChildWindowFromPoint(hWnd, pt);

                    // if there is a child use it instead
                    if (childHWnd != IntPtr.Zero)
                    {
                        // ChildWindowFromPoint returns the window itself when the point lies in it
                        // but in none of its children. In that case the window itself is
                        // converted, not a child.
                        hWnd = childHWnd;

                        // convert to Control and return
                        return Control.FromHandle(hWnd);
                    }
                }
            }

            // This is reached when no window is under the point, the coordinate conversion fails,
            // or the point is outside the window's client area.
            return null;
        }

        /// <summary>
        /// Handles a mouse-up that arrives while help mode is still active by leaving the mode and
        /// showing the start topic.
        /// </summary>
        private void containerHelp_MouseUp(object sender, MouseEventArgs e)
        {
            // If we are in context help mode, show the help
            if (inHelpMode)
            {
                inHelpMode = false;

                //show context help
                String strHelpFile = Configuration.Instance.getHelpFile(this._strLanguageShort);
                Help.ShowHelp(this, strHelpFile, HelpNavigator.Topic, "start.htm");
            }
       }

        /// <summary>
        /// Resolves the help topic in a fixed order: first the control's own HelpTag, then the
        /// parent's HelpTag, but only when the control's Tag is null. Otherwise it falls back to
        /// start.htm. A control whose Tag holds some other object therefore gets the start topic
        /// without its parent being checked.
        /// </summary>
        private void FormMivoTor_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            bool bValid = false;

            Control c = grabControl(hlpevent.MousePos);

            if (c != null)
            {
                // Only if the control is defined to have help.
                if (c.Tag != null)
                {
                    if (c.Tag is HelpTag)
                    {
                        HelpTag hTag = (HelpTag)c.Tag;

                        //show context help
                        String strHelpFile = Configuration.Instance.getHelpFile(this._strLanguageShort);
                        Help.ShowHelp(this, strHelpFile, HelpNavigator.Topic, hTag.TagID);

                        // Signal that processing for help has been done, in order to prevent other help messages.
                        bValid = true;
                    }
                }
                else
                {
                    //look, if parent has a tag (the form itself has no parent)
                    if (c.Parent != null && c.Parent.Tag is HelpTag)
                    {
                        // This branch builds the help path by replacing the $lang$ token in the
                        // CHMHelp template instead of calling getHelpFile.
                        HelpTag hTag = (HelpTag)c.Parent.Tag;

                        //show context help
                        String strHelpFile = Configuration.Instance.CHMHelp.Replace("$lang$", this._strLanguageShort);
                        Help.ShowHelp(this, strHelpFile, HelpNavigator.Topic, hTag.TagID);

                        // Signal that processing for help has been done, in order to prevent other help messages.
                        bValid = true;
                    }
                }
            }

            if (!bValid)
            {
                String strHelpFile = Configuration.Instance.getHelpFile(this._strLanguageShort);

                Help.ShowHelp(this, strHelpFile, HelpNavigator.Topic, "start.htm");

            }

            // Help mode is cleared on every path, so the click after this one is handled normally.
            inHelpMode = false;
        }

        private void updateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            handleUpdate();
        }

        /// <summary>
        /// UpdateAvailable is a nullable bool. Null shows the no-status message, false shows the
        /// no-update message, and true asks Yes/No/Cancel. Only Yes goes on to prepare and apply
        /// the update.
        /// </summary>
        private void handleUpdate()
        {
            if (UpdateHandler.Instance.UpdateAvailable.HasValue)
            {
                 if ( UpdateHandler.Instance.UpdateAvailable.HasValue && UpdateHandler.Instance.UpdateAvailable == false)
                {
                    MessageBox.Show(this, Localizer.Instance.getLocalizedText("MSG_NO_UPDATE_AVAILABLE"), Properties.Resources.Applicationname);
                    return;
                }

                if (MessageBox.Show(this, Localizer.Instance.getLocalizedText("MSG_UPDATE_AVAILABLE"), Properties.Resources.Applicationname, MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                {
                    this.Cursor = Cursors.WaitCursor;
                    // The wait cursor stays up while prepareUpdate runs. When it succeeds, the
                    // restart notice is shown before doUpdate receives this form.
                    if (UpdateHandler.Instance.prepareUpdate())
                    {
                        MessageBox.Show(this, Localizer.Instance.getLocalizedText("MSG_RESTART_UPDATE"), Properties.Resources.Applicationname);
                        UpdateHandler.Instance.doUpdate(this);

                    }
                    else
                    {
                        MessageBox.Show(this, Localizer.Instance.getLocalizedText("MSG_ERROR_UPDATE"), Properties.Resources.Applicationname);
                    }
                    // The cursor is restored after either outcome of prepareUpdate.
                    this.Cursor = Cursors.Default;
                }
            }
            else
            {
                MessageBox.Show(this, Localizer.Instance.getLocalizedText("MSG_NO_UPDATE_STATUS"), Properties.Resources.Applicationname);
            }
        }
        #endregion

        /// <summary>
        /// Disposes the components container only on an explicit Dispose call, not from the
        /// finalizer, and then lets the base Form release its handle and controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
