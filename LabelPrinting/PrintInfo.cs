/*
 * Describes one cell of a label grid by its column and row index, with a flag that marks whether
 * that cell is chosen for printing. All three values can be changed after construction.
 */
namespace LabelPrinting
{
    public class PrintInfo
    {
        private bool m_blnSelected;
        private int m_iColumnIndex;
        private int m_iRowIndex;

        /// <summary>
        /// Each new cell starts unselected. The indices are stored exactly as given, with no range
        /// check against any grid size.
        /// </summary>
        public PrintInfo(int iColumnIndex, int iRowIndex)
        {
            m_iColumnIndex = iColumnIndex;
            m_iRowIndex = iRowIndex;
            m_blnSelected = false;
        }

        public bool Selected
        {
            get { return m_blnSelected; }
            set { m_blnSelected = value; }
        }

        public int ColIndex
        {
            get { return m_iColumnIndex; }
            set { m_iColumnIndex = value; }
        }


        public int RowIndex
        {
            get { return m_iRowIndex; }
            set { m_iRowIndex = value; }
        }

    }
}
