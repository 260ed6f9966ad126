/*
 * Runs a hidden, borderless form that takes numbered WM_COPYDATA commands from a companion window
 * and drives batch plotting in AutoCAD. DefWndProc reads the command number from each message.
 * Depending on the number, it updates the shared SessionState, replies at once with printer, paper
 * or plot-style lists, or arms a 500 ms timer so that long work runs after the sender's call has
 * returned. The output timer runs Belrevel_OutPrint on the file named in the message, which
 * collects sheet outlines and either plots them or queues them in AllFileTkList. A later sort
 * command orders that queue and starts the publish timer. The publish timer prints one queued
 * entry per tick, changing and closing drawings when the file changes, and re-arms itself until
 * the queue is empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Printing;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;

using AppState;
using CadInterop;

namespace CalsaTra
{
    /// <summary>
    /// Serves only as a window-message target and as the owner of the two deferral timers; it has
    /// no controls.
    /// </summary>
    public class SWndProc : System.Windows.Forms.Form
    {
		#region Created by Visual Studio
        public SWndProc()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Both timers are registered in components, so disposing components also releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both timers start disabled, and each is switched on only by a command handled in
        /// DefWndProc or by its own tick. The 500 ms interval is the gap between a command's
        /// arrival and the start of its work.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            tmrOutPrint = new System.Windows.Forms.Timer(this.components);
            tmrPublish = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            tmrOutPrint.Interval = 500;
            tmrOutPrint.Tick += new System.EventHandler(OutPrintTimer_Tick);
            tmrPublish.Interval = 500;
            tmrPublish.Tick += new System.EventHandler(PublishTimer_Tick);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(638, 300);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SWndProc";
            this.Text = "SWndProc";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Enabled by command 121012 and switched off again at the start of its own tick, so each
        /// 121012 gives one output run.
        /// </summary>
        private System.Windows.Forms.Timer tmrOutPrint;
        /// <summary>
        /// Enabled by command 123012 and re-enabled by its own tick while queued entries remain or
        /// after a drawing failed to open.
        /// </summary>
        private System.Windows.Forms.Timer tmrPublish;
        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// SendMessageTimeoutがフリーズするので応答を返してから
        /// </summary>
        static string pendingFileName;
        /// <summary>
        /// pendingFileName holds the path from the latest 121012 message and is read only when the
        /// output timer fires.
        /// </summary>
        static string OutPrintPending() { return Belrevel_OutPrint(pendingFileName); }

        /// <summary>
        /// Gets a drawing, either by opening FileName or by using the active one when
        /// PlotOpenDrawings is set, and locks it. It then collects sheet outlines with the
        /// BatchSpace filter, adds their count to TotalPageCount, and plots them or queues them.
        /// Finally it closes any drawing it opened itself. The result is the plot call's string,
        /// the default when no outline is found, a missing-file message, or ContinuedCERROR when
        /// cancelled or when opening fails.
        /// </summary>
        public static string Belrevel_OutPrint(string FileName)
        {
            // The section name is lowercased first, so "Pro" and "PRO" also send the 122112
            // "Sys_Execute" notice before any work.
            if (SessionState.SettingsSection.ToLower() == "pro")
            {
                AcadNativeMethods.SendCopyData((IntPtr)122112, "Sys_Execute");
            }

            // CancelRequested is set by command 122012 and cleared only by 100002. While it is set, every
            // request returns Main.ContinuedCERROR without opening a drawing.
            if (SessionState.CancelRequested) return Main.ContinuedCERROR;

            ////
            Autodesk.AutoCAD.ApplicationServices.Document doc = null;
            // Only in this branch is FileName checked and opened, read-only; otherwise the path is
            // ignored and whatever drawing is active is plotted.
            if (SessionState.PlotOpenDrawings == false)
            {
                if (System.IO.File.Exists(FileName) == false)
                {
                    return "ページファイルがありません。";
                }

                try
                {
                    doc = Autodesk.AutoCAD.ApplicationServices.DocumentCollectionExtension.Open(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager, FileName, true);
                    // The opened drawing is made active because later steps work on the active
                    // document.
                    if (doc.IsActive == false) Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument = doc;
                }
                catch
                {
                    return Main.ContinuedCERROR;
                }
            }
            else
            {
                doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            }

            // The request arrives from a timer rather than from an AutoCAD command, so the
            // document is locked for the collection and plotting. The lock is released before the
            // drawing is closed.
            DocumentLock docLock = doc.LockDocument();

            ////
            if (SessionState.FileSortMode == 0)
            {
                // Because 121012 sets FileSortMode to 0 before every request, this block picks the
                // mode for each file. FileSort with OutputMode 1 gives mode 2, which queues
                // entries; any other combination gives mode 1, which outputs directly. The "pro"
                // section also reloads its settings at this point.
                if (SessionState.SettingsSection.ToLower() == "pro")
                {
                    AcadNativeMethods.LoadSettings();
                }

                //PdfMode
                if (SessionState.FileSort && SessionState.OutputMode == 1) SessionState.FileSortMode = 2;
                else SessionState.FileSortMode = 1;
            }

            List<TkStruct> trpItem;

            TypedValue[] filList;
            // The filter uses DXF group 67. BatchSpace 1 selects everything, 2 selects model-space
            // entities only, and any other value selects paper-space entities only.
            if (SessionState.BatchSpace == 1)
                filList = new TypedValue[0];
            else if (SessionState.BatchSpace == 2)
                filList = new TypedValue[] { new TypedValue((int)DxfCode.ViewportVisibility, 0) };
            else
                filList = new TypedValue[] { new TypedValue((int)DxfCode.ViewportVisibility, 1) };

            // Both corner points are the origin (new Point3d()), and the result is the list of
            // outline entries that the filter selects.
            trpItem = AcadNativeMethods.CollectSheetOutlines(true, new Autodesk.AutoCAD.Geometry.Point3d(), new Autodesk.AutoCAD.Geometry.Point3d(), filList);

            // The count builds up across files until command 100002 sets it back to 0; for
            // example, files with 3 and 2 outlines give 5. The publish progress message is based
            // on this total.
            SessionState.TotalPageCount += trpItem.Count;

            // Default reply, returned unchanged when no outlines are found.
            string stPrint = "され";
            if (trpItem.Count > 0)
            {
                // In mode 1, OutputMode 0 uses PlotInOrder and any other output mode uses
                // PlotOrQueueInOrder.
                if (SessionState.FileSortMode == 1)
                {
                    if (SessionState.OutputMode == 0)
                        stPrint = AcadNativeMethods.PlotInOrder(trpItem);
                    else
                        stPrint = AcadNativeMethods.PlotOrQueueInOrder(trpItem);
                }
                else if (SessionState.FileSortMode == 2)
                {
                    stPrint = AcadNativeMethods.PlotOrQueueInOrder(trpItem);

                    // In mode 2 the entries gathered for this file are tagged with its path and
                    // document and queued in AllFileTkList, where the publish timer prints them one at
                    // a time. FileTkList is cleared so the next file does not queue them again.
                    for (int i = 0; i <= SessionState.FileTkList.Count - 1; i++)
                    {
                        // The entry is changed before it is added, so the queued copy carries the
                        // path and document whether TkStruct is a class or a struct.
                        var tkItem = SessionState.FileTkList[i];
                        tkItem.FileName = FileName;
                        tkItem.Doc = doc;
                        SessionState.AllFileTkList.Add(tkItem);
                    }
                    SessionState.FileTkList.Clear();
                }
            }

            // Released before the working database is switched and the drawing is closed.
            docLock.Dispose();
            //-------------
            //'*** 20140812 Doc非アクティブのバッチ出力でDimAssocが出来ないのでアクティブに
            if (SessionState.PlotOpenDrawings == false)
            {
                // Only a drawing that this method opened is closed here; with PlotOpenDrawings
                // set, the active drawing is left open.
                Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase = doc.Database; //AddDimensionでエラーになるのを回避
                try
                {
                    // The modified state is cleared before the document window is asked to close.
                    Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database; AcadNativeMethods.SetDatabaseModified(ref db, 0); //3.2.6 変数へ入れて、参照渡しに

                    // WM_CLOSE is posted to the document window rather than sent, so the close
                    // request is queued instead of being handled inside this call.
                    NativeApi.ControlFlags.PostMessage(doc.Window.Handle, Win32Const.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                }
                catch
                {
                    // If clearing the flag or posting the close throws, the drawing is closed with
                    // its changes discarded.
                    Autodesk.AutoCAD.ApplicationServices.DocumentExtension.CloseAndDiscard(doc);
                }
            }
            return stPrint;
        }

        /// <summary>
        /// Message
        /// </summary>
        protected override void DefWndProc(ref System.Windows.Forms.Message m)
        {
            // For WM_COPYDATA, wParam holds the sending window's handle, so only copies from the
            // companion window are handled. Every other message goes to the base class.
            if (m.WParam == SessionState.CompanionWindowHandle && m.Msg == Win32Const.WM_COPYDATA)
            {
                //コピーデータ構造体からデータを取り出す
                COPYDATASTRUCTW cds = (COPYDATASTRUCTW)m.GetLParam(typeof(COPYDATASTRUCTW));

                // dwData carries the command number and lpData its string argument; numbers with
                // no case below are ignored and get no reply.
                int nIndex = cds.dwData.ToInt32();
                switch (nIndex) //コマンドラインのインデックス(AcadWindowのdwDataの中身)
                {
                    // Starts a new batch: clears the publish queue and both frame caches, and
                    // resets the page total and the cancel flag.
                    case 100002:
                        SessionState.AllFileTkList.Clear();
                        SessionState.XrefFrameCache.Clear();
                        SessionState.BlockFrameCache.Clear();
                        SessionState.TotalPageCount = 0;
                        SessionState.CancelRequested = false;
                        break;
                    // Stores the path and defers the work; the tick later sends the page total as
                    // 200001 and then the result as 121112.
                    case 121012:
                        SessionState.FileSortMode = 0;
                        pendingFileName = cds.lpData;
                        tmrOutPrint.Enabled = true;
                        break;

                    // Only sets the flag; Belrevel_OutPrint checks it on entry and
                    // PublishTimer_Tick checks it on each tick.
                    case 122012:
                        SessionState.CancelRequested = true;
                        break;

                    // Acts only under the same FileSort and OutputMode 1 condition that puts files
                    // into mode 2; otherwise it does nothing and sends no reply.
                    case 123012:
                        if (SessionState.FileSort && SessionState.OutputMode == 1)
                        {
                            //指定用紙ページは出力しない
                            string skipPage = SessionState.TkSetIni.ReadString(SessionState.TkSetName, StringTable.Get(2056), "0000");
                            // The four characters of the setting are read from the last to the
                            // first, and each one picks a sort of the queue. The sort chosen by
                            // the first character therefore runs last. With the default "0000",
                            // SortBySetOneKey runs four times; '4' and any unlisted character add
                            // no sort.
                            for (int i = 3; i >= 0; i--)
                            {
                                switch (skipPage[i])
                                {
                                    case '0': AcadNativeMethods.SortBySetOneKey(ref SessionState.AllFileTkList); break;
                                    case '1': AcadNativeMethods.SortBySetTwoKey(ref SessionState.AllFileTkList); break;
                                    case '2': AcadNativeMethods.SortBySetThreeKey(ref SessionState.AllFileTkList); break;
                                    case '3': AcadNativeMethods.SortBySetFourKey(ref SessionState.AllFileTkList); break;
                                    case '4': break;
                                }
                            }
                            // Starts printing the sorted queue one entry per tick.
                            tmrPublish.Enabled = true;
                        }
                        break;

                    // Shutdown: print system variables are restored, and every open drawing is
                    // activated and has its modified state cleared. AutoCAD is then quit.
                    case 125012:
                        Main.ResPrintSysVar(); //パブがあると←で再開するのでEXCEL終了で初期化
                        foreach (Autodesk.AutoCAD.ApplicationServices.Document doc in Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager)
                        {
                            if (doc.IsActive == false)
                                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument = doc;

                            Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase = doc.Database; //AddDimensionでエラーになるのを回避
                            try
                            {
                                Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database; AcadNativeMethods.SetDatabaseModified(ref db, 0); //3.2.6 変数へ入れて、参照渡しに
                            }
                            catch
                            {
                                Autodesk.AutoCAD.ApplicationServices.DocumentExtension.CloseAndDiscard(doc);
                            }
                            // Pauses 200 ms between drawings.
                            System.Threading.Thread.Sleep(200);
                        }

                        //AutoCAD終了
                        Autodesk.AutoCAD.ApplicationServices.Core.Application.Quit();
                        break;

                    // lpData is a printer name; the reply 127112 is a '|'-separated list of paper
                    // names for it.
                    case 127012:
                        string printerName = cds.lpData;
                        string paperList = "";
                        // A blank drawing is added when none is open, because the layout lookup
                        // below needs an active document and a working database.
                        if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.Count == 0) Autodesk.AutoCAD.ApplicationServices.DocumentCollectionExtension.Add(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager, "");

                        object[] args = new object[1]; args[0] = printerName;
                        // Pav_PrinterType decides the fixed sizes. Kind 1 gets all twelve listed
                        // sizes, kinds 2 and 3 get each size only if AddCustomPaper accepts it,
                        // and any other kind gets none.
                        int printerKind = AcadNativeMethods.InvokeBelrevelData(new System.Text.StringBuilder("Pav_PrinterType"), ref args, args.Length).ToInt32();
                        if (printerKind == 1)
                        {
                            paperList += "|841x1189";
                            paperList += "|594x841";
                            paperList += "|420x594";
                            paperList += "|297x420";
                            paperList += "|210x297";
                            paperList += "|148x210";
                            paperList += "|1000x1414";
                            paperList += "|707x1000";
                            paperList += "|500x707";
                            paperList += "|353x500";
                            paperList += "|250x353";
                            paperList += "|176x250";
                        }
                        else if (printerKind == 2 || printerKind == 3)
                        {
                            AddCustomPaper(ref paperList, printerName, 841, 1189, "841x1189");
                            AddCustomPaper(ref paperList, printerName, 594, 841, "594x841");
                            AddCustomPaper(ref paperList, printerName, 420, 594, "420x594");
                            AddCustomPaper(ref paperList, printerName, 297, 420, "297x420");
                            AddCustomPaper(ref paperList, printerName, 210, 297, "210x297");
                            AddCustomPaper(ref paperList, printerName, 148, 210, "148x210");
                            AddCustomPaper(ref paperList, printerName, 1000, 1414, "1000x1414");
                            AddCustomPaper(ref paperList, printerName, 707, 1000, "707x1000");
                            AddCustomPaper(ref paperList, printerName, 500, 707, "500x707");
                            AddCustomPaper(ref paperList, printerName, 353, 500, "353x500");
                            AddCustomPaper(ref paperList, printerName, 250, 353, "250x353");
                            AddCustomPaper(ref paperList, printerName, 176, 250, "176x250");
                        }

                        // The current layout is read in a transaction and copied into new
                        // PlotSettings. The printer is then assigned and the lists refreshed, so
                        // the media names that follow belong to that printer. Each non-blank
                        // localized name is appended.
                        Transaction tr = Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
                        DBDictionary layoutDict = (DBDictionary)tr.GetObject(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.LayoutDictionaryId, OpenMode.ForRead);
                        Layout layout = (Layout)tr.GetObject(layoutDict[LayoutManager.Current.CurrentLayout], OpenMode.ForRead);
                        PlotSettingsValidator validator = PlotSettingsValidator.Current;
                        PlotSettings plotSettings = new PlotSettings(layout.ModelType);
                        try
                        {
                            plotSettings.CopyFrom(layout);
                            validator.SetPlotConfigurationName(plotSettings, printerName, null);
                            validator.RefreshLists(plotSettings);
                            foreach (string mediaName in validator.GetCanonicalMediaNameList(plotSettings))
                            {
                                string localeName = validator.GetLocaleMediaName(plotSettings, mediaName);
                                if (localeName.Trim() != "")
                                {
                                    paperList = paperList + "|" + localeName;
                                }
                            }
                        }
                        finally
                        {
                            // The finally block disposes the settings, the validator and the
                            // transaction even if the printer name is rejected.
                            plotSettings.Dispose();
                            validator.Dispose();
                            tr.Dispose();
                        }
                        // The leading separator is removed; for example, a kind 1 printer with one
                        // medium "A4" gives "841x1189|...|176x250|A4". With nothing found, an
                        // empty string is sent.
                        paperList = paperList.TrimStart('|');
                        AcadNativeMethods.SendCopyData((IntPtr)127112, paperList);
                        break;

                    // Sends two lists: every plot device as 128112, and the .ctb style sheets as
                    // 128212.
                    case 128012:
                        string stPlotDevices = ""; string stStyleSheet = "";
                        if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.Count == 0) Autodesk.AutoCAD.ApplicationServices.DocumentCollectionExtension.Add(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager, "");

                        //--------------
                        PlotSettingsValidator PSV = PlotSettingsValidator.Current;
                        foreach (string sPDev in PSV.GetPlotDeviceList())
                        {
                            stPlotDevices = stPlotDevices + "|" + sPDev;
                        }
                        foreach (string sSt in PSV.GetPlotStyleSheetList())
                        {
                            // The last four characters are compared after lowercasing, so
                            // "Mono.CTB" is kept and ".stb" sheets are dropped.
                            int extStart = sSt.Length - 4;
                            if (sSt.Substring(extStart).ToLower() == ".ctb")
                            {
                                stStyleSheet = stStyleSheet + "|" + sSt;
                            }
                        }
                        //..-----------
                        PSV.Dispose();
                        stPlotDevices = stPlotDevices.TrimStart('|');

                        stStyleSheet = stStyleSheet.TrimStart('|');
                        AcadNativeMethods.SendCopyData((IntPtr)128112, stPlotDevices);
                        AcadNativeMethods.SendCopyData((IntPtr)128212, stStyleSheet);
                        break;

                    case 129012:
                        // The main AutoCAD window is shown so the dialog has a visible owner.
                        Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Visible = true;

                        // The companion window is enabled only while the dialog is shown. The
                        // 129112 reply is sent after ShowTkSetDialog returns.
                        NativeApi.ControlFlags.EnableWindow(SessionState.CadWindowHandle, true);
                        // lpData goes to the dialog, and whatever string the dialog returns is the
                        // reply.
                        AcadNativeMethods.SendCopyData((IntPtr)129112, AcadNativeMethods.ShowTkSetDialog(cds.lpData));
                        NativeApi.ControlFlags.EnableWindow(SessionState.CadWindowHandle, false);
                        break;
                }
            }
            else
            {
                base.DefWndProc(ref m);
            }
        }

        /// <summary>
        /// Appends stName to paperList only when Pav_isPaper reports that the printer supports
        /// width x height and the printer's Windows paper list contains an entry named "custom
        /// size", matched without regard to case. If either check fails, the list is unchanged.
        /// </summary>
        private void AddCustomPaper(ref string paperList, string sBuffer, int width, int height, string stName)
        {
            //sBufferはプリンタ名　stName参考。他のプリンタに行けばA2が無いなどあり
            object[] arg = new object[3]; arg[0] = sBuffer; arg[1] = width; arg[2] = height;
            if (AcadNativeMethods.InvokeBelrevelData(new System.Text.StringBuilder("Pav_isPaper"), ref arg, arg.Length).ToInt32() == 1) //用紙が使えるなら
            {
                PrinterSettings tmpObj = new PrinterSettings();
                tmpObj.PrinterName = sBuffer;
                foreach (PaperSize crt in tmpObj.PaperSizes)
                {
                    if (crt.PaperName.ToLower() == "custom size")
                    {
                        paperList = paperList + "|" + stName;
                        break; //プリンターは見つかってるので一致するプリンターは１つ
                    }
                }
            }
        }

        /// <summary>
        /// Switching the timer off first makes each 121012 produce one call; the page total is sent
        /// before the result.
        /// </summary>
        private void OutPrintTimer_Tick(object sender, System.EventArgs e)
        {
            tmrOutPrint.Enabled = false;

            string stRet = OutPrintPending();

            AcadNativeMethods.SendCopyData((IntPtr)200001, SessionState.TotalPageCount.ToString());
            AcadNativeMethods.SendCopyData((IntPtr)121112, stRet);
        }
        #region タイマー in SendMessage response undone
        /// <summary>
        /// Each tick sends "Sys_Execute" as 122112 and then either ends the batch on cancel or
        /// prints the head of AllFileTkList. Cancelling sends the end message without clearing the
        /// queue; 100002 clears it.
        /// </summary>
        private void PublishTimer_Tick(object sender, System.EventArgs e)
        {
            tmrPublish.Enabled = false;

            AcadNativeMethods.SendCopyData((IntPtr)122112, "Sys_Execute");

            if (SessionState.CancelRequested)
            {
                AcadNativeMethods.SendCopyData((IntPtr)123112, Main.BatchEndMessage);
            }
            else
            {
                //いくつか残っていたら
                if (SessionState.AllFileTkList.Count > 0)
                {
                    // The head entry is read but not removed until it has been plotted.
                    TkStruct tkItem = SessionState.AllFileTkList[0];


                    Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                    // Paths are compared case-insensitively, so a drawing that is already open is
                    // reused. With no drawing open at all, the entry's drawing is opened.
                    if (doc == null || tkItem.FileName.ToLower() != doc.Name.ToLower())
                    {
                        try
                        {
                            doc = Autodesk.AutoCAD.ApplicationServices.DocumentCollectionExtension.Open(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager, tkItem.FileName, true);
                            if (doc.IsActive == false)
                                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument = doc;
                        }
                        catch
                        {
                            // The entry stays at the head of the queue, so the same open is tried
                            // again on the next tick.
                            tmrPublish.Enabled = true;
                            return;
                        }
                    }

                    List<TkStruct> list = new System.Collections.Generic.List<TkStruct>();
                    list.Add(tkItem);

                    // Progress counts from the queue size before removal. For example, with a
                    // total of 5 and 5 entries left the message shows 1 / 5, and with 2 left it
                    // shows 4 / 5.
                    AcadNativeMethods.SendCopyData((IntPtr)200002, "メッセージ、"
                       + (SessionState.TotalPageCount - SessionState.AllFileTkList.Count + 1).ToString()
                       + " / " + SessionState.TotalPageCount + " 件目、ページのヒントを探しています。");

                    //1ページずつ
                    AcadNativeMethods.PlotSelection(list, false);

                    // Removed only after PlotSelection returns.
                    SessionState.AllFileTkList.RemoveAt(0);

                    //残り件数、変更あり
                    if (SessionState.AllFileTkList.Count > 0)
                    {
                        // The drawing is closed only when the next entry belongs to another file,
                        // so consecutive entries from the same file reuse the open drawing.
                        if (SessionState.AllFileTkList[0].FileName.ToLower() != doc.Name.ToLower())
                        {
                            Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase = doc.Database; //AddDimensionでエラーになるのを回避
                            try
                            {
                                Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database; AcadNativeMethods.SetDatabaseModified(ref db, 0); //3.2.6 変数へ入れて、参照渡しに

                                NativeApi.ControlFlags.PostMessage(doc.Window.Handle, Win32Const.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                            }
                            catch
                            {
                                Autodesk.AutoCAD.ApplicationServices.DocumentExtension.CloseAndDiscard(doc);
                            }
                        }
                        // Re-armed to print the next entry after another 500 ms.
                        tmrPublish.Enabled = true;
                    }
                    else
                    {
                        // After the last entry, the current drawing is closed in the same way as
                        // when the file changes.
                        Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.WorkingDatabase = doc.Database; //AddDimensionでエラーになるのを回避
                        try
                        {
                            Autodesk.AutoCAD.DatabaseServices.Database db = doc.Database; AcadNativeMethods.SetDatabaseModified(ref db, 0); //3.2.6 変数へ入れて、参照渡しに

                            NativeApi.ControlFlags.PostMessage(doc.Window.Handle, Win32Const.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                        }
                        catch
                        {
                            Autodesk.AutoCAD.ApplicationServices.DocumentExtension.CloseAndDiscard(doc);
                        }

                        // After the last page, the batch file list and FileSortMode are reset
                        // before the end message is sent.
                        SessionState.BatchFiles.Clear();

                        //全て完了
                        SessionState.FileSortMode = 0;
                        AcadNativeMethods.SendCopyData((IntPtr)123112, Main.BatchEndMessage);
                    }
                }
            }
        }
        #endregion

    }
}
