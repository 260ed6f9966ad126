/*
 * Acts as a hidden, borderless message window inside AutoCAD that takes commands from an outside
 * program through WM_COPYDATA and answers through Common.SendMsgToBelrevel. DefWndProc reads a
 * command code from dwData and a string argument from lpData. A frame-output request stores the
 * drawing path and starts a 50 ms timer whose tick calls Belrevel_OutPrint; the other codes run at
 * once. Belrevel_OutPrint either passes one drawing's frames to DoSelSet1 or DoSelSet2, or, in
 * file-sort mode 2, collects them in Common.AllFileTkLst tagged with their path. A later batch
 * request sorts and prints that list through FileSortPrint, then resets Common.FileSortMode and
 * clears the list, which is the state these calls share.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using str = System.String;
using num = System.Int32;
using bol = System.Boolean;

using Alignment = Autodesk.AutoCAD.DatabaseServices.AttachmentPoint;
using acadApp = Autodesk.AutoCAD.ApplicationServices.Application;

namespace CalsaTra
{
    public partial class WndProc : Form
    {
        /// <summary>
        /// Path of the drawing for the next frame-output run; set by request 121012 and read when
        /// the timer fires.
        /// </summary>
        str FileName = "";

        /// <summary>
        /// Builds the form and records its window handle and class name in Common before
        /// SysDataInit runs, so the shared data sees this window's identity.
        /// </summary>
        public WndProc()
        {
            InitializeComponent();
            // Reading Handle here creates the native window if it does not exist yet, so the
            // handle is valid before the form is ever shown.
            Common.MyWinHwnd = this.Handle;
            // Fills Common.MyClassName with the window class name, with 255 as the buffer length
            // passed to the call.
            WinAPI.GetClassName(this.Handle, Common.MyClassName, 255);
            Common.SysDataInit();
        }

        //图框输出
        void Belrevel_OutPrint()
        {
            // A blank or whitespace-only path is rejected before AutoCAD is touched; no lock is
            // taken on this path or on the two open failures below.
            if (FileName.Trim() == "")
            {
                Common.SendMsgToBelrevel((IntPtr)121112, "文件名称无效");
                return;
            }
            Autodesk.AutoCAD.ApplicationServices.Document MyNewAcadDoc = null;
            try
            {
                // The second argument opens the drawing read-only.
                MyNewAcadDoc = acadApp.DocumentManager.Open(FileName, true);
            }
            catch { Common.SendMsgToBelrevel((IntPtr)121112, "文件无法打开"); return; }
            if (MyNewAcadDoc == null) { Common.SendMsgToBelrevel((IntPtr)121112, "文件打开失败"); return; }
            // The lock is held until just before the document is closed below.
            Autodesk.AutoCAD.ApplicationServices.DocumentLock MyDocLock = MyNewAcadDoc.LockDocument();
            // Mode 0 means no mode has been chosen for this request; it loads the Out_Print print
            // settings and picks mode 2 only when the FileSort option is true and acPrintWay is 2,
            // otherwise mode 1.
            if (Common.FileSortMode == 0)
            {
                Common.acPrintSet = "Out_Print";
                Common.GetCadPrintConfig();

                if (Common.ConfigFileST.ReadBool("Main", "FileSort", false) && Common.acPrintWay == 2)
                {
                    Common.FileSortMode = 2;
                }
                else Common.FileSortMode = 1;
            }
            List<TkStruct> FiltTklst = new List<TkStruct>();
            FiltTklst = Common.GetDrawingFrames(true, new Autodesk.AutoCAD.Geometry.Point3d(), new Autodesk.AutoCAD.Geometry.Point3d(), false);
            // This text is the reply when no frames are found, and it is replaced by the DoSelSet
            // result otherwise.
            str msg = "未搜索到图框";
            if (FiltTklst.Count > 0)
            {
                // Mode 1 handles frames per drawing, with acPrintWay 1 choosing DoSelSet1 and any
                // other value choosing DoSelSet2.
                if (Common.FileSortMode == 1)
                {
                    if (Common.acPrintWay == 1) msg = Common.DoSelSet1(FiltTklst);
                    else msg = Common.DoSelSet2(FiltTklst);
                }
                else if (Common.FileSortMode == 2)
                {
                    // Mode 2 fills Common.FileTkLst via DoSelSet2; each entry is stamped with this
                    // drawing's path and moved into AllFileTkLst so FileSortPrint can reopen the
                    // right file later.
                    msg = Common.DoSelSet2(FiltTklst);
                    for (int i = 0; i <= Common.FileTkLst.Count - 1; i++)
                    {
                        TkStruct NewTkStruct = Common.FileTkLst[i];
                        NewTkStruct.FileName = FileName;
                        Common.AllFileTkLst.Add(NewTkStruct);
                    }
                    // Emptying FileTkLst keeps the next drawing's entries from being added to
                    // AllFileTkLst a second time.
                    Common.FileTkLst.Clear();
                }
            }
            // The lock is released before the document is made active and closed without saving.
            MyDocLock.Dispose();
            if (!MyNewAcadDoc.IsActive) acadApp.DocumentManager.MdiActiveDocument = MyNewAcadDoc;            
            MyNewAcadDoc.CloseAndDiscard();
            System.Diagnostics.Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();
            // Reassigns the maximum working set to its current value and then forces a garbage
            // collection once the drawing is closed.
            currentProcess.MaxWorkingSet = System.Diagnostics.Process.GetCurrentProcess().MaxWorkingSet;
            currentProcess.Dispose();
            GC.Collect();
            // Sent only after the drawing is closed, so the reply arrives when this file is
            // finished.
            Common.SendMsgToBelrevel((IntPtr)121112, msg);      
        }

        //按文件排序
        void FileSortPrint()
        {
            // TkSort holds one digit per sort key and defaults to 4444; it needs at least four
            // characters or the indexing below throws.
            var TkSet = Common.ConfigFileTK.ReadString(Common.acTkSet, "TkSort", "4444");
            // Digits are applied from the fourth to the first, so the first digit's sort runs
            // last; any digit other than 0 to 3 adds no sort, which makes the default do nothing.
            for (int i = 3; i >= 0; i--)
            {
                switch (TkSet[i].ToString())
                {                    
                    case "0": Common.AllFileTkLst.Sort(new Common.TkStructComparerTkSet1()); break;                                        
                    case "1": Common.AllFileTkLst.Sort(new Common.TkStructComparerTkSet2()); break;                    
                    case "2": Common.AllFileTkLst.Sort(new Common.TkStructComparerTkSet3()); break;
                    case "3": Common.AllFileTkLst.Sort(new Common.TkStructComparerTkSet4()); break;                                        
                }
            }
            // At most one drawing is open and locked at a time while the list is walked.
            Autodesk.AutoCAD.ApplicationServices.Document MyNewAcadDoc = null;
            Autodesk.AutoCAD.ApplicationServices.DocumentLock MyDocLock = null;
            foreach (TkStruct ti in Common.AllFileTkLst)
            {
                // The first drawing is opened lazily; if opening fails, the entry is skipped and
                // the next entry tries again.
                if (MyNewAcadDoc == null)
                {
                    try
                    {
                        MyNewAcadDoc = acadApp.DocumentManager.Open(ti.FileName, true);
                    }
                    catch { continue; }
                    if (MyNewAcadDoc == null) continue;
                    MyDocLock = MyNewAcadDoc.LockDocument();
                }
                else if (ti.FileName.ToLower() != MyNewAcadDoc.Name.ToLower())
                {
                    MyDocLock.Dispose();
                    if (!MyNewAcadDoc.IsActive) acadApp.DocumentManager.MdiActiveDocument = MyNewAcadDoc;
                    MyNewAcadDoc.CloseAndDiscard();
                    System.Diagnostics.Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();
                    currentProcess.MaxWorkingSet = System.Diagnostics.Process.GetCurrentProcess().MaxWorkingSet;
                    currentProcess.Dispose();
                    GC.Collect();
                    // Waits 100 ms after closing before opening the next drawing.
                    System.Threading.Thread.Sleep(100);
                    // Cleared before reopening, so a failed open leaves no document and the next
                    // entry takes the lazy-open branch.
                    MyNewAcadDoc = null;
                    try
                    {
                        MyNewAcadDoc = acadApp.DocumentManager.Open(ti.FileName, true);
                    }
                    catch { continue; }
                    if (MyNewAcadDoc == null) continue;
                    MyDocLock = MyNewAcadDoc.LockDocument();
                }
                // Each frame is printed on its own, as a one-item list, while its drawing is open
                // and locked.
                Common.FilePrint(new List<TkStruct> { ti }, false);
            }
            // Closes whichever drawing is still open after the last entry, if any opened at all.
            if (MyNewAcadDoc != null)
            {
                MyDocLock.Dispose();
                if (!MyNewAcadDoc.IsActive) acadApp.DocumentManager.MdiActiveDocument = MyNewAcadDoc;
                MyNewAcadDoc.CloseAndDiscard();
                System.Diagnostics.Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();
                currentProcess.MaxWorkingSet = System.Diagnostics.Process.GetCurrentProcess().MaxWorkingSet;
                currentProcess.Dispose();
                GC.Collect();
            }
            // The end reply is sent even when no drawing could be opened.
            Common.SendMsgToBelrevel((IntPtr)123112, "PrintEnd");
        }


        //加自定义图幅
        void AddPaper(ref str PaperLst, str SelPrinter, num PaperSizeW, num PaperSizeH,str BelrevelPName)
        {
            // The paper is listed only if adding it succeeded and the printer then reports a size
            // named calsatrapaper.
            if (!Common.AddBelrevelPaper(SelPrinter, PaperSizeW, PaperSizeH)) return;
            // Reads the printer's paper list again after the add, to check that the custom size
            // now exists.
            var Setepnt = new System.Drawing.Printing.PrinterSettings();
            Setepnt.PrinterName = SelPrinter;
            foreach (System.Drawing.Printing.PaperSize pSize in Setepnt.PaperSizes)
            {
                if (pSize.PaperName.ToLower() == "calsatrapaper")
                {
                    // Appends the display name after the six-character separator, not the
                    // printer's own paper name; for example A0 adds the text A0宽(841)通用.
                    PaperLst = PaperLst + "#13#10" + BelrevelPName;
                    break;
                }
            }
        }


        /// <summary>
        /// Handles only WM_COPYDATA whose WParam equals Common.ProHandle; every other message goes
        /// to the base window procedure.
        /// </summary>
        protected override void DefWndProc(ref Message MyMsg)
        {
            if (MyMsg.WParam == Common.ProHandle &&
                MyMsg.Msg == (int)Common.WinMsg.WM_COPYDATA)
            {
                var DstrData = new COPYDATASTRUCTW();
                // dwData holds the command code and lpData the string argument of the request.
                DstrData = (COPYDATASTRUCTW)MyMsg.GetLParam(DstrData.GetType());
                switch (((IntPtr)DstrData.dwData).ToInt32())
                {
                    //输出图框
                    case 121012:
                        // Resets the mode so Belrevel_OutPrint reads the print settings again for
                        // this file.
                        Common.FileSortMode = 0;
                        FileName = DstrData.lpData;
                        // The drawing work is deferred to the timer tick and runs after this
                        // handler returns.
                        outPrintTimer.Enabled = true;
                        break;
                    //中断打印
                    case 122012:
                        // Only raises the shared cancel flag; no code in this class reads it.
                        Common.PrintCancle = true;
                        break;
                    //按文件批量打印
                    case 123012:
                        // Runs the whole batch synchronously inside this handler, then resets the
                        // mode and empties the collected frames for the next batch.
                        FileSortPrint();
                        Common.FileSortMode = 0;
                        Common.AllFileTkLst.Clear();
                        break;
                    //结束进程
                    case 125012:
                        // Makes each document active and closes it without saving, pausing 200 ms
                        // each, then quits AutoCAD.
                        foreach (Autodesk.AutoCAD.ApplicationServices.Document DocCur in acadApp.DocumentManager)
                        {
                            if (!DocCur.IsActive) acadApp.DocumentManager.MdiActiveDocument = DocCur;
                            DocCur.CloseAndDiscard();
                            System.Threading.Thread.Sleep(200);                            
                        }
                        acadApp.Quit();
                        break;
                    //获取CAD打印图纸列表
                    case 127012:
                        str GetSelPrinter = DstrData.lpData;
                        str GetPaperLst = "";
                        // Creates a new document when none is open before the plot settings are
                        // used below.
                        if (acadApp.DocumentManager.Count == 0)
                        {
                            acadApp.DocumentManager.Add("");
                        }
                        foreach (string strPrinter in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                        {
                            // Only the installed printer whose name matches the request, ignoring
                            // case, is queried; if none matches, only AutoCAD's media names are
                            // listed.
                            if (strPrinter.ToLower() != GetSelPrinter.ToLower()) continue;
                            IntPtr hPrinter = Common.BelrevelOpenPrinter(GetSelPrinter);
                            int dwNeeded;
                            // The first call passes no buffer and only returns the size needed in
                            // dwNeeded; the second fills a buffer of that size.
                            WinAPI.GetPrinterDriver(hPrinter, 0, 1, IntPtr.Zero, 0, out dwNeeded);
                            IntPtr pDriverInfo1 = new IntPtr();
                            pDriverInfo1 = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(dwNeeded);
                            WinAPI.GetPrinterDriver(hPrinter, 0, 1, pDriverInfo1, dwNeeded, out dwNeeded);
                            var MyDInfo = new DRIVER_INFO_1();
                            MyDInfo = (DRIVER_INFO_1)System.Runtime.InteropServices.Marshal.PtrToStructure(pDriverInfo1, typeof(DRIVER_INFO_1));
                            System.Runtime.InteropServices.Marshal.FreeCoTaskMem(pDriverInfo1);
                            WinAPI.ClosePrinter(hPrinter);
                            str driverPath = MyDInfo.pName;

                            // For drivers whose name contains this text, the twelve A and B size
                            // names are listed without adding any paper.
                            if (driverPath.ToLower().Contains("pdffactory"))
                            {
                                GetPaperLst = GetPaperLst + "#13#10A0宽(841)通用";
                                GetPaperLst = GetPaperLst + "#13#10A1宽(594)通用";
                                GetPaperLst = GetPaperLst + "#13#10A2宽(420)通用";
                                GetPaperLst = GetPaperLst + "#13#10A3宽(297)通用";
                                GetPaperLst = GetPaperLst + "#13#10A4宽(210)通用";
                                GetPaperLst = GetPaperLst + "#13#10A5宽(148)通用";
                                GetPaperLst = GetPaperLst + "#13#10B0宽(1000)通用";
                                GetPaperLst = GetPaperLst + "#13#10B1宽(707)通用";
                                GetPaperLst = GetPaperLst + "#13#10B2宽(500)通用";
                                GetPaperLst = GetPaperLst + "#13#10B3宽(353)通用";
                                GetPaperLst = GetPaperLst + "#13#10B4宽(250)通用";
                                GetPaperLst = GetPaperLst + "#13#10B5宽(176)通用";
                            }
                            else
                            {
                                // Otherwise each size is added as custom paper, widths and heights
                                // in the same units, such as 841 by 1189 for A0, and listed only
                                // if the add succeeds.
                                AddPaper(ref GetPaperLst, GetSelPrinter, 841, 1189, "A0宽(841)通用");
                                AddPaper(ref GetPaperLst, GetSelPrinter, 594, 841, "A1宽(594)通用");
                                AddPaper(ref GetPaperLst, GetSelPrinter, 420, 594, "A2宽(420)通用");
                                AddPaper(ref GetPaperLst, GetSelPrinter, 297, 420, "A3宽(297)通用");
                                AddPaper(ref GetPaperLst, GetSelPrinter, 210, 297, "A4宽(210)通用");
                                AddPaper(ref GetPaperLst, GetSelPrinter, 148, 210, "A5宽(148)通用");
                                AddPaper(ref GetPaperLst, GetSelPrinter, 1000, 1414, "B0宽(1000)通用");
                                AddPaper(ref GetPaperLst, GetSelPrinter, 707, 1000, "B1宽(707)通用");
                                AddPaper(ref GetPaperLst, GetSelPrinter, 500, 707, "B2宽(500)通用");
                                AddPaper(ref GetPaperLst, GetSelPrinter, 353, 500, "B3宽(353)通用");
                                AddPaper(ref GetPaperLst, GetSelPrinter, 250, 353, "B4宽(250)通用");
                                AddPaper(ref GetPaperLst, GetSelPrinter, 176, 250, "B5宽(176)通用");
                            }
                            break;
                        }
                        var ps = Autodesk.AutoCAD.DatabaseServices.PlotSettingsValidator.Current;
                        var plotSetTmp = new Autodesk.AutoCAD.DatabaseServices.PlotSettings(true);
                        ps.SetPlotConfigurationName(plotSetTmp, GetSelPrinter, null);
                        ps.RefreshLists(plotSetTmp);

                        // Appends the local name of every AutoCAD media name for the chosen
                        // device, skipping names that are blank after trimming.
                        foreach (str mediaGetPaperLst in ps.GetCanonicalMediaNameList(plotSetTmp))
                        {
                            str localMediaGetPaperLst = ps.GetLocaleMediaName(plotSetTmp, mediaGetPaperLst);
                            if (localMediaGetPaperLst.Trim() != "")   GetPaperLst = GetPaperLst + "#13#10" + localMediaGetPaperLst;
                        }                            
                        plotSetTmp.Dispose();
                        // Removes the leading six-character separator; for example
                        // #13#10A4宽(210)通用 becomes A4宽(210)通用, and an empty list stays empty.
                        if (GetPaperLst.Length >= 6) GetPaperLst = GetPaperLst.Substring(6);
                        Common.SendMsgToBelrevel((IntPtr)127112, GetPaperLst);
                        break;
                    //获取CAD打印配置文件
                    case 128012:
                        str PltList = "";
                        str CTBList = "";
                        if (acadApp.DocumentManager.Count == 0)
                        {
                            acadApp.DocumentManager.Add("");
                        }
                        var AcPltVa = Autodesk.AutoCAD.DatabaseServices.PlotSettingsValidator.Current;
                        foreach (str AcPltName in AcPltVa.GetPlotDeviceList())
                        {
                            PltList = PltList + "#13#10" + AcPltName;
                        }
                        foreach (str AcCTBName in AcPltVa.GetPlotStyleSheetList())
                        {
                            // Only style sheets whose last four characters are .ctb, ignoring
                            // case, are listed.
                            if (AcCTBName.Substring(AcCTBName.Length - 4).ToLower() == ".ctb") CTBList = CTBList + "#13#10" + AcCTBName;
                        }
                        //截除开头的分隔符
                        if (PltList.Length >= 6) PltList = PltList.Substring(6);
                        if (CTBList.Length >= 6) CTBList = CTBList.Substring(6);
                        // Devices and style sheets are sent as two separate replies with two
                        // different codes.
                        Common.SendMsgToBelrevel((IntPtr)128112, PltList);
                        Common.SendMsgToBelrevel((IntPtr)128212, CTBList);
                        break;
                    //打开图纸文件，显示图框  
                    case 129012:
                        // Shows the AutoCAD main window while OpenTkFile runs and hides it again
                        // after the result is sent.
                        Autodesk.AutoCAD.ApplicationServices.Application.MainWindow.Visible = true;
                        Common.SendMsgToBelrevel((IntPtr)129112, Common.OpenTkFile(DstrData.lpData));
                        Autodesk.AutoCAD.ApplicationServices.Application.MainWindow.Visible = false;
                        break;                    
                }
            }
            else base.DefWndProc(ref MyMsg);
        }        
        /// <summary>
        /// Fires on the UI thread 50 ms after a 121012 request enables the timer, the interval set
        /// in the designer.
        /// </summary>
        private void outPrintTimer_Tick(object sender, EventArgs e)
        {
            // The timer is switched off first, so each request runs Belrevel_OutPrint only once.
            outPrintTimer.Enabled = false;
            Belrevel_OutPrint();
        }
    }
}
