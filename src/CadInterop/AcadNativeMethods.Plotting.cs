/*
 * Plots a list of frames from the active AutoCAD drawing through a publish engine, each frame as a
 * window plot aligned with the frame's direction. PlotSelection sets a UCS and a view twist from
 * each frame's PP1-to-PP2 direction, builds override PlotSettings from the frame's layout, and
 * feeds pages to the engine in passes and copies. ConvertToUcsPoint shifts the plot window corners
 * by the current UCS origin. SessionState supplies the device, paper, margin and copy settings,
 * and also receives updates to PaperLongSide and PrintedCount. BeforePlot/AfterPlot and several
 * paired InvokeBelrevelData calls (true first, false at the end) bracket the whole run.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.PlottingServices;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AppState;
using CalsaTra;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using TextBox = System.Windows.Forms.TextBox;


namespace CadInterop
{
    internal partial class AcadNativeMethods
    {
        /// <summary>
        /// Returns a status string. With an empty SelTkLst no page is plotted, the engine is never
        /// begun, and the success text reports a count of 0.
        /// </summary>
        public static string PlotSelection(List<TkStruct> SelTkLst, bool showProgress)
        {
            // plotIndex counts pages across all passes and copies and starts at 1, so plotIndex ==
            // 1 marks the first page and plotIndex > 1 means the engine was begun.
            int plotIndex = 1, passCount = 1, copiesPerSheet = SessionState.CopyCount;
            // This inverts the stored CollateCopies itself, so it flips again on every call made with
            // this project name.
            if (SessionState.SettingsSection.ToLower() == StringTable.Get(2092)){
               SessionState.CollateCopies = !SessionState.CollateCopies;
            }
            // With CopyCount 3 and collation on, there are 3 passes that each plot every frame
            // once (A B C A B C). With collation off, one pass plots each frame 3 times (A A A B B
            // B).
            if (SessionState.CollateCopies)
            {
               passCount = SessionState.CopyCount;
               copiesPerSheet = 1;
            }	
            BeforePlot();
            PrintProgress progressForm = null;
            bool progressShown = false;

            object[] args = new object[] { true };
            InvokeBelrevelData(new StringBuilder(StringTable.Get(15866)), ref args, args.Length);
            // The PrintDocument is used only to read the printer's default orientation and is
            // disposed at once.
            System.Drawing.Printing.PrintDocument printDocument = new System.Drawing.Printing.PrintDocument();
            printDocument.PrinterSettings.PrinterName = SessionState.PlotDeviceName;
            bool isLandscape = printDocument.PrinterSettings.DefaultPageSettings.Landscape;
            printDocument.Dispose();
            if (isLandscape)
            {
              args = new object[] { true, SessionState.HostVersion };
              InvokeBelrevelData(new StringBuilder(StringTable.Get(15894)), ref args, args.Length);
            }
            args = new object[] { SessionState.PlotDeviceName };
            // The integer result picks the printer mode. Mode 2 gets one call here and a matching
            // call with false after plotting.
            int printerMode = InvokeBelrevelData(new StringBuilder(StringTable.Get(2182)), ref args, args.Length).ToInt32();
            if (printerMode == 2)
            {
              args = new object[] { SessionState.ShowDimensions, 
                                    SessionState.UseColor, 
                                    SessionState.ShowHidden, 
                                    SessionState.ImageOutputFolder };
              InvokeBelrevelData(new StringBuilder(StringTable.Get(15930)), ref args, args.Length);
		    }
            Document doc = Application.DocumentManager.MdiActiveDocument;
            Database db = doc.Database;
            Editor ed = doc.Editor;

            // The transaction only reads the layout dictionary and layouts. It is never committed
            // and is disposed at the end.
            Transaction tr = db.TransactionManager.StartTransaction();

            bool paperChanged = false;
            int fileIndex = 1;

            bool splitFiles = false;
            // For more than one frame on this media, each frame's paper length is estimated as in
            // the per-frame branch below, but with the scale rounded to 4 places. If any frame
            // differs from the first, splitFiles is set, so the first file name also gets an index
            // suffix.
            if ((SessionState.MediaName.Contains(StringTable.Get(15966)) == true) && (SelTkLst.Count > 1))
            {
                double firstScale = Math.Round(SelTkLst[0].Width / (SessionState.PaperShortSide - SessionState.PaperMarginTop / 10 - SessionState.PaperMarginBottom / 10.0), 4);
                int firstCount = (int)Math.Round(SelTkLst[0].Height / firstScale + SessionState.WindowMarginLeft / 10.0 + SessionState.WindowMarginRight / 10.0);
                for (int k = 1; k < SelTkLst.Count; k++)
                {
                    double nextScale = Math.Round(SelTkLst[k].Width / (SessionState.PaperShortSide - SessionState.PaperMarginTop / 10 - SessionState.PaperMarginBottom / 10.0), 4);
                    int nextCount = (int)Math.Round(SelTkLst[k].Height / nextScale + SessionState.WindowMarginLeft / 10.0 + SessionState.WindowMarginRight / 10.0);
                    if (nextCount != firstCount)
                    {
                        splitFiles = true;
                        break;
                    }
                }
            }
            // One engine serves all pages until a paper change, which ends it and creates a new
            // one.
            PlotEngine engine = PlotFactory.CreatePublishEngine();
	        // CancelRequested is checked per pass, per frame and per copy. A break in an inner
	        // loop falls back to the outer loop, which then breaks on its own check.
	        for (int pass = 0; pass < passCount; pass++)
            {
                if (SessionState.SettingsSection.ToLower() == StringTable.Get(2092)){
                   SendCopyData(new IntPtr(122112), StringTable.Get(2114));
                }
                if (SessionState.CancelRequested == true)
                    break;
				for (int n = 0; n < SelTkLst.Count; n++)
                {
                    if (SessionState.SettingsSection.ToLower() == StringTable.Get(2092)){
                       SendCopyData(new IntPtr(122112), StringTable.Get(2114));
                    }
                    if (SessionState.CancelRequested == true)
                        break;

                    // The layout is assigned only when it differs from the current one.
                    if (LayoutManager.Current.CurrentLayout != SelTkLst[n].TkLayout)
                    {
                        LayoutManager.Current.CurrentLayout = SelTkLst[n].TkLayout;
                    }

                    // Both axes are turned about Z by the angle of the PP1-to-PP2 vector, and the
                    // UCS origin is placed at PP1. For PP1 (10,0) and PP2 (10,5) the angle is 90°,
                    // x becomes (0,1,0) and y becomes (-1,0,0).
                    Vector3d xAxis = new Vector3d(1, 0, 0).RotateBy((SelTkLst[n].PP2 - SelTkLst[n].PP1).Angle, new Vector3d(0, 0, 1));
                    Vector3d yAxis = new Vector3d(0, 1, 0).RotateBy((SelTkLst[n].PP2 - SelTkLst[n].PP1).Angle, new Vector3d(0, 0, 1));
                    Matrix3d ucs = Matrix3d.AlignCoordinateSystem(new Point3d(0, 0, 0), new Vector3d(1, 0, 0), new Vector3d(0, 1, 0), new Vector3d(0, 0, 1), new Point3d(SelTkLst[n].PP1.X, SelTkLst[n].PP1.Y, 0), xAxis, yAxis, new Vector3d(0, 0, 1));
                    ed.CurrentUserCoordinateSystem = ucs;

                    ViewTableRecord view = new ViewTableRecord();

                    // Hosts up to version 162 read and write the view through the native calls on
                    // the record's unmanaged pointer. Later hosts call Editor methods looked up by
                    // name, and the record built above is disposed and replaced by the one
                    // returned.
                    if (SessionState.HostVersion <= 162)
                    {
                       GetCurrentView(view.UnmanagedObject, IntPtr.Zero);
                    }
                    else
                    {
                       MethodInfo getViewMethod = ed.GetType().GetMethod(StringTable.Get(15072));
                       view.Dispose();
                       view = (ViewTableRecord)getViewMethod.Invoke(ed, null);
                    }
                    // The twist is the negative of the frame angle, so the view is turned back by
                    // the frame's direction. The target is reset to the origin.
                    view.ViewTwist = -(SelTkLst[n].PP2 - SelTkLst[n].PP1).Angle;
                    view.Target = new Point3d();
                    if (SessionState.HostVersion <= 162)
                    {
                       SetCurrentView(view.UnmanagedObject, IntPtr.Zero);
                    }
                    else
                    {
                       MethodInfo setViewMethod = ed.GetType().GetMethod(StringTable.Get(15104));
                       setViewMethod.Invoke(ed, new object[] { view });
                    }
                    view.Dispose();

                    // Width runs along the paper's short side, and Height (length) along the long
                    // side.
                    double width = SelTkLst[n].Width, length = SelTkLst[n].Height, plotScale = 0;
                    // With PaperLongSide zero or negative, the paper length is worked out for each frame
                    // and kept negated in PaperLongSide, so this branch is taken again on the next
                    // frame. Scale comes from width alone, rounded to 3 places: width 574 over a
                    // divisor of 287 gives 2. A length of 840 then needs 420 plus the two margins
                    // divided by 10, say 430, and PaperLongSide becomes -430.
                    if (SessionState.PaperLongSide <= 0)
                    {
                        plotScale = Math.Round(width / (SessionState.PaperShortSide - SessionState.PaperMarginTop / 10 - SessionState.PaperMarginBottom / 10.0), 3);
                        // The stored value is the negated previous length, so the sum is zero
                        // exactly when this frame needs the same paper length. Only a different
                        // length sets paperChanged and sends the new size, with the long side made
                        // positive again.
                        if ((SessionState.PaperLongSide + (int)Math.Round(length / plotScale + SessionState.WindowMarginLeft / 10.0 + SessionState.WindowMarginRight / 10.0)) != 0)
                        {
                            paperChanged = true;
                            SessionState.PaperLongSide = -(int)Math.Round(length / plotScale + SessionState.WindowMarginLeft / 10.0 + SessionState.WindowMarginRight / 10.0);
                            args = new object[] { SessionState.PlotDeviceName, SessionState.PaperShortSide, -SessionState.PaperLongSide, SessionState.HostVersion };
                            InvokeBelrevelData(new StringBuilder(StringTable.Get(15974)), ref args, args.Length);
                        }
                    }
                    else
                    {
                        // With a fixed paper length, the scale is the larger of the two axis
                        // ratios, so the frame fits both ways. Length 800 over a printable 400
                        // gives 2, width 300 over 200 gives 1.5, so the scale is 2.
                        plotScale = Math.Max((length / (SessionState.PaperLongSide - SessionState.PaperMarginLeft / 10.0 - SessionState.PaperMarginRight / 10.0)), (width / (SessionState.PaperShortSide - SessionState.PaperMarginTop / 10 - SessionState.PaperMarginBottom / 10.0)));
                    }

                    DBDictionary layoutDict = (DBDictionary)tr.GetObject(db.LayoutDictionaryId, OpenMode.ForRead);
                    // The layout is found by the current layout's name and opened for read, since
                    // it is only copied from.
                    Layout layout = (Layout)tr.GetObject(layoutDict[LayoutManager.Current.CurrentLayout], OpenMode.ForRead);

                    PlotSettings settings = new PlotSettings(layout.ModelType);
                    PlotSettingsValidator validator = PlotSettingsValidator.Current;

                    // RefreshLists runs after the device and canonical media are set, so that the
                    // style sheet list queried below belongs to this device.
                    settings.CopyFrom(layout);
                    settings.PlotPlotStyles = true;
                    validator.SetPlotConfigurationName(settings, SessionState.PlotDeviceName, SessionState.CanonicalMediaName);
                    validator.RefreshLists(settings);

                    if (SessionState.KeepLayoutStyleSheet == true)
                    {
                        // The layout's own style sheet is kept only when KeepLayoutStyleSheet is set and
                        // that sheet is still in the validator's list. In every other case,
                        // including an empty name, PlotStyleSheet is used.
                        if (settings.CurrentStyleSheet != "")
                        {
                            if (validator.GetPlotStyleSheetList().Contains(settings.CurrentStyleSheet) == false)
                            {
                                validator.SetCurrentStyleSheet(settings, SessionState.PlotStyleSheet);
                            }
                        }
                        else
                        {
                            validator.SetCurrentStyleSheet(settings, SessionState.PlotStyleSheet);
                        }
                    }
                    else
                    {
                        validator.SetCurrentStyleSheet(settings, SessionState.PlotStyleSheet);
                    }

                    validator.SetUseStandardScale(settings, false);
                    validator.SetPlotPaperUnits(settings, PlotPaperUnit.Millimeters);
                    // Printers whose default page is portrait get a 90° rotation, and landscape
                    // printers get none.
                    PlotRotation rotation = PlotRotation.Degrees090;
                    if (isLandscape)
                    {
                        rotation = PlotRotation.Degrees000;
                    }
                    // The window corners are in frame coordinates, from minus the left/bottom
                    // margins to length/width plus the right/top margins, each margin divided by
                    // 10 and multiplied by plotScale. The 1e-9 widens the window slightly. With
                    // scale 2 and WindowMarginLeft 50, the window starts 10 units left of the
                    // frame.
                    Point2d lowerLeft = ConvertToUcsPoint(new Point2d(-SessionState.WindowMarginLeft / 10 * plotScale - 0.000000001, -SessionState.WindowMarginBottom / 10 * plotScale - 0.000000001));
                    Point2d upperRight = ConvertToUcsPoint(new Point2d(length + SessionState.WindowMarginRight / 10 * plotScale + 0.000000001, width + SessionState.WindowMarginTop / 10 * plotScale + 0.000000001));
                    // plotScale is recomputed as the margin-padded window over the paper size,
                    // taking the larger ratio. When PaperLongSide holds a negative length, the
                    // first ratio is negative and the width ratio decides. For width 574, zero
                    // margins and PaperShortSide 297, that gives about 1.933.
                    plotScale = Math.Max((length + SessionState.WindowMarginLeft / 10 * plotScale + SessionState.WindowMarginRight / 10 * plotScale) / SessionState.PaperLongSide, (width + SessionState.WindowMarginBottom / 10 * plotScale + SessionState.WindowMarginTop / 10 * plotScale) / SessionState.PaperShortSide);
                    validator.SetPlotWindowArea(settings, new Extents2d(lowerLeft.X, lowerLeft.Y, upperRight.X, upperRight.Y));
                    validator.SetPlotType(settings, Autodesk.AutoCAD.DatabaseServices.PlotType.Window);
                    validator.SetPlotCentered(settings, true);
                    if (SessionState.FitToPaper)
                    {
                        // ScaleToFit ignores the plotScale worked out above.
                        validator.SetStdScaleType(settings, Autodesk.AutoCAD.DatabaseServices.StdScaleType.ScaleToFit);
                    }
                    else
                    {
                        // One paper millimetre equals plotScale times DrawingUnitScale drawing units.
                        validator.SetCustomPrintScale(settings, new CustomScale(1, plotScale * SessionState.DrawingUnitScale));
                    }
                    validator.SetPlotRotation(settings, rotation);

                    // The plot info points at the layout and carries the override settings. It is
                    // validated again before each copy, with media matching enabled.
                    PlotInfo plotInfo = new PlotInfo();
                    plotInfo.Layout = layout.ObjectId;
                    plotInfo.OverrideSettings = settings;
                    // The progress form is made once, on the first frame, and shown modeless on this
                    // thread, which updates and closes it; the DoEvents after each plot lets it work.
                    if ((showProgress == true) && (progressShown == false))
                    {
                        // The form is sized at 8 units per page, and each page calls PerformStep
                        // four times.
                        progressForm = new PrintProgress(SelTkLst.Count * copiesPerSheet * passCount * 8);
                        progressShown = true;
                        Application.ShowModelessDialog(progressForm);
                    }
					
					for (int copy = 1; copy <= copiesPerSheet; copy++)
                    {
                        if (SessionState.SettingsSection.ToLower() == StringTable.Get(2092)){
                           SendCopyData(new IntPtr(122112), StringTable.Get(2114));
                        }
                        if (SessionState.CancelRequested == true)
                            break;
                        PlotInfoValidator infoValidator = new PlotInfoValidator() { MediaMatchingPolicy = MatchingPolicy.MatchEnabled };
                        infoValidator.Validate(plotInfo);
                        if (showProgress == true)
                        {
                            // The total shown is frames × copiesPerSheet × passCount, which equals
                            // frames × CopyCount in both collation modes.
                            progressForm.labelStatus.Text = StringTable.Get(16018) + plotIndex + StringTable.Get(262) + (SelTkLst.Count * copiesPerSheet * passCount) + StringTable.Get(272);
                            progressForm.BringToFront();
                        }
                        else
                        {
                            SendCopyData(new IntPtr(131113), StringTable.Get(66) + plotIndex + StringTable.Get(16040) + (SelTkLst.Count * copiesPerSheet * passCount));
                        }
                        // The first page begins both the plot and the document. Because
                        // paperChanged is cleared here, a paper change on the first frame does not
                        // start a second file.
                        if (plotIndex == 1)
                        {
                            args = new object[] { true };
                            InvokeBelrevelData(new StringBuilder(StringTable.Get(16046)), ref args, args.Length);
                            paperChanged = false;

                            engine.BeginPlot(null, null);
                            string fileName = "";
                            if (splitFiles == true)
                            {
                                // The index suffix is added to the first file only when splitFiles
                                // is set. fileIndex then advances, so the next file gets the next
                                // number.
                                fileName = Path.GetFileNameWithoutExtension(doc.Name) + StringTable.Get(16072) + fileIndex.ToString(StringTable.Get(6860));
                            }
                            else
                            {
                                fileName = Path.GetFileNameWithoutExtension(doc.Name);
                            }
                            fileName += StringTable.Get(8276);
                            args = new object[] { fileName };
                            InvokeBelrevelData(new StringBuilder(StringTable.Get(16078)), ref args, args.Length);
                            fileIndex++;
                            // The engine is asked for a single copy, because copies are produced
                            // by the copy loop.
                            engine.BeginDocument(plotInfo, fileName, "", 1, false, "");
                        }
                        else if (paperChanged == true)
                        {
                            engine.EndDocument(null);
                            args = new object[] { StringTable.Get(16106) };
                            InvokeBelrevelData(new StringBuilder(StringTable.Get(16120)), ref args, args.Length);
                            engine.EndPlot(null);
                            engine.Dispose();
                            engine = PlotFactory.CreatePublishEngine();
                            paperChanged = false;
                            engine.BeginPlot(null, null);
                            string nextFileName = "";
                            nextFileName = Path.GetFileNameWithoutExtension(doc.Name) + StringTable.Get(16072) + fileIndex.ToString(StringTable.Get(6860));
                            nextFileName += StringTable.Get(8276);
                            args = new object[] { nextFileName };
                            InvokeBelrevelData(new StringBuilder(StringTable.Get(16078)), ref args, args.Length);
                            fileIndex++;
                            engine.BeginDocument(plotInfo, nextFileName, "", 1, false, "");
                        }

                        PlotPageInfo pageInfo = new PlotPageInfo();
                        // Each page goes through BeginPage, BeginGenerateGraphics,
                        // EndGenerateGraphics and EndPage in that order, with a progress step
                        // after each.
                        engine.BeginPage(pageInfo, plotInfo, false, null);
                        if (showProgress == true)
                        {
                            progressForm.progressBar.PerformStep();
                        }
                        engine.BeginGenerateGraphics(null);
                        if (showProgress == true)
                        {
                            progressForm.progressBar.PerformStep();
                        }
                        engine.EndGenerateGraphics(null);
                        if (showProgress == true)
                        {
                            progressForm.progressBar.PerformStep();
                        }
                        engine.EndPage(null);
                        if (showProgress == true)
                        {
                            progressForm.progressBar.PerformStep();
                        }

                        plotIndex++;
                        SessionState.PrintedCount++;
                        // DoEvents lets the modeless progress form repaint and lets pending input
                        // run between pages.
                        System.Windows.Forms.Application.DoEvents();
                        args = new object[] { (SessionState.SettingsSection.ToLower() == StringTable.Get(15282)) ? StringTable.Get(16140) : StringTable.Get(6584), SessionState.CompanionWindowHandle };
                        InvokeBelrevelData(new StringBuilder(StringTable.Get(16154)), ref args, args.Length);
                    }
                    // PlotSettingsValidator.Current is disposed here for each frame and fetched
                    // again on the next frame.
                    plotInfo.Dispose();
                    settings.Dispose();
                    validator.Dispose();
                }
            }
            // The document and plot are closed only if a first page began them.
            if (plotIndex > 1)
            {
                engine.EndDocument(null);
                args = new object[] { StringTable.Get(16176) };
                InvokeBelrevelData(new StringBuilder(StringTable.Get(16120)), ref args, args.Length);
                engine.EndPlot(null);
                args = new object[] { false };
                InvokeBelrevelData(new StringBuilder(StringTable.Get(16046)), ref args, args.Length);
            }
            // The progress form exists only when showProgress was true and at least one frame was
            // reached.
            if (progressForm != null)
            {
                progressForm.Close();
            }
            // The engine is disposed on every path, including runs with no pages or a
            // cancellation.
            engine.Dispose();
            tr.Dispose();
            // The closing calls undo the opening ones in reverse order: printer mode, landscape,
            // then the first call.
            AfterPlot();
            if (printerMode == 2)
            {
                args = new object[] { false };
                InvokeBelrevelData(new StringBuilder(StringTable.Get(6354)), ref args, args.Length);
            }
            if (isLandscape)
            {
              args = new object[] { false, SessionState.HostVersion };
              InvokeBelrevelData(new StringBuilder(StringTable.Get(15894)), ref args, args.Length);
            }
            args = new object[] { false };
            InvokeBelrevelData(new StringBuilder(StringTable.Get(15866)), ref args, args.Length);
            if (SessionState.CancelRequested == true)
            {
                return StringTable.Get(14338);
            }
            // The count is frames times CopyCount, which matches the plots actually made unless
            // CancelRequested stopped the loops early.
            return StringTable.Get(16190) + (SelTkLst.Count * SessionState.CopyCount).ToString() + StringTable.Get(272);
        }
        
        /// <summary>
        /// Casts the argument to PrintProgress and shows it modally, blocking until the form
        /// closes.
        /// </summary>
        static void ShowProgressDialog(object form)	
	    {
            Application.ShowModalDialog((PrintProgress)form);
        }

        /// <summary>
        /// Only a translation is applied. The world origin is mapped into UCS coordinates and
        /// subtracted from the point. With the UCS origin at (100,50) and no rotation, the world
        /// origin maps to (-100,-50), so (0,0) becomes (100,50). The point's axes are left as
        /// given.
        /// </summary>
        public static Point2d ConvertToUcsPoint(Point2d point)
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            Point3d origin = new Point3d(0, 0, 0);
            origin = origin.TransformBy(ed.CurrentUserCoordinateSystem.Inverse());
            return new Point2d(point.X - origin.X, point.Y - origin.Y);
        }
    }
}
