using System;
using System.Collections.Generic;
using System.Linq;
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
        public static string BuildSortedTokenString(List<TkStruct> outlines)
        {
            return PlotSelection(SortOutlines(outlines), true);
        }

        /// <summary>
        /// The same order as BuildSortedTokenString. With PendingCount 2 (the one-file mode of a batch) the
        /// ordered frames are only added to SessionState.TkEntries, which the caller queues for the publish
        /// timer, and the text is their count; otherwise they are plotted at once.
        /// </summary>
        public static string PDFOutOneFileRune(List<TkStruct> outlines)
        {
            List<TkStruct> sorted = SortOutlines(outlines);
            if (SessionState.PendingCount == 2)
            {
                SessionState.TkEntries.AddRange(sorted);
                return sorted.Count.ToString();
            }
            return PlotSelection(sorted, true);
        }

        /// <summary>
        /// Layout after layout in tab order. On each layout, with ZoomLevel 1 (the landscape radio), row after
        /// row from the top, left to right in a row, a row being the frames still left that overlap the topmost
        /// of them vertically; with ZoomLevel 2 (portrait), column after column from the left, top to bottom in
        /// a column, a column being the frames still left that overlap the leftmost of them horizontally.
        /// </summary>
        static List<TkStruct> SortOutlines(List<TkStruct> outlines)
        {
            List<TkStruct> rest = new List<TkStruct>(outlines), sorted = new List<TkStruct>();
            while (rest.Count > 0)
            {
                TabOrderContext tab = new TabOrderContext { TabOrderValue = rest.Min(x => x.TabOrder) };
                List<TkStruct> frames = rest.FindAll(tab.HasTabOrder);
                rest.RemoveAll(tab.HasTabOrder);
                while (frames.Count > 0)
                {
                    List<TkStruct> line;
                    if (SessionState.ZoomLevel == 2)
                    {
                        frames.Sort(new AscendingOrderComparer());
                        ChainEndContext column = new ChainEndContext { ColumnFilter = tab, Target = frames[0] };
                        line = frames.FindAll(column.MatchesColumnCenter);
                        frames.RemoveAll(column.MatchesColumnCenterAlt);
                        line.Sort(new MaxYComparer());
                        line.Reverse();
                    }
                    else
                    {
                        frames.Sort(new MaxYComparer());
                        ChainStartContext row = new ChainStartContext { TabOrderFilter = tab, Target = frames[frames.Count - 1] };
                        line = frames.FindAll(row.MatchesRowCenter);
                        frames.RemoveAll(row.MatchesRowCenterAlt);
                        line.Sort(new AscendingOrderComparer());
                    }
                    sorted.AddRange(line);
                }
            }
            return sorted;
        }

        // What a plot run changes, kept by BeforePlot and put back by AfterPlot: the layout, the UCS and the
        // view that PlotSelection sets for each frame, and BACKGROUNDPLOT (in lD6PirviBa).
        static string savedLayout;
        static Matrix3d savedUcs;
        static ViewTableRecord savedView;

        private static void BeforePlot()
        {
            // The plot engine must plot in the foreground, page after page, while the loop waits.
            lD6PirviBa = Convert.ToInt32(Application.GetSystemVariable("BACKGROUNDPLOT"));
            Application.SetSystemVariable("BACKGROUNDPLOT", 0);
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            savedLayout = LayoutManager.Current.CurrentLayout;
            savedUcs = ed.CurrentUserCoordinateSystem;
            savedView = new ViewTableRecord();
            if (SessionState.ItemCount <= 162)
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
            if (SessionState.ItemCount <= 162)
                SetCurrentView(savedView.UnmanagedObject, IntPtr.Zero);
            else
                ed.GetType().GetMethod(StringTable.Get(15104)).Invoke(ed, new object[] { savedView });
            Application.SetSystemVariable("BACKGROUNDPLOT", lD6PirviBa);
        }

        public static void SortBySetOneKey(ref List<TkStruct> items)
        {
            throw new NotImplementedException("issue 6: Batches of drawings and frame kits");
        }

        public static void SortBySetTwoKey(ref List<TkStruct> items)
        {
            throw new NotImplementedException("issue 6: Batches of drawings and frame kits");
        }

        public static void SortBySetThreeKey(ref List<TkStruct> items)
        {
            throw new NotImplementedException("issue 6: Batches of drawings and frame kits");
        }

        public static void SortBySetFourKey(ref List<TkStruct> items)
        {
            throw new NotImplementedException("issue 6: Batches of drawings and frame kits");
        }

        public static string ShowSettingsDialog(string fileName)
        {
            throw new NotImplementedException("issue 6: Batches of drawings and frame kits");
        }
    }
}
