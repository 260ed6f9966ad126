using System;
using System.Text;
using System.IO;
using System.Net;
using Autodesk.AutoCAD.Runtime;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using AppState;
using CadInterop;
namespace CalsaTra
{
    public partial class Main : IExtensionApplication
    {
        
        public static BelrevelBar BelrevelBarForm = null;
        public static Print PrintForm = null;

        
        /// <summary>
        /// These are boxed objects holding what GetSystemVariable returned. They keep these
        /// defaults until PSysVarMode runs.
        /// </summary>
        private static object oldOS = 0;
        private static object oldOM = 0;
        private static object oldPO = 1;
        private static object oldPS = 0;
        private static object oldDL = 1;
        private static object oldMS = 0;

 

        
        public void Initialize()
        {
            bool wasEnabled;
            NativeApi.ControlFlags.RtlAdjustPrivilege(20, true, false, out wasEnabled);

            SessionState.DllPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\";

            SessionState.IniSettings = new IniFiles(SessionState.DllPath + "Calsatra_config.ini");
            SessionState.TkSetIni = new IniFiles(SessionState.DllPath + "Calsatra_customizacao.ini");

            // Major*10+Minor, so version 17.2 gives 172. PSysVarMode and ResPrintSysVar compare
            // against this value.
            SessionState.HostVersion = Autodesk.AutoCAD.ApplicationServices.Application.Version.Major * 10 + Autodesk.AutoCAD.ApplicationServices.Application.Version.Minor;

            // MdiActiveDocument is used right after, so an empty session gets a new document
            // first.
            if (Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Count == 0)
                Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Add("");

            // This applies only to the untouched default drawing when MEASUREMENT is 1 (metric).
            if ((Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Name.ToLower() == "drawing1.dwg")
                && (Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable("MEASUREMENT").ToString() == "1"))
            {
                Database database = HostApplicationServices.WorkingDatabase;
                AcadNativeMethods.SetDatabaseModified(ref database, 1);
            }
            SessionState.CadWindowHandle = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Window.Handle;
            Main.k.condutor = SessionState.IniSettings.ReadInteger("Config", "Condutor", 0);
            SessionState.CompanionWindowHandle = (IntPtr)SessionState.IniSettings.ReadInteger("Config", "t", 0);

            // The controlled path runs only when the stored window still exists and the stored
            // process id is this process.
            if ((Main.IsWindow(SessionState.CompanionWindowHandle)) && (System.Diagnostics.Process.GetCurrentProcess().Id == Main.k.condutor))
            {

                Main.k.L = "Block";
                SessionState.SettingsSection = "pro";
                SWndProc swndProc = new SWndProc();
                Main.PSysVarMode();
                System.Threading.Thread.Sleep(500);

                Main.ShowCalsatra(SessionState.CadWindowHandle, false);
                AcadNativeMethods.SendCopyData((IntPtr)120112, swndProc.Handle + " " + Autodesk.AutoCAD.ApplicationServices.Application.MainWindow.Handle);
            }
            else
            {
                // This runs on its own thread so a slow or failing request does not hold up
                // loading.
                new System.Threading.Thread(new System.Threading.ThreadStart(this.VerificaAtualizacao)).Start();

                Main.k.L = "NotBlock";


                object[] array = new object[]
                {
            "fWindowHandle",
            Autodesk.AutoCAD.ApplicationServices.Application.MainWindow.Handle
                };
                if ((AcadNativeMethods.InvokeBelrevelData(new System.Text.StringBuilder("CADDEV"), ref array, array.Length)).ToInt32() == 1)
                {
                    SessionState.IsInitialized = true;

                }

                if (SessionState.IniSettings.ReadBool("Config", "Toolbar", true))
                {
                    Main.BelrevelBarForm = new BelrevelBar();
                    Ajeita();
                }
            }
        }
        public void Terminate()
        {


            // Either form may never have been created, so each is disposed only if it exists.
            if (Main.BelrevelBarForm != null)
            {
                Main.BelrevelBarForm.Dispose();
            }
            if (Main.PrintForm != null)
            {
                Main.PrintForm.Dispose();
            }

        }
        [CommandMethod("Belrevel_InPrint")]
        public void Belrevel_InPrint()
        {
            // One dialog instance is created on first use and reused on later calls.
            if (Main.PrintForm == null)
            {
                SessionState.SettingsSection = "In_Print";
                Main.PrintForm = new Print();
            }
            Main.k.jx = 0;
            Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(Main.PrintForm);
        }
        [CommandMethod("BELREVEL")]
        public void CalsaTraBarA()
        {
            this.AlternaBelrevelBar();
        }
        [CommandMethod("CALSATRA")]
        public void CalsaTraBarB()
        {
            this.AlternaBelrevelBar();
        }
        [CommandMethod("CALSATRABAR")]
        public void CalsaTraBarC()
        {
            this.AlternaBelrevelBar();
        }

        /// <summary>
        /// BELREVEL, CALSATRA and CALSATRABAR all toggle the toolbar here.
        /// </summary>
        private void AlternaBelrevelBar()
        {
            if (Main.BelrevelBarForm != null && Main.BelrevelBarForm.Visible)
            {
                DialogResult dialogResult = MessageBox.Show("\r\nDeseja fechar o menu?\r\n\r\nLembre-se que a CAD Toolbar será exibida\r\nautomaticamente a cada inicialização do AutoCAD.\r\n\r\nPara esconder a cada inicialização descarte esta mensagem.", "Calsatra",  MessageBoxButtons.OKCancel,  MessageBoxIcon.Asterisk);
                if (dialogResult == DialogResult.OK)
                {
                    // This must run before Dispose and the null assignment, because it reads
                    // BelrevelBarForm.Handle.
                    Main.Desajeita();
                    Main.BelrevelBarForm.Close();
                    Main.BelrevelBarForm.Dispose();
                    Main.BelrevelBarForm = null;
                    // This persists the choice so the next Initialize skips creating the toolbar.
                    SessionState.IniSettings.WriteBool("Config", "Toolbar", false);
                }
            }
            else
            {
                Main.BelrevelBarForm = new BelrevelBar();
                SessionState.IniSettings.WriteBool("Config", "Toolbar", true);
                Ajeita();
            }
        }

        private void VerificaAtualizacao()
        {
            try
            {
                WebRequest request = WebRequest.Create("");
                // Only the first six characters of the response are compared. Fewer than six
                // characters, or non-numeric text, throws, and the empty catch ends the check
                // silently.
                string latest;
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    latest = reader.ReadToEnd().Substring(0, 6);
                System.Version isVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                string build = isVersion.Build.ToString();
                // The last two digits of Build and the last four of Revision form the local
                // number. For example, Build 1234 and Revision 56789 give "34" + "6789" = 346789.
                // A Build under 10 or a Revision under 1000 makes Substring throw, which also ends
                // the check.
                build = build.Substring(build.Length - 2, 2);
                string revision = isVersion.Revision.ToString();
                revision = revision.Substring(revision.Length - 4, 4);
                if (Convert.ToInt32(latest) > Convert.ToInt32(build + revision))
                {
                    if (System.Windows.Forms.MessageBox.Show("\r\nNova Atualização Calsatra!\r\n\r\nInstale a última versão Calsatra para \r\ndesfrutar de todos os recursos atualizados.","Calsatra", MessageBoxButtons.OKCancel,  MessageBoxIcon.Asterisk) == DialogResult.OK)
                    {
                        System.Diagnostics.Process.Start("https://www.updates.example/novo.asp");
                    }
                }
            }
            catch
            {
            }
        }
        private static void PSysVarMode()
        {
            try
            {
                // All current values are saved before any is changed, so ResPrintSysVar can put
                // them back.
                Main.oldOS = Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable("OSMODE");
                Main.oldOM = Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable("ORTHOMODE");
                Main.oldPO = Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable("POLARMODE");
                Main.oldPS = Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable("PERSPECTIVE");
                Main.oldDL = Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable("DELOBJ");
                Autodesk.AutoCAD.ApplicationServices.Application.SetSystemVariable("OSMODE", 0);
                Autodesk.AutoCAD.ApplicationServices.Application.SetSystemVariable("ORTHOMODE", 0);
                Autodesk.AutoCAD.ApplicationServices.Application.SetSystemVariable("POLARMODE", 1);
                Autodesk.AutoCAD.ApplicationServices.Application.SetSystemVariable("PERSPECTIVE", 0);
                Autodesk.AutoCAD.ApplicationServices.Application.SetSystemVariable("DELOBJ", 1);
                // HIGHLIGHT is saved and changed under the same version test that guards its
                // restore, so oldMS is only read back when it was captured.
                if (SessionState.HostVersion >= 172)
                {
                    Main.oldMS = Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable("HIGHLIGHT");
                    Autodesk.AutoCAD.ApplicationServices.Application.SetSystemVariable("HIGHLIGHT", 0);
                }
            }
            catch
            {
            }
        }
        public static void ResPrintSysVar()
        {
            try
            {
                // The saved values are unboxed as short. Any exception leaves the remaining
                // variables as they are.
                Autodesk.AutoCAD.ApplicationServices.Application.SetSystemVariable("OSMODE", (short)Main.oldOS);
                Autodesk.AutoCAD.ApplicationServices.Application.SetSystemVariable("ORTHOMODE", (short)Main.oldOM);
                Autodesk.AutoCAD.ApplicationServices.Application.SetSystemVariable("POLARMODE", (short)Main.oldPO);
                Autodesk.AutoCAD.ApplicationServices.Application.SetSystemVariable("PERSPECTIVE", (short)Main.oldPS);
                Autodesk.AutoCAD.ApplicationServices.Application.SetSystemVariable("DELOBJ", (short)Main.oldDL);

                if (SessionState.HostVersion >= 172)
                {
                    Autodesk.AutoCAD.ApplicationServices.Application.SetSystemVariable("HIGHLIGHT", (short)Main.oldMS);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// This requires BelrevelBarForm to be non-null. It differs from Desajeita only in the first
        /// array element.
        /// </summary>
        private static void Ajeita()
        {
            object[] args = new object[]
            {
            228,
            Autodesk.AutoCAD.ApplicationServices.Application.MainWindow.Handle,
            SessionState.CadWindowHandle,
            Main.BelrevelBarForm.Handle
            };
            AcadNativeMethods.InvokeBelrevelData(new System.Text.StringBuilder("CADDEV"), ref args, args.Length);
        }
        private static void Desajeita()
        {
            object[] args = new object[]
            {
            231,
            Autodesk.AutoCAD.ApplicationServices.Application.MainWindow.Handle,
            SessionState.CadWindowHandle,
            Main.BelrevelBarForm.Handle
            };
            AcadNativeMethods.InvokeBelrevelData(new System.Text.StringBuilder("CADDEV"), ref args, args.Length);
        }
    }
}
