/*
 * Shows a dialog, built in code, for a label sheet's settings: name, font and style, paper size
 * and orientation, four borders, and the label grid with the label size. When an existing
 * SettingsLabel is passed, the constructor fills the fields from it. On OK the dialog checks the
 * name and the grid counts, copies the values into a new LabelFormat in Format and closes with
 * DialogResult.OK. WriteLabelFile then saves such a LabelFormat as a small XML file with label,
 * font, paper, borders and labels elements.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using LabelPrinting;
using Localize;

namespace MivoTor
{
    /// <summary>
    /// Dialog that creates or edits a label format: font, paper, borders and the labels' grid,
    /// all sizes in millimetres.
    /// </summary>
    public class FormLabelFormat : Form
    {
        private readonly TextBox m_tbName = new TextBox { Width = 200 };
        private readonly TextBox m_tbFont = new TextBox { Width = 200, Text = "Arial" };
        private readonly NumericUpDown m_nupFontSize = new NumericUpDown { Minimum = 4, Maximum = 72, DecimalPlaces = 1, Value = 8 };
        private readonly CheckBox m_cbItalic = new CheckBox { Tag = "LBL_NEWLABEL_ITALIC", Text = "Italic", AutoSize = true };
        private readonly CheckBox m_cbBold = new CheckBox { Tag = "LBL_NEWLABEL_BOLD", Text = "Bold", AutoSize = true };
        private readonly NumericUpDown m_nupPaperX = number(210);
        private readonly NumericUpDown m_nupPaperY = number(297);
        private readonly ComboBox m_cbOrientation = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// Borders come in the order left, right, top, bottom, and the constructor and btnOk_Click
        /// index them the same way.
        /// </summary>
        private readonly NumericUpDown[] m_nupBorders = { number(10), number(10), number(10), number(10) };
        /// <summary>
        /// Grid fields come in the order columns, rows, label width, label height; the defaults
        /// give 3 by 8 labels of 63 by 33.
        /// </summary>
        private readonly NumericUpDown[] m_nupLabels = { number(3), number(8), number(63), number(33) };

        /// <summary>
        /// The format entered; set when the dialog closes with OK.
        /// </summary>
        public LabelFormat Format;

        /// <summary>
        /// Makes a whole-number field from 0 to 1000 that starts at the given value, used for the
        /// paper, border and grid fields.
        /// </summary>
        private static NumericUpDown number(int iValue)
        {
            return new NumericUpDown { Minimum = 0, Maximum = 1000, Value = iValue, Width = 60 };
        }

        public FormLabelFormat(SettingsLabel existing)
        {
            Text = Properties.Resources.Applicationname;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_cbOrientation.Items.AddRange(new object[] { "portrait", "landscape" });
            m_cbOrientation.SelectedIndex = 0;

            // Each row has two columns, a caption and a strip of controls, so each addRow call
            // fills exactly one table row.
            TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };
            addRow(table, "LBL_NEWLABEL_NAME", m_tbName);
            addRow(table, "LBL_NEWLABEL_FONT", m_tbFont, m_nupFontSize, m_cbItalic, m_cbBold);
            addRow(table, "LBL_NEWLABEL_PAPER", m_nupPaperX, m_nupPaperY, m_cbOrientation);
            addRow(table, "LBL_NEWLABEL_BORDERS", m_nupBorders);
            addRow(table, "LBL_NEWLABEL_LABELS", m_nupLabels);
            Button btnOk = new Button { Tag = "BTN_NEWLABEL_OK", Text = "OK" };
            Button btnCancel = new Button { Tag = "BTN_CANCEL", Text = "Cancel", DialogResult = DialogResult.Cancel };
            // Only Cancel carries a DialogResult; OK closes the dialog only once btnOk_Click has
            // passed its checks and set DialogResult itself.
            btnOk.Click += btnOk_Click;
            // A null text ID gives the button row an empty caption cell, which keeps the
            // two-column pattern.
            addRow(table, null, btnOk, btnCancel);
            Controls.Add(table);
            AcceptButton = btnOk;
            CancelButton = btnCancel;

            // Copies the existing format into the fields; a value outside a field's range (font
            // size 4 to 72, the others 0 to 1000) makes the NumericUpDown throw.
            if (existing != null)
            {
                m_tbName.Text = existing.Name;
                m_tbFont.Text = existing.FontName;
                m_nupFontSize.Value = (decimal)existing.FontSize;
                m_cbItalic.Checked = existing.Italic;
                m_cbBold.Checked = existing.Bold;
                m_nupPaperX.Value = existing.PageWidth;
                m_nupPaperY.Value = existing.PageHeight;
                m_cbOrientation.SelectedItem = existing.Orientation;
                m_nupBorders[0].Value = existing.BorderLeft;
                m_nupBorders[1].Value = existing.BorderRight;
                m_nupBorders[2].Value = existing.BorderTop;
                m_nupBorders[3].Value = existing.BorderBottom;
                m_nupLabels[0].Value = existing.Columns;
                m_nupLabels[1].Value = existing.Rows;
                m_nupLabels[2].Value = existing.LabelWidth;
                m_nupLabels[3].Value = existing.LabelHeight;
            }
            // Runs after every row has been added, so all captions exist by the time they are
            // translated.
            Localizer.Instance.translateControls(table.Controls);
        }

        /// <summary>
        /// Adds one table row: a label whose Tag and Text are the text ID, followed by a
        /// non-wrapping flow panel holding the given controls side by side.
        /// </summary>
        private static void addRow(TableLayoutPanel table, string strTextID, params Control[] controls)
        {
            FlowLayoutPanel flow = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            flow.Controls.AddRange(controls);
            table.Controls.Add(new Label { Tag = strTextID, Text = strTextID ?? "", AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(flow);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Refuses an empty or blank name and a grid with no column or no row; since
            // DialogResult stays unset, the dialog stays open so the entry can be corrected.
            if (m_tbName.Text.Trim().Length == 0 || m_nupLabels[0].Value < 1 || m_nupLabels[1].Value < 1)
            {
                MessageBox.Show(Localizer.Instance.getLocalizedText("MSG_NO_NAME_OR_FILE_SET"), Properties.Resources.Applicationname, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Format = new LabelFormat(m_tbName.Text.Trim())
            {
                font = m_tbFont.Text,
                size = (float)m_nupFontSize.Value,
                orientation = m_cbOrientation.SelectedItem.ToString()
            };
            Format.setStyle(m_cbItalic.Checked, m_cbBold.Checked);
            // These fields show no decimals, so the int casts take whole millimetres; only the
            // font size keeps a fraction, as float.
            Format.setPaperSize((int)m_nupPaperX.Value, (int)m_nupPaperY.Value);
            Format.setBorderSize((int)m_nupBorders[0].Value, (int)m_nupBorders[1].Value, (int)m_nupBorders[2].Value, (int)m_nupBorders[3].Value);
            // setLabelSize takes columns, rows, width and height in the same order as m_nupLabels.
            Format.setLabelSize((int)m_nupLabels[0].Value, (int)m_nupLabels[1].Value, (int)m_nupLabels[2].Value, (int)m_nupLabels[3].Value);
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Saves the format as the XML that SettingsLabel.readDefinitions reads.
        /// </summary>
        public static void WriteLabelFile(LabelFormat format, string strFileName)
        {
            // The file holds one label element with four children: font, paper, borders and
            // labels.
            XmlDocument doc = new XmlDocument();
            XmlElement label = doc.CreateElement("label");
            label.SetAttribute("name", format.name);
            doc.AppendChild(label);
            XmlElement font = doc.CreateElement("font");
            font.SetAttribute("name", format.font);
            // The size is written with the invariant culture, so locales with a decimal comma
            // still write 8.5; the whole numbers below have no decimal separator that could
            // differ.
            font.SetAttribute("size", format.size.ToString(CultureInfo.InvariantCulture));
            label.AppendChild(font);
            XmlElement paper = doc.CreateElement("paper");
            paper.SetAttribute("width", format.paperX.ToString());
            paper.SetAttribute("height", format.paperY.ToString());
            paper.SetAttribute("orientation", format.orientation);
            // Italic and bold are stored on the paper element as "True" or "False", the text that
            // bool.ToString gives.
            paper.SetAttribute("italic", format.italic.ToString());
            paper.SetAttribute("bold", format.bold.ToString());
            label.AppendChild(paper);
            XmlElement borders = doc.CreateElement("borders");
            borders.SetAttribute("left", format.borderLeft.ToString());
            borders.SetAttribute("right", format.borderRight.ToString());
            borders.SetAttribute("top", format.borderTop.ToString());
            borders.SetAttribute("bottom", format.borderBottom.ToString());
            label.AppendChild(borders);
            XmlElement labels = doc.CreateElement("labels");
            labels.SetAttribute("cols", format.labelCols.ToString());
            labels.SetAttribute("rows", format.labelRows.ToString());
            labels.SetAttribute("width", format.labelWidth.ToString());
            labels.SetAttribute("height", format.labelHeight.ToString());
            label.AppendChild(labels);
            // Save overwrites any existing file of that name.
            doc.Save(strFileName);
        }
    }
}
