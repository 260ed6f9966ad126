using System.IO;
using System.Linq;
using AppState;
using Autodesk.AutoCAD.ApplicationServices;
using Xunit;

namespace CalsaTra.Tests
{
    public class CompanionTests
    {
        static string Log => Cad.Log.ToString();

        [Fact]
        public void StartingFromTheCompanionHidesTheDrawingAndHandsOverTheMessageWindow()
        {
            Cad.Run(() =>
            {
                Main.BelrevelBarForm = null;
                Cad.Companion();
                Assert.Null(Main.BelrevelBarForm);
                Assert.Contains("reply 120112 ", Log);
                Assert.False(System.Windows.Forms.Control.FromHandle(SessionState.ParentHandle).Visible);
                Assert.Equal((short)0, Application.GetSystemVariable("OSMODE"));
                Host.Quit();
            });
        }

        [Fact]
        public void ResetAndStopRequestsSetTheBatchState()
        {
            Cad.Run(() =>
            {
                SessionState.TotalPageCount = 5;
                Cad.Companion("100002", "122012", "121012 " + Path.Combine(Cad.Samples, "Sample.dwg"));
                Assert.True(Cad.Until(() => Log.Contains("reply 121112")), Log);
                Assert.Contains("reply 200001 0", Log);
                Assert.Contains("reply 121112 " + Main.ContinuedCERROR, Log);
                Assert.True(SessionState.IsReady);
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
                File.Delete(record);
                Cad.Companion(Settings.Concat(new[] { "100002", "121012 " + Path.Combine(Cad.Samples, "Sample.dwg") }).ToArray());
                Assert.True(Cad.Until(() => Log.Contains("reply 121112")), Log);
                Assert.Contains("reply 200001 2", Log);
                Assert.Equal(2, File.ReadAllLines(record).Count(l => l.StartsWith("page ")));
                Assert.True(Cad.Until(() => Application.DocumentManager.Cast<Document>().All(d => !d.Name.EndsWith("Sample.dwg"))));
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
                Application.SetSystemVariable("OSMODE", (short)37);
                Cad.Companion("125012");
                Assert.True(Cad.Until(() => !Host.IsRunning), Log);
                Assert.Equal((short)37, Application.GetSystemVariable("OSMODE"));
            });
        }
    }
}
