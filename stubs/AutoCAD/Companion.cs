// Part of the CAD host stand-in: plays the companion program, which can't be had, in one short example
// (`acad.exe /ld CalsaTra.dll /companion requests.txt`). Before the plug-ins load it writes this process's id and
// its own window's handle where CalsaTra's Main.Initialize reads them ([Config] Condutor and t in
// Calsatra_config.ini beside each plug-in). When the plug-in answers 120112 with its message window's handle, it
// sends the requests to that window as WM_COPYDATA with its own handle as wParam, one line "CODE TEXT" at a time
// ('#' starts a comment), waits for the reply that a request has, and prints every reply it receives. A line
// "[SECTION] KEY=VALUE" is a setting it writes into that section of the same ini file first, as the companion
// keeps its print settings there for the plug-in (section pro).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.ApplicationServices
{
    sealed class Companion : Form
    {
        [DllImport("libcalsawin32.so")] static extern IntPtr SendMessageW(IntPtr h, int msg, IntPtr w, IntPtr l);

        // The reply that ends each request's work; the others have none.
        static readonly Dictionary<int, int> awaited = new Dictionary<int, int>
        {
            { 121012, 121112 }, { 123012, 123112 }, { 127012, 127112 }, { 128012, 128212 }, { 129012, 129112 },
        };

        readonly Queue<string> requests;
        readonly string[] settings;
        IntPtr target;
        int waitingFor;

        Companion(string file)
        {
            string[] lines = File.ReadAllLines(file).Where(l => l.Trim() != "" && !l.TrimStart().StartsWith("#")).ToArray();
            settings = lines.Where(l => l.StartsWith("[")).ToArray();
            requests = new Queue<string>(lines.Where(l => !l.StartsWith("[")));
            CreateHandle();
        }

        internal static void Begin(string file, IEnumerable<string> plugins)
        {
            var companion = new Companion(file);
            foreach (string p in plugins)
            {
                string ini = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(p)), "Calsatra_config.ini");
                var lines = File.Exists(ini) ? File.ReadAllLines(ini).ToList() : new List<string>();
                Set(lines, "[Config] Condutor=" + Process.GetCurrentProcess().Id);
                Set(lines, "[Config] t=" + companion.Handle);
                foreach (string setting in companion.settings) Set(lines, setting);
                File.WriteAllLines(ini, lines);
            }
        }

        // "[SECTION] KEY=VALUE" puts the value into that section of the ini file's lines.
        static void Set(List<string> lines, string setting)
        {
            string section = setting.Substring(0, setting.IndexOf(']') + 1), entry = setting.Substring(section.Length).Trim();
            string key = entry.Substring(0, entry.IndexOf('=') + 1);
            int at = lines.FindIndex(l => l.Trim() == section), end;
            if (at < 0) { lines.Add(section); at = lines.Count - 1; }
            for (end = at + 1; end < lines.Count && !lines[end].StartsWith("["); end++)
                if (lines[end].StartsWith(key)) { lines.RemoveAt(end); break; }
            lines.Insert(at + 1, entry);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg != 0x4A) { base.WndProc(ref m); return; }
            int code = Marshal.ReadIntPtr(m.LParam).ToInt32();
            string text = Marshal.PtrToStringUni(Marshal.ReadIntPtr(m.LParam, IntPtr.Size * 2)) ?? "";
            Host.Line("reply " + code + " " + text);
            if (code == 120112) target = new IntPtr(long.Parse(text.Split(' ', '#')[0]));
            if (code == 120112 || code == waitingFor) BeginInvoke(new Action(SendNext));
        }

        void SendNext()
        {
            waitingFor = 0;
            while (waitingFor == 0 && requests.Count > 0)
            {
                string line = requests.Dequeue().Trim();
                int space = line.IndexOf(' ');
                int code = int.Parse(space < 0 ? line : line.Substring(0, space));
                string text = space < 0 ? "" : line.Substring(space + 1);
                Host.Line("request " + line);
                awaited.TryGetValue(code, out waitingFor);
                IntPtr data = Marshal.StringToHGlobalUni(text), cds = Marshal.AllocHGlobal(IntPtr.Size * 3);
                Marshal.WriteIntPtr(cds, 0, (IntPtr)code);
                Marshal.WriteIntPtr(cds, IntPtr.Size, (IntPtr)((text.Length + 1) * 2));
                Marshal.WriteIntPtr(cds, IntPtr.Size * 2, data);
                SendMessageW(target, 0x4A, Handle, cds);
                Marshal.FreeHGlobal(cds);
                Marshal.FreeHGlobal(data);
            }
        }
    }
}
