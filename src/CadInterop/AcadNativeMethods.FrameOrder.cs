using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using AppState;
using CalsaTra;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace CadInterop
{
    internal partial class AcadNativeMethods
    {
        /// <summary>
        /// Plots the frames in order (SortOutlines), with the progress dialog, and returns PlotSelection's
        /// result text.
        /// </summary>
        public static string PlotInOrder(List<TkStruct> outlines)
        {
            return PlotSelection(SortOutlines(outlines), true);
        }

        /// <summary>
        /// The same order as PlotInOrder. With FileSortMode 2 (the one-file mode of a batch) the
        /// ordered frames, each with the texts of the kit's areas in TkSet1..TkSet4, are only added to
        /// SessionState.FileTkList, which the caller queues for the publish timer, and the text is their count;
        /// otherwise they are plotted at once.
        /// </summary>
        public static string PlotOrQueueInOrder(List<TkStruct> outlines)
        {
            List<TkStruct> sorted = SortOutlines(outlines);
            if (SessionState.FileSortMode == 2)
            {
                for (int i = 0; i < sorted.Count; i++)
                {
                    TkStruct frame = sorted[i];
                    List<DBText> texts = null;
                    frame.TkSet1 = TextsInKitArea(frame, 1, ref texts);
                    frame.TkSet2 = TextsInKitArea(frame, 2, ref texts);
                    frame.TkSet3 = TextsInKitArea(frame, 3, ref texts);
                    frame.TkSet4 = TextsInKitArea(frame, 4, ref texts);
                    sorted[i] = frame;
                }
                SessionState.FileTkList.AddRange(sorted);
                return sorted.Count.ToString();
            }
            return PlotSelection(sorted, true);
        }

        /// <summary>
        /// Layout after layout in tab order. On each layout, with FrameOrder 1 (the rows radio), row after
        /// row from the top, left to right in a row, a row being the frames still left that overlap the topmost
        /// of them vertically; with FrameOrder 2 (the columns radio), column after column from the left, top to bottom in
        /// a column, a column being the frames still left that overlap the leftmost of them horizontally.
        /// </summary>
        static List<TkStruct> SortOutlines(List<TkStruct> outlines)
        {
            List<TkStruct> rest = new List<TkStruct>(outlines), sorted = new List<TkStruct>();
            while (rest.Count > 0)
            {
                TabOrderFilter tab = new TabOrderFilter { TabOrderValue = rest.Min(x => x.TabOrder) };
                List<TkStruct> frames = rest.FindAll(tab.HasTabOrder);
                rest.RemoveAll(tab.HasTabOrder);
                while (frames.Count > 0)
                {
                    List<TkStruct> line;
                    if (SessionState.FrameOrder == 2)
                    {
                        frames.Sort(new MinXComparer());
                        ColumnFilter column = new ColumnFilter { TabFilter = tab, Target = frames[0] };
                        line = frames.FindAll(column.MatchesColumnCenter);
                        frames.RemoveAll(column.MatchesColumnCenterAlt);
                        line.Sort(new MaxYComparer());
                        line.Reverse();
                    }
                    else
                    {
                        frames.Sort(new MaxYComparer());
                        RowFilter row = new RowFilter { TabFilter = tab, Target = frames[frames.Count - 1] };
                        line = frames.FindAll(row.MatchesRowCenter);
                        frames.RemoveAll(row.MatchesRowCenterAlt);
                        line.Sort(new MinXComparer());
                    }
                    sorted.AddRange(line);
                }
            }
            return sorted;
        }

        // What a plot run changes, kept by BeforePlot and put back by AfterPlot: the layout, the UCS and the
        // view that PlotSelection sets for each frame, and BACKGROUNDPLOT (in savedBackgroundPlot).
        static string savedLayout;
        static Matrix3d savedUcs;
        static ViewTableRecord savedView;

        private static void BeforePlot()
        {
            // The plot engine must plot in the foreground, page after page, while the loop waits.
            savedBackgroundPlot = Convert.ToInt32(Application.GetSystemVariable("BACKGROUNDPLOT"));
            Application.SetSystemVariable("BACKGROUNDPLOT", 0);
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            savedLayout = LayoutManager.Current.CurrentLayout;
            savedUcs = ed.CurrentUserCoordinateSystem;
            savedView = new ViewTableRecord();
            if (SessionState.HostVersion <= 162)
                GetCurrentView(savedView.UnmanagedObject, IntPtr.Zero);
            else
                savedView = (ViewTableRecord)ed.GetType().GetMethod(StringTable.Get(15072)).Invoke(ed, null);
        }

        private static void AfterPlot()
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            if (LayoutManager.Current.CurrentLayout != savedLayout)
                LayoutManager.Current.CurrentLayout = savedLayout;
            ed.CurrentUserCoordinateSystem = savedUcs;
            if (SessionState.HostVersion <= 162)
                SetCurrentView(savedView.UnmanagedObject, IntPtr.Zero);
            else
                ed.GetType().GetMethod(StringTable.Get(15104)).Invoke(ed, new object[] { savedView });
            Application.SetSystemVariable("BACKGROUNDPLOT", savedBackgroundPlot);
        }

        // The texts on the layout, model space or paper.
        static List<DBText> TextsOfLayout(string layout)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            List<DBText> texts = new List<DBText>();
            PromptSelectionResult found = doc.Editor.SelectAll(new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, "TEXT"), new TypedValue((int)DxfCode.LayoutName, layout) }));
            if (found.Status != PromptStatus.OK) return texts;
            Transaction tr = doc.Database.TransactionManager.StartTransaction();
            foreach (ObjectId id in found.Value.GetObjectIds())
                texts.Add((DBText)tr.GetObject(id, OpenMode.ForRead));
            tr.Dispose();
            return texts;
        }

        /// <summary>
        /// The texts whose box (GeometricExtents; GetTrimmedTextExtents reads its members by names that
        /// StringTable hides) lies inside area row of the kit that TkSetName names, in the order found.
        /// TkSet writes the kit into TkSetIni: rows 1 to 4 (the areas of the keys A to D) as the corners
        /// Row{r}Col1X/Y and Row{r}Col2X/Y measured from the lower-left corner of row 0 (Input 1, the frame
        /// picked in the kit's drawing, Row0Col2X wide). On this frame they are measured from its lower-left
        /// corner, scaled by its width over Input 1's. With no kit chosen, or an area not picked (empty values),
        /// there is no text. The texts of the frame's layout are read at the first area that needs them.
        /// </summary>
        static string[] TextsInKitArea(TkStruct frame, int row, ref List<DBText> texts)
        {
            string[] keys = { "Row0Col2X", "Row" + row + "Col1X", "Row" + row + "Col1Y", "Row" + row + "Col2X", "Row" + row + "Col2Y" };
            double[] area = new double[5];
            List<string> inside = new List<string>();
            if (string.IsNullOrEmpty(SessionState.TkSetName)) return inside.ToArray();
            for (int k = 0; k < 5; k++)
                if (!double.TryParse(SessionState.TkSetIni.ReadString(SessionState.TkSetName, keys[k], ""), out area[k]))
                    return inside.ToArray();
            double scale = (frame.MaxX - frame.MinX) / area[0];
            if (texts == null) texts = TextsOfLayout(frame.TkLayout);
            foreach (DBText text in texts)
            {
                if (text.TextString.Trim() == "") continue;
                Extents3d box = text.GeometricExtents;
                if (box.MinPoint.X >= frame.MinX + area[1] * scale && box.MinPoint.Y >= frame.MinY + area[2] * scale
                    && box.MaxPoint.X <= frame.MinX + area[3] * scale && box.MaxPoint.Y <= frame.MinY + area[4] * scale)
                    inside.Add(text.TextString.Trim());
            }
            return inside.ToArray();
        }

        // The frames in the natural order (StrCmpLogicalW) of their texts in one of the kit's areas. The sort is
        // stable, so the callers' keys applied from the last to the first leave the first one deciding.
        static List<TkStruct> SortByKey(List<TkStruct> items, Func<TkStruct, string[]> key)
        {
            return items.OrderBy(x => string.Join(" ", key(x)), Comparer<string>.Create(NativeApi.ControlFlags.StrCmpLogicalW)).ToList();
        }

        public static void SortBySetOneKey(ref List<TkStruct> items)
        {
            items = SortByKey(items, x => x.TkSet1);
        }

        public static void SortBySetTwoKey(ref List<TkStruct> items)
        {
            items = SortByKey(items, x => x.TkSet2);
        }

        public static void SortBySetThreeKey(ref List<TkStruct> items)
        {
            items = SortByKey(items, x => x.TkSet3);
        }

        public static void SortBySetFourKey(ref List<TkStruct> items)
        {
            items = SortByKey(items, x => x.TkSet4);
        }

        /// <summary>
        /// Opens the frame-kit dialog on the drawing and returns the name of the kit it saved (TkSet leaves it in
        /// TkSetName), or "" when the drawing did not open or no kit was saved.
        /// </summary>
        public static string ShowTkSetDialog(string fileName)
        {
            string kit = "";
            TkSet dialog = new TkSet(fileName);
            if (SessionState.TkSetDrawingOpen && Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(dialog) == System.Windows.Forms.DialogResult.OK)
                kit = SessionState.TkSetName;
            dialog.Dispose();
            return kit;
        }
    }
}
