using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AppState;
using Autodesk.AutoCAD.ApplicationServices;
using Xunit;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using WinApp = System.Windows.Forms.Application;

namespace CalsaTra.Tests
{
    public class BatchTests
    {
        // A new folder with copies of Plan1.dwg and Plan2.dwg (plot records go beside them) and an empty Base.dwg.
        static string Folder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "calsatra-batch-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string name in new[] { "Plan1.dwg", "Plan2.dwg" }) File.Copy(Path.Combine(Cad.Samples, name), Path.Combine(dir, name));
            File.WriteAllText(Path.Combine(dir, "Base.dwg"), "");
            return dir;
        }

        static void Start(params string[] drawings)
        {
            Cad.Start(drawings);
            PrintRes.PrintResLst.Clear();
        }

        // Answers the next file dialog as a user does: the name typed, then its Open or Save button.
        static void Type(FileDialog dialog, string name)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                if (!WinApp.OpenForms.Cast<Form>().Any(f => f.Visible && f.GetType().Name == "DialogForm")) return;
                timer.Dispose();
                Func<string, object> field = n => typeof(FileDialog).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                ((ComboBox)field("fileNameComboBox")).Text = name;
                ((Button)field("openSaveButton")).PerformClick();
            };
            timer.Start();
        }

        static object Call(object p, string method, params object[] args) =>
            p.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(p, args);

        static ListView List(Print p) => Cad.Get<ListView>(p, "fileListView");

        static string Names(Print p) => string.Join(" ", List(p).Items.Cast<ListViewItem>().Select(i => Path.GetFileNameWithoutExtension(i.Text)));

        // UpdateButtonStates' buttons, 1 enabled: save, clear, reverse, remove, top, bottom, up, down, sort.
        static string Buttons(Print p) => string.Concat(new[] { "saveListButton", "clearListButton", "reverseListButton", "removeFilesButton", "moveToTopButton", "moveToBottomButton",
            "moveUpButton", "moveDownButton", "sortListButton" }.Select(b => Cad.Get<Button>(p, b).Enabled ? "1" : "0"));

        static void Select(Print p, int index)
        {
            List(p).SelectedItems.Clear();
            List(p).Items[index].Selected = true;
        }

        // CurrentLayoutButtonClick's batch branch (reached only when currentLayoutButton shows a text that StringTable hides):
        // BatchSpace 2 (model space), the listed drawings queued, or with the list off the open ones.
        static void RunList(Print p)
        {
            SessionState.CancelRequested = false;
            SessionState.BatchSpace = 2;
            if (List(p).Enabled)
            {
                SessionState.BatchFiles.Clear();
                SessionState.BatchFiles.AddRange(List(p).Items.Cast<ListViewItem>().Select(i => i.Text));
            }
            Call(p, "PrepareQueue");
        }

        [Fact]
        public void TheDrawingListIsFilledReorderedSavedAndLoaded()
        {
            string dir = Folder(), folder = Path.Combine(dir, "dropped");
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            foreach (string f in new[] { "a10.dwg", "a2.dwg", "sub/c.dwg", "notes.txt" }) File.WriteAllText(Path.Combine(folder, f), "");
            Cad.Run(() =>
            {
                Start(Path.Combine(dir, "Base.dwg"));
                Cad.InPrint(p =>
                {
                    Cad.Click(p, "ClearItems");
                    Assert.Equal("000000000", Buttons(p));
                    Type(Cad.Get<OpenFileDialog>(p, "openFileDialog"), "\"" + Path.Combine(dir, "Plan1.dwg") + "\"");
                    Cad.Click(p, "AddFiles");
                    Call(p, "HandleDragDrop", p, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { folder }), 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link));
                    Assert.Equal("Plan1 c a2 a10 111000001", Names(p) + " " + Buttons(p));
                    Select(p, 1);
                    Assert.Equal("111111111", Buttons(p));
                    Cad.Click(p, "MoveSelectedUp");
                    Assert.Equal("c Plan1 a2 a10 111101011", Names(p) + " " + Buttons(p));
                    Cad.Click(p, "MoveSelectedToBottom");
                    Assert.Equal("Plan1 a2 a10 c 111110101", Names(p) + " " + Buttons(p));
                    Cad.Click(p, "MoveSelectedToTop");
                    Cad.Click(p, "MoveSelectedDown");
                    Assert.Equal("Plan1 c a2 a10", Names(p));
                    Cad.Click(p, "ReverseItems");
                    Assert.Equal("a10 a2 c Plan1", Names(p));
                    Cad.Click(p, "SortItems");
                    Assert.Equal("a2 a10 c Plan1", Names(p));
                    Select(p, 1);
                    Cad.Click(p, "RemoveSelected");
                    Assert.Equal("a2 c Plan1", Names(p));
                    Type(Cad.Get<SaveFileDialog>(p, "saveFileDialog"), Path.Combine(dir, "list.tzt"));
                    Cad.Click(p, "SaveListAs");
                    Cad.Click(p, "ClearItems");
                    Assert.Equal(" 000000000", Names(p) + " " + Buttons(p));
                    Type(Cad.Get<OpenFileDialog>(p, "openFileDialog"), Path.Combine(dir, "list.tzt"));
                    Cad.Click(p, "OpenListFile");
                    Assert.Equal("a2 c Plan1", Names(p));
                });
                Host.Quit();
            });
            Directory.Delete(dir, true);
        }

        // The pages of the drawing's plot record: layout, window.
        static string Pages(string dir, string drawing) => string.Join("|", File.ReadAllLines(Path.Combine(dir, drawing + "8276.plot.txt"))
            .Where(l => l.StartsWith("  layout ") || l.StartsWith("  window ")).Select(l => l.Substring(l.IndexOf(' ', 2) + 1)));

        static void AddPlans(Print p, string dir) =>
            List(p).Items.AddRange(new[] { new ListViewItem(Path.Combine(dir, "Plan1.dwg")), new ListViewItem(Path.Combine(dir, "Plan2.dwg")) });

        // Runs the drawings put in the emptied list (the dialog keeps its last list), answers the closing message
        // and hands back PrintRes' lines.
        static string[] Run(Action<Print> setup)
        {
            Print p = null;
            Cad.Answer(DialogResult.OK);
            Cad.InPrint(d => { p = d; Cad.Click(d, "ClearItems"); setup(d); RunList(d); });
            Assert.True(Cad.Until(() => SessionState.BatchSpace == 0 && !WinApp.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm")
                && PrintRes.PrintResLst.Count == 0), Cad.Log.ToString());
            Form results = Cad.Get<PrintRes>(p, "resultList");
            return Cad.Get<ListView>(results, "listViewResult").Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[1].Text).ToArray();
        }

        [Fact]
        public void ABatchOpensPlotsAndClosesEachListedDrawingAndListsItsResult()
        {
            string dir = Folder();
            Cad.Run(() =>
            {
                Start(Path.Combine(dir, "Base.dwg"));
                string[] results = Run(p => AddPlans(p, dir));
                Assert.Equal(new[] { "161902272 Plan1.dwg", "161902272 Plan2.dwg" }, results);
                Assert.Equal("Model|0,0 420,297|Model|500,0 920,297", Pages(dir, "Plan1"));
                Assert.Equal("Model|0,0 420,297|Model|500,0 920,297", Pages(dir, "Plan2"));
                Assert.Equal(new[] { "Base.dwg" }, Application.DocumentManager.Cast<Document>().Select(d => Path.GetFileName(d.Name)));
                Host.Quit();
            });
            Directory.Delete(dir, true);
        }

        // Cancel while the first drawing plots: its result says so, the second drawing is not opened.
        [Fact]
        public void CancelOnTheProgressDialogStopsTheBatch()
        {
            string dir = Folder();
            Cad.Run(() =>
            {
                Start(Path.Combine(dir, "Base.dwg"));
                string[] results = Run(p => { AddPlans(p, dir); Cad.CancelProgress(); });
                Assert.Equal(new[] { "14338 Plan1.dwg", "842 Plan2.dwg" }, results);
                Assert.True(File.Exists(Path.Combine(dir, "Plan18276.plot.txt")));
                Assert.False(File.Exists(Path.Combine(dir, "Plan28276.plot.txt")));
                Host.Quit();
            });
            Directory.Delete(dir, true);
        }

        // The drawings whose plot records the log names, in order.
        static string Plotted() => string.Join(" ", Regex.Matches(Cad.Log.ToString(), @"(Plan\d)8276\.plot\.txt").Cast<Match>().Select(m => m.Groups[1].Value));

        // With the open drawings to plot (plotOpenDrawingsCheckBox) the list is off, and the run's branch for it queues
        // the drawings that are open, each plotted while it is active, and leaves them open: after a run cancelled
        // on the first drawing, and in the sorted one-file mode too.
        [Fact]
        public void PlottingTheOpenDrawingsLeavesThemOpen()
        {
            string dir = Folder();
            Cad.Run(() =>
            {
                Start(Path.Combine(dir, "Plan1.dwg"), Path.Combine(dir, "Plan2.dwg"));
                Action<Print> openDrawings = p =>
                {
                    Cad.Get<CheckBox>(p, "plotOpenDrawingsCheckBox").Checked = true;
                    Assert.False(List(p).Enabled);
                };
                try
                {
                    Assert.Equal(new[] { "14338 Plan1.dwg", "842 Plan2.dwg" }, Run(p => { openDrawings(p); Cad.CancelProgress(); }));
                    Cad.Log.GetStringBuilder().Clear();
                    string[] results = Run(openDrawings);
                    Assert.Equal(new[] { "161902272 Plan1.dwg", "161902272 Plan2.dwg" }, results);
                    Assert.Equal("Plan1 Plan2", Plotted());
                    Assert.Equal("Model|0,0 420,297|Model|500,0 920,297", Pages(dir, "Plan2"));
                    Assert.Equal(new[] { "Plan1.dwg", "Plan2.dwg" }, Application.DocumentManager.Cast<Document>().Select(d => Path.GetFileName(d.Name)));
                    Run(p =>
                    {
                        openDrawings(p);
                        Cad.Get<ComboBox>(p, "outputModeComboBox").SelectedIndex = 1;
                        Cad.Get<CheckBox>(p, "fileSortCheckBox").Checked = true;
                    });
                }
                finally { SessionState.PlotOpenDrawings = false; }
                Assert.Equal(new[] { "Plan1.dwg", "Plan2.dwg" }, Application.DocumentManager.Cast<Document>().Select(d => Path.GetFileName(d.Name)));
                Host.Quit();
            });
            Directory.Delete(dir, true);
        }

        // A sorted one-file run that collected no frame ends with its message, and one whose queued drawing no
        // longer opens drops it and ends.
        [Fact]
        public void ASortedRunEndsWhenNothingIsLeftToPlot()
        {
            Cad.Run(() =>
            {
                Start(Path.Combine(Cad.Samples, "Sample.dwg"));
                Cad.InPrint(p =>
                {
                    SessionState.FileSort = true;
                    SessionState.OutputMode = 1;
                    SessionState.BatchFiles.Clear();
                    SessionState.AllFileTkList.Clear();
                    SessionState.BatchSpace = 2;
                    typeof(Print).GetField("resultListShown", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(p, true);
                    Cad.Answer(DialogResult.OK);
                    Cad.Click(p, "OnBatchTick");
                    Assert.True(Cad.Until(() => SessionState.BatchSpace == 0, 5));
                    SessionState.BatchSpace = 2;
                    SessionState.AllFileTkList.Add(new TkStruct { FileName = Path.Combine(Cad.Samples, "NoSuchDrawing.dwg") });
                    Cad.Answer(DialogResult.OK);
                    Cad.Click(p, "OnFileSortTick");
                    Assert.True(Cad.Until(() => SessionState.BatchSpace == 0, 5));
                    Assert.Empty(SessionState.AllFileTkList);
                });
                Host.Quit();
            });
        }

        // newTkSetButton's file dialog names the kit's drawing, where TkSet takes the frame (Input 1) and the
        // title-block areas of the number (A) and the series letter (B) from typed corners; B then A is chosen
        // and the kit saved, and the dialog lists it. The batch in the sorted one-file mode then plots the frames
        // of Plan1 and Plan2 by letter, then number in natural order: Plan2's X 9, Plan1's X 10, Plan1's Y 1,
        // Plan2's Y 2. deleteTkSetButton deletes the kit.
        [Fact]
        public void AKitSavedInItsDialogSortsTheFramesOfABatchByTheirTexts()
        {
            string dir = Folder();
            Cad.Run(() =>
            {
                Start(Path.Combine(dir, "Base.dwg"));
                try
                {
                    Print print = null;
                    Cad.InPrint(p =>
                    {
                        print = p;
                        Cad.OnDialog<TkSet>(Cad.SaveKit);
                        Type(Cad.Get<OpenFileDialog>(p, "openFileDialog"), Path.Combine(dir, "Plan1.dwg"));
                        Cad.Click(p, "OnNewTkSetClick");
                    });
                    Assert.True(Cad.Until(() => print.tkSetComboBox.Text == "Plan1"), Cad.Log.ToString());
                    Assert.Equal("1044", SessionState.TkSetIni.ReadString("Plan1", StringTable.Get(2056), ""));
                    Cad.Log.GetStringBuilder().Clear();
                    string[] results = Run(p =>
                    {
                        AddPlans(p, dir);
                        Cad.Get<ComboBox>(p, "outputModeComboBox").SelectedIndex = 1;
                        Cad.Get<CheckBox>(p, "fileSortCheckBox").Checked = true;
                        p.tkSetComboBox.SelectedItem = "Plan1";
                    });
                    Assert.Equal(new[] { "2 Plan1.dwg", "2 Plan2.dwg" }, results);
                    Assert.Equal("Plan2 Plan1 Plan1 Plan2", Plotted());
                    Assert.Equal("Model|500,0 920,297", Pages(dir, "Plan1"));
                    Assert.Equal("Model|0,0 420,297", Pages(dir, "Plan2"));
                    Cad.InPrint(p =>
                    {
                        Assert.Equal("Plan1", p.tkSetComboBox.Text);
                        Cad.Click(p, "OnDeleteTkSetClick");
                        Assert.Empty(p.tkSetComboBox.Items);
                    });
                    var sections = new System.Collections.Specialized.StringCollection();
                    SessionState.TkSetIni.ReadSections(sections);
                    Assert.Empty(sections);
                }
                finally { SessionState.TkSetName = ""; }
                Host.Quit();
            });
            Directory.Delete(dir, true);
        }

        // ShowTkSetDialog gives "" when the kit's dialog is cancelled, and when the drawing does not open
        // (then no dialog comes up).
        [Theory]
        [InlineData("Plan1.dwg")]
        [InlineData("NoSuchDrawing.dwg")]
        public void NoKitComesFromACancelledDialogOrADrawingThatDoesNotOpen(string drawing)
        {
            string dir = Folder();
            Cad.Run(() =>
            {
                Start(Path.Combine(dir, "Base.dwg"));
                using (Cad.OnDialog<TkSet>(kit => Cad.Click(kit, "ButtonCancel_Click")))
                    Assert.Equal("", CadInterop.AcadNativeMethods.ShowTkSetDialog(Path.Combine(dir, drawing)));
                Assert.Equal(drawing == "Plan1.dwg", SessionState.TkSetDrawingOpen);
                Host.Quit();
            });
            Directory.Delete(dir, true);
        }

        // FilterByName, on the drawings of a dropped folder: the excluded text and (with its radio) the
        // contained text, in any case; digit-first names only, letter-first only, or neither.
        [Theory]
        [InlineData("containsFilterRadio", "bak", "", "2b Ab _x cat")]
        [InlineData("containsFilterRadio", "", "A", "Plan_BAK Ab cat")]
        [InlineData("digitFirstRadio", "", "A", "2b")]
        [InlineData("letterFirstRadio", "cat", "", "Plan_BAK Ab")]
        [InlineData("otherFirstRadio", "", "", "_x")]
        public void TheNameFiltersKeepTheDrawingsTheyName(string radio, string exclude, string contains, string kept)
        {
            Cad.Run(() =>
            {
                Start(Path.Combine(Cad.Samples, "Sample.dwg"));
                Cad.InPrint(p =>
                {
                    Cad.Get<RadioButton>(p, radio).Checked = true;
                    Cad.Get<TextBox>(p, "excludeTextBox").Text = exclude;
                    Cad.Get<TextBox>(p, "containsTextBox").Text = contains;
                    var names = new[] { "Plan_BAK", "2b", "Ab", "_x", "cat" }.Select(n => "/d/" + n + ".dwg").ToList();
                    Assert.Equal(kept, string.Join(" ", ((List<string>)Call(p, "FilterByName", names)).Select(Path.GetFileNameWithoutExtension)));
                });
                Host.Quit();
            });
        }

        // The list's sort (FileNameComparer) and a folder's walk (NameComparer) use StrCmpLogicalW: digit runs by
        // value, letters in any case; the sort compares the file names alone.
        [Fact]
        public void NamesAreInNaturalOrder()
        {
            Cad.Run(() =>
            {
                Start(Path.Combine(Cad.Samples, "Sample.dwg"));
                var sorted = new List<string> { "/d1/Sheet10.dwg", "/d2/sheet2.dwg", "/d0/Sheet2a.dwg", "/d3/Sheet1.dwg", "/d4/Sheet02b.dwg" };
                sorted.Sort((IComparer<string>)Activator.CreateInstance(typeof(Print).GetNestedType("FileNameComparer", BindingFlags.NonPublic)));
                Assert.Equal("/d3/Sheet1.dwg /d2/sheet2.dwg /d0/Sheet2a.dwg /d4/Sheet02b.dwg /d1/Sheet10.dwg", string.Join(" ", sorted));
                Host.Quit();
            });
        }

        // At the end of a one-file batch the queued frames are sorted by the kit's keys (SortBySetOneKey..
        // SortBySetFourKey), taken from the order string's last digit to its first, so the first decides and
        // each later one only orders the frames the earlier keys leave tied; 4 takes no key.
        [Theory]
        [InlineData("4444", "F1 F2 F3")]
        [InlineData("0144", "F3 F1 F2")]
        [InlineData("1444", "F2 F1 F3")]
        [InlineData("1044", "F2 F3 F1")]
        public void TheKitsKeysSortTheQueuedFramesFirstDigitDecidingLast(string order, string expected)
        {
            Cad.Run(() =>
            {
                Start(Path.Combine(Cad.Samples, "Sample.dwg"));
                Cad.InPrint(p =>
                {
                    Func<string, string, string, TkStruct> frame = (name, a, b) => new TkStruct { FileName = name, TkSet1 = new[] { a }, TkSet2 = new[] { b } };
                    SessionState.AllFileTkList.AddRange(new[] { frame("F1", "2", "Y"), frame("F2", "10", "X"), frame("F3", "1", "Y") });
                    SessionState.TkSetIni.WriteString("Kit", StringTable.Get(2056), order);
                    SessionState.TkSetName = "Kit";
                    SessionState.FileSort = true;
                    SessionState.OutputMode = 1;
                    SessionState.BatchFiles.Clear();
                    typeof(Print).GetField("resultListShown", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(p, true);
                    Cad.Click(p, "OnBatchTick");
                    Cad.Get<Timer>(p, "fileSortTimer").Enabled = false;
                    string sorted = string.Join(" ", SessionState.AllFileTkList.Select(f => f.FileName));
                    SessionState.AllFileTkList.Clear();
                    SessionState.TkSetName = "";
                    Assert.Equal(expected, sorted);
                });
                Host.Quit();
            });
        }
    }
}
