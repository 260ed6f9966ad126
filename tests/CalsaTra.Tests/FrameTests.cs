using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using AppState;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using CadInterop;
using Xunit;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using WinApp = System.Windows.Forms.Application;

namespace CalsaTra.Tests
{
    public class FrameTests
    {
        // The sample's frames as pages on A3 paper: layout, rotation (the plotter's default is portrait), window, scale
        // (DrawingUnitScale 1).
        const string A3a = "Model 90 0,0 420,297 1", A3b = "Model 90 500,0 920,297 1", A4lines = "Model 90 1000,0 1297,210 0.707143",
            A4region = "Model 90 0,-400 297,-190 0.707143", A4paper = "Layout1 90 0,0 297,210 0.707143";

        // Starts the host on a copy of the drawing in a new folder, where the plot record will be written.
        static string Start(string drawing)
        {
            string dir = Path.Combine(Path.GetTempPath(), "calsatra-frames-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string copy = Path.Combine(dir, "Sample.dwg");
            if (drawing.Contains("\n")) File.WriteAllText(copy, drawing); else File.Copy(drawing, copy);
            Cad.Start(copy);
            return dir;
        }

        // Cad.InPrint's settings with regions and loose lines too and output mode 0; the typed lines are
        // queued and the button's handler runs.
        static void Click(string handler, Action<Print> more = null, params string[] typed)
        {
            Cad.InPrint(p =>
            {
                Cad.Get<ComboBox>(p, "outputModeComboBox").SelectedIndex = 0;
                foreach (string box in new[] { "regionFramesCheckBox", "lineFramesCheckBox" })
                    Cad.Get<CheckBox>(p, box).Checked = true;
                more?.Invoke(p);
                Host.Execute(string.Join("\n", typed.Concat(new[] { "" })));
                Cad.Click(p, handler);
            });
        }

        // The pages of the plot record in the folder: layout, rotation, window and scale of each.
        static string[] Pages(string dir)
        {
            var pages = new List<string>();
            foreach (string line in File.ReadAllLines(Directory.GetFiles(dir, "*.plot.txt").Single()).Select(l => l.Trim()))
                if (line.StartsWith("layout ")) pages.Add(line.Substring(7));
                else if (line.StartsWith("rotation ") || line.StartsWith("window ") || line.StartsWith("scale "))
                    pages[pages.Count - 1] += line.Substring(line.IndexOf(' ')).Replace("1 mm = ", "").Replace(" units", "");
            return pages.ToArray();
        }

        static string Sample => Path.Combine(Cad.Samples, "Sample.dwg");

        // The pages that the button's handler plots from the drawing.
        static string[] Plot(string drawing, string handler, Action<Print> more = null, params string[] typed)
        {
            string[] pages = null;
            Cad.Run(() =>
            {
                string dir = Start(drawing);
                Click(handler, more, typed);
                pages = Pages(dir);
                Host.Quit();
                Directory.Delete(dir, true);
            });
            return pages;
        }

        [Fact]
        public void AllPlotsTheFramesOfTheWholeDrawingInReadingOrder()
        {
            Assert.Equal(new[] { A3a, A3b, A4lines, A4region, A4paper }, Plot(Sample, "WholeDrawingButtonClick"));
        }

        [Fact]
        public void CancelOnTheProgressDialogStopsTheRun()
        {
            Cad.Run(() =>
            {
                string dir = Start(Sample);
                SessionState.PrintedCount = 0;
                Click("WholeDrawingButtonClick", p => Cad.CancelProgress());
                Assert.Equal(new[] { A3a }, Pages(dir));
                Assert.Equal(1, SessionState.PrintedCount);
                Host.Quit();
                Directory.Delete(dir, true);
            });
        }

        [Fact]
        public void WindowPlotsTheFramesInsideTwoTypedCornersEachTwiceWithTwoCopies()
        {
            Assert.Equal(new[] { A3a, A3a, A3b, A3b, A4lines, A4lines },
                Plot(Sample, "WindowButtonClick", p => Cad.Get<NumericUpDown>(p, "copiesUpDown").Value = 2, "1400,310", "-10,-10"));
        }

        [Fact]
        public void RunPlotsTheFramesOfTheCurrentLayout()
        {
            Assert.Equal(new[] { A3a, A3b, A4lines, A4region }, Plot(Sample, "CurrentLayoutButtonClick"));
        }

        [Fact]
        public void CollectPlotsTheFramesPickedUntilAnEmptyLine()
        {
            Assert.Equal(new[] { A4region, A3a, A3b }, Plot(Sample, "PickFramesButtonClick", null, "0,-300", "420,100", "920,100"));
        }

        [Fact]
        public void SelectAreaPlotsATypedAreaAsOneSheet()
        {
            Assert.Equal(new[] { "Model 90 -10,-410 1310,310 3.142857" }, Plot(Sample, "PickAreaButtonClick", null, "-10,-410", "1310,310"));
        }

        [Fact]
        public void CollectTakesLightweight2dAnd3dPolylinesAndBlocks()
        {
            const string kinds = @"block TB 0,0
polyline TB 0 closed 0,0 420,0 420,297 0,297
polyline2d Model 0 closed 0,0 420,0 420,297 0,297
polyline3d Model 0 closed 500,0 920,0 920,297 500,297
insert Model 0 TB 1000,0 1,1 0
";
            Assert.Equal(new[] { "Model 90 0,0 420,297 1", "Model 90 500,0 920,297 1", "Model 90 1000,0 1420,297 1" },
                Plot(kinds, "PickFramesButtonClick", p => Cad.Get<CheckBox>(p, "blockFramesCheckBox").Checked = true, "420,100", "920,100", "1420,100"));
        }

        // The window is the frame widened by the margins (tenths of a millimetre) times the scale, in the view
        // turned to the frame's corner; the scale fits frame and margins on the paper. Here an A3 frame less its
        // 1 mm margins, turned by 30 degrees.
        [Fact]
        public void APageIsTheFrameWithItsMarginsInTheViewTurnedToIt()
        {
            Assert.Equal(new[] { "Model 90 865.025404,-501 1285.025404,-204 1" }, Plot(
                "polyline Model 0 closed 1000,0 1361.99861878189535,209 1214.49861878189535,464.47749411640938 852.5,255.47749411640938\n",
                "WholeDrawingButtonClick", p => SessionState.WindowMarginTop = SessionState.WindowMarginBottom = SessionState.WindowMarginLeft = SessionState.WindowMarginRight
                    = SessionState.PaperMarginTop = SessionState.PaperMarginBottom = SessionState.PaperMarginLeft = SessionState.PaperMarginRight = 10));
        }

        // BeforePlot keeps, and AfterPlot puts back, what the run changes: the layout, the UCS and the view it
        // turns to each frame, and BACKGROUNDPLOT.
        [Fact]
        public void APlotRunPutsBackLayoutUcsViewAndBackgroundPlot()
        {
            Cad.Run(() =>
            {
                string dir = Start(Sample);
                LayoutManager.Current.CurrentLayout = "Layout1";
                var ed = Application.DocumentManager.MdiActiveDocument.Editor;
                Func<string> view = () => { ViewTableRecord v = ed.GetCurrentView(); return v.CenterPoint.X + "," + v.CenterPoint.Y + " " + v.Width + "x" + v.Height + " " + v.ViewTwist; };
                string before = view();
                Click("WholeDrawingButtonClick");
                Assert.Equal(5, Pages(dir).Length);
                Assert.Equal("Layout1", LayoutManager.Current.CurrentLayout);
                Assert.Equal(new Point3d(7, 5, 0), new Point3d(7, 5, 0).TransformBy(ed.CurrentUserCoordinateSystem));
                Assert.Equal(before, view());
                Assert.Equal((short)2, Application.GetSystemVariable("BACKGROUNDPLOT"));
                Host.Quit();
                Directory.Delete(dir, true);
            });
        }

        // The frames CollectSheetOutlines finds in the whole drawing, as the dialog's settings would have it: the
        // plotter's A3 paper, no margins, the size list of the given FrameSizeMode, and the detectors asked for.
        static string[] Frames(string drawing, int frameSizeMode, bool polylines, bool regions, bool lines, Func<TkStruct, string> show = null)
        {
            string[] found = null;
            Cad.Run(() =>
            {
                string dir = Start("layout Layout1 1\n" + drawing);
                SessionState.PlotDeviceName = "Plotter";
                SessionState.MediaName = "A3";
                SessionState.FrameSizeMode = frameSizeMode;
                SessionState.FindBlockFrames = false;
                SessionState.FindPolylineFrames = polylines;
                SessionState.FindRegionFrames = regions;
                SessionState.FindLineFrames = lines;
                SessionState.PaperMarginTop = SessionState.PaperMarginBottom = SessionState.PaperMarginLeft = SessionState.PaperMarginRight = 0;
                found = AcadNativeMethods.CollectSheetOutlines(true, new Point3d(), new Point3d(), new TypedValue[0])
                    .Select(show ?? (f => f.TkLayout + " " + f.MinX + "," + f.MinY + " " + f.MaxX + "," + f.MaxY)).OrderBy(x => x).ToArray();
                Host.Quit();
                Directory.Delete(dir, true);
            });
            return found;
        }

        const string Kinds = @"polyline Model 0 closed 0,0 420,0 420,297 0,297
polyline Model 0 open 500,0 920,0 920,297 500,297 500,0
polyline Model 0 open 1000,0 1420,0 1420,297 1000,297 1000,10
polyline Model 0 closed 1500,0 1920,0 1900,297 1500,297
region Model 0 0,-400 297,-400 297,-190 0,-190
line Model 0 500,-400 797,-400
line Model 0 797,-190 797,-400
line Model 0 797,-190 500,-190
line Model 0 500,-400 500,-190
line Model 0 1000,-400 1297,-400
line Model 0 1297,-400 1297,-190
line Model 0 1297,-190 1000,-190
line Model 0 1000,-190 1000,-400
line Model 0 1100,-500 1100,-100
line Model 0 1500,-400 1797,-400
line Model 0 1797,-400 1797,-190
line Model 0 1797,-190 1500,-190
line Model 0 1500,-190 1500,-400
line Model 0 1797,-190 1850,-190";

        // Closed four-vertex and open returning five-vertex rectangles, regions, and loose lines that close a
        // rectangle in whatever direction each is drawn, also with a line going on from a corner; not: an open
        // polyline that does not return, a polyline with a slanted side, lines crossed by another line.
        [Theory]
        [InlineData(true, false, false, "Model 0,0 420,297|Model 500,0 920,297")]
        [InlineData(false, true, false, "Model 0,-400 297,-190")]
        [InlineData(false, false, true, "Model 1500,-400 1797,-190|Model 500,-400 797,-190")]
        public void EachDetectorFindsTheRectanglesOfItsKind(bool polylines, bool regions, bool lines, string expected)
        {
            Assert.Equal(expected.Split('|'), Frames(Kinds, 1, polylines, regions, lines));
        }

        // A3, A4, A3 at scale 2, 300 x 100 and 430 x 297 against A3 paper: FrameSizeMode 0 takes the paper's sides at
        // a scale of tenths, 1 the A and B series, 2 the paper's side ratio within 10%.
        [Theory]
        [InlineData(0, "0,0|1000,0")]
        [InlineData(1, "0,0|1000,0|500,0")]
        [InlineData(2, "0,0|1000,0|2500,0|500,0")]
        public void TheSizeCheckKeepsPaperSizesAtAScale(int frameSizeMode, string expected)
        {
            const string sizes = @"polyline Model 0 closed 0,0 420,0 420,297 0,297
polyline Model 0 closed 500,0 797,0 797,210 500,210
polyline Model 0 closed 1000,0 1840,0 1840,594 1000,594
polyline Model 0 closed 2000,0 2300,0 2300,100 2000,100
polyline Model 0 closed 2500,0 2930,0 2930,297 2500,297";
            Assert.Equal(expected.Split('|'), Frames(sizes, frameSizeMode, true, false, false, f => f.MinX + "," + f.MinY));
        }

        // A frame inside another goes, two that overlap in part both go, touching ones stay, and frames on
        // different layouts never meet.
        [Fact]
        public void TheOverlapPassDropsInnerAndCrossingFrames()
        {
            const string overlaps = @"polyline Model 0 closed 0,0 420,0 420,297 0,297
polyline Model 0 closed 10,10 307,10 307,220 10,220
polyline Model 0 closed 1000,0 1420,0 1420,297 1000,297
polyline Model 0 closed 1200,100 1620,100 1620,397 1200,397
polyline Model 0 closed 2000,0 2420,0 2420,297 2000,297
polyline Model 0 closed 2420,0 2840,0 2840,297 2420,297
polyline Layout1 0 closed 10,10 307,10 307,220 10,220";
            Assert.Equal(new[] { "Layout1 10,10 307,220", "Model 0,0 420,297", "Model 2000,0 2420,297", "Model 2420,0 2840,297" },
                Frames(overlaps, 1, true, false, false));
        }

        // Whatever the drawing order, the corners run counter-clockwise with PP1 -> PP2 the long side pointing
        // right (or down), Height the long side, Width the short one.
        [Theory]
        [InlineData("420,297 420,0 0,0 0,297", "0,0 420,0 420,297 0,297 420x297")]
        [InlineData("420,0 420,297 0,297 0,0", "0,0 420,0 420,297 0,297 420x297")]
        [InlineData("420,297 0,297 0,0 420,0", "0,0 420,0 420,297 0,297 420x297")]
        [InlineData("0,0 297,0 297,420 0,420", "0,420 0,0 297,0 297,420 420x297")]
        public void TheCornersAreNormalised(string corners, string expected)
        {
            Assert.Equal(new[] { expected }, Frames("polyline Model 0 closed " + corners, 1, true, false, false,
                f => string.Join(" ", new[] { f.PP1, f.PP2, f.PP3, f.PP4 }.Select(c => c.X + "," + c.Y)) + " " + f.Height + "x" + f.Width));
        }

        // Layout after layout; on each, rows from the top, left to right (FrameOrder 1, the rows radio), or
        // columns from the left, top to bottom (FrameOrder 2). In the one-file mode of a batch (FileSortMode 2)
        // PlotOrQueueInOrder leaves them so ordered in FileTkList.
        [Theory]
        [InlineData(1, "ABCDEF")]
        [InlineData(2, "ADBECF")]
        public void TheFramesAreOrderedPerLayoutInRowsOrColumns(int frameOrder, string expected)
        {
            Func<string, int, double, double, double, double, TkStruct> frame = (name, tab, minX, minY, maxX, maxY) =>
                new TkStruct { FileName = name, TabOrder = tab, MinX = minX, MinY = minY, MaxX = maxX, MaxY = maxY };
            var frames = new List<TkStruct> { frame("F", 1, 0, 0, 297, 210), frame("E", 0, 500, 0, 797, 210), frame("C", 0, 1000, 300, 1297, 510),
                frame("A", 0, 0, 300, 420, 597), frame("D", 0, 0, 0, 420, 297), frame("B", 0, 500, 320, 920, 617) };
            SessionState.FrameOrder = frameOrder;
            SessionState.FileSortMode = 2;
            SessionState.FileTkList.Clear();
            try
            {
                Assert.Equal("6", AcadNativeMethods.PlotOrQueueInOrder(frames));
                Assert.Equal(expected, string.Concat(SessionState.FileTkList.Select(f => f.FileName)));
            }
            finally
            {
                SessionState.FileSortMode = 0;
                SessionState.FileTkList.Clear();
            }
        }
    }
}
