/*
 * Pairs a zero-type index with its display title, as collected by each encoder's getZeroTypes.
 */
using System;
using System.Text;

namespace Encoder
{
    public class ZeroType
    {

        #region fields

        /// <summary>
        /// Matches the sorted-list key under which getZeroTypes stores the entry.
        /// </summary>
        private int m_iIndex;
        private string m_strTitle;

        #endregion

        #region constructors

        public ZeroType(int iIndex, string strTitle)
        {
            m_iIndex = iIndex;
            m_strTitle = strTitle;
        }

        #endregion

        #region properties

        public int Index
        {
            get { return m_iIndex; }
            set { m_iIndex = value; }
        }

        public string Title
        {
            get { return m_strTitle; }
            set { m_strTitle = value; }
        }

        #endregion

        #region methods

        /// <summary>
        /// The title doubles as the display string, e.g. "180° B low".
        /// </summary>
        public override string ToString()
        {
            return Title;
        }

        /// <summary>
        /// Equality looks only at the title, so index 0 and index 3 both titled "180° B low" would
        /// count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ZeroType)
            {
                ZeroType otherZT = (ZeroType)obj;
                return (m_strTitle.Equals(otherZT.Title));
            }
            else
                return false;
        }

        public override int GetHashCode()
        {
            // equal titles give equal hash codes, as Equals compares the titles
            return m_strTitle == null ? 0 : m_strTitle.GetHashCode();
        }

        #endregion

    }
}
