using System;
using System.Runtime.InteropServices;
using System.Text;
using Autodesk.AutoCAD.DatabaseServices;
using AppState;
using CalsaTra;

namespace CadInterop
{
    internal partial class AcadNativeMethods
    {
        // The host's exports: the current view read into / set from a ViewTableRecord, the drawing view,
        // a command posted to the command line, DBMOD.
        [DllImport("acad.exe")] public static extern int GetCurrentView(IntPtr viewTableRecord, IntPtr viewport);
        [DllImport("acad.exe")] public static extern int SetCurrentView(IntPtr viewTableRecord, IntPtr viewport);
        [DllImport("acad.exe")] public static extern IntPtr GetAcadDrawingView();
        [DllImport("acad.exe", EntryPoint = "acedPostCommand", CharSet = CharSet.Unicode)] public static extern int PostAcadCommand(string command);
        [DllImport("acad.exe")] private static extern int acdbSetDbmod(IntPtr database, int value);

        public static void SetDatabaseModified(ref Database db, int value)
        {
            acdbSetDbmod(db.UnmanagedObject, value);
        }

        /// <summary>Sends code and text to the companion's window as WM_COPYDATA; wParam is the CAD document window.</summary>
        public static void SendCopyData(IntPtr code, string text)
        {
            text = text ?? "";
            COPYDATASTRUCTW cds = new COPYDATASTRUCTW { dwData = code, lpData = text, cbData = (text.Length + 1) * 2 };
            NativeApi.ControlFlags.SendMessage(SessionState.CompanionWindowHandle, Win32Const.WM_COPYDATA, SessionState.CadWindowHandle, ref cds);
        }

        /// <summary>The vendor helper's entry; managed, because Mono cannot marshal object[] to native code.</summary>
        public static IntPtr InvokeBelrevelData(StringBuilder command, ref object[] args, int count)
        {
            return VendorHelper.CadDevHelper.Invoke(command, ref args, count);
        }
    }
}
