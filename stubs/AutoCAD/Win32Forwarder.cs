// Stand-in plumbing of the CAD host: the managed implementations behind the Win32 stand-in library
// (stubs/Win32/libcalsawin32.so). Register() hands each one to the library; the plug-in's DllImports
// reach them through the dllmap in CalsaTra.dll.config. Windows are the host's WinForms controls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace AcadHost
{
    public static class Win32Forwarder
    {
        [DllImport("libcalsawin32.so")] static extern void calsa_register(string name, IntPtr fn);

        delegate int HwndFn(IntPtr h);
        delegate IntPtr HwndPtrFn(IntPtr h);
        delegate int HwndIntFn(IntPtr h, int value);
        delegate int PtrPtrFn(IntPtr a, IntPtr b);
        delegate int PosFn(IntPtr h, int after, int x, int y, int cx, int cy, int flags);
        delegate IntPtr MsgFn(IntPtr h, int msg, IntPtr w, IntPtr l);
        delegate int StrCmpFn([MarshalAs(UnmanagedType.LPWStr)] string x, [MarshalAs(UnmanagedType.LPWStr)] string y);
        delegate int StrFn([MarshalAs(UnmanagedType.LPWStr)] string s);

        static readonly List<Delegate> alive = new List<Delegate>(); // the library holds only pointers
        static readonly MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        static void Add(string name, Delegate fn)
        {
            alive.Add(fn);
            calsa_register(name, Marshal.GetFunctionPointerForDelegate(fn));
        }

        /// <summary>Called once by the host at start, before any plug-in is loaded.</summary>
        public static void Register()
        {
            Add("GetWindowRect", new PtrPtrFn((h, r) => On(h, c => Rect(r, c.Parent == null ? c.Bounds : c.Parent.RectangleToScreen(c.Bounds)))));
            Add("GetClientRect", new PtrPtrFn((h, r) => On(h, c => Rect(r, new Rectangle(Point.Empty, c.ClientSize)))));
            // The insert-after window is ignored, so the z-order never changes, unlike Win32
            // SetWindowPos without SWP_NOZORDER.
            Add("SetWindowPos", new PosFn((h, after, x, y, cx, cy, flags) => On(h, c =>
            {
                if ((flags & 2) == 0) c.Location = new Point(x, y);   // SWP_NOMOVE
                if ((flags & 1) == 0) c.Size = new Size(cx, cy);      // SWP_NOSIZE
                if ((flags & 0x20) != 0) c.PerformLayout();           // SWP_FRAMECHANGED
                return 1;
            })));
            // Always answers IntPtr.Zero, where Win32 SetFocus returns the window that had the
            // focus before.
            Add("SetFocus", new HwndPtrFn(h => { On(h, c => c.Focus() ? 1 : 0); return IntPtr.Zero; }));
            Add("EnableWindow", new HwndIntFn((h, e) => On(h, c => { int was = c.Enabled ? 0 : 1; c.Enabled = e != 0; return was; })));
            Add("IsWindow", new HwndFn(h => Control.FromHandle(h) != null ? 1 : 0));
            Add("ShowWindow", new HwndIntFn((h, show) => On(h, c => { int was = c.Visible ? 1 : 0; c.Visible = show != 0; return was; })));
            Add("SendMessageW", new MsgFn((h, msg, w, l) => (IntPtr)On(h, c => Deliver(c, msg, w, l))));
            Add("PostMessageW", new MsgFn((h, msg, w, l) =>
            {
                Control c = Control.FromHandle(h);
                if (c == null || msg == 0x4A) return IntPtr.Zero; // WM_COPYDATA's data does not outlive the call
                c.BeginInvoke(new Action(() => Deliver(c, msg, w, l)));
                return (IntPtr)1;
            }));
            Add("StrCmpLogicalW", new StrCmpFn(CompareLogical));
            // The host's exports: the current view copied into / from a ViewTableRecord, DBMOD, a posted command.
            Add("GetCurrentView", new PtrPtrFn((v, vp) => View(v, (r, ed) => r.CopyFrom(ed.GetCurrentView()))));
            Add("SetCurrentView", new PtrPtrFn((v, vp) => View(v, (r, ed) => ed.SetCurrentView(r))));
            Add("acdbSetDbmod", new HwndIntFn((db, value) => Database.FromUnmanaged(db) is Database d ? Host.SetDbmod(d, value) : 0));
            Add("acedPostCommand", new StrFn(command => { Host.PostCommand(command); return 1; }));
        }

        static int On(IntPtr h, Func<Control, int> f)
        {
            Control c = Control.FromHandle(h);
            if (c == null) return 0;
            return c.InvokeRequired ? (int)c.Invoke(f, c) : f(c);
        }

        static int View(IntPtr view, Action<ViewTableRecord, Autodesk.AutoCAD.EditorInput.Editor> f)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            if (!(DBObject.FromUnmanaged(view) is ViewTableRecord r) || doc == null) return 1;
            f(r, doc.Editor);
            return 0;
        }

        static int Rect(IntPtr r, Rectangle b)
        {
            Marshal.WriteInt32(r, 0, b.Left); Marshal.WriteInt32(r, 4, b.Top);
            Marshal.WriteInt32(r, 8, b.Right); Marshal.WriteInt32(r, 12, b.Bottom);
            return 1;
        }

        // WM_CLOSE closes a form; any other message goes to the control's WndProc.
        static int Deliver(Control c, int msg, IntPtr w, IntPtr l)
        {
            if (msg == 0x10 && c is Form f) { f.Close(); return 0; }
            object[] args = { Message.Create(c.Handle, msg, w, l) };
            wndProc.Invoke(c, args);
            return (int)((Message)args[0]).Result;
        }

        // Natural order: digit runs compare by value, other characters case-insensitively.
        static int CompareLogical(string x, string y)
        {
            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
                {
                    int si = i, sj = j;
                    while (i < x.Length && char.IsDigit(x[i])) i++;
                    while (j < y.Length && char.IsDigit(y[j])) j++;
                    string a = x.Substring(si, i - si).TrimStart('0'), b = y.Substring(sj, j - sj).TrimStart('0');
                    int d = a.Length != b.Length ? a.Length - b.Length : string.CompareOrdinal(a, b);
                    if (d != 0) return Math.Sign(d);
                }
                else
                {
                    int d = string.Compare(x[i].ToString(), y[j].ToString(), StringComparison.CurrentCultureIgnoreCase);
                    if (d != 0) return Math.Sign(d);
                    i++; j++;
                }
            }
            return Math.Sign((x.Length - i) - (y.Length - j));
        }
    }
}
