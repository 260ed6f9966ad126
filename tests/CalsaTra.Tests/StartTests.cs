using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Xunit;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace CalsaTra.Tests
{
    public class StartTests
    {
        [Fact]
        public void LoadingDocksTheToolbarWithATabAndCalsatraTogglesIt()
        {
            Cad.Run(() =>
            {
                Cad.Start(Path.Combine(Cad.Samples, "Sample.dwg"));
                BelrevelBar bar = Main.BelrevelBarForm;
                // The host's log becomes the failure message.
                Assert.True(bar != null, Cad.Log.ToString());
                Assert.Same(Control.FromHandle(Application.MainWindow.Handle), bar.Parent);
                Assert.Equal(new[] { "Sample" }, Cad.Get<ToolStrip>(bar, "tabStrip").Items.Cast<ToolStripItem>().Select(i => i.Text));

                // The OK is queued for the dialog the command opens on the way out.
                Cad.Answer(DialogResult.OK);
                Host.Execute("CALSATRA");
                Assert.Null(Main.BelrevelBarForm);
                Assert.Null(bar.Parent);

                // A second toggle builds a new bar and docks it again.
                Host.Execute("CALSATRA");
                Assert.NotNull(Main.BelrevelBarForm);
                Assert.Same(Control.FromHandle(Application.MainWindow.Handle), Main.BelrevelBarForm.Parent);
                Host.Quit();
            });
        }
    }
}
