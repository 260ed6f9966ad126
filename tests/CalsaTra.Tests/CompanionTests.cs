using System.IO;
using System.Linq;
using AppState;
using Autodesk.AutoCAD.ApplicationServices;
using Xunit;

namespace CalsaTra.Tests
{
    public class CompanionTests
    {
        /// <summary>
        /// Read on every use, because each start replaces Cad.Log.
        /// </summary>
        static string Log => Cad.Log.ToString();

        [Fact]
        public void StartingFromTheCompanionHidesTheDrawingAndHandsOverTheMessageWindow()
        {
            Cad.Run(() =>
            {
                // Cleared first, so the null check below shows that the companion start made no
                // bar.
                Main.BelrevelBarForm = null;
                Cad.Companion();
                Assert.Null(Main.BelrevelBarForm);
                // The trailing space requires the reply to carry a value after its code.
                Assert.Contains("reply 120112 ", Log);
                Assert.False(System.Windows.Forms.Control.FromHandle(SessionState.CadWindowHandle).Visible);
                Assert.Equal((short)0, Application.GetSystemVariable("OSMODE"));
                Host.Quit();
            });
        }

        [Fact]
        public void ResetAndStopRequestsSetTheBatchState()
        {
            Cad.Run(() =>
            {
                // Set to 5 before starting, so a reply of 0 shows the reset cleared it.
                SessionState.TotalPageCount = 5;
                Cad.Companion("100002", "122012", "121012 " + Path.Combine(Cad.Samples, "Sample.dwg"));
                // Waits for the last reply before checking the earlier ones. Log is the message,
                // so a failure shows the whole transcript.
                Assert.True(Cad.Until(() => Log.Contains("reply 121112")), Log);
                Assert.Contains("reply 200001 0", Log);
                Assert.Contains("reply 121112 " + Main.ContinuedCERROR, Log);
                Assert.True(SessionState.CancelRequested);
                Host.Quit();
            });
        }

        /// <summary>The print settings the companion keeps for the plug-in, in section pro of its ini file.</summary>
        static readonly string[] Settings = { "[pro] 7504=Plotter", "[pro] 7526=A3", "[pro] 7566=monochrome.ctb", "[pro] 7274=1", "[pro] 7418=1" };

        [Fact]
        public void PlotRequestOpensTheDrawingPlotsItsFramesAndClosesIt()
        {
            Cad.Run(() =>
            {
                string record = Path.Combine(Cad.Samples, "Sample8276.plot.txt");
                // Deleted first, so the page count comes from this run alone.
                File.Delete(record);
                Cad.Companion(Settings.Concat(new[] { "100002", "121012 " + Path.Combine(Cad.Samples, "Sample.dwg") }).ToArray());
                Assert.True(Cad.Until(() => Log.Contains("reply 121112")), Log);
                Assert.Contains("reply 200001 2", Log);
                Assert.Equal(2, File.ReadAllLines(record).Count(l => l.StartsWith("page ")));
                // The drawing closes some time after the reply, so this waits for it.
                Assert.True(Cad.Until(() => Application.DocumentManager.Cast<Document>().All(d => !d.Name.EndsWith("Sample.dwg"))));
                Host.Quit();
            });
        }

        [Fact]
        public void KitRequestShowsTheCadWindowAndAnswersWithTheKitSavedInItsDialog()
        {
            Cad.Run(() =>
            {
                // Armed before the start, so the timer is already running when the request opens
                // the dialog.
                Cad.OnDialog<TkSet>(Cad.SaveKit);
                Cad.Companion("129012 " + Path.Combine(Cad.Samples, "Plan1.dwg"));
                Assert.True(Cad.Until(() => Log.Contains("reply 129112")), Log);
                Assert.Contains("reply 129112 Plan1", Log);
                Assert.True(Application.MainWindow.Visible);
                Assert.Equal("1044", SessionState.TkSetIni.ReadString("Plan1", StringTable.Get(2056), ""));
                Host.Quit();
            });
        }

        // The kit Plan1 (frame 0,0 420,297; A the sheet number, B the series letter; order B then A) sorts the
        // frames of both drawings by letter, then number in natural order, and plots them one per tick, opening
        // the first page's drawing though no drawing is left open.
        [Fact]
        public void PublishRequestPlotsTheCollectedFramesSortedByTheKitsKeys()
        {
            Cad.Run(() =>
            {
                Cad.Companion(Settings.Concat(new[] { "[pro] 7710=1", "[pro] 7808=1", "[pro] 7764=Plan1", "100002",
                    "121012 " + Path.Combine(Cad.Samples, "Plan1.dwg"), "121012 " + Path.Combine(Cad.Samples, "Plan2.dwg"), "123012" }).ToArray());
                // The kit is written after Companion because Start deletes every ini file.
                string[] kit = { "Row0Col1X=0", "Row0Col1Y=0", "Row0Col2X=420", "Row0Col2Y=297", "Row1Col1X=370", "Row1Col1Y=0",
                    "Row1Col2X=420", "Row1Col2Y=20", "Row2Col1X=370", "Row2Col1Y=20", "Row2Col2X=420", "Row2Col2Y=40", StringTable.Get(2056) + "=1044" };
                foreach (string entry in kit) SessionState.TkSetIni.WriteString("Plan1", entry.Split('=')[0], entry.Split('=')[1]);
                foreach (Document d in Application.DocumentManager) d.CloseAndDiscard();
                Assert.True(Cad.Until(() => Log.Contains("reply 123112")), Log);
                Assert.Contains("reply 123112 " + Main.BatchEndMessage, Log);
                Assert.Contains("reply 200002 ", Log);
                Assert.Contains("reply 131113 ", Log);
                Assert.Equal("Plan2 Plan1 Plan1 Plan2", string.Join(" ", System.Text.RegularExpressions.Regex.Matches(Log, @"(Plan\d)8276\.plot\.txt")
                    .Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value)));
                Host.Quit();
            });
        }

        [Fact]
        public void DeviceAndMediaRequestsListThePrintersStyleSheetsAndPapers()
        {
            Cad.Run(() =>
            {
                Cad.Companion("128012", "127012 Plotter");
                Assert.True(Cad.Until(() => Log.Contains("reply 127112")), Log);
                Assert.Contains("reply 128112 Plotter", Log);
                Assert.Contains("reply 128212 acad.ctb|monochrome.ctb", Log);
                Assert.Contains("reply 127112 US Letter|", Log);
                Assert.Contains("|A4|", Log);
                Host.Quit();
            });
        }

        [Fact]
        public void QuitRequestRestoresTheSystemVariablesAndEndsTheHost()
        {
            Cad.Run(() =>
            {
                // A value other than the 0 that a companion start leaves, so the check after
                // quitting shows the value was restored.
                Application.SetSystemVariable("OSMODE", (short)37);
                Cad.Companion("125012");
                // The quit request ends the host itself, so this test does not call Host.Quit.
                Assert.True(Cad.Until(() => !Host.IsRunning), Log);
                Assert.Equal((short)37, Application.GetSystemVariable("OSMODE"));
            });
        }
    }
}
