/*
 * An AutoCAD extension that loads with the host, starts a background update check, and sets shared
 * paths, INI readers and the host version on Common. If the current process ID matches the one
 * stored in the INI, it configures AutoCAD system variables and sends its window handles to an
 * external program. Otherwise it shows the toolbar form if the INI allows it. Two commands open a
 * reusable print dialog and toggle the toolbar, which Terminate disposes along with the print
 * dialog.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;

using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace CalsaTra
{
    public class Main : IExtensionApplication
    {

        /// <summary>
        /// Static so that commands, Initialize and Terminate share one toolbar instance; null means
        /// none exists.
        /// </summary>
        public static Form BelrevelBarForm;
        public static Print PrintForm;

        /// <summary>
        /// Runs on its own thread and swallows every exception, so a network failure, a reply
        /// shorter than six characters or a non-numeric reply never disturbs loading.
        /// </summary>
        private void CheckUpdate()
        {
            try
            {
                WebRequest webRequest = WebRequest.Create("http://www.vendor-updates.example/GetCalsaTraVer.asp");
                string latest;
                // The reply's first six characters are compared with two build digits plus four
                // revision digits. For example, Build 3, Revision 215 gives "030215", which is
                // 30215, so a reply of "030216" triggers the prompt. Response and reader are closed
                // once read.
                using (WebResponse webResponse = webRequest.GetResponse())
                using (StreamReader streamReader = new StreamReader(webResponse.GetResponseStream()))
                    latest = streamReader.ReadToEnd().Substring(0, 6);
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                // Padding and taking the last two digits keeps only the low digits; for example,
                // Build 123 becomes "00123" and then "23".
                string build = "00" + version.Build.ToString();
                build = build.Substring(build.Length - 2, 2);
                string revision = "0000" + version.Revision.ToString();
                revision = revision.Substring(revision.Length - 4, 4);
                int latestNumber = Convert.ToInt32(latest);
                int ownNumber = Convert.ToInt32(build + revision);
                // Because && short-circuits, the dialog appears only when the reply is newer.
                if (latestNumber > ownNumber && MessageBox.Show("发现CALSATRA新版本，是否进行更新", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
                {
                    Process.Start("http://www.vendor-updates.example/");
                }
            }
            catch
            {
            }
        }

        public void Initialize()
        {
            bool wasEnabled;
            WinAPI.RtlAdjustPrivilege(20, true, false, out wasEnabled);
            // The thread is started and never joined, so Initialize continues while the request is
            // pending.
            Thread thread = new Thread(new ThreadStart(this.CheckUpdate));
            thread.Start();
            Common.DllPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\";
            Common.ConfigFileST = new IniFiles(Common.DllPath + "STPrint.INI");
            Common.ConfigFileTK = new IniFiles(Common.DllPath + "TKSet.INI");
            Common.acVersion = Autodesk.AutoCAD.ApplicationServices.Application.Version.Major * 10 + Autodesk.AutoCAD.ApplicationServices.Application.Version.Minor;
            // Opens a new document when none exists, because the next statement reads the active
            // document's window handle.
            if (Application.DocumentManager.Count == 0)
            {
                Application.DocumentManager.Add("");
            }
            Common.acClientHwnd = WinAPI.GetParent(Application.DocumentManager.MdiActiveDocument.Window.Handle);
            Common.acProId = Common.ConfigFileST.ReadInteger("Main", "acProId", 0);
            // A match means this instance is driven externally: it sets system variables, then
            // sends its message-form handle and main-window handle joined by "#" under code
            // 120112, and returns before the toolbar code.
            if (Process.GetCurrentProcess().Id == Common.acProId)
            {
                Form form = new WndProc();
                Common.ProHandle = (IntPtr)Common.ConfigFileST.ReadInteger("Main", "ProHandle", 0);
                Application.SetSystemVariable("SDI", 0);
                Application.SetSystemVariable("XLOADCTL", 0);
                Application.SetSystemVariable("PROXYSHOW", 1);
                Application.SetSystemVariable("PROXYNOTICE", 0);
                Application.SetSystemVariable("REGENMODE", 1);
                if (Common.acVersion >= 172)
                {
                    Application.SetSystemVariable("OPENPARTIAL", 0);
                }
                Thread.Sleep(500);
                Common.SendMsgToBelrevel((IntPtr)120112, form.Handle.ToString() + "#" + Application.MainWindow.Handle.ToString());
                return;
            }
            // If the key is missing, it defaults to true, so the toolbar shows on first use.
            if (Common.ConfigFileST.ReadBool("Main", "acShowBelrevelBar", true))
            {
                BelrevelBarForm = new BelrevelBar();
                Common.LoadBelrevelBar();
            }
        }

        /// <summary>
        /// Either form may never have been created, hence the null checks.
        /// </summary>
        public void Terminate()
        {
            if (BelrevelBarForm != null)
            {
                BelrevelBarForm.Dispose();
            }
            if (PrintForm != null)
            {
                PrintForm.Dispose();
            }
        }

        [CommandMethod("Belrevel_InPrint")]
        public void Belrevel_InPrint()
        {
            // The dialog is built once and reused, so acPrintSet is set only on first creation.
            if (PrintForm == null)
            {
                Common.acPrintSet = "In_Print";
                PrintForm = new Print();
            }
            Application.ShowModalDialog(PrintForm);
        }

        [CommandMethod("CalsaTraBar")]
        public void CalsaTraBar()
        {
            // Hides the toolbar only when it is visible, and saves false so the next load skips
            // it.
            if (BelrevelBarForm != null && BelrevelBarForm.Visible)
            {
                Common.UnLoadBelrevelBar();
                BelrevelBarForm.Close();
                BelrevelBarForm.Dispose();
                Main.BelrevelBarForm = null;
                Common.ConfigFileST.WriteBool("Main", "acShowBelrevelBar", false);
                MessageBox.Show("如需再次显示请输入CalsaTraBar命令  ", "提示信息",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Runs when no toolbar exists or it is hidden; it builds a new one and saves true.
            Main.BelrevelBarForm = new BelrevelBar();
            Common.LoadBelrevelBar();
            Common.ConfigFileST.WriteBool("Main", "acShowBelrevelBar", true);
        }

    }
}
