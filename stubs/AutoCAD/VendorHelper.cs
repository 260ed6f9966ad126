// Part of the CAD host stand-in: the vendor's helper library, with its one entry point, as the plug-in uses it.
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace VendorHelper
{
    public static class CadDevHelper
    {
        // No registration code: an empty UTF-16 string, kept for the life of the process.
        static readonly IntPtr noCode = Marshal.StringToHGlobalUni("");

        // CADDEV 228 docks the toolbar window args[3] at the top of the main window args[1], above the document
        // area; CADDEV 231 takes it out again. The registration dialog's query for its pending code ("fo" U+0D29)
        // is refused with an empty code. Everything else answers 0: the developer check, the other registration
        // and licence calls (always refused) and the other helper calls.
        public static IntPtr Invoke(StringBuilder command, ref object[] args, int count)
        {
            if (command.ToString() == "fo\u0D29") return noCode;
            if (command.ToString() != "CADDEV" || count < 4 || !(args[0] is int code) || code != 228 && code != 231) return IntPtr.Zero;
            Control main = Control.FromHandle(Handle(args[1])), bar = Control.FromHandle(Handle(args[3]));
            if (main == null || bar == null) return IntPtr.Zero;
            if (code == 231)
            {
                main.Controls.Remove(bar);
                return (IntPtr)1;
            }
            if (bar is Form f)
            {
                f.TopLevel = false;
                f.FormBorderStyle = FormBorderStyle.None;
            }
            bar.Dock = DockStyle.Top;
            main.Controls.Add(bar);
            bar.SendToBack(); // docked before the document area, which fills the rest
            bar.Show();
            return (IntPtr)1;
        }

        static IntPtr Handle(object o) => o is IntPtr p ? p : new IntPtr(Convert.ToInt64(o));
    }
}
