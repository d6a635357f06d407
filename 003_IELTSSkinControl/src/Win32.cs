using System;
using System.Runtime.InteropServices;

namespace IELTS.SkinControl
{
    /// <summary>
    /// Windows API 声明
    /// </summary>
    public static class Win32
    {
        /// <summary>
        /// Index passed to GetWindowLong/SetWindowLong to read or write the extended window style.
        /// </summary>
        public const int GWL_EXSTYLE = -20;
        /// <summary>
        /// AC_SRC_OVER with AC_SRC_ALPHA in AlphaFormat blends using the bitmap's own per-pixel
        /// alpha; ULW_ALPHA makes UpdateLayeredWindow use the BLENDFUNCTION.
        /// </summary>
        public const byte AC_SRC_OVER = 0x00;
        public const byte AC_SRC_ALPHA = 0x01;
        public const int ULW_ALPHA = 0x00000002;

        /// <summary>
        /// Sequential layout keeps fields in declared order so they marshal as the Win32 POINT and
        /// SIZE.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Point
        {
            public int x;
            public int y;

            public Point(int x, int y)
            {
                this.x = x;
                this.y = y;
            }
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct Size
        {
            public int cx;
            public int cy;

            public Size(int cx, int cy)
            {
                this.cx = cx;
                this.cy = cy;
            }
        }

        /// <summary>
        /// Pack = 1 keeps this to exactly four bytes, as the native BLENDFUNCTION expects.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BLENDFUNCTION
        {
            public byte BlendOp;
            public byte BlendFlags;
            public byte SourceConstantAlpha;
            public byte AlphaFormat;
        }

        /// <summary>
        /// Field order is Left, Right, Top, Bottom, as in the native MARGINS; reordering breaks the
        /// margins passed to DWM.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MARGINS
        {
            public int Left;
            public int Right;
            public int Top;
            public int Bottom;
        }

        [DllImport("user32.dll")]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// A DC from GetDC must go back through ReleaseDC, and one from CreateCompatibleDC through
        /// DeleteDC.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteDC(IntPtr hdc);

        /// <summary>
        /// Returns the previously selected object; reselect it before deleting the selected bitmap
        /// with DeleteObject.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        [DllImport("user32.dll")]
        public static extern bool UpdateLayeredWindow(IntPtr hwnd, IntPtr hdcDst, ref Point pptDst, ref Size psize, IntPtr hdcSrc, ref Point pptSrc, int crKey, ref BLENDFUNCTION pblend, int dwFlags);

        [DllImport("user32.dll")]
        public static extern bool AnimateWindow(IntPtr hwnd, int dwTime, int dwFlags);

        [DllImport("dwmapi.dll")]
        public static extern int DwmIsCompositionEnabled(out bool pfEnabled);

        /// <summary>
        /// 桌面合成是否开启（Mono 不支持 PreserveSig = false，故由 HRESULT 判断）
        /// </summary>
        public static bool DwmIsCompositionEnabled()
        {
            bool enabled;
            // A nonzero HRESULT means the call failed, so its out value is ignored and false
            // returned.
            return DwmIsCompositionEnabled(out enabled) == 0 && enabled;
        }

        [DllImport("dwmapi.dll")]
        public static extern int DwmExtendFrameIntoClientArea(IntPtr hWnd, ref MARGINS pMarInset);
    }
}
