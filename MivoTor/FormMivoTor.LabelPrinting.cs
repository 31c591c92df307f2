/*
 * Runs the main form's print page: it lists the XML label formats in the label folder, builds a
 * clickable grid of sheet positions from the chosen format, and prints the connected encoder's
 * small or large label at the selected positions. Choosing a format reads it into _settingsLabel
 * and rebuilds _liPrintInfo. PrintLabels stores the label and the copy count in _tBePrint and
 * _iPagesLeft, which the PrintPage handler then uses for each sheet. In quickboard print mode the
 * print button stores the page's choices as autoprint settings, and AutoprintLabels later replays
 * them.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LabelPrinting;
using Localize;
using Settings;

namespace MivoTor
{
    public partial class FormMivoTor : Form
    {
        #region Print Label

        /// <summary>
        /// The label chosen for the running print job, read by the PrintPage handler.
        /// </summary>
        private TextboxEtikett _tBePrint;
        /// <summary>
        /// Sheets still to print; one sheet per copy, counted down once per page.
        /// </summary>
        private int _iPagesLeft;

        /// <summary>
        /// Opens the print page with the labels of the connected encoder.
        /// </summary>
        public void tsButtonPrintLabels_Click(object sender, EventArgs e)
        {
            // Both previews get the current encoder before the page is shown, so either design can
            // be picked.
            _tBeLarge.Encoder = _iEnc;
            _tBeSmall.Encoder = _iEnc;
            FillLabelList(m_cbLabels.SelectedItem as string);
            m_tablessTabControl.SelectedIndex = 1;
        }

        private void InitPrintPanelSettings()
        {
            _settingsLabel = new SettingsLabel();
            _printerSettings = new PrinterSettings();
            // The printer from the last session is used only while it is still installed;
            // otherwise the new PrinterSettings keeps the system default.
            if (PrinterSettings.InstalledPrinters.Cast<string>().Contains(Properties.Settings.Default.ChoosenPrinter))
            {
                _printerSettings.PrinterName = Properties.Settings.Default.ChoosenPrinter;
            }
            llPrinter.Text = string.IsNullOrEmpty(_printerSettings.PrinterName) ? "..." : _printerSettings.PrinterName;
            // Clamps the stored copy count into the field's range, because Value throws outside
            // it.
            m_nUD_NumberOfCopies.Value = Math.Max(m_nUD_NumberOfCopies.Minimum, Math.Min(m_nUD_NumberOfCopies.Maximum, Properties.Settings.Default.ChoosenCopieCount));
            // Design 0 is the small label; any other stored value selects the large one.
            m_rB_design1.Checked = Properties.Settings.Default.ChoosenLabelDesign == 0;
            m_rB_design2.Checked = Properties.Settings.Default.ChoosenLabelDesign != 0;
            _tBeSmall.MouseHover += m_pB_design1_MouseHover;
            _tBeLarge.MouseHover += m_pB_design2_MouseHover;
            FillLabelList(Properties.Settings.Default.ChoosenLabelFile);
        }

        /// <summary>
        /// Lists the label format files of the label folder and selects the given one, else the
        /// default format of the configuration, else the first.
        /// </summary>
        private void FillLabelList(string strSelectedFile)
        {
            string strDir = Configuration.Instance.PathLabelFiles;
            // Directory.GetFiles has no fixed order, so the paths are sorted; a missing folder
            // gives an empty list.
            _labelFileList = Directory.Exists(strDir) ? Directory.GetFiles(strDir, "*.xml").OrderBy(f => f).ToArray() : new string[0];
            m_cbLabels.Items.Clear();
            m_cbLabels.Items.AddRange(_labelFileList);
            // Tries the exact path first, then a file whose name matches the configured default's
            // file name, then index 0; for example, a null argument falls through to the default.
            int iIndex = Array.IndexOf(_labelFileList, strSelectedFile);
            if (iIndex < 0)
            {
                iIndex = Array.FindIndex(_labelFileList, f => Path.GetFileName(f) == Path.GetFileName(Configuration.Instance.DefaultLabelDefinition ?? ""));
            }
            // -1 remains only when the list is empty, which leaves nothing selected.
            m_cbLabels.SelectedIndex = iIndex < 0 && _labelFileList.Length > 0 ? 0 : iIndex;
        }

        private void m_cbLabels_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_cbLabels.SelectedItem == null)
            {
                return;
            }
            // A fresh SettingsLabel is made for each file; if the read fails or the grid has no
            // columns or rows, that object is kept but _liPrintInfo and the grid stay those of the
            // previous file.
            _settingsLabel = new SettingsLabel();
            if (!_settingsLabel.readDefinitions(m_cbLabels.SelectedItem.ToString()) || _settingsLabel.Columns < 1 || _settingsLabel.Rows < 1)
            {
                MessageBox.Show(Localizer.Instance.getLocalizedText("MSG_LABELFILE_ERROR"), Properties.Resources.Applicationname, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Rebuilding the grid drops any earlier selection; the new PrintInfo list is what
            // printing and autoprint read.
            _liPrintInfo = m_tplLabelSelection.SetSheet(_settingsLabel.Columns, _settingsLabel.Rows);
        }

        private void m_cbLabels_Format(object sender, ListControlConvertEventArgs e)
        {
            // Shows only the file name, without folder and .xml, while the item itself stays the
            // full path.
            e.Value = Path.GetFileNameWithoutExtension(e.ListItem.ToString());
        }

        private void llPrinter_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The dialog edits the current settings, and only OK takes the result over.
            PrintDialog dialog = new PrintDialog { PrinterSettings = _printerSettings, UseEXDialog = true };
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                _printerSettings = dialog.PrinterSettings;
                llPrinter.Text = _printerSettings.PrinterName;
            }
        }

        private void m_rB_design1_CheckedChanged(object sender, EventArgs e)
        {
            // Greys out the preview of the design that isn't chosen.
            _tBeSmall.BackColor = m_rB_design1.Checked ? Color.White : Color.LightGray;
        }

        private void m_rB_design2_CheckedChanged(object sender, EventArgs e)
        {
            _tBeLarge.BackColor = m_rB_design2.Checked ? Color.White : Color.LightGray;
        }

        private void m_pB_design1_MouseHover(object sender, EventArgs e)
        {
            ShowLabelEnlarged(_tBeSmall);
        }

        private void m_pB_design2_MouseHover(object sender, EventArgs e)
        {
            ShowLabelEnlarged(_tBeLarge);
        }

        /// <summary>
        /// Lays the label three times as large over its preview until the mouse leaves it.
        /// </summary>
        private void ShowLabelEnlarged(TextboxEtikett label)
        {
            // A third of the preview height keeps the text in proportion: a 66-pixel preview gets
            // 22-pixel text in a 198-pixel picture, the same share as 66 / 9 in the preview's
            // OnPaint.
            using (Font font = new Font(FontFamily.GenericSansSerif, label.Height / 3f, GraphicsUnit.Pixel))
            {
                _pBHover.Image = label.Render(label.Width * 3, label.Height * 3, font, 96);
            }
            _pBHover.Size = _pBHover.Image.Size;
            // Right-aligned with the preview, and kept at x 0 or more so it never runs past the
            // left edge.
            _pBHover.Location = new Point(Math.Max(0, label.Right - _pBHover.Width), label.Top);
            // The box is added to the print panel on the first hover only; later hovers reuse it.
            if (_pBHover.Parent == null)
            {
                panelPrint.Controls.Add(_pBHover);
            }
            _pBHover.BringToFront();
            _pBHover.Visible = true;
        }

        private void design_MouseLeave(object sender, EventArgs e)
        {
            _pBHover.Visible = false;
        }

        private void m_btnSelectAll_Click(object sender, EventArgs e)
        {
            m_tplLabelSelection.SelectAll(true);
        }

        private void m_btnSelectNone_Click(object sender, EventArgs e)
        {
            m_tplLabelSelection.SelectAll(false);
        }

        /// <summary>
        /// Prints the chosen labels; in quickboard print mode the page's choices are stored as
        /// autoprint settings instead.
        /// </summary>
        private void m_btnPrintLabel_Click(object sender, EventArgs e)
        {
            if (!_isInQBprintMode)
            {
                PrintLabels(_printerSettings.PrinterName, m_rB_design1.Checked ? _tBeSmall : _tBeLarge, (int)m_nUD_NumberOfCopies.Value);
                return;
            }
            AutoprintSettings.Default.PrinterName = _printerSettings.PrinterName;
            AutoprintSettings.Default.LabelFormat = m_cbLabels.SelectedItem == null ? "" : m_cbLabels.SelectedItem.ToString();
            AutoprintSettings.Default.LabelDesign = m_rB_design1.Checked ? "Small" : "Large";
            // Each selected position becomes "col,row", and the entries are joined by ";", e.g.
            // "0,0;2,5"; AutoprintLabels splits the text the same way.
            AutoprintSettings.Default.LabelMatrixSelections = string.Join(";", (_liPrintInfo ?? new System.Collections.Generic.List<PrintInfo>())
                .Where(p => p.Selected).Select(p => p.ColIndex + "," + p.RowIndex));
            // The copy count is stored as whole-number text, which AutoprintLabels reads back with
            // int.TryParse.
            AutoprintSettings.Default.Copies = m_nUD_NumberOfCopies.Value.ToString("0");
            AutoprintSettings.Default.Save();
            m_tablessTabControl.SelectedIndex = 2;
        }

        /// <summary>
        /// Prints the labels with the stored autoprint settings.
        /// </summary>
        private void AutoprintLabels()
        {
            _tBeLarge.Encoder = _iEnc;
            _tBeSmall.Encoder = _iEnc;
            // Selects the stored format file, or the default or first one when it is gone.
            FillLabelList(AutoprintSettings.Default.LabelFormat);
            m_tplLabelSelection.SelectAll(false);
            // Empty entries are skipped, so an empty setting selects nothing and PrintLabels
            // reports that no label is chosen.
            foreach (string strPosition in AutoprintSettings.Default.LabelMatrixSelections.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] colRow = strPosition.Split(',');
                // A malformed entry makes int.Parse throw.
                m_tplLabelSelection.SelectPosition(int.Parse(colRow[0]), int.Parse(colRow[1]));
            }
            int iCopies;
            PrintLabels(AutoprintSettings.Default.PrinterName, AutoprintSettings.Default.LabelDesign == "Small" ? _tBeSmall : _tBeLarge,
                int.TryParse(AutoprintSettings.Default.Copies, out iCopies) ? iCopies : 1);
        }

        private void PrintLabels(string strPrinter, TextboxEtikett label, int iCopies)
        {
            // Nothing is printed without a grid or without a chosen position.
            if (_liPrintInfo == null || !_liPrintInfo.Any(p => p.Selected))
            {
                MessageBox.Show(Localizer.Instance.getLocalizedText("MSG_NO_LABEL_SELECTED"), Properties.Resources.Applicationname);
                return;
            }
            label.Encoder = _iEnc;
            _tBePrint = label;
            // One copy is one full sheet: with 3, pages 1 and 2 leave 2 and 1 and ask for more,
            // and page 3 leaves 0 and ends the job.
            _iPagesLeft = iCopies;
            printDocSettingsLabel.PrinterSettings.PrinterName = strPrinter;
            // Landscape is taken from the format's orientation text, in any letter case.
            printDocSettingsLabel.DefaultPageSettings.Landscape = "landscape".Equals(_settingsLabel.Orientation, StringComparison.OrdinalIgnoreCase);
            try
            {
                // Print raises PrintPage once per sheet; a failure to print is shown to the user
                // as a message.
                printDocSettingsLabel.Print();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Properties.Resources.Applicationname, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// One sheet: the label at each chosen position. The label format is in millimetres, the
        /// page in 1/100 inch. Each label is drawn as a 300 dpi picture, since Mono's printer
        /// graphics place text at other coordinates than pictures.
        /// </summary>
        private void printDocSettingsLabel_PrintPage(object sender, PrintPageEventArgs e)
        {
            SettingsLabel sheet = _settingsLabel;
            // Page units per millimetre: the page works in 1/100 inch, and 100 / 25.4 ≈ 3.937.
            const float fMm = 100f / 25.4f;
            const float fDpi = 300f;
            // The gap spreads the width left after both borders and all labels over the Columns -
            // 1 spaces: 210 - 10 - 10 - 3 * 63 = 1 mm over 2 gaps is 0.5 mm. A single column has
            // no gap.
            float fGapX = sheet.Columns > 1 ? (sheet.PageWidth - sheet.BorderLeft - sheet.BorderRight - sheet.Columns * sheet.LabelWidth) / (float)(sheet.Columns - 1) : 0;
            float fGapY = sheet.Rows > 1 ? (sheet.PageHeight - sheet.BorderTop - sheet.BorderBottom - sheet.Rows * sheet.LabelHeight) / (float)(sheet.Rows - 1) : 0;
            FontStyle style = (sheet.Bold ? FontStyle.Bold : FontStyle.Regular) | (sheet.Italic ? FontStyle.Italic : FontStyle.Regular);
            // Points to pixels at 300 dpi, e.g. 8 / 72 * 300 ≈ 33.3 pixels; the picture is 2 mm
            // smaller than the label each way, (63 - 2) / 25.4 * 300 ≈ 720 pixels wide.
            using (Font font = new Font(sheet.FontName, sheet.FontSize / 72f * fDpi, style, GraphicsUnit.Pixel))
            using (Bitmap label = _tBePrint.Render((int)((sheet.LabelWidth - 2) / 25.4f * fDpi), (int)((sheet.LabelHeight - 2) / 25.4f * fDpi), font, fDpi))
            {
                // The one rendered picture is drawn at every chosen position.
                foreach (PrintInfo info in _liPrintInfo.Where(p => p.Selected))
                {
                    // Slot origin in mm: the border plus whole label-and-gap steps, e.g. column 2
                    // starts at 10 + 2 * 63.5 = 137; the picture is then inset 1 mm on each side.
                    float x = sheet.BorderLeft + info.ColIndex * (sheet.LabelWidth + fGapX);
                    float y = sheet.BorderTop + info.RowIndex * (sheet.LabelHeight + fGapY);
                    e.Graphics.DrawImage(label, new RectangleF((x + 1) * fMm, (y + 1) * fMm, (sheet.LabelWidth - 2) * fMm, (sheet.LabelHeight - 2) * fMm));
                }
            }
            // The count is tested only after a page, so even 0 copies prints one sheet.
            e.HasMorePages = --_iPagesLeft > 0;
        }

        private void m_btn_createPrintfile_Click(object sender, EventArgs e)
        {
            FormLabelFormat form = new FormLabelFormat(null) { StartPosition = FormStartPosition.CenterParent };
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // New formats are saved in the label folder under their name, overwriting any file
                // of that name.
                string strFile = Path.Combine(Configuration.Instance.PathLabelFiles, form.Format.name + ".xml");
                FormLabelFormat.WriteLabelFile(form.Format, strFile);
                FillLabelList(strFile);
            }
        }

        private void m_btn_editPrintfile_Click(object sender, EventArgs e)
        {
            if (m_cbLabels.SelectedItem == null)
            {
                return;
            }
            string strFile = m_cbLabels.SelectedItem.ToString();
            // The dialog is filled from the format loaded for the selected file, and the result is
            // saved back to that same path even if the name is changed.
            FormLabelFormat form = new FormLabelFormat(_settingsLabel) { StartPosition = FormStartPosition.CenterParent };
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                FormLabelFormat.WriteLabelFile(form.Format, strFile);
                FillLabelList(strFile);
                // Rereads the saved file and rebuilds the position grid from it.
                m_cbLabels_SelectedIndexChanged(sender, e);
            }
        }

        private void m_btn_deletePrintfile_Click(object sender, EventArgs e)
        {
            if (m_cbLabels.SelectedItem == null)
            {
                return;
            }
            string strFile = m_cbLabels.SelectedItem.ToString();
            // The confirmation shows the format's file name without folder and extension.
            if (MessageBox.Show(Localizer.Instance.getLocalizedText("MSG_DELETE_CONFIRMATION") + "\n\n\t" + Path.GetFileNameWithoutExtension(strFile),
                Properties.Resources.Applicationname, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                File.Delete(strFile);
                // After deleting, the list falls back to the configured default or the first file.
                FillLabelList(null);
            }
        }

        /// <summary>
        /// Keeps the two label previews, their buttons and the label format's buttons at the
        /// right edge of the print page.
        /// </summary>
        private void FormMivoTor_SizeChanged(object sender, EventArgs e)
        {
            // Calls that come before the previews exist are skipped.
            if (_tBeLarge == null)
            {
                return;
            }
            // Places the controls from right to left, each measured from the left edge of the one
            // before, 4 to 12 pixels apart.
            _tBeLarge.Left = panPrintTop.Width - _tBeLarge.Width - 6;
            m_rB_design2.Left = _tBeLarge.Left - m_rB_design2.Width - 6;
            _tBeSmall.Left = m_rB_design2.Left - _tBeSmall.Width - 12;
            m_rB_design1.Left = _tBeSmall.Left - m_rB_design1.Width - 6;
            m_btn_createPrintfile.Left = m_rB_design1.Left - m_btn_createPrintfile.Width - 12;
            m_btn_deletePrintfile.Left = m_btn_createPrintfile.Left - m_btn_deletePrintfile.Width - 4;
            m_btn_editPrintfile.Left = m_btn_deletePrintfile.Left - m_btn_editPrintfile.Width - 4;
            // The format list takes the room left up to the edit button, but never less than 100
            // pixels.
            m_cbLabels.Width = Math.Max(100, m_btn_editPrintfile.Left - m_cbLabels.Left - 12);
        }

        #endregion
    }
}
