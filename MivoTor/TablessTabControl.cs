/*
 * Answers the tab adjust-rect message with 1 at runtime without calling the base, so no tab
 * headers appear; the designer still shows tabs.
 */
using System;
using System.Windows.Forms;

namespace MivoTor
{
    /// <summary>
    /// Tab-Control ohne Karteikarten
    /// </summary>
    public class TablessTabControl : TabControl
    {
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 4904)// TCM_ADJUSTRECT
            {
                if (!this.DesignMode)
                {
                    m.Result = (IntPtr)0x001;
                    return;
                }
            }
            base.WndProc(ref m);
        }
    }
}
