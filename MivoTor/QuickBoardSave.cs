using System.Collections.Generic;
using System.Xml.Serialization;

namespace MivoTor
{
    /// <summary>
    /// Content of QuickBoardSave.xml: the title first, then the quicklinks.
    /// </summary>
    [XmlRoot("QuickBoard_Save")]
    public class QuickBoardSave
    {
        public string Title { get; set; }
        public List<QuickBoard_Entry> LinkList { get; set; }
    }
}
