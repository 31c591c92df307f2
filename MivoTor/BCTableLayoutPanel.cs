using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LabelPrinting;

namespace MivoTor
{
    /// <summary>
    /// The label positions of one sheet, column by row; a click on a position selects it or
    /// takes the selection away.
    /// </summary>
    public class BCTableLayoutPanel : TableLayoutPanel
    {
        /// <summary>
        /// Lays out one checkbox per label of a sheet of iCols x iRows labels.
        /// </summary>
        public List<PrintInfo> SetSheet(int iCols, int iRows)
        {
            SuspendLayout();
            Controls.Clear();
            ColumnStyles.Clear();
            RowStyles.Clear();
            ColumnCount = iCols;
            RowCount = iRows;
            List<PrintInfo> liPrintInfo = new List<PrintInfo>();
            for (int iCol = 0; iCol < iCols; iCol++)
            {
                ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / iCols));
            }
            for (int iRow = 0; iRow < iRows; iRow++)
            {
                RowStyles.Add(new RowStyle(SizeType.Percent, 100f / iRows));
                for (int iCol = 0; iCol < iCols; iCol++)
                {
                    PrintInfo info = new PrintInfo(iCol, iRow);
                    liPrintInfo.Add(info);
                    CheckBox cbPosition = new CheckBox
                    {
                        Text = liPrintInfo.Count.ToString(),
                        Appearance = Appearance.Button,
                        TextAlign = ContentAlignment.MiddleCenter,
                        Dock = DockStyle.Fill,
                        Tag = info
                    };
                    cbPosition.CheckedChanged += (sender, e) =>
                    {
                        info.Selected = cbPosition.Checked;
                        cbPosition.BackColor = cbPosition.Checked ? Color.Chartreuse : Color.WhiteSmoke;
                    };
                    Controls.Add(cbPosition, iCol, iRow);
                }
            }
            ResumeLayout();
            return liPrintInfo;
        }

        /// <summary>
        /// Selects every position, or none.
        /// </summary>
        public void SelectAll(bool blnSelected)
        {
            foreach (Control control in Controls)
            {
                if (control is CheckBox)
                {
                    ((CheckBox)control).Checked = blnSelected;
                }
            }
        }

        /// <summary>
        /// Selects the position at column and row.
        /// </summary>
        public void SelectPosition(int iCol, int iRow)
        {
            CheckBox cbPosition = GetControlFromPosition(iCol, iRow) as CheckBox;
            if (cbPosition != null)
            {
                cbPosition.Checked = true;
            }
        }
    }
}
