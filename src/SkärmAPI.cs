/*
 * Copies a rectangle of the screen into a new Bitmap by blitting from the desktop window's device
 * context into a device context backed by that bitmap. Coordinates are screen pixels. Both device
 * contexts are released before returning, and the caller owns the returned bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

namespace SkärmKamera
{
    public class SkärmAPI
    {
        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        static extern IntPtr GetDesktopWindow();
        
        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        static extern IntPtr GetDC(IntPtr hWnd);
        
        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        static extern int ReleaseDC(IntPtr hWnd, IntPtr hdc);

        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        static extern int GetWindowRect(IntPtr hWnd, ref RECT lpRect);

        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        static extern int ScreenToClient(IntPtr hWnd, ref POINTAPI lpPoint);
        
        [DllImport("gdi32.dll", ExactSpelling = true, SetLastError = true)]
        static extern int StretchBlt(IntPtr hdc, int x, int y, int nWidth, int nHeight, IntPtr hSrcDC, int xSrc, int ySrc, int nSrcWidth, int nSrcHeight, int dwRop);

        const int SRCCOPY = 0xCC0020;
        const int CAPTUREBLT = 0x40000000;

        struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        struct POINTAPI
        {
            public int x;
            public int y;
        }

        /// <summary>
        /// The arguments are edges, not sizes. For example, top 100, bottom 400, left 50 and right
        /// 250 give a 200 by 300 bitmap copied from screen point (50,100).
        /// </summary>
        public Bitmap Capture(int ttop, int tbottom, int tleft, int tright)
        {
            Bitmap bmp;
            Graphics g;
            IntPtr dc1, dc2;

            // Handle to desktop
            IntPtr hWnd = GetDesktopWindow();
            int formWidth;
            int formHeight;
            POINTAPI ptTL;
            RECT rect = default(RECT);

            GetWindowRect(hWnd, ref rect);

            // checked makes an overflowing subtraction throw OverflowException instead of
            // wrapping. A right edge not past the left edge gives a zero or negative width, which
            // the Bitmap constructor rejects.
            formWidth = checked(tright - tleft);
            formHeight = checked(tbottom - ttop);
            ptTL.y = ttop;
            ptTL.x = tleft;

            // Convert screen coordinates to window coordinates relative to the desktop
            ScreenToClient(hWnd, ref ptTL);

            bmp = new Bitmap(formWidth, formHeight);
            g = Graphics.FromImage(bmp);
            dc2 = GetDC(hWnd);
            dc1 = g.GetHdc();

            // Source and destination sizes are equal, so pixels are copied one to one with no
            // scaling. CAPTUREBLT is combined with SRCCOPY so that layered windows are included.
            StretchBlt(dc1, 0, 0, formWidth, formHeight, dc2, tleft, ttop, formWidth, formHeight, SRCCOPY | CAPTUREBLT);

            ReleaseDC(hWnd, dc2);

            // The bitmap's device context must be handed back before the Graphics is disposed,
            // because GDI+ drawing on g is blocked while the HDC is held.
            g.ReleaseHdc(dc1);
            g.Dispose();
            return bmp;
        }
    }
}
