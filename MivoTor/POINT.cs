using System.Drawing;
using System.Runtime.InteropServices;

namespace MivoTor
{
    /// <summary>
    /// Screen point as the user32 calls expect it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct POINT
    {
        public int X;
        public int Y;

        public static POINT FromPoint(Point pt)
        {
            return new POINT { X = pt.X, Y = pt.Y };
        }
    }
}
