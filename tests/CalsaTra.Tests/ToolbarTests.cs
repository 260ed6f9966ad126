using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Xunit;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;

namespace CalsaTra.Tests
{
    /// <summary>The toolbar's jobs, run from the bar's own handlers in the host.</summary>
    public class ToolbarTests
    {
        /// <summary>
        /// Every test shares one work folder; Copy overwrites what an earlier run left there.
        /// </summary>
        static readonly string Work = Path.Combine(Path.GetTempPath(), "calsatra-bar"), Sample = Path.Combine(Cad.Samples, "Sample.dwg");

        // A copy of the sample drawing under this name in a fresh work folder.
        static string Copy(string name)
        {
            Directory.CreateDirectory(Work);
            string path = Path.Combine(Work, name);
            File.Copy(Sample, path, true);
            return path;
        }

        static BelrevelBar Bar => Main.BelrevelBarForm;

        static string Tabs() => string.Join(",", Cad.Get<ToolStrip>(Bar, "tabStrip").Items.Cast<ToolStripItem>().Select(i => i.Text));

        /// <summary>
        /// With no drawing open the name is null, and so is the result.
        /// </summary>
        static string Active => Path.GetFileName(Application.DocumentManager.MdiActiveDocument?.Name);

        // The bar's height: its tool strip, and the tab strip when unfolded.
        static bool Unfolded => Bar.Height == Cad.Get<ToolStrip>(Bar, "tabStrip").Height + Cad.Get<ToolStrip>(Bar, "toolStrip").Height;

        // Opens the context menu at the mouse pointer put on tab i (-1: on the strip past the tabs), as a right
        // click there does, and calls the item's handler, if one is named.
        static void Menu(int i, string handler = null)
        {
            ToolStrip strip = Cad.Get<ToolStrip>(Bar, "tabStrip");
            ContextMenuStrip menu = Cad.Get<ContextMenuStrip>(Bar, "tabMenu");
            // -1 points 20 px before the strip's right end, past the last tab.
            Rectangle r = i < 0 ? new Rectangle(strip.Width - 20, 0, 10, 10) : strip.Items[i].Bounds;
            Point click = new Point(r.Left + r.Width / 2, r.Top + r.Height / 2);
            // The pointer is moved as well, because the items shown depend on what lies under it.
            Cursor.Position = strip.PointToScreen(click);
            menu.Show(strip, click);
            // The menu is closed straight away; the handler still acts on the tab it was opened
            // on.
            menu.Close();
            if (handler != null) Cad.Click(Bar, handler);
        }

        // Acts on the modal dialog of this type once the next call has opened it, then closes it.
        static void OnDialog<T>(Action<T> act) where T : Form
        {
            Cad.OnDialog<T>(form => { act(form); form.Close(); });
        }

        [Fact]
        public void TabsFollowOpenedNewActivatedSavedAndClosedDrawings()
        {
            Cad.Run(() =>
            {
                string a = Copy("A.dwg"), b = Path.Combine(Work, "B.dwg");
                // B must not exist, so SAVEAS asks no overwrite question.
                File.Delete(b);
                Cad.Start(Sample);
                Host.Execute("_OPEN\n" + a);
                Assert.Equal("Sample,A", Tabs());
                Cad.Get<ToolStrip>(Bar, "tabStrip").Items[0].PerformClick();
                Assert.Equal("Sample.dwg", Active);
                Menu(-1, "newMenuItem_Click");
                Assert.Equal("Sample,A,Drawing1", Tabs());
                Host.Execute("_SAVEAS\n" + b);
                Assert.Equal("Sample,A,B", Tabs());
                // The tab text is short, but the tooltip holds the full path.
                Assert.Equal(b, Cad.Get<ToolStrip>(Bar, "tabStrip").Items[2].ToolTipText);
                Host.Execute("_CLOSE");
                Assert.Equal("Sample,A", Tabs());
                // A close cancelled at the question whether to save keeps the drawing and its tab.
                Host.SetDbmod(Application.DocumentManager.MdiActiveDocument.Database, 1);
                Host.Execute("_CLOSE\n");
                Assert.Equal("Sample,A", Tabs());
                Assert.Equal("A.dwg", Active);
            });
        }

        [Fact]
        public void FoldAndHiddenBarAreKeptForTheNextStart()
        {
            Cad.Run(() =>
            {
                Cad.Start(Sample);
                Assert.True(Unfolded);
                Cad.Click(Bar, "foldButton_Click");
                // Folded, the bar is only as high as its tool strip.
                Assert.Equal(Cad.Get<ToolStrip>(Bar, "toolStrip").Height, Bar.Height);

                Cad.Restart(Sample);
                Assert.Equal(Cad.Get<ToolStrip>(Bar, "toolStrip").Height, Bar.Height);
                Cad.Click(Bar, "foldButton_Click");
                Assert.True(Unfolded);
                // OK confirms the dialog BELREVEL opens before the bar goes.
                Cad.Answer(DialogResult.OK);
                Host.Execute("BELREVEL");
                Assert.Null(Bar);

                Cad.Restart(Sample);
                Assert.Null(Bar);
                Host.Execute("CALSATRABAR");
                Assert.Same(Control.FromHandle(Application.MainWindow.Handle), Bar.Parent);
                // Brought back, the bar is unfolded as it was when it was hidden.
                Assert.True(Unfolded);
            });
        }

        [Fact]
        public void TabMenuClosesShowsTheFolderSavesAndSavesAs()
        {
            Cad.Run(() =>
            {
                string a = Copy("A.dwg"), b = Copy("B.dwg"), c = Copy("C.dwg"), d = Path.Combine(Work, "D.dwg"), e = Path.Combine(Work, "E.dwg");
                File.Delete(d);
                File.Delete(e);
                // The machine's default opener, as the explorer stand-in finds it: it notes what it was given.
                string bin = Path.Combine(Work, "bin"), opened = Path.Combine(Work, "opened.txt");
                Directory.CreateDirectory(bin);
                File.Delete(opened);
                // A script that writes its arguments to opened.txt, put first on PATH so it is
                // found before any other opener.
                File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$@\" > " + opened + "\n");
                System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
                Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
                Cad.Start(a, b, c);

                Menu(0, "openFolderMenuItem_Click");
                // The opener runs in its own process, so its output is awaited for up to 10 s.
                Assert.True(SpinWait.SpinUntil(() => File.Exists(opened) && File.ReadAllText(opened) != "", 10000));
                Assert.Equal(Work, File.ReadAllText(opened).Trim());
                // Deleting A first proves that the save writes the file again.
                File.Delete(a);
                Menu(0, "saveMenuItem_Click");
                Host.Execute("");
                Assert.True(File.Exists(a), Cad.Log.ToString());
                Menu(1, "saveAsMenuItem_Click");
                Host.Execute(d);
                Assert.Equal("A,D,C", Tabs());
                // An old time stamp shows that save-and-close writes A.
                File.SetLastWriteTime(a, new DateTime(2000, 1, 1));
                Menu(0, "saveAndCloseMenuItem_Click");
                Assert.True(File.GetLastWriteTime(a).Year > 2000);
                // After A closes the tabs are D,C, so tab 1 is C and only D remains.
                Menu(1, "closeWithoutSavingMenuItem_Click");
                Assert.Equal("D", Tabs());
                Menu(0, "closeMenuItem_Click");
                Host.Execute("");
                Assert.Equal("", Tabs());

                // A new drawing is closed after it is given a name to be saved under.
                Menu(-1, "newMenuItem_Click");
                Host.SetDbmod(Application.DocumentManager.MdiActiveDocument.Database, 1);
                Menu(0, "saveAndCloseMenuItem_Click");
                Host.Execute("Y\n" + e);
                Assert.True(File.Exists(e));
                Assert.Equal("", Tabs());
            });
        }

        [Fact]
        public void StripMenuOpensSavesAllClosesAllAndQuits()
        {
            Cad.Run(() =>
            {
                string a = Copy("A.dwg"), b = Copy("B.dwg"), d1 = Path.Combine(Work, "N1.dwg"), d2 = Path.Combine(Work, "N2.dwg");
                File.Delete(d1);
                File.Delete(d2);
                // A relative name under the working folder, deleted so the check at the end
                // reflects only this run.
                File.Delete(Path.GetFullPath("Drawing2.dwg"));
                Cad.Start(a);
                Menu(-1, "newMenuItem_Click");
                Menu(-1, "openMenuItem_Click");
                Host.Execute(b);
                Assert.Equal("A,Drawing1,B", Tabs());
                Menu(-1, "menuBarMenuItem_Click");
                Host.Execute("");
                // The menu bar item posts EXCADF, which this host does not know.
                Assert.Contains("Unknown command \"EXCADF\"", Cad.Log.ToString());

                // Save all: the named drawings under their names, the new one under the name typed.
                File.Delete(a);
                File.Delete(b);
                Menu(-1, "saveAllMenuItem_Click");
                // The name typed is for Drawing1; the named drawings are saved without a prompt.
                Host.Execute(d1);
                Assert.True(File.Exists(a) && File.Exists(b) && File.Exists(d1), Cad.Log.ToString());
                Assert.Equal("A,N1,B", Tabs());

                // Save all and close: a new drawing is asked for its name, none is saved as a bare Drawing2.dwg.
                Menu(-1, "newMenuItem_Click");
                Host.SetDbmod(Application.DocumentManager.MdiActiveDocument.Database, 1);
                File.SetLastWriteTime(a, new DateTime(2000, 1, 1));
                Menu(-1, "saveAllAndCloseMenuItem_Click");
                // "Y" agrees to save the new drawing, and the line after it is its name.
                Host.Execute("Y\n" + d2);
                Assert.Equal(0, Application.DocumentManager.Count);
                Assert.True(File.GetLastWriteTime(a).Year > 2000 && File.Exists(d2), Cad.Log.ToString());
                Assert.False(File.Exists(Path.GetFullPath("Drawing2.dwg")));

                Menu(-1, "newMenuItem_Click");
                Host.Execute("_OPEN\n" + a);
                Menu(-1, "closeAllMenuItem_Click");
                Assert.Equal("", Tabs());
                Menu(-1, "quitMenuItem_Click");
                Assert.False(Host.IsRunning);
            });
        }

        [Fact]
        public void ToolButtonsPostTheirCommandsAndAPickedToolBecomesTheDefault()
        {
            Cad.Run(() =>
            {
                Cad.Start(Sample);
                foreach (string h in new[] { "exBarButton_Click", "exCadPropButton_Click", "textEditorMenuItem_Click", "blockEditorMenuItem_Click",
                    "editorSplitButton_ButtonClick", "lanTianMenuItem_Click", "transBlockMenuItem_Click", "moldBlockMenuItem_Click",
                    "divideBlockMenuItem_Click", "blockToolsSplitButton_ButtonClick" })
                    Cad.Click(Bar, h);
                // The empty line lets the posted commands run.
                Host.Execute("");
                // With no drawing open the tool buttons have nothing to post to.
                Application.DocumentManager.CloseAll();
                Cad.Click(Bar, "exCadPropButton_Click");
                // A split button repeats the last tool picked from it: BLOCKEDITOR after the block
                // editor item, DIVIDEBLOCK after the divide item.
                Assert.Equal(new[] { "EXBAR", "EXCADPROP", "TEXTEDITOR", "BLOCKEDITOR", "BLOCKEDITOR", "LANTIAN", "TRANSBLOCK", "MOLDBLOCK", "DIVIDEBLOCK", "DIVIDEBLOCK" },
                    System.Text.RegularExpressions.Regex.Matches(Cad.Log.ToString(), "Unknown command \"(\\w+)\"").Cast<System.Text.RegularExpressions.Match>().Select(m => m.Groups[1].Value));
            });
        }

        [Fact]
        public void RegistrationIsRefusedAndItsDialogRunsBehindTheRefusal()
        {
            Cad.Run(() =>
            {
                Cad.Start(Sample);
                string code = null;
                // Set up before the click, which opens the dialog modally.
                OnDialog<ProReg>(f => code = Cad.Get<TextBox>(f, "txtPubUserReg").Text);
                Cad.Click(Bar, "PollButton_Click");
                Assert.Equal("该客户端未找到注册信息", code);
                Assert.True(Bar.PollButton.Available);
            });
        }

        [Fact]
        public void SettingsDialogsOfTheHiddenSetupButtonRunTheirOwnCode()
        {
            Cad.Run(() =>
            {
                Cad.Start(Sample);
                OnDialog<ImeReatorSet>(f =>
                {
                    Cad.Get<TextBox>(f, "edMenuAttrRefName").Text = "*-TX-*";
                    Cad.Get<TextBox>(f, "edMenuComandName").Text = "ITEXT";
                    Cad.Get<ComboBox>(f, "cbMenuAtrLang").SelectedIndex = 0;
                    Cad.Get<ComboBox>(f, "cbMenuComandLang").SelectedIndex = 0;
                });
                Cad.Click(Bar, "imeReatorSetMenuItem_Click");
                IniFiles ini = AppState.SessionState.IniSettings;
                // Index 0 in the language boxes stores the first installed layout's name.
                // MenuImeLang ends up with the same value, though no control for it is set here.
                Assert.Equal(InputLanguage.InstalledInputLanguages[0].LayoutName, ini.ReadString("ImeReatorSet", "MenuImeLang", null));
                Assert.Equal(InputLanguage.InstalledInputLanguages[0].LayoutName, ini.ReadString("ImeReatorSet", "MenuAtrLang", null));
                Assert.Equal(InputLanguage.InstalledInputLanguages[0].LayoutName, ini.ReadString("ImeReatorSet", "MenuCommandLang", null));
                Assert.Equal("*-TX-*", ini.ReadString("ImeReatorSet", "MenuAttrRefName", null));
                Assert.Equal("ITEXT", ini.ReadString("ImeReatorSet", "MenuCommandName", null));
                int columns = 0;
                OnDialog<LayReatorSet>(f => columns = f.Controls.OfType<DataGridView>().Single().Columns.Count);
                Cad.Click(Bar, "layReatorSetMenuItem_Click");
                Assert.Equal(7, columns);
            });
        }

        [Theory]
        [InlineData("Sample", "Sample")]
        [InlineData("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz01234567", "ABCD...jklmnopqrstuvwxyz01234567")]
        [InlineData("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmn", "ABCD...UVWXYZabcdefghijklmn")]
        public void ShortenTabTextCutsLongNamesToTheirHeadAndTail(string name, string tab)
        {
            Cad.Run(() =>
            {
                // Later rows reuse the host the first row started, unless it is gone.
                if (!Host.IsRunning || Bar == null || Bar.IsDisposed) Cad.Start(Sample);
                // The method is private, so it is called through reflection. A 62-character name
                // keeps its first 4 and last 25 characters, a 40-character one its first 4 and
                // last 20.
                Assert.Equal(tab, typeof(BelrevelBar).GetMethod("ShortenTabText", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Bar, new object[] { name }));
            });
        }

        // Also with the host window in the screen's bottom right corner, where the menu opens shifted away
        // from the pointer.
        [Theory]
        [InlineData(0, true, false, "close openFolder new open s1 save saveAs s2 saveAndClose closeWithoutSaving s4 menuBar saveAll saveAllAndClose closeAll quit")]
        [InlineData(0, true, true, "close openFolder new open s1 save saveAs s2 saveAndClose closeWithoutSaving s4 menuBar saveAll saveAllAndClose closeAll quit")]
        [InlineData(-1, true, false, "new open s1 menuBar saveAll saveAllAndClose closeAll quit")]
        [InlineData(-1, false, false, "new open s1 quit")]
        public void ContextMenuShowsTheItemsForWhatIsUnderThePointer(int tab, bool drawings, bool inCorner, string items)
        {
            Cad.Run(() =>
            {
                Cad.Start(Sample);
                // The window is moved to 300 x 120 px from the screen's bottom right corner.
                if (inCorner) Control.FromHandle(Application.MainWindow.Handle).Location = (Point)Screen.PrimaryScreen.Bounds.Size - new Size(300, 120);
                if (!drawings) Application.DocumentManager.CloseAll();
                Menu(tab);
                // Separators show as s1, s2, s4, and only available items are listed.
                Assert.Equal(items, string.Join(" ", Cad.Get<ContextMenuStrip>(Bar, "tabMenu").Items.Cast<ToolStripItem>()
                    .Where(i => i.Available).Select(i => i.Name.Replace("MenuItem", "").Replace("toolStripSeparator", "s"))));
            });
        }
    }
}
