using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using AppState;
using Autodesk.AutoCAD.ApplicationServices;
using Xunit;

namespace CalsaTra.Tests
{
    public class PrintDialogTests
    {
        static readonly string Sample = Path.Combine(Cad.Samples, "Sample.dwg");

        // Runs Belrevel_InPrint, acts on the dialog from inside its modal loop, then closes it.
        static void InPrint(Action<Print> act)
        {
            ExceptionDispatchInfo failure = null;
            // The timer ticks on the UI thread inside the dialog's modal loop, which Host.Execute
            // enters and stays in until the dialog closes.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Disposed first so the tick runs only once.
                timer.Dispose();
                // A failure is captured rather than thrown into the message loop, and Close still
                // runs so that Execute returns. It is rethrown afterwards with its own stack.
                try { act(Main.PrintForm); } catch (Exception x) { failure = ExceptionDispatchInfo.Capture(x); }
                Main.PrintForm.Close();
            };
            timer.Start();
            Host.Execute("Belrevel_InPrint");
            failure?.Throw();
        }

        static string[] Items(Print p, string combo) => Cad.Get<ComboBox>(p, combo).Items.Cast<object>().Select(i => i.ToString()).ToArray();

        static string[] PaperNames(string printer) => new PrinterSettings { PrinterName = printer }.PaperSizes.Cast<PaperSize>().Select(s => s.PaperName).ToArray();

        // The SessionState values the options' handlers set, in LoadSettings' order.
        static string Session() => string.Join("|", SessionState.DrawingUnitScale, SessionState.CopyCount, SessionState.CollateCopies, SessionState.FindBlockFrames,
            SessionState.ScanNestedReferences, SessionState.FindPolylineFrames, SessionState.FindRegionFrames, SessionState.FindLineFrames, SessionState.FrameBlockNames, SessionState.PlotDeviceName,
            SessionState.MediaName, SessionState.FrameSizeMode, SessionState.PlotStyleSheet, SessionState.KeepLayoutStyleSheet, SessionState.ShowDimensions, SessionState.UseColor,
            SessionState.ShowHidden, SessionState.ImageOutputFolder, SessionState.OutputMode, SessionState.FrameOrder, SessionState.TkSetName, SessionState.FitToPaper,
            SessionState.FileSort);

        // Every option control's value, then the session's.
        static string State(Print p) => string.Join("|", p.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .Select(f => f.GetValue(p)).Select(c => c is CheckBox b ? b.Name + b.Checked : c is RadioButton r ? r.Name + r.Checked : c is ComboBox x ? x.Name + x.Text
                : c is NumericUpDown n ? n.Name + n.Value : c is TextBoxBase t ? t.Name + t.Text : null).Where(s => s != null)) + p.tkSetComboBox.Text + Session();

        [Fact]
        public void OpensCentredOnTheCadWindowWithDevicesStyleSheetsKitsAndTheDeviceMedia()
        {
            Cad.Run(() =>
            {
                Cad.Start(Sample);
                // A kit section in the ini is what gives tkSetComboBox an item.
                SessionState.TkSetIni.WriteString("KitA", "Row1Col1X", "10");
                InPrint(p =>
                {
                    Control cad = Control.FromHandle(SessionState.CadWindowHandle);
                    Rectangle r = cad.Parent.RectangleToScreen(cad.Bounds);
                    // The two centres agree within a pixel: twice the left plus the width is
                    // compared, so odd sizes differ by at most 1.
                    Assert.InRange(2 * p.Left + p.Width - (2 * r.Left + r.Width), -1, 1);
                    Assert.InRange(2 * p.Top + p.Height - (2 * r.Top + r.Height), -1, 1);
                    Assert.Contains("Plotter", Items(p, "deviceComboBox"));
                    Assert.Equal(new[] { "acad.ctb", "monochrome.ctb" }, Items(p, "plotStyleComboBox"));
                    Assert.Equal(new[] { "KitA" }, Items(p, "tkSetComboBox"));
                    // Choosing the device is what fills the paper list.
                    Cad.Get<ComboBox>(p, "deviceComboBox").SelectedItem = "Plotter";
                    Assert.Contains("A4", Items(p, "paperSizeComboBox"));
                });
                Host.Quit();
            });
        }

        [Fact]
        public void EveryOptionIsKeptAcrossClosingAndARestart()
        {
            Cad.Run(() =>
            {
                Cad.Start(Sample);
                SessionState.TkSetIni.WriteString("KitA", "Row1Col1X", "10");
                string before = null;
                InPrint(p =>
                {
                    Cad.Get<MaskedTextBox>(p, "unitScaleTextBox").Text = "5";
                    Cad.Get<NumericUpDown>(p, "copiesUpDown").Value = 3;
                    foreach (string box in new[] { "blockFramesCheckBox", "nestedReferencesCheckBox", "polylineFramesCheckBox", "regionFramesCheckBox", "lineFramesCheckBox",
                        "keepLayoutStyleSheetCheckBox", "plotHiddenCheckBox", "openAfterPlotCheckBox", "fitToPaperCheckBox", "fileSortCheckBox" })
                        Cad.Get<CheckBox>(p, box).Checked = true;
                    Cad.Get<CheckBox>(p, "collateCheckBox").Checked = false;
                    Cad.Get<CheckBox>(p, "plotStampCheckBox").Checked = false;
                    // Names are trimmed and empty lines dropped: " TB1 ", "", "TB2" are stored as
                    // two names.
                    Cad.Get<TextBox>(p, "frameBlockNamesTextBox").Lines = new[] { " TB1 ", "", "TB2" };
                    // The Leave handler is called directly, since setting Lines moves no focus.
                    Cad.Click(p, "OnFrameBlockNamesLeave");
                    Cad.Get<ComboBox>(p, "deviceComboBox").SelectedItem = "Plotter";
                    Cad.Get<ComboBox>(p, "paperSizeComboBox").SelectedItem = "A4";
                    Cad.Get<ComboBox>(p, "plotStyleComboBox").SelectedItem = "monochrome.ctb";
                    Cad.Get<TextBox>(p, "imageOutputFolderTextBox").Text = "/tmp/plots";
                    Cad.Get<RadioButton>(p, "columnOrderRadioButton").Checked = true;
                    Cad.Get<ComboBox>(p, "frameSizeModeComboBox").SelectedIndex = 2;
                    Cad.Get<ComboBox>(p, "outputModeComboBox").SelectedIndex = 1;
                    p.tkSetComboBox.SelectedItem = "KitA";
                    Cad.Get<TextBox>(p, "excludeTextBox").Text = "X1";
                    Cad.Get<TextBox>(p, "containsTextBox").Text = "C2";
                    Cad.Get<RadioButton>(p, "letterFirstRadio").Checked = true;
                    // The scale text passes the box's hidden mask ("9462"); the frame block names are joined with the
                    // title-block detector's "%%%".
                    Assert.Equal("5462|3|False|True|True|True|True|True|TB1%%%TB2|Plotter|A4|2|monochrome.ctb|True|False|True|True|/tmp/plots|1|2|KitA|True|True", Session());
                    before = State(p);
                });
                Cad.Restart(Sample);
                // The whole string of control values and session values must come back the same
                // after the restart.
                InPrint(p => Assert.Equal(before, State(p)));
                Host.Quit();
            });
        }

        [Fact]
        public void PageMarginsAreKeptAcrossARestart()
        {
            Cad.Run(() =>
            {
                Cad.Start(Sample);
                // A negative margin is included to show it is kept as given.
                decimal[] margins = { 1, 2, 3, 4, -5, 6, 7, 8 }, shown = null;
                string[] boxes = { "windowMarginTopNumeric", "windowMarginBottomNumeric", "windowMarginLeftNumeric", "windowMarginRightNumeric", "paperMarginTopNumeric", "paperMarginBottomNumeric", "paperMarginLeftNumeric", "paperMarginRightNumeric" };
                Action<Action<Form>> inMargins = act => InPrint(p =>
                {
                    // The handler is set up before the click because the click opens the dialog
                    // modally and does not return until it closes.
                    Cad.OnDialog<PageMargin>(m =>
                    {
                        act(m);
                        m.Close();
                    });
                    Cad.Click(p, "OnPageMarginClick");
                });
                inMargins(m => { for (int i = 0; i < 8; i++) Cad.Get<NumericUpDown>(m, boxes[i]).Value = margins[i]; });
                Assert.Equal(new double[] { 1, 2, 3, 4, -5, 6, 7, 8 }, new[] { SessionState.WindowMarginTop, SessionState.WindowMarginBottom, SessionState.WindowMarginLeft, SessionState.WindowMarginRight,
                    SessionState.PaperMarginTop, SessionState.PaperMarginBottom, SessionState.PaperMarginLeft, SessionState.PaperMarginRight });
                Cad.Restart(Sample);
                inMargins(m => shown = boxes.Select(b => Cad.Get<NumericUpDown>(m, b).Value).ToArray());
                Assert.Equal(margins, shown);
                Host.Quit();
            });
        }

        [Fact]
        public void StyleSheetsAreTheCtbTablesInAnyCase()
        {
            // Files are added to the host's style folder and removed in finally, so other tests
            // still see only the two tables.
            string folder = Path.Combine(Cad.Dir, "PlotStyles");
            string[] added = { Path.Combine(folder, "Grey.CTB"), Path.Combine(folder, "named.stb") };
            Cad.Run(() =>
            {
                Cad.Start(Sample);
                foreach (string f in added) File.WriteAllText(f, "");
                // The extension matches in any case, while .stb tables are left out. The list is
                // in case-insensitive order.
                try { InPrint(p => Assert.Equal(new[] { "acad.ctb", "Grey.CTB", "monochrome.ctb" }, Items(p, "plotStyleComboBox"))); }
                finally { foreach (string f in added) File.Delete(f); }
                Host.Quit();
            });
        }

        [Theory]
        [InlineData("Plotter")]
        [InlineData("NoSuchPlotter")]
        public void TheMediaAreThoseOfTheSavedDeviceOnly(string device)
        {
            Cad.Run(() =>
            {
                Cad.Start(Sample);
                SessionState.IniSettings.WriteString("In_Print", StringTable.Get(7504), device);
                // A saved device that does not exist leaves the paper list empty rather than
                // filled from another device.
                InPrint(p => Assert.Equal(device == "Plotter" ? PaperNames(device) : new string[0], Items(p, "paperSizeComboBox")));
                Host.Quit();
            });
        }
    }
}
