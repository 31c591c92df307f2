/*
 * Holds a help tag identifier, given at construction and replaceable through TagID, paired with a
 * separately assigned text identifier.
 */
using System;

namespace ContextHelp
{
    public class HelpTag
    {

        private string m_strHelpTagID;
        public String TagID
        {
            get { return m_strHelpTagID; }
            set { m_strHelpTagID = value; }
        }

        private string m_strTextID;
        public String TextID
        {
            get { return m_strTextID; }
            set { m_strTextID = value; }
        }
        /// <summary>
        /// TextID is not set here, so it stays null until assigned.
        /// </summary>
        public HelpTag(string strTagID)
        {
            m_strHelpTagID = strTagID;
        }
    }


}
