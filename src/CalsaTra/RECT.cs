using System.Runtime.InteropServices;

namespace CalsaTra
{
    /// <summary>
    /// Sequential layout keeps the field order Left, Top, Right, Bottom, matching the Win32 RECT
    /// that GetWindowRect fills by reference.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}
