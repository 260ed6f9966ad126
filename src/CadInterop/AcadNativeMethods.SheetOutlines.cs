/*
 * Finds rectangular sheet outlines in the active drawing and turns them into sorted TkStruct
 * records with a fixed corner order. All work runs in one read transaction. Plot settings first
 * set the paper sides in SessionState. The enabled detectors then append four-corner TkStrSim
 * candidates to one shared list. Candidates that do not come from blocks are size-checked against
 * the paper pairs, overlapping candidates on the same tab order are thinned out pairwise, and the
 * survivors are reoriented and copied into the result. Block measurements are kept in two
 * SessionState caches keyed by xref path or block name, so later lookups reuse a verdict instead
 * of measuring the definition again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.EditorInput;
using AppState;
using CalsaTra;

using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Region = Autodesk.AutoCAD.DatabaseServices.Region;
namespace CadInterop
{
    internal partial class AcadNativeMethods
    {
      
        /// <summary>
        /// Finds sheet frames and returns them as TkStruct entries sorted with TabOrderComparer.
        /// blnC true searches the whole drawing, with customv appended to every selection filter.
        /// blnC false searches only the window p1–p2 on the current layout. Four detectors run in
        /// turn, each behind its own SessionState flag: title-block references, four-corner
        /// polylines, four-line regions and loose lines. Their candidates are then size-checked,
        /// overlaps are resolved and the corners are normalised. Side effects: sets
        /// SessionState.CanonicalMediaName, PaperShortSide and PaperLongSide; adds entries to the
        /// XrefFrameCache and BlockFrameCache; and changes the current view when a
        /// window is used.
        /// </summary>
        public static List<TkStruct> CollectSheetOutlines(bool blnC, Point3d p1, Point3d p2, TypedValue[] customv)
        {
            Document document = Application.DocumentManager.MdiActiveDocument;
            Editor editor = document.Editor;
            // One transaction serves all four detectors and the final overlap step. It is disposed
            // at the end without Commit, so it is aborted, and any change made through it does not
            // persist, including the polyline type conversions further down.
            Transaction trans = document.Database.TransactionManager.StartTransaction();
            DBDictionary LayoutDict = (DBDictionary)trans.GetObject(document.Database.LayoutDictionaryId, OpenMode.ForRead);
            Layout LayoutTemp = (Layout)trans.GetObject(LayoutDict[LayoutManager.Current.CurrentLayout], OpenMode.ForRead);
            PlotSettingsValidator PlotSetting = PlotSettingsValidator.Current;
            // The layout's plot settings are copied into a detached PlotSettings object, so
            // setting the device and media below changes only this copy and not the layout. The
            // device named by SessionState.PlotDeviceName is applied with no media. RefreshLists
            // must run after that, so that the canonical media list read next belongs to that
            // device.
            PlotSettings PrePlotSetting = new PlotSettings(LayoutTemp.ModelType);
            PrePlotSetting.CopyFrom(LayoutTemp);
            PlotSetting.SetPlotConfigurationName(PrePlotSetting, SessionState.PlotDeviceName, null);
            PlotSetting.RefreshLists(PrePlotSetting);
            // This looks for the canonical media name whose localised name equals
            // SessionState.MediaName, ignoring case, or equals "full bleed" when the name contains
            // "%%%". If nothing matches, CanonicalMediaName keeps its previous value.
            foreach (string str in PlotSetting.GetCanonicalMediaNameList(PrePlotSetting))
            {
                // GetLocaleMediaName turns each canonical id into the display name that is
                // compared with SessionState.MediaName. Both sides are lowercased, so "Sheet A"
                // and "sheet a" match.
                string strLMedia = PlotSetting.GetLocaleMediaName(PrePlotSetting, str);
                if (SessionState.MediaName.Contains("%%%"))
                {
                    if (strLMedia.ToLower() == "full bleed")
                    {
                        SessionState.CanonicalMediaName = str;
                        break;
                    }
                }
                else
                {
                    if (strLMedia.ToLower() == SessionState.MediaName.ToLower())
                    {
                        SessionState.CanonicalMediaName = str;
                        break;
                    }
                }
            }

            if (SessionState.MediaName.Contains("%%%"))
            {
                // A "%%%" name carries the short side in parentheses. For example, "x%%%(420)"
                // gives PaperShortSide 420, with PaperLongSide 0, which turns off every long-side check
                // below. A name without "(" throws IndexOutOfRangeException, and non-digits inside
                // it throw FormatException.
                SessionState.PaperShortSide = Convert.ToInt32(SessionState.MediaName.Split('(')[1].Split(')')[0]);
                SessionState.PaperLongSide = 0;
            }
            else
            {
                // The matched canonical name is applied to the copy and the lists are refreshed
                // again, so PlotPaperSize reports the size of that media. PlotPaperSize must be
                // read only after this refresh. If no media matched, the name already held in
                // SessionState is applied.
                PlotSetting.SetCanonicalMediaName(PrePlotSetting, SessionState.CanonicalMediaName);
                PlotSetting.RefreshLists(PrePlotSetting);
                // Sides are rounded to whole units, with PaperShortSide the short side and PaperLongSide the
                // long side. For example, a 297.0 × 210.0 paper gives 210 and 297.
                SessionState.PaperShortSide = Math.Min((int)Math.Round(PrePlotSetting.PlotPaperSize.X), (int)Math.Round(PrePlotSetting.PlotPaperSize.Y));
                SessionState.PaperLongSide = Math.Max((int)Math.Round(PrePlotSetting.PlotPaperSize.X), (int)Math.Round(PrePlotSetting.PlotPaperSize.Y));
            }
            // Both plot-setting objects are released here. Everything below uses only
            // PaperShortSide, PaperLongSide and the margin values in SessionState.
            PrePlotSetting.Dispose();
            PlotSetting.Dispose();            

            // upMargen holds short sides and dwMargeon the matching long sides at the same index.
            // Only the branch for SessionState.FrameSizeMode 2 ignores these lists, so the other modes
            // depend on the pairing.
            List<int> upMargen = new List<int>();
            List<int> dwMargeon = new List<int>();
            // FrameSizeMode selects the paper pairs. Mode 0 uses only the current paper, mode 1 a
            // fixed table plus the current paper, and mode 3 a single 0/0 pair. Mode 2 uses a
            // ratio test instead of the lists. Any other value leaves both lists empty, so the
            // size loops further down accept nothing.
            if (SessionState.FrameSizeMode == 0)
            {
                dwMargeon.Add(SessionState.PaperLongSide);
                upMargen.Add(SessionState.PaperShortSide);
            }
            else if (SessionState.FrameSizeMode == 1)
            {
                // These are twelve fixed short/long pairs, listed in the same order in both lists,
                // followed by the current paper's pair if it is not already one of them.
                upMargen.Add(841); upMargen.Add(594); upMargen.Add(420); upMargen.Add(297); upMargen.Add(210); upMargen.Add(148);
                upMargen.Add(1000); upMargen.Add(707); upMargen.Add(500); upMargen.Add(353); upMargen.Add(250); upMargen.Add(176);
                dwMargeon.Add(1189); dwMargeon.Add(841); dwMargeon.Add(594); dwMargeon.Add(420); dwMargeon.Add(297); dwMargeon.Add(210);
                dwMargeon.Add(1414); dwMargeon.Add(1000); dwMargeon.Add(707); dwMargeon.Add(500); dwMargeon.Add(353); dwMargeon.Add(250);

                // The current paper is appended only when no index already holds both the same
                // short side and the same long side. With a 210/297 paper, the pair at index 4
                // matches and the lists keep twelve entries. A 200/300 paper adds a thirteenth
                // pair at index 12 in both lists, which keeps them aligned.
                if (!Enumerable.Range(0, upMargen.Count).Any(i => upMargen[i] == SessionState.PaperShortSide && dwMargeon[i] == SessionState.PaperLongSide))
                {
                    dwMargeon.Add(SessionState.PaperLongSide);
                    upMargen.Add(SessionState.PaperShortSide);
                }
            }
            else if (SessionState.FrameSizeMode == 3)
            {
                // In mode 3 the size loops divide by zero minus the margins over ten. With all
                // four margins zero, a positive side divided by zero gives positive infinity,
                // which passes the rounding comparisons. With PaperLongSide 0, the long side must
                // still pass its own whole-number test. With positive margins the ratio is
                // negative and fails the minimum-ratio test.
                upMargen.Add(0); dwMargeon.Add(0);
            }

            // tkstrings collects the raw candidates from every detector. Each holds four corners
            // in walk order, the owning layout's TabOrder and name, and IsBlockTK. IsBlockTK later
            // exempts block candidates from the second size check. tkstructs receives only the
            // normalised survivors.
            List<TkStrSim> tkstrings = new List<TkStrSim>();
            List<TkStruct> tkstructs = new List<TkStruct>();

            // The block detector runs only when it is enabled and FrameBlockNames holds something
            // besides whitespace.
            if (SessionState.FindBlockFrames && SessionState.FrameBlockNames.Trim() != "")
            {
                SelectionSet SSET = null;
                if (blnC)
                {
                    // The caller's customv entries are copied after the INSERT type test and the
                    // block-name entry, so they narrow the same selection. Value is null when the
                    // selection fails, and the null test on SSET further down handles that case.
                    TypedValue[] filList = new TypedValue[customv.Length + 2];
                    filList[0] = new TypedValue((int)DxfCode.Start, "INSERT");
                    filList[1] = new TypedValue((int)DxfCode.BlockName, StringTable.Get(15066));
                    customv.CopyTo(filList, 2);
                    SelectionFilter filter = new SelectionFilter(filList);
                    SSET = editor.SelectAll(filter).Value;
                }
                else
                {
                    // The window search first fits the current view to the window with a 5% margin
                    // and the target at the origin. For p1 (0,0) and p2 (420,297) the view becomes
                    // 441 wide and 311.85 high, centred on (210,148.5) after ConvertToUcsPoint.
                    // Hosts with HostVersion up to 162 use GetCurrentView and SetCurrentView on
                    // the record's unmanaged object. Newer hosts call editor methods found by
                    // reflection under names taken from StringTable.
                    ViewTableRecord v = new ViewTableRecord();
                    if (SessionState.HostVersion <= 162)
                    {
                        GetCurrentView(v.UnmanagedObject, IntPtr.Zero);
                    }
                    else
                    {
                        MethodInfo getView = editor.GetType().GetMethod(StringTable.Get(15072));
                        v = (ViewTableRecord)getView.Invoke(editor, null);
                    }
                    v.Height = System.Math.Abs(p1.Y - p2.Y) * 1.05;
                    v.Width = Math.Abs(p1.X - p2.X) * 1.05;
                    v.CenterPoint = ConvertToUcsPoint(new Point2d((p1.X + p2.X) / 2.0, (p1.Y + p2.Y) / 2.0));
                    v.Target = new Point3d();
                    if (SessionState.HostVersion <= 162)
                    {
                        SetCurrentView(v.UnmanagedObject, IntPtr.Zero);
                    }
                    else
                    {
                        MethodInfo setView = editor.GetType().GetMethod(StringTable.Get(15104));
                        setView.Invoke(editor, new object[] { v });
                    }
                    TypedValue[] filList = new TypedValue[3];
                    filList[0] = new TypedValue((int)DxfCode.Start, "INSERT");
                    filList[1] = new TypedValue((int)DxfCode.BlockName, StringTable.Get(15066));
                    // The LayoutName entry limits the window selection to entities on the current
                    // layout.
                    filList[2] = new TypedValue((int)DxfCode.LayoutName, LayoutManager.Current.CurrentLayout);
                    SelectionFilter filter = new SelectionFilter(filList);
                    SSET = editor.SelectWindow(p1, p2, filter).Value;
                }

                if (SSET != null)
                {
                    foreach (ObjectId id in SSET.GetObjectIds())
                    {
                        #region
                        Predicate<RefAttr> pathMatch = null;

                        Predicate<BlockAttr> nameMatch = null;
                        BlockNameFilter nameFilter = new BlockNameFilter();
                        BlockTableRecord btr;
                        // Entities that are not block references are skipped. The reference is
                        // then fetched again under its own type.
                        if (!(trans.GetObject(id, OpenMode.ForRead) is BlockReference)) continue;
                        BlockReference brf = (BlockReference)trans.GetObject(id, OpenMode.ForRead);
                        // The extents property is only read here as a probe. Its name comes from
                        // StringTable, chosen by SessionState.HostVersion. If reading it throws, the
                        // reference is skipped.
                        try
                        {
                            if (SessionState.HostVersion <= 162)
                            {
                                PropertyInfo propertyInfo = (brf.GetType()).GetProperty(StringTable.Get(8894));
                                propertyInfo.GetValue(brf, null);
                            }
                            else if (SessionState.HostVersion <= 172)
                            {
                                PropertyInfo propertyInfo = (brf.GetType()).GetProperty(StringTable.Get(8920));
                                propertyInfo.GetValue(brf, null);
                            }
                            else
                            {
                                PropertyInfo propertyInfo = (brf.GetType()).GetProperty(StringTable.Get(8956));
                                propertyInfo.GetValue(brf, null);
                            }
                        }
                        catch { continue; }

                        // The definition record is fetched from the reference and stored in
                        // nameFilter, so the cache predicates created below are bound to this
                        // definition. Only ordinary blocks and resolved xrefs go on; xrefs in any
                        // other state are skipped.
                        btr = (BlockTableRecord)trans.GetObject(brf.BlockTableRecord, OpenMode.ForRead);
                        nameFilter.acBTableRecord = btr;
                        if (btr.XrefStatus == XrefStatus.Resolved || btr.XrefStatus == XrefStatus.NotAnXref)
                        {
                            // BkName is the referenced file's name without folder or extension. A
                            // fragment can therefore match either the block name or that file
                            // name.
                            var BkName = System.IO.Path.GetFileNameWithoutExtension(btr.PathName);
                            string[] BKs = SessionState.FrameBlockNames.Split(new string[] { "%%%" }, StringSplitOptions.None);
                            for (int iBK = BKs.GetLowerBound(0); iBK <= BKs.GetUpperBound(0); iBK += 1)
                            {
                                // SessionState.FrameBlockNames holds name fragments separated by
                                // "%%%". A block matches when its name or its xref file name
                                // contains any fragment, ignoring case. Only the first matching
                                // fragment is processed, because of the break at the end.
                                if (btr.Name.ToLower().Contains(BKs[iBK].ToLower()) || BkName.ToLower().Contains(BKs[iBK].ToLower()))
                                {
                                    #region
                                    Point2d minPoint = new Point2d();
                                    Point2d maxPoint = new Point2d();

                                    // The xref cache is checked first, through a predicate created
                                    // once per reference. A miss shows as a null FileName on the
                                    // returned entry. A cached negative verdict ends the fragment
                                    // loop with break, so this reference adds nothing. A positive
                                    // verdict supplies the stored bounds, which are still in
                                    // definition coordinates.
                                    if (pathMatch == null) pathMatch = new Predicate<RefAttr>(nameFilter.MatchesPathName);
                                    RefAttr NMS = SessionState.XrefFrameCache.Find(pathMatch);
                                    if (NMS.FileName != null)
                                    {
                                        if (!NMS.IsTk) break;
                                        minPoint = NMS.MinPt;
                                        maxPoint = NMS.MaxPt;
                                    }
                                    else
                                    {
                                        if (nameMatch == null) nameMatch = new Predicate<BlockAttr>(nameFilter.MatchesBlockName);
                                        // The block cache is searched the same way, and a miss
                                        // shows as a null BlockName. Entries are added to both
                                        // caches below, so a definition is not measured again
                                        // while its entry remains.
                                        BlockAttr NMB = SessionState.BlockFrameCache.Find(nameMatch);
                                        if (NMB.BlockName != null)
                                        {
                                            if (!NMB.IsTk) break;
                                            minPoint = NMB.MinPt;
                                            maxPoint = NMB.MaxPt;
                                        }
                                        else
                                        {
                                            // This measures the definition once. The bounding box
                                            // is the union of the extents of curves and regions on
                                            // layers that are on and thawed, plus nested
                                            // references when SessionState.ScanNestedReferences is set.
                                            // isF marks that no extents have been taken yet.
                                            bool isF = true;
                                            foreach (ObjectId id1 in btr)
                                            {
                                                DBObject dbo = trans.GetObject(id1, OpenMode.ForRead);
                                                if (dbo is BlockReference)
                                                {
                                                    if (SessionState.ScanNestedReferences)
                                                    {
                                                        BlockReference br = (BlockReference)dbo;
                                                        // Nested references count only when their rotation
                                                        // is within 0.01 radians of 0, π/2, π, 3π/2 or 2π;
                                                        // all others are ignored. The extents probe follows,
                                                        // and a nested reference whose probe throws is
                                                        // skipped, as the outer one would be.
                                                        if (Math.Abs(br.Rotation) < 0.01 || Math.Abs(br.Rotation - Math.PI / 2.0) < 0.01 || Math.Abs(br.Rotation - Math.PI) < 0.01 || Math.Abs(br.Rotation - Math.PI * 3.0 / 2.0) < 0.01 || Math.Abs(br.Rotation - Math.PI * 2.0) < 0.01)
                                                        {
                                                            try
                                                            {
                                                                if (SessionState.HostVersion <= 162)
                                                                {
                                                                    PropertyInfo propertyInfo = (br.GetType()).GetProperty(StringTable.Get(8894));
                                                                    propertyInfo.GetValue(br, null);
                                                                }
                                                                else if (SessionState.HostVersion <= 172)
                                                                {
                                                                    PropertyInfo propertyInfo = (br.GetType()).GetProperty(StringTable.Get(8920));
                                                                    propertyInfo.GetValue(br, null);
                                                                }
                                                                else
                                                                {
                                                                    PropertyInfo propertyInfo = (br.GetType()).GetProperty(StringTable.Get(8956));
                                                                    propertyInfo.GetValue(br, null);
                                                                }
                                                            }
                                                            catch { continue; }
                                                            BlockTableRecord btr1 = (BlockTableRecord)trans.GetObject(br.BlockTableRecord, OpenMode.ForRead);
                                                            // Nested xrefs that are not resolved are ignored.
                                                            // For the others, the curves and regions of the
                                                            // nested definition on layers that are on and thawed
                                                            // are merged into one box. tisF marks the first
                                                            // extents taken.
                                                            if (btr1.XrefStatus == XrefStatus.Resolved || btr1.XrefStatus == XrefStatus.NotAnXref)
                                                            {
                                                                Boolean tisF = true;
                                                                Point2d tminPoint = new Point2d();
                                                                Point2d tmaxPoint = new Point2d();
                                                                foreach (ObjectId id2 in btr1)
                                                                {
                                                                    DBObject dbo1 = trans.GetObject(id2, OpenMode.ForRead);
                                                                    if (dbo1 is Polyline || dbo1 is Polyline2d || dbo1 is Polyline3d || dbo1 is Line || dbo1 is Mline || dbo1 is Region)
                                                                    {
                                                                        LayerTableRecord layer = (LayerTableRecord)trans.GetObject(((Entity)dbo1).LayerId, OpenMode.ForRead);
                                                                        if (layer.IsOff || layer.IsFrozen) continue;
                                                                        Extents3d ext = new Extents3d();
                                                                        if (SessionState.HostVersion <= 162)
                                                                        {
                                                                            PropertyInfo propertyInfo = ((dbo1).GetType()).GetProperty(StringTable.Get(8894));
                                                                            ext = (Extents3d)propertyInfo.GetValue(dbo1, null);
                                                                        }
                                                                        else if (SessionState.HostVersion <= 172)
                                                                        {
                                                                            PropertyInfo propertyInfo = (dbo1.GetType()).GetProperty(StringTable.Get(8920));
                                                                            ext = (Extents3d)propertyInfo.GetValue(dbo1, null);
                                                                        }
                                                                        else
                                                                        {
                                                                            PropertyInfo propertyInfo = (dbo1.GetType()).GetProperty(StringTable.Get(8956));
                                                                            ext = ((Extents3d?)propertyInfo.GetValue(dbo1, null)).Value;
                                                                        }
                                                                        if (tisF)
                                                                        {
                                                                            tisF = false;
                                                                            // Convert2d with a default Plane, the XY plane
                                                                            // through the origin, drops Z and keeps X and Y.
                                                                            // Later boxes are merged by taking the smaller
                                                                            // minimum and the larger maximum on each axis.
                                                                            tminPoint = ext.MinPoint.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                                            tmaxPoint = ext.MaxPoint.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                                        }
                                                                        else
                                                                        {
                                                                            tminPoint = new Point2d(Math.Min(tminPoint.X, ext.MinPoint.X), Math.Min(tminPoint.Y, ext.MinPoint.Y));
                                                                            tmaxPoint = new Point2d(Math.Max(tmaxPoint.X, ext.MaxPoint.X), Math.Max(tmaxPoint.Y, ext.MaxPoint.Y));
                                                                        }
                                                                    }
                                                                }
                                                                // A nested box with an area below 0.01 is ignored.
                                                                // This includes a nested block with no curves at
                                                                // all, whose box stays at (0,0)-(0,0).
                                                                if (!(Math.Abs((tmaxPoint.X - tminPoint.X) * (tmaxPoint.Y - tminPoint.Y)) < 0.01))
                                                                {
                                                                    // The nested box is moved into the outer
                                                                    // definition's space. Its origin is removed, it is
                                                                    // scaled by the reference's X and Y factors, its
                                                                    // four corners are rotated about the insertion
                                                                    // point, and the result is reduced to their bounding
                                                                    // box. Example: box (0,0)-(10,5), origin (0,0),
                                                                    // insertion (100,0), scale 2 and rotation π/2 give
                                                                    // the corners (100,0), (100,20), (90,20) and (90,0),
                                                                    // so the box becomes (90,0)-(100,20).
                                                                    tminPoint = new Point2d(tminPoint.X - btr1.Origin.X, tminPoint.Y - btr1.Origin.Y);
                                                                    tmaxPoint = new Point2d(tmaxPoint.X - btr1.Origin.X, tmaxPoint.Y - btr1.Origin.Y);
                                                                    double dAngle = br.Rotation;
                                                                    Point2d basePt = br.Position.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                                    Point2d pt1 = new Point2d(basePt.X + tminPoint.X * br.ScaleFactors.X, basePt.Y + tminPoint.Y * br.ScaleFactors.Y).RotateBy(dAngle, basePt);
                                                                    Point2d pt2 = new Point2d(basePt.X + tmaxPoint.X * br.ScaleFactors.X, basePt.Y + tminPoint.Y * br.ScaleFactors.Y).RotateBy(dAngle, basePt);
                                                                    Point2d pt3 = new Point2d(basePt.X + tmaxPoint.X * br.ScaleFactors.X, basePt.Y + tmaxPoint.Y * br.ScaleFactors.Y).RotateBy(dAngle, basePt);
                                                                    Point2d pt4 = new Point2d(basePt.X + tminPoint.X * br.ScaleFactors.X, basePt.Y + tmaxPoint.Y * br.ScaleFactors.Y).RotateBy(dAngle, basePt);

                                                                    tminPoint = new Point2d(Math.Min(Math.Min(pt1.X, pt2.X), Math.Min(pt3.X, pt4.X)), Math.Min(Math.Min(pt1.Y, pt2.Y), Math.Min(pt3.Y, pt4.Y)));
                                                                    tmaxPoint = new Point2d(Math.Max(Math.Max(pt1.X, pt2.X), Math.Max(pt3.X, pt4.X)), Math.Max(Math.Max(pt1.Y, pt2.Y), Math.Max(pt3.Y, pt4.Y)));

                                                                    // The transformed nested box is merged into the
                                                                    // definition box. isF tells whether it is the first
                                                                    // extents taken for this definition.
                                                                    if (isF)
                                                                    {
                                                                        isF = false;
                                                                        minPoint = tminPoint;
                                                                        maxPoint = tmaxPoint;
                                                                    }
                                                                    else
                                                                    {
                                                                        minPoint = new Point2d(Math.Min(minPoint.X, tminPoint.X), Math.Min(minPoint.Y, tminPoint.Y));
                                                                        maxPoint = new Point2d(Math.Max(maxPoint.X, tmaxPoint.X), Math.Max(maxPoint.Y, tmaxPoint.Y));
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                else if (dbo is Polyline || dbo is Polyline2d || dbo is Polyline3d || dbo is Line || dbo is Mline || dbo is Region)
                                                {
                                                    LayerTableRecord layer = (LayerTableRecord)trans.GetObject(((Entity)dbo).LayerId, OpenMode.ForRead);
                                                    if (layer.IsOff || layer.IsFrozen) continue;
                                                    Extents3d ext = new Extents3d();
                                                    if (SessionState.HostVersion <= 162)
                                                    {
                                                        PropertyInfo propertyInfo = (dbo.GetType()).GetProperty(StringTable.Get(8894));
                                                        ext = (Extents3d)propertyInfo.GetValue(dbo, null);
                                                    }
                                                    else if (SessionState.HostVersion <= 172)
                                                    {
                                                        PropertyInfo propertyInfo = (dbo.GetType()).GetProperty(StringTable.Get(8920));
                                                        ext = (Extents3d)propertyInfo.GetValue(dbo, null);
                                                    }
                                                    else
                                                    {
                                                        PropertyInfo propertyInfo = (dbo.GetType()).GetProperty(StringTable.Get(8956));
                                                        ext = ((Extents3d?)propertyInfo.GetValue(dbo, null)).Value;
                                                    }

                                                    if (isF)
                                                    {
                                                        isF = false;
                                                        minPoint = ext.MinPoint.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                        maxPoint = ext.MaxPoint.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                    }
                                                    else
                                                    {
                                                        minPoint = new Point2d(Math.Min(minPoint.X, ext.MinPoint.X), Math.Min(minPoint.Y, ext.MinPoint.Y));
                                                        maxPoint = new Point2d(Math.Max(maxPoint.X, ext.MaxPoint.X), Math.Max(maxPoint.Y, ext.MaxPoint.Y));
                                                    }
                                                }
                                            }

                                            // A definition with nothing measurable keeps minPoint
                                            // and maxPoint at (0,0) and fails this test. It is
                                            // cached as not a frame: xrefs by file path and other
                                            // blocks by name, chosen by whether PathName is set.
                                            // break then ends the fragment loop, so the reference
                                            // is dropped.
                                            if (Math.Abs((maxPoint.X - minPoint.X) * (maxPoint.Y - minPoint.Y)) < 0.0001)
                                            {
                                                if (btr.PathName != "")
                                                {
                                                    RefAttr rfs = new RefAttr();
                                                    rfs.FileName = btr.PathName;
                                                    rfs.IsTk = false;
                                                    SessionState.XrefFrameCache.Add(rfs);
                                                    break;
                                                }
                                                else
                                                {
                                                    BlockAttr rfs = new BlockAttr();
                                                    rfs.BlockName = btr.Name;
                                                    rfs.IsTk = false;
                                                    SessionState.BlockFrameCache.Add(rfs);
                                                    break;
                                                }
                                            }

                                            // ts01 and ts02 are the short and long sides of the
                                            // definition's own box, before the reference's scale
                                            // is applied. The verdict is cached with the
                                            // definition, so later references that find this cache
                                            // entry reuse it whatever their scale.
                                            var ts01 = Math.Min(maxPoint.X - minPoint.X, maxPoint.Y - minPoint.Y);
                                            var ts02 = Math.Max(maxPoint.X - minPoint.X, maxPoint.Y - minPoint.Y);

                                            bool isTK = false;

                                            // In mode 2 with PaperLongSide 0, both sides must be
                                            // whole to three decimals: 420.0004 passes and 420.4
                                            // fails. Otherwise, the long-to-short ratio must lie
                                            // strictly within 10% of the printable ratio, which
                                            // uses the paper sides less the margins divided by
                                            // ten. For a 420×297 paper with zero margins the
                                            // printable ratio is about 1.414. Ratios between about
                                            // 1.273 and 1.556 then pass, so a 400×280 box (1.429)
                                            // counts.
                                            if (SessionState.FrameSizeMode == 2)
                                            {
                                                if (SessionState.PaperLongSide <= 0)
                                                {
                                                    if (Math.Round(ts01, 0) == Math.Round(ts01, 3) && Math.Round(ts02, 0) == Math.Round(ts02, 3)) isTK = true;
                                                }
                                                else
                                                {
                                                    double size = ts02 / ts01;
                                                    double sizeS = (SessionState.PaperLongSide - SessionState.PaperMarginLeft / 10.0 - SessionState.PaperMarginRight / 10.0) / (SessionState.PaperShortSide - SessionState.PaperMarginTop / 10.0 - SessionState.PaperMarginBottom / 10.0);
                                                    if (size > 0.9 * sizeS & size < 1.1 * sizeS) isTK = true;
                                                }
                                            }
                                            else
                                            {
                                                // For each paper pair, res is the short side divided
                                                // by the printable short side. It must be at least
                                                // 0.1 and a multiple of 0.1 to two decimals. The
                                                // long side must then give the same one-decimal
                                                // ratio against the printable long side. With pair
                                                // 297/420 and zero margins, a 297×420 box gives 1.0
                                                // and 1.0 and counts, and a 29.7×42 box gives 0.1
                                                // and counts too. A 300×420 box gives about 1.0101,
                                                // whose two-decimal value 1.01 differs from 1.0, so
                                                // it fails.
                                                for (int i = 0; i < upMargen.Count; i++)
                                                {
                                                    #region
                                                    var res = ts01 / (upMargen[i] - SessionState.PaperMarginTop / 10.0 - SessionState.PaperMarginBottom / 10.0);
                                                    if (Math.Round(res, 1) >= 0.1 && Math.Round(res, 1) == Math.Round(res, 2))
                                                    {
                                                        // With PaperLongSide 0 there is no long side to
                                                        // compare against, so the long side only has to be
                                                        // whole to two decimals.
                                                        if (SessionState.PaperLongSide <= 0)
                                                        {
                                                            if (Math.Round(ts02, 0) == Math.Round(ts02, 2))
                                                            {
                                                                isTK = true; break;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (Math.Round(ts02 / (dwMargeon[i] - SessionState.PaperMarginLeft / 10.0 - SessionState.PaperMarginRight / 10.0), 1) == Math.Round(res, 1))
                                                            {
                                                                isTK = true; break;
                                                            }
                                                        }
                                                    }
                                                    #endregion
                                                }
                                            }

                                            // A failed size check is cached as not a frame, using
                                            // the same key rule as above, and break drops the
                                            // reference.
                                            if (!isTK)
                                            {
                                                if (btr.PathName != "")
                                                {
                                                    RefAttr rfs = new RefAttr();
                                                    rfs.FileName = btr.PathName;
                                                    rfs.IsTk = false;
                                                    SessionState.XrefFrameCache.Add(rfs);
                                                    break;
                                                }
                                                else
                                                {
                                                    BlockAttr rfs = new BlockAttr();
                                                    rfs.BlockName = btr.Name;
                                                    rfs.IsTk = false;
                                                    SessionState.BlockFrameCache.Add(rfs);
                                                    break;
                                                }
                                            }

                                            // A passing definition is cached together with its
                                            // box. The box is still relative to the definition and
                                            // not to this reference, so the entry can serve other
                                            // references as well.
                                            if (btr.PathName != "")
                                            {
                                                RefAttr rfs = new RefAttr();
                                                rfs.FileName = btr.PathName;
                                                rfs.MinPt = minPoint;
                                                rfs.MaxPt = maxPoint;
                                                rfs.IsTk = true;

                                                SessionState.XrefFrameCache.Add(rfs);
                                            }
                                            else
                                            {
                                                BlockAttr rfs = new BlockAttr();
                                                rfs.BlockName = btr.Name;
                                                rfs.MinPt = minPoint;
                                                rfs.MaxPt = maxPoint;
                                                rfs.IsTk = true;

                                                SessionState.BlockFrameCache.Add(rfs);
                                            }
                                        }
                                    }

                                    // Cached and freshly measured boxes are placed the same way:
                                    // the definition origin is removed, the box is scaled by the
                                    // reference's factors, and its corners are rotated about the
                                    // insertion point. Unlike nested boxes, the four corners are
                                    // kept as they are, so a rotated reference gives a rotated
                                    // rectangle. Before rotation the corners run min-min, max-min,
                                    // max-max, min-max. Example: box (0,0)-(420,297), insertion
                                    // (1000,0), scale 1 and rotation 0 give (1000,0), (1420,0),
                                    // (1420,297) and (1000,297).
                                    minPoint = new Point2d(minPoint.X - btr.Origin.X, minPoint.Y - btr.Origin.Y);
                                    maxPoint = new Point2d(maxPoint.X - btr.Origin.X, maxPoint.Y - btr.Origin.Y);
                                    double Angle = brf.Rotation;

                                    Point2d basePoint = brf.Position.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                    Point2d corner1 = new Point2d(basePoint.X + minPoint.X * brf.ScaleFactors.X, basePoint.Y + minPoint.Y * brf.ScaleFactors.Y).RotateBy(Angle, basePoint);
                                    Point2d corner2 = new Point2d(basePoint.X + maxPoint.X * brf.ScaleFactors.X, basePoint.Y + minPoint.Y * brf.ScaleFactors.Y).RotateBy(Angle, basePoint);
                                    Point2d corner3 = new Point2d(basePoint.X + maxPoint.X * brf.ScaleFactors.X, basePoint.Y + maxPoint.Y * brf.ScaleFactors.Y).RotateBy(Angle, basePoint);
                                    Point2d corner4 = new Point2d(basePoint.X + minPoint.X * brf.ScaleFactors.X, basePoint.Y + maxPoint.Y * brf.ScaleFactors.Y).RotateBy(Angle, basePoint);

                                    // btr now becomes the space that owns the reference, not its
                                    // definition. That record gives the layout the reference lies
                                    // on and the layout's tab order.
                                    btr = (BlockTableRecord)trans.GetObject(brf.BlockId, OpenMode.ForRead);
                                    nameFilter.acBTableRecord = btr;
                                    Layout layout = (Layout)trans.GetObject(btr.LayoutId, OpenMode.ForRead);

                                    // On layouts with a TabOrder above 0, a reference rotated more
                                    // than 0.01 radians away from 0 or 2π is dropped, quarter
                                    // turns included. On TabOrder 0 any rotation is kept.
                                    if (layout.TabOrder > 0 && Angle > 0.01 && Angle < Math.PI * 2 - 0.01){ break; }
                                    
                                    TkStrSim tkS = new TkStrSim();
                                    tkS.PP1 = corner1;
                                    tkS.PP2 = corner2;
                                    tkS.PP3 = corner3;
                                    tkS.PP4 = corner4;
                                    tkS.TabOrder = layout.TabOrder;
                                    tkS.TkLayout = layout.LayoutName;
                                    tkS.IsBlockTK = true;
                                    tkstrings.Add(tkS);
                                    #endregion
                                    break;
                                }
                            }
                        }
                        #endregion
                    }
                }
            }

            if (SessionState.FindPolylineFrames)
            {
                // Hosts with HostVersion up to 162 use three selection sets: two for lightweight
                // polylines and one for an entity type named in StringTable. Newer hosts use two.
                // In DXF, group 90 holds the vertex count and group 70 the polyline flags, with 1
                // meaning closed. The queries therefore ask for four vertices with the closed
                // flag, or five vertices with flags exactly 0.
                SelectionSet[] PolySSet;
                if (SessionState.HostVersion <= 162)
                {
                    PolySSet = new SelectionSet[3];
                }
                else
                {
                    PolySSet = new SelectionSet[2];
                }                

                if (blnC)
                {
                    if (SessionState.HostVersion <= 162)
                    {
                        #region
                        TypedValue[] filList = new TypedValue[customv.Length + 3];
                        filList[0] = new TypedValue((int)DxfCode.Start, "LWPOLYLINE");
                        filList[1] = new TypedValue(90, 4);
                        filList[2] = new TypedValue(70, 1);
                        customv.CopyTo(filList, 3);
                        SelectionFilter filter = new SelectionFilter(filList);
                        PolySSet[0] = editor.SelectAll(filter).Value;

                        // The same filter array is reused. Its first three entries are overwritten
                        // for the second query, while the customv entries already copied from
                        // index 3 stay in place.
                        filList[0] = new TypedValue((int)DxfCode.Start, "LWPOLYLINE");
                        filList[1] = new TypedValue(90, 5);
                        filList[2] = new TypedValue(70, 0);
                        customv.CopyTo(filList, 3);
                        filter = new SelectionFilter(filList);
                        PolySSet[1] = editor.SelectAll(filter).Value;

                        // The third query selects by an entity type name taken from StringTable,
                        // narrowed by customv. The loop below reads these entities according to
                        // their class.
                        filList = new TypedValue[customv.Length + 1];
                        filList[0] = new TypedValue((int)DxfCode.Start, StringTable.Get(15160));
                        customv.CopyTo(filList, 1);
                        filter = new SelectionFilter(filList);
                        PolySSet[2] = editor.SelectAll(filter).Value;
                        #endregion
                    }
                    else
                    {
                        #region
                        // When SessionState.HostVersion is above 162, both vertex-count/flag pairs
                        // are combined in one filter. The filter uses operator strings from
                        // StringTable, so one selection set replaces two.
                        TypedValue[] filList = new TypedValue[customv.Length + 11];
                        filList[0] = new TypedValue((int)DxfCode.Start, "LWPOLYLINE");
                        filList[1] = new TypedValue((int)DxfCode.Operator, StringTable.Get(15180));
                        filList[2] = new TypedValue((int)DxfCode.Operator, StringTable.Get(15190));
                        filList[3] = new TypedValue(90, 4);
                        filList[4] = new TypedValue(70, 1);
                        filList[5] = new TypedValue((int)DxfCode.Operator, StringTable.Get(15202));
                        filList[6] = new TypedValue((int)DxfCode.Operator, StringTable.Get(15190));
                        filList[7] = new TypedValue(90, 5);
                        filList[8] = new TypedValue(70, 0);
                        filList[9] = new TypedValue((int)DxfCode.Operator, StringTable.Get(15202));
                        filList[10] = new TypedValue((int)DxfCode.Operator, StringTable.Get(15214));
                        customv.CopyTo(filList, 11);
                        SelectionFilter filter = new SelectionFilter(filList);
                        PolySSet[0] = editor.SelectAll(filter).Value;

                        filList = new TypedValue[customv.Length + 1];
                        filList[0] = new TypedValue((int)DxfCode.Start, StringTable.Get(15160));
                        customv.CopyTo(filList, 1);
                        filter = new SelectionFilter(filList);
                        PolySSet[1] = editor.SelectAll(filter).Value;
                        #endregion
                    }
                }
                else
                {

                    // The view is fitted to the window as in the block search before the windowed
                    // polyline queries run. Each query is limited to the current layout.
                    ViewTableRecord v = new ViewTableRecord();
                    if (SessionState.HostVersion <= 162)
                    {
                        GetCurrentView(v.UnmanagedObject, IntPtr.Zero);
                    }
                    else
                    {
                        MethodInfo getView = editor.GetType().GetMethod(StringTable.Get(15072));
                        v = (ViewTableRecord)getView.Invoke(editor, null);
                    }
                    v.Height = System.Math.Abs(p1.Y - p2.Y) * 1.05;
                    v.Width = Math.Abs(p1.X - p2.X) * 1.05;
                    v.CenterPoint = ConvertToUcsPoint(new Point2d((p1.X + p2.X) / 2.0, (p1.Y + p2.Y) / 2.0));
                    v.Target = new Point3d();
                    if (SessionState.HostVersion <= 162)
                    {
                        SetCurrentView(v.UnmanagedObject, IntPtr.Zero);
                    }
                    else
                    {
                        MethodInfo setView = editor.GetType().GetMethod(StringTable.Get(15104));
                        setView.Invoke(editor, new object[] { v });
                    }

                    if (SessionState.HostVersion <= 162)
                    {
                        #region
                        TypedValue[] filList = new TypedValue[4];
                        filList[0] = new TypedValue((int)DxfCode.Start, "LWPOLYLINE");
                        filList[1] = new TypedValue(90, 4);
                        filList[2] = new TypedValue(70, 1);
                        filList[3] = new TypedValue((int)DxfCode.LayoutName, LayoutManager.Current.CurrentLayout);

                        SelectionFilter filter = new SelectionFilter(filList);
                        PolySSet[0] = editor.SelectWindow(p1, p2, filter).Value;

                        filList[0] = new TypedValue((int)DxfCode.Start, "LWPOLYLINE");
                        filList[1] = new TypedValue(90, 5);
                        filList[2] = new TypedValue(70, 0);
                        filList[3] = new TypedValue((int)DxfCode.LayoutName, LayoutManager.Current.CurrentLayout);

                        filter = new SelectionFilter(filList);
                        PolySSet[1] = editor.SelectWindow(p1, p2, filter).Value;

                        filList = new TypedValue[2];
                        filList[0] = new TypedValue((int)DxfCode.Start, StringTable.Get(15160));
                        filList[1] = new TypedValue((int)DxfCode.LayoutName, LayoutManager.Current.CurrentLayout);
                        filter = new SelectionFilter(filList);
                        PolySSet[2] = editor.SelectWindow(p1, p2, filter).Value;
                        #endregion
                    }
                    else
                    {
                        #region
                        TypedValue[] filList = new TypedValue[12];
                        filList[0] = new TypedValue((int)DxfCode.Start, "LWPOLYLINE");
                        filList[1] = new TypedValue((int)DxfCode.Operator, StringTable.Get(15180));
                        filList[2] = new TypedValue((int)DxfCode.Operator, StringTable.Get(15190));
                        filList[3] = new TypedValue(90, 4);
                        filList[4] = new TypedValue(70, 1);
                        filList[5] = new TypedValue((int)DxfCode.Operator, StringTable.Get(15202));
                        filList[6] = new TypedValue((int)DxfCode.Operator, StringTable.Get(15190));
                        filList[7] = new TypedValue(90, 5);
                        filList[8] = new TypedValue(70, 0);
                        filList[9] = new TypedValue((int)DxfCode.Operator, StringTable.Get(15202));
                        filList[10] = new TypedValue((int)DxfCode.Operator, StringTable.Get(15214));
                        filList[11] = new TypedValue((int)DxfCode.LayoutName, LayoutManager.Current.CurrentLayout);

                        SelectionFilter filter = new SelectionFilter(filList);
                        PolySSet[0] = editor.SelectWindow(p1, p2, filter).Value;

                        filList = new TypedValue[2];
                        filList[0] = new TypedValue((int)DxfCode.Start, StringTable.Get(15160));
                        filList[1] = new TypedValue((int)DxfCode.LayoutName, LayoutManager.Current.CurrentLayout);

                        filter = new SelectionFilter(filList);
                        PolySSet[1] = editor.SelectWindow(p1, p2, filter).Value;
                        #endregion
                    }
                }

                // Null sets, from queries that found nothing, are skipped. Each candidate's
                // vertices are collected into poly1 as XY points.
                for (int iS = 0; iS <= PolySSet.Length - 1; iS++)
                {
                    if (PolySSet[iS] != null)
                    {
                        foreach (ObjectId id in PolySSet[iS].GetObjectIds())
                        {
                            Entity polyFind = (Entity)trans.GetObject(id, OpenMode.ForRead);
                            Point2dCollection poly1 = new Point2dCollection();
                            if (polyFind is Polyline3d)
                            {
                                try
                                {
                                    Polyline3d polyN1 = (Polyline3d)polyFind;
                                    Poly3dType polyN1Polytype = polyN1.PolyType;
                                    // The polyline is opened for write, also on a locked layer, and
                                    // made simple so that only its real vertices are read. Its type
                                    // is then restored. A failure skips the entity.
                                    polyN1 = (Polyline3d)trans.GetObject(id, OpenMode.ForWrite, false, true);
                                    polyN1.ConvertToPolyType(Poly3dType.SimplePoly);
                                    PolylineVertex3d polyVer = null;
                                    foreach (ObjectId Idv in polyN1)
                                    {
                                        polyVer = (PolylineVertex3d)trans.GetObject(Idv, OpenMode.ForRead);
                                        poly1.Add(new Point2d(polyVer.Position.X, polyVer.Position.Y));
                                    }
                                    polyN1.ConvertToPolyType(polyN1Polytype);
                                }
                                catch { continue; }
                            }
                            else if (polyFind is Polyline2d)
                            {
                                try
                                {
                                    Polyline2d polyN1 = (Polyline2d)polyFind;
                                    Poly2dType polyN1Polytype = polyN1.PolyType;
                                    // The sequence is the same as for 3D polylines: open for
                                    // write, simplify, read the Vertex2d positions, then restore
                                    // the type. A failure skips the entity.
                                    polyN1 = (Polyline2d)trans.GetObject(id, OpenMode.ForWrite, false, true);
                                    polyN1.ConvertToPolyType(Poly2dType.SimplePoly);
                                    Vertex2d polyVer = null;
                                    foreach (ObjectId Idv in polyN1)
                                    {
                                        polyVer = (Vertex2d)trans.GetObject(Idv, OpenMode.ForRead);
                                        poly1.Add(new Point2d(polyVer.Position.X, polyVer.Position.Y));
                                    }
                                    polyN1.ConvertToPolyType(polyN1Polytype);
                                }
                                catch { continue; }
                            }
                            else
                            {
                                // Lightweight polylines are read directly with GetPoint2dAt and
                                // need no write access.
                                Polyline polyN1 = (Polyline)polyFind;
                                for (int i = 0; i < polyN1.NumberOfVertices; i++)
                                {
                                    poly1.Add(polyN1.GetPoint2dAt(i));
                                }
                            }
                            // Only four or five vertices count, and a fifth vertex must lie within
                            // 0.01 of the first. For heavy polylines the closed flag is not read,
                            // so the edge from the last vertex back to the first serves as the
                            // fourth side. Each of the four edge vectors must be perpendicular to
                            // the next under the library's default tolerance. For example,
                            // (0,0),(420,0),(420,297),(0,297) passes, while a parallelogram with a
                            // 60° corner fails.
                            if (poly1.Count >= 4 && poly1.Count <= 5)
                            {
                                if (poly1.Count == 5)
                                {
                                    Point2d poly0 = poly1[0];
                                    if (poly0.GetDistanceTo(poly1[4]) > 0.01) continue;
                                }
                                var vctr1 = poly1[1] - poly1[0];
                                var vctr2 = poly1[2] - poly1[1];
                                var vctr3 = poly1[3] - poly1[2];
                                var vctr4 = poly1[0] - poly1[3];

                                if (vctr1.IsPerpendicularTo(vctr2) && vctr2.IsPerpendicularTo(vctr3) && vctr3.IsPerpendicularTo(vctr4) && vctr4.IsPerpendicularTo(vctr1))
                                {
                                    // The layout is found through the owning space record. On
                                    // layouts with TabOrder above 0, the first side must be
                                    // parallel to the X or Y axis, so rotated outlines are dropped
                                    // there; on TabOrder 0 any rotation is kept. IsBlockTK false
                                    // sends the candidate to the later size check.
                                    BlockTableRecord btrF = (BlockTableRecord)trans.GetObject(polyFind.BlockId, OpenMode.ForRead);
                                    Layout layout = (Layout)trans.GetObject(btrF.LayoutId, OpenMode.ForRead);
                                    Vector2d vtmp = new Vector2d(1, 0);
                                    Vector2d vtrmp = new Vector2d(0, 1);                                    
                                    if (layout.TabOrder > 0 && !vctr1.IsPerpendicularTo(vtmp) && !vctr1.IsPerpendicularTo(vtrmp)) continue;
                                                                        
                                    TkStrSim tkS = new TkStrSim();
                                    tkS.PP1 = poly1[0];
                                    tkS.PP2 = poly1[1];
                                    tkS.PP3 = poly1[2];
                                    tkS.PP4 = poly1[3];
                                    tkS.TabOrder = layout.TabOrder;
                                    tkS.TkLayout = layout.LayoutName;
                                    tkS.IsBlockTK = false;
                                    tkstrings.Add(tkS);
                                }
                            }
                        }
                    }
                }
            }

            if (SessionState.FindRegionFrames)
            {
                // The region detector selects REGION entities. With blnC it adds customv;
                // otherwise it fits the view and uses the window on the current layout, as the
                // other detectors do.
                SelectionSet SSET = null;
                if (blnC)
                {
                    TypedValue[] filList = new TypedValue[customv.Length + 1];
                    filList[0] = new TypedValue((int)DxfCode.Start, "REGION");
                    customv.CopyTo(filList, 1);
                    SelectionFilter filter = new SelectionFilter(filList);
                    SSET = editor.SelectAll(filter).Value;
                }
                else
                {
                    ViewTableRecord v = new ViewTableRecord();
                    if (SessionState.HostVersion <= 162)
                    {
                        GetCurrentView(v.UnmanagedObject, IntPtr.Zero);
                    }
                    else
                    {
                        MethodInfo getView = editor.GetType().GetMethod(StringTable.Get(15072));
                        v = (ViewTableRecord)getView.Invoke(editor, null);
                    }
                    v.Height = System.Math.Abs(p1.Y - p2.Y) * 1.05;
                    v.Width = Math.Abs(p1.X - p2.X) * 1.05;
                    v.CenterPoint = ConvertToUcsPoint(new Point2d((p1.X + p2.X) / 2.0, (p1.Y + p2.Y) / 2.0));
                    v.Target = new Point3d();
                    if (SessionState.HostVersion <= 162)
                    {
                        SetCurrentView(v.UnmanagedObject, IntPtr.Zero);
                    }
                    else
                    {
                        MethodInfo setView = editor.GetType().GetMethod(StringTable.Get(15104));
                        setView.Invoke(editor, new object[] { v });
                    }
                    TypedValue[] filList = new TypedValue[2];
                    filList[0] = new TypedValue((int)DxfCode.Start, "REGION");
                    filList[1] = new TypedValue((int)DxfCode.LayoutName, LayoutManager.Current.CurrentLayout);

                    SelectionFilter filter = new SelectionFilter(filList);
                    SSET = editor.SelectWindow(p1, p2, filter).Value;
                }
                if (SSET != null)
                {
                    foreach (ObjectId id in SSET.GetObjectIds())
                    {
                        if (trans.GetObject(id, OpenMode.ForRead) is Region)
                        {
                            Region region = (Region)trans.GetObject(id, OpenMode.ForRead);
                            DBObjectCollection lines = new DBObjectCollection();
                            region.Explode(lines);
                            if (lines.Count == 4 && lines[0] is Line && lines[1] is Line && lines[2] is Line && lines[3] is Line)
                            {
                                Line line1 = (Line)lines[0];
                                Line line2 = (Line)lines[1];
                                Line line3 = (Line)lines[2];

                                Point2d pp1 = line1.StartPoint.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                Point2d pp2 = line1.EndPoint.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                Point2d pp3 = line2.StartPoint.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                Point2d pp4 = line2.EndPoint.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                Point2d pp5 = line3.StartPoint.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                Point2d pp6 = line3.EndPoint.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                foreach (DBObject exploded in lines) exploded.Dispose();

                                if (pp1.GetDistanceTo(pp3) < 0.01)
                                {
                                    pp3 = pp2;
                                    pp2 = pp1;
                                    pp1 = pp4;
                                    if (pp5.GetDistanceTo(pp1) < 0.01 || pp5.GetDistanceTo(pp3) < 0.01)
                                    {
                                        pp4 = pp6;
                                    }
                                    else if (pp6.GetDistanceTo(pp1) < 0.01 || pp6.GetDistanceTo(pp3) < 0.01)
                                    {
                                        pp4 = pp5;
                                    }
                                }
                                else if (pp1.GetDistanceTo(pp4) < 0.01)
                                {
                                    pp1 = pp3;
                                    pp3 = pp2;
                                    pp2 = pp4;
                                    if (pp5.GetDistanceTo(pp1) < 0.01 || pp5.GetDistanceTo(pp3) < 0.01)
                                    {
                                        pp4 = pp6;
                                    }
                                    else if (pp6.GetDistanceTo(pp1) < 0.01 || pp6.GetDistanceTo(pp3) < 0.01)
                                    {
                                        pp4 = pp5;
                                    }
                                }
                                else if (pp2.GetDistanceTo(pp3) < 0.01)
                                {
                                    pp3 = pp4;
                                    if (pp5.GetDistanceTo(pp1) < 0.01 || pp5.GetDistanceTo(pp3) < 0.01)
                                    {
                                        pp4 = pp6;
                                    }
                                    else if (pp6.GetDistanceTo(pp1) < 0.01 || pp6.GetDistanceTo(pp3) < 0.01)
                                    {
                                        pp4 = pp5;
                                    }
                                }
                                else if (pp2.GetDistanceTo(pp4) < 0.01)
                                {

                                    if (pp5.GetDistanceTo(pp1) < 0.01 || pp5.GetDistanceTo(pp3) < 0.01)
                                    {
                                        pp4 = pp6;
                                    }
                                    else if (pp6.GetDistanceTo(pp1) < 0.01 || pp6.GetDistanceTo(pp3) < 0.01)
                                    {
                                        pp4 = pp5;
                                    }
                                }
                                else if (pp1.GetDistanceTo(pp5) < 0.01)
                                {
                                    if (pp3.GetDistanceTo(pp6) < 0.01)
                                    {
                                        pp5 = pp3;
                                        pp3 = pp4;
                                        pp4 = pp5;
                                    }
                                }
                                else if (pp1.GetDistanceTo(pp6) < 0.01)
                                {
                                    if (pp3.GetDistanceTo(pp5) < 0.01)
                                    {
                                        pp5 = pp3;
                                        pp3 = pp4;
                                        pp4 = pp5;
                                    }
                                }
                                else if (pp2.GetDistanceTo(pp5) < 0.01)
                                {
                                    if (pp4.GetDistanceTo(pp6) < 0.01)
                                    {
                                        pp5 = pp3;
                                        pp3 = pp4;
                                        pp4 = pp5;
                                    }
                                }
                                else if (pp2.GetDistanceTo(pp6) < 0.01 && pp4.GetDistanceTo(pp5) < 0.01)
                                {
                                    pp5 = pp3;
                                    pp3 = pp4;
                                    pp4 = pp5;
                                }

                                // If no branch fits, the points keep their exploded order and this
                                // perpendicularity test decides. The axis rule for paper layouts
                                // is the same as for polylines.
                                Vector2d vctr1 = pp2 - pp1;
                                Vector2d vctr2 = pp3 - pp2;
                                Vector2d vctr3 = pp4 - pp3;
                                Vector2d vctr4 = pp1 - pp4;

                                if (vctr1.IsPerpendicularTo(vctr2) && vctr2.IsPerpendicularTo(vctr3) && vctr3.IsPerpendicularTo(vctr4) && vctr4.IsPerpendicularTo(vctr1))
                                {
                                    BlockTableRecord btrF = (BlockTableRecord)trans.GetObject(region.BlockId, OpenMode.ForRead);
                                    Layout layout = (Layout)trans.GetObject(btrF.LayoutId, OpenMode.ForRead);
                                    Vector2d vtmp = new Vector2d(1, 0);
                                    Vector2d vtrmp = new Vector2d(0, 1);                                    
                                    if (layout.TabOrder > 0 && !vctr1.IsPerpendicularTo(vtmp) && !vctr1.IsPerpendicularTo(vtrmp)) continue;
                                    
                                    TkStrSim tkS = new TkStrSim();
                                    tkS.PP1 = pp1;
                                    tkS.PP2 = pp2;
                                    tkS.PP3 = pp3;
                                    tkS.PP4 = pp4;
                                    tkS.TabOrder = layout.TabOrder;
                                    tkS.TkLayout = layout.LayoutName;
                                    tkS.IsBlockTK = false;
                                    tkstrings.Add(tkS);
                                }
                            }
                        }
                    }
                }
            }

            if (SessionState.FindLineFrames)
            {
                SelectionSet SSET = null;
                if (blnC)
                {
                    TypedValue[] filList = new TypedValue[customv.Length + 1];
                    filList[0] = new TypedValue((int)DxfCode.Start, "LINE");
                    customv.CopyTo(filList, 1);
                    SelectionFilter filter = new SelectionFilter(filList);
                    SSET = editor.SelectAll(filter).Value;
                }
                else
                {
                    // The view is fitted to the window as in the block search, and LINE entities
                    // are selected from the current layout only.
                    ViewTableRecord v = new ViewTableRecord();
                    if (SessionState.HostVersion <= 162)
                    {
                        GetCurrentView(v.UnmanagedObject, IntPtr.Zero);
                    }
                    else
                    {
                        MethodInfo getView = editor.GetType().GetMethod(StringTable.Get(15072));
                        v = (ViewTableRecord)getView.Invoke(editor, null);
                    }
                    v.Height = System.Math.Abs(p1.Y - p2.Y) * 1.05;
                    v.Width = Math.Abs(p1.X - p2.X) * 1.05;
                    v.CenterPoint = ConvertToUcsPoint(new Point2d((p1.X + p2.X) / 2.0, (p1.Y + p2.Y) / 2.0));
                    v.Target = new Point3d();
                    if (SessionState.HostVersion <= 162)
                    {
                        SetCurrentView(v.UnmanagedObject, IntPtr.Zero);
                    }
                    else
                    {
                        MethodInfo setView = editor.GetType().GetMethod(StringTable.Get(15104));
                        setView.Invoke(editor, new object[] { v });
                    }
                    TypedValue[] filList = new TypedValue[2];
                    filList[0] = new TypedValue((int)DxfCode.Start, "LINE");
                    filList[1] = new TypedValue((int)DxfCode.LayoutName, LayoutManager.Current.CurrentLayout);
                    SelectionFilter filter = new SelectionFilter(filList);
                    SSET = editor.SelectWindow(p1, p2, filter).Value;
                }
                if (SSET != null)
                {
                    // Each line is copied into a flat in-memory Line with Z set to 0. Its TabOrder
                    // and layout name go into line3TO and line3TL at the same index, so every
                    // later removal must take the same index from all three lists. Lines shorter
                    // than 0.01 or longer than 10000000 are discarded.
                    List<ObjectId> SSETL = new List<ObjectId>(SSET.GetObjectIds());
                    List<Line> line3 = new List<Line>();
                    List<int> line3TO = new List<int>();
                    List<String> line3TL = new List<String>();
                    #region
                    while (SSETL.Count > 0)
                    {
                        // SSETL is consumed from its front, and every branch removes index 0, so
                        // each id is visited once and the loop ends.
                        DBObject line3f = trans.GetObject(SSETL[0], OpenMode.ForRead);
                        if (!(line3f is Line))
                        {
                            SSETL.RemoveAt(0);
                        }
                        else
                        {
                            Line line = (Line)line3f;
                            double l3 = line.StartPoint.Convert2d(new Autodesk.AutoCAD.Geometry.Plane()).GetDistanceTo(line.EndPoint.Convert2d(new Autodesk.AutoCAD.Geometry.Plane()));
                            if (l3 < 0.01 || l3 > 10000000)
                            {
                                SSETL.RemoveAt(0);
                            }
                            else
                            {
                                Point3d temp1 = new Point3d(line.StartPoint.X, line.StartPoint.Y, 0);
                                Point3d temp2 = new Point3d(line.EndPoint.X, line.EndPoint.Y, 0);
                                line3.Add(new Line(temp1, temp2));
                                BlockTableRecord btrF = (BlockTableRecord)trans.GetObject(line.BlockId, OpenMode.ForRead);
                                Layout layout = (Layout)trans.GetObject(btrF.LayoutId, OpenMode.ForRead);
                                line3TO.Add(layout.TabOrder);
                                line3TL.Add(layout.LayoutName);
                                SSETL.RemoveAt(0);
                            }
                        }
                    }
                    #endregion
                    // Duplicates on the same tab order are removed whether they run the same way
                    // or reversed, with endpoints within 0.001. && binds tighter than ||, which
                    // gives exactly these two cases. j counts down so that removals do not skip
                    // lines; for example, (0,0)-(10,0) and (10,0)-(0,0) keep only the first. The
                    // removed copies are disposed, because no database owns them.
                    for (int i3 = 0; i3 < line3.Count; i3++)
                    {
                        Point3d start = line3[i3].StartPoint;
                        Point3d end = line3[i3].EndPoint;
                        for (int j3 = line3.Count - 1; j3 > i3; j3--)
                        {
                            if (line3TO[j3] == line3TO[i3])
                            {
                                Point3d start1 = line3[j3].StartPoint;
                                Point3d end1 = line3[j3].EndPoint;
                                if (start.DistanceTo(start1) < 0.001 && end.DistanceTo(end1) < 0.001 || start.DistanceTo(end1) < 0.001 && end.DistanceTo(start1) < 0.001)
                                {
                                    line3[j3].Dispose();
                                    line3.RemoveAt(j3);
                                    line3TO.RemoveAt(j3);
                                    line3TL.RemoveAt(j3);
                                }
                            }
                        }
                    }
                    List<int> tl = new List<int>();
                    #region
                    for (int i3 = 0; i3 < line3.Count; i3++)
                    {
                        for (int j3 = i3 + 1; j3 < line3.Count; j3++)
                        {
                            if (line3TO[j3] == line3TO[i3])
                            {
                                // Two lines on the same tab order that cross at one point lying
                                // more than 0.001 from all four endpoints are both marked in tl,
                                // each once. An X of (0,0)-(10,10) and (0,10)-(10,0) meeting at
                                // (5,5) marks both. A T, where one line ends on the other, marks
                                // neither, because the point is an endpoint of one line.
                                Point3dCollection c3 = new Point3dCollection();
                                // The IntersectWith overload is bound by reflection, with int or
                                // IntPtr trailing arguments depending on SessionState.HostVersion.
                                // The call must match an overload that exists, or GetMethod
                                // returns null.
                                if (SessionState.HostVersion <= 180)
                                {
                                    System.Reflection.MethodInfo info = line3[i3].GetType().GetMethod("IntersectWith", new Type[] { typeof(Entity), typeof(Autodesk.AutoCAD.DatabaseServices.Intersect), c3.GetType(), typeof(int), typeof(int) });
                                    info.Invoke(line3[i3], new object[] { line3[j3], Intersect.OnBothOperands, c3, 0, 0 });
                                }
                                else
                                {
                                    System.Reflection.MethodInfo info = line3[i3].GetType().GetMethod("IntersectWith", new Type[] { typeof(Entity), typeof(Autodesk.AutoCAD.DatabaseServices.Intersect), c3.GetType(), typeof(IntPtr), typeof(IntPtr) });
                                    info.Invoke(line3[i3], new object[] { line3[j3], Intersect.OnBothOperands, c3, IntPtr.Zero, IntPtr.Zero });
                                }

                                // Only results with exactly one intersection point are considered.
                                if (c3.Count != 0)
                                {
                                    if (c3.Count == 1)
                                    {
                                        #region
                                        var zoo = c3[0];
                                        if ((zoo.DistanceTo(line3[i3].StartPoint) > 0.001 && zoo.DistanceTo(line3[i3].EndPoint) > 0.001) && (zoo.DistanceTo(line3[j3].StartPoint) > 0.001 && zoo.DistanceTo(line3[j3].EndPoint) > 0.001))
                                        {
                                            if (tl.IndexOf(i3) < 0) { tl.Add(i3); }
                                            if (tl.IndexOf(j3) < 0) { tl.Add(j3); }
                                        }
                                        #endregion
                                    }
                                }
                            }
                        }
                    }
                    // tl is sorted and walked from its end, so each RemoveAt uses an index that is
                    // still valid. Removing a lower index first would shift the higher ones.
                    tl.Sort();
                    for (int i3 = tl.Count - 1; i3 >= 0; i3--)
                    {
                        line3[tl[i3]].Dispose();
                        line3.RemoveAt(tl[i3]);
                        line3TO.RemoveAt(tl[i3]);
                        line3TL.RemoveAt(tl[i3]);
                    }
                    #endregion
                    // A line with no perpendicular partner touching one of its ends on the same
                    // tab order is removed. The pass runs from the last index down, and partners
                    // removed earlier in the pass no longer count. Lines already kept are not
                    // checked again.
                    for (int i3 = line3.Count - 1; i3 >= 0; i3--)
                    {
                        var zoo1 = line3[i3].StartPoint;
                        var zoo2 = line3[i3].EndPoint;

                        Boolean isF = false;
                        for (int j3 = 0; j3 < line3.Count; j3++)
                        {
                            if (j3 != i3)
                            {
                                if (line3TO[j3] == line3TO[i3])
                                {
                                    var zoo3 = line3[j3].StartPoint;
                                    var zoo4 = line3[j3].EndPoint;
                                    // A partner must share an endpoint within 0.001 and run
                                    // perpendicular to the line. Two collinear lines meeting end
                                    // to end do not count as partners.
                                    if (zoo1.DistanceTo(zoo3) < 0.001 || zoo1.DistanceTo(zoo4) < 0.001 || zoo2.DistanceTo(zoo3) < 0.001 || zoo2.DistanceTo(zoo4) < 0.001)
                                    {
                                        var zvtor1 = zoo2 - zoo1;
                                        var zvtor2 = zoo4 - zoo3;
                                        if (zvtor1.IsPerpendicularTo(zvtor2))
                                        {
                                            isF = true; break;
                                        }
                                    }
                                }
                            }
                        }
                        if (!isF)
                        {
                            line3[i3].Dispose();
                            line3.RemoveAt(i3);
                            line3TO.RemoveAt(i3);
                            line3TL.RemoveAt(i3);
                        }
                    }
                    #region
                    // line5[i] and line6[i] list the perpendicular lines touching the start and
                    // the end of line i. Each pair is examined once (j > i) and recorded on both
                    // sides, using the first endpoint match in the order start-start, start-end,
                    // end-start, end-end. Example: i (0,0)-(10,0) and j (10,0)-(10,5) meet at i's
                    // end and j's start, so j goes into line6[i] and i into line5[j].
                    List<Line>[] line5 = new List<Line>[line3.Count];
                    List<Line>[] line6 = new List<Line>[line3.Count];
                    for (Int32 i3 = 0; i3 < line3.Count; i3++)
                    {
                        line5[i3] = new List<Line>();
                        line6[i3] = new List<Line>();
                    }
                    for (Int32 i3 = 0; i3 < line3.Count; i3++)
                    {
                        var line0 = line3[i3].StartPoint;
                        var line9 = line3[i3].EndPoint;
                        var vd = line9 - line0;
                        for (Int32 j3 = i3 + 1; j3 < line3.Count; j3++)
                        {
                            if (line3TO[j3] == line3TO[i3])
                            {
                                var line01 = line3[j3].StartPoint;
                                var line02 = line3[j3].EndPoint;
                                var vd1 = line02 - line01;
                                if (vd.IsPerpendicularTo(vd1))
                                {
                                    if (line0.DistanceTo(line01) < 0.001)
                                    {
                                        line5[i3].Add(line3[j3]);
                                        line5[j3].Add(line3[i3]);
                                    }
                                    else if (line0.DistanceTo(line02) < 0.001)
                                    {
                                        line5[i3].Add(line3[j3]);
                                        line6[j3].Add(line3[i3]);
                                    }
                                    else if (line9.DistanceTo(line01) < 0.001)
                                    {
                                        line6[i3].Add(line3[j3]);
                                        line5[j3].Add(line3[i3]);
                                    }
                                    else if (line9.DistanceTo(line02) < 0.001)
                                    {
                                        line6[i3].Add(line3[j3]);
                                        line6[j3].Add(line3[i3]);
                                    }
                                }
                            }
                        }
                    }
                    // Rectangles are found by walking four lines from each line i. The walk goes
                    // from i's end to a neighbour f3, from f3's far end to f30, and from f30's far
                    // end to a fourth line whose far end must meet i's start. The stored corners
                    // are i's start, i's end and the far ends of f3 and f30, in walk order.
                    // Example: A (0,0)-(10,0), B (10,0)-(10,5), C (10,5)-(0,5) and D (0,5)-(0,0),
                    // found from A, give (0,0), (10,0), (10,5), (0,5).
                    for (Int32 i3 = 0; i3 < line3.Count; i3++)
                    {
                        Point3d start = line3[i3].StartPoint;
                        Point3d end = line3[i3].EndPoint;
                        for (Int32 j3 = 0; j3 < line6[i3].Count; j3++)
                        {
                            Point3d start1 = line6[i3][j3].StartPoint;
                            Point3d end1 = line6[i3][j3].EndPoint;
                            int f3 = line3.IndexOf(line6[i3][j3]);
                            if (end.DistanceTo(start1) < 0.001)
                            {
                                for (Int32 j30 = 0; j30 < line6[f3].Count; j30++)
                                {
                                    Point3d start10 = line6[f3][j30].StartPoint;
                                    Point3d end10 = line6[f3][j30].EndPoint;
                                    int f30 = line3.IndexOf(line6[f3][j30]);
                                    if (end1.DistanceTo(start10) < 0.001)
                                    {
                                        for (Int32 j31 = 0; j31 < line6[f30].Count; j31++)
                                        {
                                            Point3d start11 = line6[f30][j31].StartPoint;
                                            Point3d end11 = line6[f30][j31].EndPoint;
                                            if (end10.DistanceTo(start11) < 0.001)
                                            {
                                                if (end11.DistanceTo(start) < 0.001)
                                                {
                                                    TkStrSim tkS = new TkStrSim();
                                                    tkS.PP1 = start.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                    tkS.PP2 = start1.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                    tkS.PP3 = start10.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                    tkS.PP4 = start11.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                    tkS.TabOrder = line3TO[i3];
                                                    tkS.TkLayout = line3TL[i3];
                                                    tkS.IsBlockTK = false;
                                                    tkstrings.Add(tkS);
                                                }
                                            }
                                            else if (end10.DistanceTo(end11) < 0.001 && start11.DistanceTo(start) < 0.001)
                                            {
                                                // The fourth line may instead touch f30 with its
                                                // end, and then its start must meet i's start. PP4
                                                // becomes that end, the corner it shares with f30.
                                                TkStrSim tkS = new TkStrSim();
                                                tkS.PP1 = start.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                tkS.PP2 = start1.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                tkS.PP3 = start10.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                tkS.PP4 = end11.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                tkS.TabOrder = line3TO[i3];
                                                tkS.TkLayout = line3TL[i3];
                                                tkS.IsBlockTK = false;
                                                tkstrings.Add(tkS);
                                            }
                                        }
                                    }
                                    else if (end1.DistanceTo(end10) < 0.001)
                                    {
                                        // When f30 touches f3 with its end, the walk continues
                                        // from f30's start through line5, and PP3 becomes f30's
                                        // end.
                                        for (Int32 j31 = 0; j31 < line5[f30].Count; j31++)
                                        {
                                            Point3d start11 = line5[f30][j31].StartPoint;
                                            Point3d end11 = line5[f30][j31].EndPoint;
                                            if (start10.DistanceTo(start11) < 0.001)
                                            {
                                                if (end11.DistanceTo(start) < 0.001)
                                                {
                                                    TkStrSim tkS = new TkStrSim();
                                                    tkS.PP1 = start.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                    tkS.PP2 = start1.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                    tkS.PP3 = end10.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                    tkS.PP4 = start11.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                    tkS.TabOrder = line3TO[i3];
                                                    tkS.TkLayout = line3TL[i3];
                                                    tkS.IsBlockTK = false;
                                                    tkstrings.Add(tkS);
                                                }
                                            }
                                            else if (start10.DistanceTo(end11) < 0.001 && start11.DistanceTo(start) < 0.001)
                                            {
                                                TkStrSim tkS = new TkStrSim();
                                                tkS.PP1 = start.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                tkS.PP2 = start1.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                tkS.PP3 = end10.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                tkS.PP4 = end11.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                tkS.TabOrder = line3TO[i3];
                                                tkS.TkLayout = line3TL[i3];
                                                tkS.IsBlockTK = false;
                                                tkstrings.Add(tkS);
                                            }
                                        }
                                    }
                                    // Once the walk through f3 and f30 is done, f3 is taken out of
                                    // f30's neighbour lists.
                                    line5[f30].Remove(line6[i3][j3]);
                                    line6[f30].Remove(line6[i3][j3]);
                                }
                            }
                            else if (end.DistanceTo(end1) < 0.001)
                            {
                                // When f3 touches i with its end, the walk mirrors the branch
                                // above starting from f3's start, and PP2 becomes f3's end.
                                for (Int32 j30 = 0; j30 < line5[f3].Count; j30++)
                                {
                                    Point3d start10 = line5[f3][j30].StartPoint;
                                    Point3d end10 = line5[f3][j30].EndPoint;
                                    int f30 = line3.IndexOf(line5[f3][j30]);
                                    if (start1.DistanceTo(start10) < 0.001)
                                    {
                                        for (Int32 j31 = 0; j31 < line6[f30].Count; j31++)
                                        {
                                            Point3d start11 = line6[f30][j31].StartPoint;
                                            Point3d end11 = line6[f30][j31].EndPoint;
                                            if (end10.DistanceTo(start11) < 0.001)
                                            {
                                                if (end11.DistanceTo(start) < 0.001)
                                                {
                                                    TkStrSim tkS = new TkStrSim();
                                                    tkS.PP1 = start.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                    tkS.PP2 = end1.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                    tkS.PP3 = start10.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                    tkS.PP4 = start11.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                    tkS.TabOrder = line3TO[i3];
                                                    tkS.TkLayout = line3TL[i3];
                                                    tkS.IsBlockTK = false;
                                                    tkstrings.Add(tkS);
                                                }
                                            }
                                            else if (end10.DistanceTo(end11) < 0.001 && start11.DistanceTo(start) < 0.001)
                                            {
                                                TkStrSim tkS = new TkStrSim();
                                                tkS.PP1 = start.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                tkS.PP2 = end1.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                tkS.PP3 = start10.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                tkS.PP4 = end11.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                tkS.TabOrder = line3TO[i3];
                                                tkS.TkLayout = line3TL[i3];
                                                tkS.IsBlockTK = false;
                                                tkstrings.Add(tkS);
                                            }
                                        }
                                    }
                                    else if (start1.DistanceTo(end10) < 0.001)
                                    {
                                        for (Int32 j31 = 0; j31 < line5[f30].Count; j31++)
                                        {
                                            Point3d start11 = line5[f30][j31].StartPoint;
                                            Point3d end11 = line5[f30][j31].EndPoint;
                                            if (start10.DistanceTo(start11) < 0.001)
                                            {
                                                if (end11.DistanceTo(start) < 0.001)
                                                {
                                                    TkStrSim tkS = new TkStrSim();
                                                    tkS.PP1 = start.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                    tkS.PP2 = end1.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                    tkS.PP3 = end10.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                    tkS.PP4 = start11.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                    tkS.TabOrder = line3TO[i3];
                                                    tkS.TkLayout = line3TL[i3];
                                                    tkS.IsBlockTK = false;
                                                    tkstrings.Add(tkS);
                                                }
                                            }
                                            else if (start10.DistanceTo(end11) < 0.001 && start11.DistanceTo(start) < 0.001)
                                            {
                                                TkStrSim tkS = new TkStrSim();
                                                tkS.PP1 = start.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                tkS.PP2 = end1.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                tkS.PP3 = end10.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                tkS.PP4 = end11.Convert2d(new Autodesk.AutoCAD.Geometry.Plane());
                                                tkS.TabOrder = line3TO[i3];
                                                tkS.TkLayout = line3TL[i3];
                                                tkS.IsBlockTK = false;
                                                tkstrings.Add(tkS);
                                            }
                                        }
                                    }
                                    line5[f30].Remove(line6[i3][j3]);
                                    line6[f30].Remove(line6[i3][j3]);
                                }
                            }
                            // i is removed from each end-side neighbour's lists as it is visited.
                            // After the loop, i is also removed from its start-side neighbours,
                            // and its own lists are cleared. Line i is then unlinked, so walks
                            // from later lines cannot pass through it.
                            line5[f3].Remove(line3[i3]);
                            line6[f3].Remove(line3[i3]);
                        }
                        for (Int32 j3 = 0; j3 < line5[i3].Count; j3++)
                        {
                            int f3 = line3.IndexOf(line5[i3][j3]);
                            line5[f3].Remove(line3[i3]);
                            line6[f3].Remove(line3[i3]);
                        }
                        line5[i3].Clear();
                        line6[i3].Clear();
                    }
                    // The in-memory copies are disposed here. The candidates keep only 2D points,
                    // tab orders and layout names.
                    foreach (Line copy in line3) copy.Dispose();
                    #endregion
                }
            }

            // Only candidates that do not come from blocks are checked here, walking backward so
            // that RemoveAt does not disturb entries not yet visited. polyL and polyR are the
            // shorter and longer of the sides PP1–PP2 and PP2–PP3. The test has the same shape as
            // the block test but is finer: res must be a multiple of 0.01 and at least 0.01, and
            // the long-side ratio is compared at two decimals.
            for (int i = tkstrings.Count - 1; i >= 0; i--)
            {
                if (!tkstrings[i].IsBlockTK)
                {
                    var polyL1 = tkstrings[i].PP1.GetDistanceTo(tkstrings[i].PP2);
                    var polyL = Math.Min(polyL1, tkstrings[i].PP2.GetDistanceTo(tkstrings[i].PP3));
                    var polyR1 = tkstrings[i].PP1.GetDistanceTo(tkstrings[i].PP2);
                    var polyR = Math.Max(polyR1, tkstrings[i].PP2.GetDistanceTo(tkstrings[i].PP3));

                    Boolean isTK = false;

                    if (SessionState.FrameSizeMode == 2)
                    {
                        if (SessionState.PaperLongSide <= 0)
                        {
                            if (Math.Round(polyL, 0) == Math.Round(polyL, 3) && Math.Round(polyR, 0) == Math.Round(polyR, 3)) isTK = true;
                        }
                        else
                        {
                            double size = polyR / polyL;
                            double sizeS = (SessionState.PaperLongSide - SessionState.PaperMarginLeft / 10.0 - SessionState.PaperMarginRight / 10.0) / (SessionState.PaperShortSide - SessionState.PaperMarginTop / 10.0 - SessionState.PaperMarginBottom / 10.0);
                            if (size > 0.9 * sizeS & size < 1.1 * sizeS) isTK = true;
                        }
                    }
                    else
                    {
                        for (int ii = 0; ii < upMargen.Count; ii++)
                        {
                            #region
                            // Example with pair 297/420 and zero margins: a 148.5×210 outline
                            // gives 0.5 and 0.5 and counts, and so does 2970×4200 with 10 and 10.
                            // A 150×210 outline gives about 0.50505. Its two-decimal value 0.51
                            // differs from its three-decimal value 0.505, so it fails.
                            var res = polyL / (upMargen[ii] - SessionState.PaperMarginTop / 10.0 - SessionState.PaperMarginBottom / 10.0);
                            if (Math.Round(res, 2) >= 0.01 && Math.Round(res, 2) == Math.Round(res, 3))
                            {
                                // With PaperLongSide 0, the long side only needs to be a multiple
                                // of 0.1 to three decimals.
                                if (SessionState.PaperLongSide <= 0)
                                {
                                    if (Math.Round(polyR, 1) == Math.Round(polyR, 3))
                                    {
                                        isTK = true; break;
                                    }
                                }
                                else
                                {
                                    if (Math.Round(polyR / (dwMargeon[ii] - SessionState.PaperMarginLeft / 10.0 - SessionState.PaperMarginRight / 10.0), 2) == Math.Round(res, 2))
                                    {
                                        isTK = true; break;
                                    }
                                }
                            }
                            #endregion
                        }
                    }

                    if (!isTK)
                    {
                        tkstrings.RemoveAt(i);
                    }
                }
            }

            // The overlap pass turns the head of tkstrings into a closed four-vertex polyline and
            // a region. It then compares the head, walking backward, with every later candidate on
            // the same TabOrder. Every round removes the head: it is dropped during the
            // comparison, or dropped for having no region, or converted below. The list therefore
            // shrinks and the loop ends.
            while (tkstrings.Count > 0)
            {
                var tp1 = tkstrings[0].PP1;
                var tp2 = tkstrings[0].PP2;
                var tp3 = tkstrings[0].PP3;
                var tp4 = tkstrings[0].PP4;

                Polyline polyl = new Polyline();
                polyl.SetDatabaseDefaults();
                polyl.AddVertexAt(0, tp1, 0, 0, 0);
                polyl.AddVertexAt(1, tp2, 0, 0, 0);
                polyl.AddVertexAt(2, tp3, 0, 0, 0);
                polyl.AddVertexAt(3, tp4, 0, 0, 0);
                polyl.Closed = true;
                DBObjectCollection objs = new DBObjectCollection();
                objs.Add(polyl);
                Region region1 = Region.CreateFromCurves(objs)[0] as Region;
                objs.Dispose();

                // A head whose outline yields no region is dropped without comparison.
                if (region1.IsNull)
                {
                    region1.Dispose();
                    tkstrings.RemoveAt(0);
                    continue;
                }

                var r1area = region1.Area;
                Boolean isF = false;
                for (int i = tkstrings.Count - 1; i >= 1; i--)
                {
                    if (tkstrings[0].TabOrder == tkstrings[i].TabOrder)
                    {
                        // BooleanOperation empties the region passed to it. region1 is therefore
                        // rebuilt from polyl before a later comparison uses it.
                        if (region1.IsNull)
                        {
                            region1.Dispose();
                            objs = new DBObjectCollection();
                            objs.Add(polyl);
                            region1 = Region.CreateFromCurves(objs)[0] as Region;
                            objs.Dispose();
                        }
                        var pp1 = tkstrings[i].PP1;
                        var pp2 = tkstrings[i].PP2;
                        var pp3 = tkstrings[i].PP3;
                        var pp4 = tkstrings[i].PP4;

                        Polyline poly = new Polyline();
                        poly.SetDatabaseDefaults();
                        poly.AddVertexAt(0, pp1, 0, 0, 0);
                        poly.AddVertexAt(1, pp2, 0, 0, 0);
                        poly.AddVertexAt(2, pp3, 0, 0, 0);
                        poly.AddVertexAt(3, pp4, 0, 0, 0);
                        poly.Closed = true;

                        DBObjectCollection objs2 = new DBObjectCollection();
                        objs2.Add(poly);
                        Region region2 = Region.CreateFromCurves(objs2)[0] as Region;
                        poly.Dispose();
                        objs2.Dispose();
                        // A candidate whose region cannot be formed is removed, and the comparison
                        // continues with the next lower index.
                        if (region2.IsNull)
                        {
                            region2.Dispose();
                            tkstrings.RemoveAt(i);
                            continue;
                        }
                        var r2area = region2.Area;

                        // region2 becomes the intersection of the two outlines. Its area is read
                        // before region2 is disposed.
                        region2.BooleanOperation(BooleanOperationType.BoolIntersect, region1);

                        if (region2.IsNull)
                        {
                            region2.Dispose();
                            continue;
                        }
                        var rearea = region2.Area;

                        region2.Dispose();
                        // Overlap counts when the shared area exceeds 1/10000 of either outline.
                        // If it equals the head's area within 0.01, the head lies inside the other
                        // and is dropped. If it equals the other's area, that inner candidate is
                        // dropped and the head carries on. Any other overlap drops both, with
                        // index i removed before index 0 because i is at least 1. Example: a
                        // 420×297 head and a 210×148.5 outline inside it share 31185, the smaller
                        // area, so the smaller outline is dropped.
                        if (rearea > r1area / 10000.0 || rearea > r2area / 10000.0)
                        {
                            if (Math.Abs(rearea - r1area) < 0.01)
                            {
                                tkstrings.RemoveAt(0);
                                isF = true;
                                break;
                            }
                            else if (Math.Abs(rearea - r2area) < 0.01)
                            {
                                tkstrings.RemoveAt(i);
                            }
                            else
                            {
                                tkstrings.RemoveAt(i);
                                tkstrings.RemoveAt(0);
                                isF = true;
                                break;
                            }
                        }
                    }
                }
                polyl.Dispose();
                region1.Dispose();
                if (!isF)
                {
                    // crs is the Z part of the cross product of the first two sides. A negative
                    // value means the corners run clockwise, and swapping 1 with 4 and 2 with 3
                    // reverses them. Example: (0,0),(0,297),(420,297),(420,0) gives 0·0 − 297·420
                    // < 0 and becomes (420,0),(420,297),(0,297),(0,0).
                    var crs = (tp2.X - tp1.X) * (tp3.Y - tp2.Y) - (tp2.Y - tp1.Y) * (tp3.X - tp2.X);
                    if (crs < 0)
                    {
                        var t1 = tp1;
                        tp1 = tp4;
                        tp4 = t1;
                        t1 = tp2;
                        tp2 = tp3;
                        tp3 = t1;
                    }

                    // After this step PP1→PP2 is always the longer side, and its direction angle
                    // is below π/2 or at least 3π/2, so it points to the right. For an
                    // axis-aligned 420×297 frame, PP1 ends up bottom-left and PP2 bottom-right.
                    // Height then holds the long side and Width the short side.
                    if (tp1.GetDistanceTo(tp2) < tp1.GetDistanceTo(tp4))
                    {
                        var dAngle = (tp1 - tp4).Angle;
                        if (dAngle >= Math.PI / 2 && dAngle < Math.PI * 3 / 2)
                        {
                            var t = tp1;
                            tp1 = tp2;
                            tp2 = tp3;
                            tp3 = tp4;
                            tp4 = t;
                        }
                        else
                        {
                            // Continuing that example: PP1–PP2 is 297 and PP1–PP4 is 420, and
                            // PP4→PP1 points along +X at angle 0. This branch therefore shifts the
                            // corners to (0,0),(420,0),(420,297),(0,297).
                            var t = tp1;
                            tp1 = tp4;
                            tp4 = tp3;
                            tp3 = tp2;
                            tp2 = t;
                        }
                    }
                    else
                    {
                        var dAngle = (tp2 - tp1).Angle;
                        if (dAngle >= Math.PI / 2 && dAngle < Math.PI * 3 / 2)
                        {
                            // When the long side already comes first but points left, the corners
                            // shift by two places. This keeps the counter-clockwise order and
                            // turns PP1→PP2 to the right: (420,297),(0,297),(0,0),(420,0) becomes
                            // (0,0),(420,0),(420,297),(0,297).
                            var t = tp1;
                            tp1 = tp3;
                            tp3 = t;
                            t = tp2;
                            tp2 = tp4;
                            tp4 = t;
                        }
                    }
                    TkStruct ts = new TkStruct();
                    ts.PP1 = tp1;
                    ts.PP2 = tp2;
                    ts.PP3 = tp3;
                    ts.PP4 = tp4;
                    // MinX to MaxY are the axis-aligned bounds of the four corners, so for a
                    // rotated outline they enclose more than the outline itself.
                    ts.MaxX = Math.Max(Math.Max(tp1.X, tp2.X), Math.Max(tp3.X, tp4.X));
                    ts.MaxY = Math.Max(Math.Max(tp1.Y, tp2.Y), Math.Max(tp3.Y, tp4.Y));
                    ts.MinX = Math.Min(Math.Min(tp1.X, tp2.X), Math.Min(tp3.X, tp4.X));
                    ts.MinY = Math.Min(Math.Min(tp1.Y, tp2.Y), Math.Min(tp3.Y, tp4.Y));
                    ts.Height = tp1.GetDistanceTo(tp2);
                    ts.Width = tp2.GetDistanceTo(tp3);
                    ts.TabOrder = tkstrings[0].TabOrder;
                    ts.TkLayout = tkstrings[0].TkLayout;
                    tkstructs.Add(ts);
                    tkstrings.RemoveAt(0);
                }
            }

            if (tkstructs.Count > 0)
            {
                tkstructs.Sort(new TabOrderComparer());
            }

            // The returned entries hold points, numbers and the layout name copied out of the
            // drawing, so they stay usable after the transaction ends.
            trans.Dispose();
            return tkstructs;
        }      
    }
}
