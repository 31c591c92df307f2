/*
 * Loads an XML table of texts and sets the Text of Windows Forms controls and tool strip items to
 * entries looked up by their Tag. One shared instance holds the XmlDocument, so init should run
 * before any lookup; until then each identifier comes back unchanged. translateControls walks the
 * control tree recursively, taking a string Tag or a HelpTag's TextID as the key, and
 * getLocalizedText queries texts/entry[@name=...] with the key escaped as an XPath literal.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace Localize
{
	public class Localizer
	{
		private static Localizer m_theInstance;
		private XmlDocument m_xmlDoc = new XmlDocument();
		private Localizer()
		{
		}
		public static Localizer Instance
		{
			get
			{
				if (m_theInstance==null)
				{
					m_theInstance = new Localizer();
				}
				return m_theInstance;
			}
		}
		public void init(string strFileName)
		{
			// Errors opening or parsing the file are swallowed, so the caller gets no signal and
			// lookups may return identifiers as given.
			try
			{
				using (FileStream fsFile = new FileStream(strFileName,FileMode.Open,FileAccess.Read))
				{
					m_xmlDoc.Load(fsFile);
				}
			}
			catch
			{
			}
		}
		public void translateControls(Control.ControlCollection colCtrls)
		{
			if ((colCtrls!=null)&&(colCtrls.Count>0))
			{
				for (int i=0;i<colCtrls.Count;i++)
				{
					// TextBox contents are never replaced, even when the box carries a tag.
					if ((colCtrls[i].Tag!=null)&&(!(colCtrls[i] is TextBox)))
					{
						if ((colCtrls[i].Tag is string)&&(colCtrls[i].Tag.ToString().Length>0))
						{
							colCtrls[i].Text = getLocalizedText(colCtrls[i].Tag.ToString());
						}
						else if ((colCtrls[i].Tag is ContextHelp.HelpTag)&&
							(((ContextHelp.HelpTag)colCtrls[i].Tag).TextID!=null)&&
							(((ContextHelp.HelpTag)colCtrls[i].Tag).TextID.Length>0))
						{
							colCtrls[i].Text = getLocalizedText(((ContextHelp.HelpTag)colCtrls[i].Tag).TextID);
						}
					}

					// This is a separate if, not part of the else chain below, so tab pages are
					// visited and then the other container checks still run.
					if (colCtrls[i] is TabControl)
					{
						for (int j=0;j<((TabControl)colCtrls[i]).TabPages.Count;j++)
						{
							translateControls(((TabControl)colCtrls[i]).TabPages[j].Controls);
						}
					}
					if (colCtrls[i] is Panel)
					{
						translateControls(((Panel)colCtrls[i]).Controls);

					}
					else if (colCtrls[i] is GroupBox)
					{
						translateControls(((GroupBox)colCtrls[i]).Controls);
					}
					else if (colCtrls[i] is SplitContainer)
					{
						translateControls(((SplitContainer)colCtrls[i]).Panel1.Controls);
						translateControls(((SplitContainer)colCtrls[i]).Panel2.Controls);
					}
					else if (colCtrls[i] is ToolStrip)
					{
						// Tool strip items are not Controls, so they go through the private
						// overload.
						translateControls(((ToolStrip)colCtrls[i]).Items);
					}
				}
			}
		}
		private void translateControls(ToolStripItemCollection tsItems)
		{
			if ((tsItems!=null)&&(tsItems.Count>0))
			{
				for (int i=0;i<tsItems.Count;i++)
				{
					// Dropdown children are visited whether or not their parent item has a tag.
					if (tsItems[i].Tag!=null)
					{
						if ((tsItems[i].Tag is string)&&(tsItems[i].Tag.ToString().Length>0))
						{
							tsItems[i].Text = getLocalizedText(tsItems[i].Tag.ToString());
						}
						else if ((tsItems[i].Tag is ContextHelp.HelpTag)&&
							(((ContextHelp.HelpTag)tsItems[i].Tag).TextID!=null)&&
							(((ContextHelp.HelpTag)tsItems[i].Tag).TextID.Length>0))
						{
							tsItems[i].Text = getLocalizedText(((ContextHelp.HelpTag)tsItems[i].Tag).TextID);
						}
					}

					if (tsItems[i] is ToolStripMenuItem)
					{
						translateControls(((ToolStripMenuItem)tsItems[i]).DropDownItems);
					}
				}
			}
		}
		public string getLocalizedText(string strIdent)
		{
			XmlNode xn = m_xmlDoc.SelectSingleNode("texts/entry[@name="+toXPathLiteral(strIdent)+"]");
			if ((xn!=null)&&(xn.FirstChild!=null))
			{
				// A literal backslash-n in the file becomes a real line break.
				return xn.FirstChild.Value.Replace("\\n","\n");
			}
			// A missing entry or an empty entry yields the identifier itself.
			return strIdent;
		}
		private static string toXPathLiteral(string strValue)
		{
			if (strValue==null)
			{
				return "''";
			}
			if (strValue.IndexOf('\'')<0)
			{
				return "'"+strValue+"'";
			}
			if (strValue.IndexOf('"')<0)
			{
				return "\""+strValue+"\"";
			}
			// With both quote kinds present, a'b"c becomes concat('a',"'",'b"c').
			return "concat('"+strValue.Replace("'","',\"'\",'")+"')";
		}
	}
}
