/*
 * Keeps the list of drawing paths shown in fileListView, lets the user reorder it, and starts a
 * run from it. Paths come from dropped folders or files, a file dialog, or a list file. Only
 * dropped paths pass through CollectFiles and then FilterByName; the other ways of adding append
 * paths as they are. Nearly every edit ends with UpdateButtonStates so the controls follow the
 * list. The move methods assume the selection is one unbroken run, and UpdateContextMenu checks
 * this before enabling them. CurrentLayoutButtonClick validates AppState.SessionState, then either
 * fills BatchFiles from the list for PrepareQueue or collects outlines of the current layout and
 * plots them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;

namespace CalsaTra
{
    public partial class Print : Form
    {
        //遍历文件夹
        private void CollectFiles(string folder, ref List<string> files)
        {
            // Subfolders are walked first, depth-first in NameComparer order, and this folder's
            // own drawings are added after them. A folder's files therefore follow everything
            // found beneath it. A folder that may not be read is left out.
            string[] dirs;
            string[] dwgFiles;
            try
            {
                dirs = Directory.GetDirectories(folder);
                dwgFiles = Directory.GetFiles(folder, "*.dwg");
            }
            catch (UnauthorizedAccessException)
            {
                // Only access errors are caught here; any other exception from reading the folder
                // goes back to the caller.
                return;
            }

            List<string> dirList = new List<string>(dirs);
            List<string> fileList = new List<string>(dwgFiles);

            if (dirList.Count > 0)
            {
                dirList.Sort(new NameComparer());

                for (int i = 0; i < dirList.Count; i++)
                {
                    // The same list instance is shared by every level of the recursion. For
                    // example, with A\a.dwg and A\B\b.dwg, walking A adds B\b.dwg first and then
                    // a.dwg.
                    CollectFiles(dirList[i], ref files);
                }
            }

            if (fileList.Count > 0)
            {
                fileList.Sort(new NameComparer());
                files.AddRange(fileList);
            }
        }

        //读取TZT/TXT文件
        private void LoadListFile(string path)
        {
            // A missing list file is ignored silently and the view is left as it was.
            if (File.Exists(path))
            {
                // Each non-blank line is taken as a full path. It is added only if that file
                // exists and its extension is .dwg in any letter case. These lines skip
                // FilterByName and any duplicate check.
                StreamReader reader = File.OpenText(path);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Trim() != "")
                    {
                        if (File.Exists(line))
                        {
                            if (Path.GetExtension(line).ToLower() == ".dwg")
                            {
                                fileListView.Items.Add(line);
                            }
                        }
                    }
                }
                reader.Close();
            }
        }

        private void SaveListFile(string path)
        {
            // The file is overwritten, not appended to. It gets one path per line in view order,
            // which is the same format LoadListFile reads back.
            StreamWriter writer = new StreamWriter(path, false);
            for (int i = 0; i < fileListView.Items.Count; i++)
            {
                writer.WriteLine(fileListView.Items[i].Text);
            }
            writer.Close();
        }

        /// <summary>
        /// Selection colours are painted onto the item by hand with the system highlight colours.
        /// The checks skip the assignment when the colour already matches.
        /// </summary>
        private void ApplyItemColors(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (e.IsSelected)
            {
                if (e.Item.ForeColor != SystemColors.Window)
                    e.Item.ForeColor = SystemColors.Window;
                if (e.Item.BackColor != SystemColors.Highlight)
                    e.Item.BackColor = SystemColors.Highlight;
            }
            else
            {
                if (e.Item.ForeColor != SystemColors.WindowText)
                    e.Item.ForeColor = SystemColors.WindowText;
                if (e.Item.BackColor != SystemColors.Window)
                    e.Item.BackColor = SystemColors.Window;
            }

            UpdateButtonStates();
        }

        //
        //拖动文件夹/文件到程序窗口的处理
        //
        private void HandleDragDrop(object sender, DragEventArgs e)
        {
            // Drops are ignored while the list is disabled, whether they are reorder drags or file
            // drops.
            if (!fileListView.Enabled)
                return;

            Point point;
            ListViewItem targetItem;
            int insertIndex;

            // This format is the one StartItemDrag produces, so this branch handles reordering
            // within the list.
            if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem"))
            {
                point = fileListView.PointToClient(new Point(e.X, e.Y));
                targetItem = fileListView.GetItemAt(point.X, point.Y);

                // On empty space, the dragged item's position is compared with the drop point. If
                // the item lies below the point, the drop counts as above every row and goes to
                // the start; otherwise it goes to the end.
                if (targetItem == null)
                {
                    Point firstPos = fileListView.SelectedItems[0].Position;
                    if (firstPos.Y > point.Y)        //拖到空白处顶部
                        insertIndex = 0;
                    else                            //拖到空白处底部
                        insertIndex = fileListView.Items.Count;
                }
                else if (fileListView.SelectedItems[0].Position.Y > point.Y)
                    insertIndex = targetItem.Index;
                else
                    insertIndex = targetItem.Index + 1;

                // A text-only copy is inserted before the original is removed, so insertIndex is
                // worked out with the original still in place. Example with rows 0–4: dragging row
                // 1 onto row 3 gives insertIndex 4. Removing row 1 then shifts the copy to 3, just
                // after the old row 3. Only the first selected item moves.
                ListViewItem movedItem = fileListView.Items.Insert(insertIndex, fileListView.SelectedItems[0].Text);
                fileListView.SelectedItems[0].Remove();
                movedItem.Selected = true;

                UpdateButtonStates();
                return;
            }

            //
            //拖动文件夹或文件到程序窗口的处理
            //
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // FileDrop data is an array of path strings.
                Array dropped = (Array)e.Data.GetData(DataFormats.FileDrop);
                List<string> files = new List<string>();
                List<string> folders = new List<string>();
                List<string> dwgFiles = new List<string>();

                // A single dropped folder is walked recursively and a single .dwg file is added. A
                // single .tzt file is loaded straight into the view through LoadListFile, so its
                // lines are not filtered here.
                if (dropped.Length == 1)     //拖进来的对象是只有一个
                {
                    string path = dropped.GetValue(0).ToString();
                    // The two recycle-bin paths are skipped by exact string match only.
                    if (path != "C:\\RECYCLED" && path != "C:\\RECYCLER")
                    {
                        if (Directory.Exists(path))
                        {
                            CollectFiles(path, ref files);
                        }
                        else if (File.Exists(path))
                        {
                            if (Path.GetExtension(path).ToLower() == ".dwg")
                            {
                                files.Add(path);
                            }
                            else if (Path.GetExtension(path).ToLower() == ".tzt")
                            {
                                LoadListFile(path);
                            }
                        }
                    }
                }
                else if (dropped.Length > 1)  //拖进来的对象不止一个，按照文件夹、文件排序后加入到窗口中
                {
                    // With several dropped objects, folders and .dwg files are gathered separately
                    // and anything else, including .tzt, is ignored.
                    for (int i = 0; i < dropped.GetLength(0); i++)
                    {
                        string path = dropped.GetValue(i).ToString();
                        if (path != "C:\\RECYCLED" && path != "C:\\RECYCLER")
                        {
                            if (Directory.Exists(path))
                            {
                                folders.Add(path);
                            }
                            else if (File.Exists(path))
                            {
                                if (Path.GetExtension(path).ToLower() == ".dwg")
                                {
                                    dwgFiles.Add(path);
                                }
                            }
                        }
                    }

                    // Folders are walked in NameComparer order before the loose files are added,
                    // so every file found in a folder comes before the sorted loose .dwg files.
                    if (folders.Count > 0)
                    {
                        folders.Sort(new NameComparer());
                        for (int i = 0; i < folders.Count; i++)
                        {
                            CollectFiles(folders[i], ref files);
                        }
                    }

                    if (dwgFiles.Count > 0)
                    {
                        dwgFiles.Sort(new NameComparer());
                        files.AddRange(dwgFiles);
                    }
                }

                // The name rules apply to everything gathered from this drop. Paths are only ever
                // removed.
                files = FilterByName(files);

                ListViewItem[] items = new ListViewItem[files.Count];

                for (int i = 0; i <= files.Count - 1; i++)
                {
                    items[i] = new ListViewItem(files[i]);
                }

                // New items are appended after the existing ones, and no duplicate check is made.
                fileListView.Items.AddRange(items);

                UpdateButtonStates();
            }
        }

        //
        //按照规则过滤文件夹、文件名
        //
        private List<string> FilterByName(List<string> paths)
        {
            // The list is walked from the end so that RemoveAt does not shift entries still to be
            // visited. It is changed in place and the same instance is returned.
            for (int i = paths.Count - 1; i >= 0; i--)
            {
                string fileName = Path.GetFileName(paths[i]);
                // Only the file name is tested, never the folder part, and matching is a
                // case-insensitive substring search on trimmed text. For example, exclude text
                // "old" removes "Plan_OLD.dwg". This test runs first, so an excluded name is
                // dropped whatever the other settings are.
                if (excludeTextBox.Text.Trim() != "" && fileName.ToLower().IndexOf(excludeTextBox.Text.Trim().ToLower()) >= 0)          //忽略文件名含某字符串的文件
                {
                    paths.RemoveAt(i);
                }
                else if (containsFilterRadio.Checked && containsTextBox.Text.Trim() != "" && fileName.ToLower().IndexOf(containsTextBox.Text.Trim().ToLower()) < 0)         //忽略不含某字符的
                {
                    paths.RemoveAt(i);
                }
                else if ((fileName[0] >= '0' && fileName[0] <= '9'))        //忽略数字开头的
                {
                    // With otherFirstRadio checked, both digit-first and letter-first names
                    // are removed, so only names in the other class remain.
                    if (letterFirstRadio.Checked || otherFirstRadio.Checked)
                        paths.RemoveAt(i);
                }
                else if (((fileName[0] >= 'A' && fileName[0] <= 'Z') || (fileName[0] >= 'a' && fileName[0] <= 'z')))        //忽略字母开头的
                {
                    // A letter-first name survives only when neither digitFirstRadio nor
                    // otherFirstRadio is checked.
                    if (digitFirstRadio.Checked || otherFirstRadio.Checked)
                        paths.RemoveAt(i);
                }
                else if (digitFirstRadio.Checked || letterFirstRadio.Checked)     //忽略非数字、字母开头的
                {
                    paths.RemoveAt(i);
                }
            }

            return paths;
        }


        private void HandleDeleteKey(object sender, KeyEventArgs e)
        {
            // Keys.Decimal is the keypad decimal key, so it removes items as well. The selection
            // check matters because RemoveSelected reads SelectedItems[0] without checking it.
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Decimal)	//选择某个项，按删除键删除
            {
                if (fileListView.SelectedItems.Count > 0)
                {
                    RemoveSelected(null, null);
                }
            }
        }

        private void HandleItemMouseDown(object sender, MouseEventArgs e)
        {
            // Clicks on empty space do not refresh the buttons.
            if (fileListView.GetItemAt(e.X, e.Y) != null)	//当点击某些项时触发 
            {
                UpdateButtonStates();
            }
        }

        private void HandleDragEnter(object sender, DragEventArgs e)
        {
            // These effects let HandleDragDrop tell the two cases apart. File drops show the link
            // cursor, internal reorders show move, and anything else is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Link;
            }
            else if (e.Data.GetDataPresent("System.Windows.Forms.ListViewItem"))
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void StartItemDrag(object sender, ItemDragEventArgs e)
        {
            // The ListViewItem itself is the drag data, and its type name is the format string
            // that HandleDragDrop and HandleDragEnter test for.
            fileListView.DoDragDrop(e.Item, DragDropEffects.Move);
        }


        //
        //打开TXT/TZT文件按钮
        //
        private void OpenListFile(object sender, EventArgs e)
        {
            // The dialog is shared with AddFiles, so the filter, title, default name and single
            // selection are set again on every call.
            openFileDialog.Filter = "清单文件[*.TZT;*.TXT]|*.TZT;*.TxT;*.TXT";
            openFileDialog.Title = "打开DWG文件清单文件";
            openFileDialog.FileName = "DWG文件列表.TZT";
            openFileDialog.Multiselect = false;

            DialogResult result = openFileDialog.ShowDialog(this);

            // Both OK and Yes are taken as acceptance. Any other result leaves the list untouched.
            if (result == DialogResult.OK || result == DialogResult.Yes)
            {
                LoadListFile(openFileDialog.FileName);
                UpdateButtonStates();
            }
        }

        //
        //保存TZT文件按钮
        //
        private void SaveListAs(object sender, EventArgs e)
        {

            saveFileDialog.Filter = "清单文件[*.TZT;*.TXT]|*.TZT;*.TxT;*.TXT";
            saveFileDialog.Title = "保存当前列表为清单文件";
            saveFileDialog.FileName = "DWG文件列表.TZT";
            DialogResult result = saveFileDialog.ShowDialog(this);

            if (result == DialogResult.OK || result == DialogResult.Yes)
            {
                // The chosen name is written as given. The dialog filter does not force an
                // extension.
                SaveListFile(saveFileDialog.FileName);
            }
        }

        //
        //全部清空
        //
        private void ClearItems(object sender, EventArgs e)
        {
            // Everything is removed, not only the selected rows.
            fileListView.Items.Clear();

            UpdateButtonStates();
        }

        //反向排序
        private void ReverseItems(object sender, EventArgs e)
        {
            // Only the index of the first selected item is remembered, since it is the only one
            // selected again afterwards.
            int selectedIndex = -1;

            if (fileListView.SelectedItems.Count > 0)
            {
                selectedIndex = fileListView.SelectedItems[0].Index;
            }


            int count = fileListView.Items.Count;
            ListViewItem[] items = new ListViewItem[count];

            for (int i = 0; i <= count - 1; i++)
            {
                // Row i moves to slot count-1-i and the same item objects are reused. For example,
                // with 4 rows, row 0 goes to slot 3.
                items[count - 1 - i] = fileListView.Items[i];
            }

            fileListView.Items.Clear();
            fileListView.Items.AddRange(items);

            if (selectedIndex > -1)
            {
                // The remembered index is mirrored the same way. With 5 rows, a selection at 1
                // becomes 3. The buttons are refreshed only when something was selected.
                fileListView.Items[count - 1 - selectedIndex].Selected = true;

                UpdateButtonStates();
            }
        }

        //添加DWG文件
        private void AddFiles(object sender, EventArgs e)
        {
            openFileDialog.Filter = "DWG图纸[*.dwg]|*.dwg";
            openFileDialog.Title = "选择需打印的DWG图纸";
            openFileDialog.FileName = "";
            // The same dialog as OpenListFile, set up here for choosing several drawings at once.
            openFileDialog.Multiselect = true;

            DialogResult result = openFileDialog.ShowDialog(this);

            if (result == DialogResult.OK || result == DialogResult.Yes)
            {
                string[] fileNames = openFileDialog.FileNames;

                for (int i = 0; i <= fileNames.Length - 1; i++)
                {
                    // Chosen files are appended in the order the dialog returns them, with no name
                    // filter and no duplicate check.
                    fileListView.Items.Add(fileNames[i]);
                }

                UpdateButtonStates();
            }
        }

        //
        //删除选中项
        //
        private void RemoveSelected(object sender, EventArgs e)
        {
            // Needs at least one selected item, because SelectedItems[0] is read at once. The
            // first selected index is kept so that the row now at that position can be selected
            // after removal.
            int index = fileListView.SelectedItems[0].Index;
            while (fileListView.SelectedItems.Count > 0)
            {
                fileListView.SelectedItems[0].Remove();
            }

            if (fileListView.Items.Count > 0)
            {
                // The kept index is never more than the new count, since rows before it remain.
                // Example: 5 rows with 3 and 4 selected leaves 3 rows and index 3, which is
                // stepped back to 2, the new last row.
                if (index == fileListView.Items.Count)
                {
                    index--;
                }
                fileListView.Items[index].Selected = true;
            }

            UpdateButtonStates();
        }

        //
        //置顶
        //
        private void MoveSelectedToTop(object sender, EventArgs e)
        {
            // Assumes the selection runs unbroken from first over count rows. The loop variable
            // only counts passes.
            int first = fileListView.SelectedItems[0].Index;
            int count = fileListView.SelectedItems.Count;

            for (int i = first + count - 1; i >= first; i--)
            {
                // Each pass copies the current last row of the run to the top. That shifts the run
                // down by one, so its original now sits at first+count and is removed. Example: A
                // B C D with C and D selected becomes D A B C, then C D A B, so the order is kept.
                fileListView.Items.Insert(0, fileListView.Items[first + count - 1].Text);
                fileListView.Items[first + count].Remove();
                fileListView.Items[0].Selected = true;
            }

            UpdateButtonStates();
        }

        //
        //置底
        //
        private void MoveSelectedToBottom(object sender, EventArgs e)
        {
            int first = fileListView.SelectedItems[0].Index;
            int count = fileListView.SelectedItems.Count;

            // Each pass appends a copy of the row at first and removes the original, so the next
            // row of the run moves up into first. Example: A B C D with A and B selected becomes B
            // C D A, then C D A B.
            for (int i = first; i <= first + count - 1; i++)
            {
                fileListView.Items.Add(fileListView.Items[first].Text);
                fileListView.Items[first].Remove();
                fileListView.Items[fileListView.Items.Count - 1].Selected = true;
            }

            UpdateButtonStates();
        }

        //
        //上移
        //
        private void MoveSelectedUp(object sender, EventArgs e)
        {
            int first = fileListView.SelectedItems[0].Index;
            int count = fileListView.SelectedItems.Count;


            // The row just above the run is copied to just after the run and its original is
            // removed, which lifts the whole run by one. This needs first above 0. Example: A B C
            // D with C and D selected gives A C D B, and the selection stays on the original
            // items.
            fileListView.Items.Insert(first + count, fileListView.Items[first - 1].Text);
            fileListView.Items[first - 1].Remove();

            UpdateButtonStates();
        }

        //下移
        private void MoveSelectedDown(object sender, EventArgs e)
        {
            int first = fileListView.SelectedItems[0].Index;
            int count = fileListView.SelectedItems.Count;

            // The row just below the run is copied to the run's start. Its original, pushed to
            // first+count+1, is then removed. This needs a row below the run. Example: A B C D
            // with A and B selected gives C A B D.
            fileListView.Items.Insert(first, fileListView.Items[first + count].Text);
            fileListView.Items[first + count + 1].Remove();

            UpdateButtonStates();
        }

        //排序
        private void SortItems(object sender, EventArgs e)
        {
            //创建并复制排序项到数组中
            int count = fileListView.Items.Count;
            // Only the texts are kept, so sorting rebuilds the items as new ListViewItems and no
            // row stays selected.
            List<string> names = new List<string>();
            for (int i = 0; i <= count - 1; i++)
            {
                names.Add(fileListView.Items[i].Text);
            }

            names.Sort(new FileNameComparer());

            ListViewItem[] items = new ListViewItem[count];
            for (int i = 0; i <= count - 1; i++)
            {
                items[i] = new ListViewItem(names[i]);
            }

            fileListView.Items.Clear();
            fileListView.Items.AddRange(items);

            UpdateButtonStates();
        }


        /// <summary>
        /// Menu slots are used by position: 0 deletes, 2 to 5 move, and slot 1 is never changed
        /// here. Slots not set in a branch keep whatever state they last had.
        /// </summary>
        private void UpdateContextMenu(object sender, CancelEventArgs e)
        {
            if (fileListView.Items.Count == 0)
            {
                itemContextMenu.Items[0].Enabled = false;        //删除
                itemContextMenu.Items[2].Enabled = false;        //上移
                itemContextMenu.Items[3].Enabled = false;        //下移
                itemContextMenu.Items[4].Enabled = false;        //置顶
                itemContextMenu.Items[5].Enabled = false;        //置底
            }
            else if (fileListView.Items.Count == 1)
            {
                itemContextMenu.Items[2].Enabled = false;        //上移
                itemContextMenu.Items[3].Enabled = false;        //下移
                itemContextMenu.Items[4].Enabled = false;        //置顶
                itemContextMenu.Items[5].Enabled = false;        //置底
                if (fileListView.SelectedItems.Count == 0)
                {
                    itemContextMenu.Items[0].Enabled = false;
                }
                else
                {
                    // With a single row that is selected, delete is enabled and every move entry
                    // stays disabled.
                    if (fileListView.SelectedItems[0].Index == 0)
                    {
                        itemContextMenu.Items[0].Enabled = true;
                    }
                }
            }
            else if (fileListView.Items.Count > 1)
            {
                if (fileListView.SelectedItems.Count == 0)
                {
                    itemContextMenu.Items[0].Enabled = false;        //删除
                    itemContextMenu.Items[2].Enabled = false;        //上移
                    itemContextMenu.Items[3].Enabled = false;        //下移
                    itemContextMenu.Items[4].Enabled = false;        //置顶
                    itemContextMenu.Items[5].Enabled = false;        //置底
                }
                else
                {
                    itemContextMenu.Items[0].Enabled = true;

                    int first = fileListView.SelectedItems[0].Index;            //第一项选择项的序号
                    int count = fileListView.SelectedItems.Count;            //选择项的总个数

                    #region 控制上移、置顶菜单
                    // When the run includes row 0, it cannot move up any further.
                    if (fileListView.Items[0].Selected)     //当选择项包含第一项时
                    {
                        itemContextMenu.Items[2].Enabled = false; //上移
                        itemContextMenu.Items[4].Enabled = false; //置顶
                    }
                    else                    //当选择项不包含第一项时
                    {
                        //判断选择项是否中注
                        bool contiguous = true;
                        // This checks that every row from the first selected one over count rows
                        // is selected, meaning the selection is unbroken, as the move methods
                        // need. Example: selecting rows 1 and 3 gives first 1 and count 2; row 2
                        // is not selected, so up and top are disabled.
                        for (int i = first; i <= first + count - 1; i++)
                        {
                            if (fileListView.Items[i].Selected == false)
                            {
                                contiguous = false;
                                break;
                            }
                        }
                        itemContextMenu.Items[2].Enabled = contiguous;
                        itemContextMenu.Items[4].Enabled = contiguous;
                    }
                    #endregion

                    #region 控制下移、置底菜单
                    // When the selection includes the last row, it cannot move down any further.
                    if (fileListView.Items[fileListView.Items.Count - 1].Selected == true)     //选择项包含最后一项时
                    {
                        itemContextMenu.Items[3].Enabled = false;//下移
                        itemContextMenu.Items[5].Enabled = false;//置底
                    }
                    else                    //当选择项不包含最后一项时
                    {
                        //判断选择项是否中注
                        bool contiguousBelow = true;
                        // The same unbroken-run test, here deciding down and bottom.
                        for (int i = first; i <= first + count - 1; i++)
                        {
                            if (fileListView.Items[i].Selected == false)
                            {
                                contiguousBelow = false;
                                break;
                            }
                        }
                        itemContextMenu.Items[3].Enabled = contiguousBelow;
                        itemContextMenu.Items[5].Enabled = contiguousBelow;
                    }
                    #endregion
                }
            }
        }

        private void DeleteMenuClick(object sender, EventArgs e)
        {
            // The target handlers ignore their arguments, so null is passed. Delete relies on
            // UpdateContextMenu having required a selection.
            RemoveSelected(null, null);
        }

        private void MoveToTopMenuClick(object sender, EventArgs e)
        {
            MoveSelectedToTop(null, null);
        }

        private void MoveToBottomMenuClick(object sender, EventArgs e)
        {
            MoveSelectedToBottom(null, null);
        }

        private void MoveUpMenuClick(object sender, EventArgs e)
        {
            MoveSelectedUp(null, null);
        }

        private void MoveDownMenuClick(object sender, EventArgs e)
        {
            MoveSelectedDown(null, null);
        }


        //
        //执行转图片
        //
        private void CurrentLayoutButtonClick(object sender, EventArgs e)
        {
            // These are cleared and CancelRequested reset before validation, so they stay cleared even
            // when a check below rejects the run.
            AppState.SessionState.XrefFrameCache.Clear();
            AppState.SessionState.BlockFrameCache.Clear();
            AppState.SessionState.CancelRequested = false;

            //打印参数检测
            if (AppState.SessionState.PlotDeviceName == "" || AppState.SessionState.MediaName.Trim() == "" || AppState.SessionState.PlotStyleSheet.Trim() == "")
            {
                MessageBox.Show("\"打印尺寸参数设置中\"含非法字符！\n请选\"页面尺寸参数设置\"再设置一次！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            //页面尺寸单位检测
            if (AppState.SessionState.FindBlockFrames == false && AppState.SessionState.FindPolylineFrames == false && AppState.SessionState.FindRegionFrames == false && AppState.SessionState.FindLineFrames == false)
            {
                MessageBox.Show("\"打印尺寸参数设置中\"含非法字符！\n请选\"页面尺寸参数设置\"再设置一次！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //打印范围检测
            if (AppState.SessionState.FrameBlockNames == "" && AppState.SessionState.FindBlockFrames == true && AppState.SessionState.FindPolylineFrames == false && AppState.SessionState.FindRegionFrames == false && AppState.SessionState.FindLineFrames == false)
            {
                MessageBox.Show("\"打印尺寸参数设置中\"含非法字符！\n请选\"页面尺寸参数设置\"再设置一次！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The button caption picks the mode. The list-building caption queues files, and any
            // other caption plots the current layout.
            if (currentLayoutButton.Text == "创建清单")
            {
                // The list is used only if it is enabled and not empty. Otherwise the open
                // drawings are used when PlotOpenDrawings is set, and if neither holds nothing
                // happens.
                if (fileListView.Enabled && fileListView.Items.Count > 0)
                {
                    AppState.SessionState.BatchSpace = 2;

                    //重新导出清单
                    AppState.SessionState.BatchFiles.Clear();
                    for (int i = 0; i <= fileListView.Items.Count - 1; i++)
                    {
                        AppState.SessionState.BatchFiles.Add(fileListView.Items[i].Text);
                    }
                    //重新导出清单结束

                    PrepareQueue();
                }
                else if (AppState.SessionState.PlotOpenDrawings)
                {
                    AppState.SessionState.BatchSpace = 2;

                    PrepareQueue();
                }
            }
            else
            {
                AppState.SessionState.FileSortMode = 1;  //判断为转图片

                // The selection filter matches the DXF layout-name field against the name of the
                // layout that is current.
                Autodesk.AutoCAD.DatabaseServices.TypedValue[] filter = new Autodesk.AutoCAD.DatabaseServices.TypedValue[]
				{
					new Autodesk.AutoCAD.DatabaseServices.TypedValue((int)Autodesk.AutoCAD.DatabaseServices.DxfCode.LayoutName, Autodesk.AutoCAD.DatabaseServices.LayoutManager.Current.CurrentLayout)
				};

                List<TkStruct> outlines = CadInterop.AcadNativeMethods.CollectSheetOutlines(true, new Autodesk.AutoCAD.Geometry.Point3d(), new Autodesk.AutoCAD.Geometry.Point3d(), filter);

                // Without outlines the run stops with a warning, and the form stays visible.
                if (outlines.Count == 0)
                {
                    MessageBox.Show("当前CAD面板里不存在有效的布局空间。\n无法执行批量打印图片功能", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The form is hidden before plotting starts, and this method does not show it
                // again.
                Hide();

                // OutputMode selects which routine handles the outlines.
                if (AppState.SessionState.OutputMode == 0)
                {
                    CadInterop.AcadNativeMethods.PlotInOrder(outlines);
                }
                else
                {
                    CadInterop.AcadNativeMethods.PlotOrQueueInOrder(outlines);
                }

            }
        }
    }
}
