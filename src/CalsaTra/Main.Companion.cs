using System;
using System.Runtime.InteropServices;

namespace CalsaTra
{
    public partial class Main
    {
        /// <summary>
        /// The reply to a request that can't be carried out: the run was stopped or the drawing
        /// couldn't be opened.
        /// </summary>
        public static string ContinuedCERROR = "CERROR";

        /// <summary>
        /// The text sent with 123112 when a batch has been plotted.
        /// </summary>
        public static string BatchEndMessage = "PrintEnd";

        /// <summary>
        /// What Initialize reads and sets that has no place in SessionState.
        /// </summary>
        internal static class k
        {
            public static int condutor;
            public static string L;
            public static int jx;
        }

        [DllImport("user32.dll")]
        public static extern bool IsWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// Shows (SW_SHOW) or hides (SW_HIDE) the given window.
        /// </summary>
        public static void ShowCalsatra(IntPtr hWnd, bool show)
        {
            ShowWindow(hWnd, show ? 5 : 0);
        }
    }
}
