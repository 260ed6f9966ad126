using System;
using System.Runtime.InteropServices;
using System.Text;
using CalsaTra;

namespace NativeApi
{
    /// <summary>
    /// CalsaTra's Win32 imports: window and message calls, key state, natural string order, the
    /// privilege call, and the GDI and user32 calls the cursor tracker makes.
    /// </summary>
    internal static class ControlFlags
    {
        [DllImport("user32.dll")] public static extern bool GetWindowRect(IntPtr hWnd, ref RECT rect);
        [DllImport("user32.dll")] public static extern bool GetClientRect(IntPtr hWnd, ref RECT rect);
        [DllImport("user32.dll")] public static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int x, int y, int cx, int cy, int flags);
        [DllImport("user32.dll")] public static extern IntPtr SetFocus(IntPtr hWnd);
        [DllImport("user32.dll")] public static extern bool EnableWindow(IntPtr hWnd, bool enable);
        [DllImport("user32.dll", EntryPoint = "SendMessageW")] public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// WM_COPYDATA must be sent, not posted: the call returns only after the receiver handles
        /// it, so the marshalled data stays valid until then.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessageW")] public static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref COPYDATASTRUCTW lParam);
        [DllImport("user32.dll", EntryPoint = "PostMessageW")] public static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// A negative result means the key is down; the low bit is its toggle state.
        /// </summary>
        [DllImport("user32.dll")] public static extern short GetKeyState(int virtualKey);
        /// <summary>
        /// Compares digit runs by value, so "a2" sorts before "a10".
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)] public static extern int StrCmpLogicalW(string x, string y);
        /// <summary>
        /// Returns an NTSTATUS, 0 on success; wasEnabled reports the privilege's state before the
        /// call.
        /// </summary>
        [DllImport("ntdll.dll")] public static extern int RtlAdjustPrivilege(int privilege, bool enable, bool currentThread, out bool wasEnabled);

        [DllImport("gdi32.dll", EntryPoint = "CreateFontA")] public static extern int CreateFont(int height, int width, int escapement, int orientation, int weight, int italic, int underline, int strikeOut, int charSet, int outPrecision, int clipPrecision, int quality, int pitchAndFamily, StringBuilder face);
        /// <summary>
        /// Every GetDC needs a ReleaseDC for the same window.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetDC")] public static extern IntPtr GetDC(IntPtr hWnd);
        [DllImport("user32.dll")] public static extern int ReleaseDC(IntPtr hWnd, IntPtr hdc);
        [DllImport("gdi32.dll", EntryPoint = "SelectObject")] public static extern IntPtr SelectObject(IntPtr hdc, int gdiObject);
        [DllImport("gdi32.dll", EntryPoint = "SetTextColor")] public static extern int SetTextColor(IntPtr hdc, int color);
        [DllImport("gdi32.dll", EntryPoint = "SetBkMode")] public static extern int SetBkMode(IntPtr hdc, int mode);
        [DllImport("user32.dll", EntryPoint = "ScreenToClient")] public static extern bool ScreenToClient(IntPtr hWnd, ref System.Drawing.Point point);
        /// <summary>
        /// count is the text's length in characters, without a terminator.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "TextOutA")] public static extern bool TextOut(IntPtr hdc, int x, int y, StringBuilder text, int count);
    }
}

namespace CalsaTra
{
    internal static class Win32Const
    {
        public const int WM_CLOSE = 0x10;
        public const int WM_COPYDATA = 0x4A;
    }

    /// <summary>WM_COPYDATA payload: dwData the request code, lpData the UTF-16 text, cbData its byte count.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct COPYDATASTRUCTW
    {
        /// <summary>
        /// Order and widths must match Win32 COPYDATASTRUCT; on 64-bit, padding puts lpData at
        /// offset 16.
        /// </summary>
        public IntPtr dwData;
        public int cbData;
        [MarshalAs(UnmanagedType.LPWStr)] public string lpData;
    }
}
