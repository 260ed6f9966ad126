using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace CalsaTra.Tests
{
    /// <summary>
    /// Runs the host stand-in with CalsaTra.dll loaded, as `acad.exe /ld CalsaTra.dll` does, on one STA
    /// thread that every test shares: Mono's Windows Forms keeps a window on the thread that made it.
    /// </summary>
    public static class Cad
    {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Cad()
        {
            var thread = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>What the host printed on its command line since the last Start.</summary>
        public static StringWriter Log;

        public static string Dir => Path.GetDirectoryName(typeof(Main).Assembly.Location);

        public static string Samples => Path.GetFullPath(Path.Combine(Dir, "../../../../../samples"));

        /// <summary>Runs the action on the host's thread and hands back what it throws.</summary>
        public static void Run(Action action)
        {
            ExceptionDispatchInfo failure = null;
            using (var done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try { action(); } catch (Exception e) { failure = ExceptionDispatchInfo.Capture(e); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            failure?.Throw();
        }

        /// <summary>
        /// Starts the host afresh with the plug-in and these drawings, after removing the ini files that
        /// an earlier start left.
        /// </summary>
        public static void Start(params string[] drawings)
        {
            Stop();
            foreach (string ini in Directory.GetFiles(Dir, "*.ini", SearchOption.AllDirectories)) File.Delete(ini);
            foreach (string ini in Directory.GetFiles(Path.GetDirectoryName(Dir), "*.ini")) File.Delete(ini);
            Restart(drawings);
        }

        /// <summary>
        /// Starts the host again with the plug-in and these drawings, keeping the ini files. Main.PrintForm
        /// outlives the host in this one process (Terminate disposes it), so each start begins without it.
        /// </summary>
        public static void Restart(params string[] drawings)
        {
            Stop();
            var args = new string[drawings.Length + 2];
            args[0] = "/ld";
            args[1] = typeof(Main).Assembly.Location;
            drawings.CopyTo(args, 2);
            Host.Output = Log = new StringWriter();
            Main.PrintForm = null;
            Host.Start(args);
        }

        // Ends a running host, its drawings marked unmodified so that nothing asks about saving them.
        static void Stop()
        {
            if (!Host.IsRunning) return;
            foreach (Document doc in Application.DocumentManager) Host.SetDbmod(doc.Database, 0);
            Host.Quit();
        }

        /// <summary>Lets windows and timers work until the condition holds; false after the time given.</summary>
        public static bool Until(Func<bool> done, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end) return false;
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// Starts the host as the companion program does, with these request lines for it to send.
        /// </summary>
        public static void Companion(params string[] requests)
        {
            string file = Path.Combine(Path.GetTempPath(), "calsatra-requests.txt");
            File.WriteAllLines(file, requests);
            Start("/companion", file);
        }

        /// <summary>
        /// Belrevel_InPrint; inside its modal loop the dialog is set as a user would (plotter, A3, monochrome.ctb,
        /// the A/B series sizes, polyline frames, reading order, one copy, no margins), then act. A run hides the
        /// dialog, else it is closed. DrawingUnitScale is set as OnUnitScaleChanged would: the scale box's mask is a hidden
        /// text and lets no typed value through.
        /// </summary>
        public static void InPrint(Action<Print> act)
        {
            ExceptionDispatchInfo failure = null;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                timer.Dispose();
                Print p = Main.PrintForm;
                try
                {
                    Get<ComboBox>(p, "deviceComboBox").SelectedItem = "Plotter";
                    Get<ComboBox>(p, "paperSizeComboBox").SelectedItem = "A3";
                    Get<ComboBox>(p, "plotStyleComboBox").SelectedItem = "monochrome.ctb";
                    Get<ComboBox>(p, "frameSizeModeComboBox").SelectedIndex = 1;
                    Get<RadioButton>(p, "rowOrderRadioButton").Checked = true;
                    Get<NumericUpDown>(p, "copiesUpDown").Value = 1;
                    foreach (string box in new[] { "blockFramesCheckBox", "collateCheckBox", "fitToPaperCheckBox", "keepLayoutStyleSheetCheckBox", "regionFramesCheckBox", "lineFramesCheckBox" })
                        Get<CheckBox>(p, box).Checked = false;
                    Get<CheckBox>(p, "polylineFramesCheckBox").Checked = true;
                    AppState.SessionState.DrawingUnitScale = 1;
                    AppState.SessionState.WindowMarginTop = AppState.SessionState.WindowMarginBottom = AppState.SessionState.WindowMarginLeft = AppState.SessionState.WindowMarginRight = 0;
                    AppState.SessionState.PaperMarginTop = AppState.SessionState.PaperMarginBottom = AppState.SessionState.PaperMarginLeft = AppState.SessionState.PaperMarginRight = 0;
                    act(p);
                }
                catch (Exception x) { failure = ExceptionDispatchInfo.Capture(x is TargetInvocationException ? x.InnerException : x); }
                if (p.Visible) p.Close();
            };
            timer.Start();
            Host.Execute("Belrevel_InPrint");
            failure?.Throw();
        }

        /// <summary>Clicks Cancel on the plot progress dialog as soon as it shows.</summary>
        public static void CancelProgress()
        {
            var timer = new System.Windows.Forms.Timer { Interval = 1 };
            timer.Tick += (s, e) =>
            {
                foreach (Form progress in System.Windows.Forms.Application.OpenForms)
                    if (progress is PrintProgress)
                    {
                        timer.Dispose();
                        while (!progress.Visible) System.Windows.Forms.Application.DoEvents();
                        Click(progress, "buttonCancel_Click");
                        return;
                    }
            };
            timer.Start();
        }

        /// <summary>Acts on the dialog of this type when the next call has opened it.</summary>
        public static System.Windows.Forms.Timer OnDialog<T>(Action<T> act) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in System.Windows.Forms.Application.OpenForms)
                    if (form is T dialog && dialog.Visible)
                    {
                        timer.Dispose();
                        act(dialog);
                        return;
                    }
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Takes the frame (Input 1) and the title-block areas of the sheet number (A) and the series letter
        /// (B) of Plan1.dwg and Plan2.dwg from typed corners, chooses B then A, and saves the kit.
        /// </summary>
        public static void SaveKit(TkSet kit)
        {
            Host.Execute("0,0\n420,297\n370,0\n420,20\n370,20\n420,40");
            for (int row = 0; row < 3; row++)
                kit.GetType().GetMethod("GridRegions_CellClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(kit, new object[] { kit, new DataGridViewCellEventArgs(0, row) });
            Get<ComboBox>(kit, "comboBoxSeg1").Text = "B";
            Get<ComboBox>(kit, "comboBoxSeg2").Text = "A";
            Get<ComboBox>(kit, "comboBoxSeg3").Text = "None";
            Click(kit, "ButtonSave_Click");
        }

        /// <summary>A form's own field, such as a control the designer code made private.</summary>
        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>Calls a form's own handler, as its control's event would.</summary>
        public static void Click(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(owner, new object[] { owner, EventArgs.Empty });
        }

        /// <summary>
        /// Gives the next message box that opens this answer, the way a user's click would.
        /// </summary>
        public static void Answer(DialogResult answer)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in System.Windows.Forms.Application.OpenForms)
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        timer.Dispose();
                        form.DialogResult = answer;
                        return;
                    }
            };
            timer.Start();
        }
    }
}
