/*
 * Event handlers for the print form's options pane. Most of them copy one control's value into an
 * AppState.SessionState field, stripping "&" from text values. Some write to the IniSettings file
 * instead. RefreshPaperSizes rebuilds the paper list from a native query plus the media names of
 * the chosen plot device, and LoadPlotDevices refills the device list. UpdateButtonStates enables
 * the list-editing buttons from the item count and selection of fileListView. RefreshPaperSizes
 * reads deviceComboBox.Text, so a device should be chosen before it runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using Autodesk.AutoCAD.Runtime;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.ApplicationServices.Core;

namespace CalsaTra
{
    public partial class Print : Form
    {
        
        /// <summary>
        /// The option handlers copy each control straight into its AppState.SessionState field.
        /// </summary>
        private void OnLineFramesChanged(object sender, EventArgs e)
        {
            AppState.SessionState.FindLineFrames = lineFramesCheckBox.Checked;
        }

        private void OnPageMarginClick(object sender, EventArgs e)
        {
            // Forms shown with ShowDialog are not disposed when they close, so the dialog is
            // disposed explicitly once it returns.
            PageMargin pageMargin = new PageMargin();
            pageMargin.ShowDialog();
            pageMargin.Dispose();


        }

        /// <summary>
        /// The loop walks the lines backwards and the list is reversed afterwards, so the original
        /// order is kept and only blank lines are dropped. The session value gets "&amp;" removed
        /// and the lines joined with "%%%". For example, " a ", "", "b" becomes "a%%%b".
        /// </summary>
        private void OnFrameBlockNamesLeave(object sender, EventArgs e)
        {
            List<string> li = new List<string>();
            for (int i = frameBlockNamesTextBox.Lines.Length - 1; i >= 0; i--)
            {
                if (frameBlockNamesTextBox.Lines[i].Trim() != "") li.Add(frameBlockNamesTextBox.Lines[i].Trim());
            }
            li.Reverse();
            // Writing the cleaned lines back replaces the user's text with the compacted list. The
            // Text property then joins the lines with the newline that the next step replaces with
            // "%%%".
            frameBlockNamesTextBox.Lines = li.ToArray();
            AppState.SessionState.FrameBlockNames = frameBlockNamesTextBox.Text.Replace("&", "").Replace(System.Environment.NewLine, "%%%");

        }
        /// <summary>
        /// The button caption serves as the toggle state. A click acts only when the caption
        /// exactly equals one of the two compared strings, and each branch sets the caption the
        /// other branch tests.
        /// </summary>
        private void OnToggleBatchList(object sender, EventArgs e)
        {
            if (toggleBatchListButton.Text == "重量")
            {
                // The form grows by leftGroup.Width plus 1.2 × settingsGroup.Width and moves left by
                // half of that, so it stays centred. For example, with widths 200 and 150 it grows
                // by 380 and moves 190 left.
                this.Width = this.Width + leftGroup.Width + (int)(settingsGroup.Width * 1.2);
                this.Left = this.Left - (int)((leftGroup.Width + settingsGroup.Width * 1.2) / 2);
                // Setting this caption makes the next click take the shrinking branch.
                toggleBatchListButton.Text = "重磅纸标签";
                currentLayoutButton.ForeColor = Color.Red;
                wholeDrawingButton.ForeColor = Color.Red;
                windowButton.ForeColor = Color.Red;
                currentLayoutButton.Text = "请设定需要优先标签纸张";
                wholeDrawingButton.Text = "重磅纸质预览";
                windowButton.Text = "点击设定优先标签纸";
                toolTip.SetToolTip(currentLayoutButton, "请设定需要优先使用的标签纸张，如果该标签纸之前未安装，则系统已默认安装，请您检查！");
                toolTip.SetToolTip(wholeDrawingButton, "单击进行重磅纸质显示样式预览。");
                toolTip.SetToolTip(windowButton, "请设定优先使用的标签纸张。如果该标签纸之前未安装，则系统已默认安装，请您检查！");
                // Picking frames or an area is blocked while the batch list is shown.
                pickFramesButton.Enabled = false;
                pickAreaButton.Enabled = false;
            }
            else if (toggleBatchListButton.Text == "重磅纸标签")
            {
                // This uses the same expressions as the growing branch, so the form returns to its
                // first size and position. That holds only if leftGroup and settingsGroup keep
                // their widths between the two clicks.
                this.Width = this.Width - leftGroup.Width - (int)(settingsGroup.Width * 1.2);
                this.Left = this.Left + (int)((leftGroup.Width + settingsGroup.Width * 1.2) / 2);
                toggleBatchListButton.Text = "重量";
                // The three buttons go back to Navy text together with their normal captions and
                // tooltips.
                currentLayoutButton.ForeColor = Color.Navy;
                wholeDrawingButton.ForeColor = Color.Navy;
                windowButton.ForeColor = Color.Navy;
                currentLayoutButton.Text = "设定优先应用标签";
                wholeDrawingButton.Text = "点击设定优先标签纸";
                windowButton.Text = "切换普通标签纸";
                toolTip.SetToolTip(currentLayoutButton, "请设定需要优先使用的标签纸张，如果该标签纸之前未安装，则系统已默认安装，请您检查！");
                toolTip.SetToolTip(wholeDrawingButton, "单击切换是否显示标签纸张重量。");
                toolTip.SetToolTip(windowButton, "单击，切换显示多重磅标签纸张，或者为普通标签纸！");
                // Picking frames and picking an area become available again once the batch list is
                // hidden.
                pickFramesButton.Enabled = true;
                pickAreaButton.Enabled = true;

            }
        }

        /// <summary>
        /// Adds paperName only when two checks pass. First, the native "shapeCode" query must
        /// return 1 for the session device with the given width and height. Second, the Windows
        /// printer named in deviceComboBox must list a paper size called "custom" in any letter
        /// case. The break stops after the first match, so each call adds at most one entry.
        /// </summary>
        private void AddPaperSizeIfAvailable(int width, int height, string paperName)
        {
            object[] args = new object[] { AppState.SessionState.PlotDeviceName, width, height };
            // The query uses the stored device name with "&" removed. The PrinterSettings below
            // use the raw combo box text.
            if (CadInterop.AcadNativeMethods.InvokeBelrevelData(new StringBuilder("shapeCode"), ref args, args.Length).ToInt32() == 1)
            {
                System.Drawing.Printing.PrinterSettings aa = new System.Drawing.Printing.PrinterSettings();
                aa.PrinterName = deviceComboBox.Text;
                foreach (System.Drawing.Printing.PaperSize ss in aa.PaperSizes)
                {
                    if (ss.PaperName.ToLower() == "custom")
                    {
                        paperSizeComboBox.Items.Add(paperName);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The stored media name is saved before the list is cleared and written back as the combo
        /// box text at the end. This keeps the chosen paper across the rebuild.
        /// </summary>
        private void RefreshPaperSizes(object sender, EventArgs e)
        {
            // The device name is stored before any query because the native calls read it from the
            // session state.
            AppState.SessionState.PlotDeviceName = deviceComboBox.Text.Replace("&", "");
            string smallSize = AppState.SessionState.MediaName;
            paperSizeComboBox.Items.Clear();
            // The paperModel query passes only the device name.
            object[] args = new object[] { AppState.SessionState.PlotDeviceName };
            // The value paperModel picks the source of the fixed entries. A value of 1 adds the whole list
            // unconditionally. Values of 2 and 3 test each size through AddPaperSizeIfAvailable.
            // Any other value adds no fixed entries.
            int paperModel = CadInterop.AcadNativeMethods.InvokeBelrevelData(new StringBuilder("paperModel"), ref args, args.Length).ToInt32();
            if (paperModel == 1)
            {
                paperSizeComboBox.Items.Add("A4");
                paperSizeComboBox.Items.Add("A4 Extra");
                paperSizeComboBox.Items.Add("A4 Extra Transverse");
                paperSizeComboBox.Items.Add("A4 Plus");
                paperSizeComboBox.Items.Add("A4 Small");
                paperSizeComboBox.Items.Add("A4 Transverse");
                paperSizeComboBox.Items.Add("A5");
                paperSizeComboBox.Items.Add("A5 Extra");
                paperSizeComboBox.Items.Add("A5 Extra Transverse");
                paperSizeComboBox.Items.Add("A5 Transverse");
                paperSizeComboBox.Items.Add("A6");
                paperSizeComboBox.Items.Add("A6 Transverse");
                deviceOptionsPanel.Enabled = false;
            }
            else if (paperModel == 2 || paperModel == 3)
            {
                // Sizes are tried in the order written, so the list keeps this order minus any
                // size that fails the check.
                AddPaperSizeIfAvailable(841, 1189, "A4");
                AddPaperSizeIfAvailable(594, 841, "A4 Extra");
                AddPaperSizeIfAvailable(420, 594, "A4 Extra Transverse");
                AddPaperSizeIfAvailable(297, 420, "A4 Plus");
                AddPaperSizeIfAvailable(210, 297, "A4 Small");
                AddPaperSizeIfAvailable(148, 210, "A4 Transverse");

                AddPaperSizeIfAvailable(1000, 1414, "A5");
                AddPaperSizeIfAvailable(707, 1000, "A5 Extra");
                AddPaperSizeIfAvailable(500, 707, "A5 Extra Transverse");
                AddPaperSizeIfAvailable(353, 500, "A5 Transverse");
                AddPaperSizeIfAvailable(250, 353, "A6");
                AddPaperSizeIfAvailable(176, 250, "A6 Transverse");
            }
            // deviceOptionsPanel is enabled only for paperModel == 2, and this overrides the assignment in the
            // paperModel == 1 branch.
            if (paperModel == 2)
            {
                deviceOptionsPanel.Enabled = true;
            }
            else
            {
                deviceOptionsPanel.Enabled = false;
            }
            // The current layout is opened read-only only to seed a temporary PlotSettings object.
            // The transaction is disposed without a commit, and nothing is written back.
            Transaction t = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
            DBDictionary layoutDic = (DBDictionary)t.GetObject(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.LayoutDictionaryId, OpenMode.ForRead);
            // The layout is looked up by name in the layout dictionary, using LayoutManager's
            // current layout name.
            Layout layout = (Layout)t.GetObject(layoutDic[LayoutManager.Current.CurrentLayout], OpenMode.ForRead);
            PlotSettingsValidator val = PlotSettingsValidator.Current;
            // This PlotSettings object is never added to the database. The validator calls below
            // therefore change only this copy and not the layout.
            PlotSettings ps = new PlotSettings(layout.ModelType);
            try
            {
                // Copying the layout's settings makes the validator start from the layout's
                // current configuration before the device is switched.
                ps.CopyFrom(layout);
                // This selects the raw combo box text as the plot device with no media name, and
                // RefreshLists then makes the media list reflect that device.
                val.SetPlotConfigurationName(ps, deviceComboBox.Text, null);
                val.RefreshLists(ps);
                // These device media names are appended after any fixed entries added above.
                // Canonical names are turned into their localized display names, and blank ones
                // are skipped.
                foreach (string name in val.GetCanonicalMediaNameList(ps))
                {
                    string localMediaName = val.GetLocaleMediaName(ps, name);
                    if (localMediaName.Trim() != "")
                    {
                        paperSizeComboBox.Items.Add(localMediaName);
                    }
                }
            }
            finally
            {
                // These disposals run even when a validator call throws, for example for an
                // unknown device name. In that case the exception propagates, the list keeps only
                // what was added so far, and the saved paper name is not restored.
                ps.Dispose();
                val.Dispose();
                t.Dispose();
            }

            paperSizeComboBox.Text = smallSize;
        }

        private void OnPaperNameChanged(object sender, EventArgs e)
        {
            AppState.SessionState.MediaName = paperSizeComboBox.Text.Replace("&", "");
        }

        private void OnFrameSizeModeChanged(object sender, EventArgs e)
        {
            // The index is stored as-is, and it is -1 when nothing is selected.
            AppState.SessionState.FrameSizeMode = frameSizeModeComboBox.SelectedIndex;
        }

        private void OnStyleSheetChanged(object sender, EventArgs e)
        {
            AppState.SessionState.PlotStyleSheet = plotStyleComboBox.Text.Replace("&", "");
        }

        private void OnKeepLayoutStyleSheetChanged(object sender, EventArgs e)
        {
            AppState.SessionState.KeepLayoutStyleSheet = keepLayoutStyleSheetCheckBox.Checked;
        }

        private void LoadPlotDevices(object sender, EventArgs e)
        {
            // The current device text is saved and restored around the refill, so a chosen device
            // survives the reload.
            string smallDevice = deviceComboBox.Text;
            deviceComboBox.Items.Clear();
            PlotSettingsValidator v = PlotSettingsValidator.Current;
            foreach (string name in v.GetPlotDeviceList())
            {
                deviceComboBox.Items.Add(name);
            }
            deviceComboBox.Text = smallDevice;
            v.Dispose();
        }

        private void OnPlotStampChanged(object sender, EventArgs e)
        {
            AppState.SessionState.ShowDimensions = plotStampCheckBox.Checked;
            // Both dependent controls are enabled only when the stamp box is checked and also
            // itself enabled.
            plotHiddenCheckBox.Enabled = (plotStampCheckBox.Checked && plotStampCheckBox.Enabled);
            browseImageOutputFolderButton.Enabled = (plotStampCheckBox.Checked && plotStampCheckBox.Enabled);
        }

        private void OnPlotHiddenChanged(object sender, EventArgs e)
        {
            AppState.SessionState.UseColor = plotHiddenCheckBox.Checked;

        }

        private void OnOpenAfterPlotChanged(object sender, EventArgs e)
        {
            AppState.SessionState.ShowHidden = openAfterPlotCheckBox.Checked;
        }

        private void OnImageOutputFolderChanged(object sender, EventArgs e)
        {
            // The folder path is stored trimmed, and an empty box stores an empty string.
            AppState.SessionState.ImageOutputFolder = imageOutputFolderTextBox.Text.Trim();
        }

        private void BrowseImageOutputFolder(object sender, EventArgs e)
        {
            // The dialog always starts at the desktop. Only OK puts SelectedPath plus a fixed
            // subfolder in the box; Cancel leaves it as it was. TrimEnd avoids a doubled
            // backslash, so a drive root "D:\" gives "D:\下载图片".
            folderDialog.SelectedPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            if (folderDialog.ShowDialog(this) == DialogResult.OK)
                imageOutputFolderTextBox.Text = folderDialog.SelectedPath.TrimEnd('\\') + "\\下载图片";
        }

        private void OnOutputModeChanged(object sender, EventArgs e)
        {
            // The index is always stored. Only index 0 (frame order panel) and index 1 (kit panel)
            // switch panels; any other index leaves the panels as they were.
            AppState.SessionState.OutputMode = outputModeComboBox.SelectedIndex;
            if (outputModeComboBox.SelectedIndex == 0)
            {
                tkSetPanel.Visible = false;
                frameOrderPanel.Visible = true;
                fileSortCheckBox.Enabled = false;
            }
            else if (outputModeComboBox.SelectedIndex == 1)
            {
                frameOrderPanel.Visible = false;
                tkSetPanel.Visible = true;
                fileSortCheckBox.Enabled = true;

                // Deleting a kit needs a non-blank kit name.
                if (tkSetComboBox.Text.Trim() != "")
                {
                    deleteTkSetButton.Enabled = true;
                }
                else
                {
                    deleteTkSetButton.Enabled = false;
                }
            }
        }

        private void OnRowOrderChecked(object sender, EventArgs e)
        {
            // The row order is stored as 1 and the column order as 2, with no test of the radio's
            // Checked state.
            AppState.SessionState.FrameOrder = 1;
        }

        private void OnColumnOrderChecked(object sender, EventArgs e)
        {
            AppState.SessionState.FrameOrder = 2;
        }

        private void OnTkSetChanged(object sender, EventArgs e)
        {
            AppState.SessionState.TkSetName = tkSetComboBox.Text.Replace("&", "");
            // The delete button needs the text to match a list item. Text typed by hand that
            // matches no item is still stored as TkSetName, but the button is disabled.
            if (tkSetComboBox.SelectedIndex > -1)
            {
                deleteTkSetButton.Enabled = true;
            }
            else
            {
                deleteTkSetButton.Enabled = false;
            }

        }

        private void OnDeleteTkSetClick(object sender, EventArgs e)
        {
            // The INI section is erased under the raw combo box text, which can still contain "&"
            // even though TkSetName is stored without it. The item with the same text is then
            // removed from the list.
            AppState.SessionState.TkSetIni.EraseSection(tkSetComboBox.Text);
            tkSetComboBox.Items.Remove(tkSetComboBox.Text);
            if (tkSetComboBox.Items.Count > 0)
            {
                // Selecting the first remaining kit raises the selection handler, which
                // re-enables the delete button.
                tkSetComboBox.SelectedIndex = 0;
            }
            else
            {
                deleteTkSetButton.Enabled = false;
            }
        }

        private void OnNewTkSetClick(object sender, EventArgs e)
        {
            // Both filter entries match *.bmp, so the two choices differ only in the label the
            // user picks.
            openFileDialog.Filter = "colorBMP图像文件(*.bmp)|*.bmp|黑白BMP图像文件 (*.bmp) |*.bmp";
            openFileDialog.Title = "请选择在白纸上绘制好的墨迹签名图片";
            // Clearing FileName keeps an earlier choice from being pre-filled.
            openFileDialog.FileName = "";
            openFileDialog.Multiselect = false;
            DialogResult r = openFileDialog.ShowDialog(this);
            // Only OK or Yes continues. Then the form hides and newTkSetTimer starts, and nothing
            // else is done here with the chosen file.
            if (DialogResult.OK == r || DialogResult.Yes == r)
            {
                this.Hide();
                newTkSetTimer.Enabled = true;
            }


        }

        private void OnFitToPaperChanged(object sender, EventArgs e)
        {
            AppState.SessionState.FitToPaper = fitToPaperCheckBox.Checked;
        }

        private void SaveExcludeText(object sender, EventArgs e)
        {
            // The trimmed text is written on every call, under the key returned by
            // StringTable.Get(7128) in the current settings section.
            AppState.SessionState.IniSettings.WriteString(AppState.SessionState.SettingsSection, StringTable.Get(7128), excludeTextBox.Text.Trim());
        }

        private void OnFileSortChanged(object sender, EventArgs e)
        {
            AppState.SessionState.FileSort = fileSortCheckBox.Checked;
        }

        private void OnPlotOpenDrawingsChanged(object sender, EventArgs e)
        {

            // The file list is disabled while plotting open drawings is checked and enabled again
            // when it is unchecked.
            fileListView.Enabled = !plotOpenDrawingsCheckBox.Checked;
            AppState.SessionState.PlotOpenDrawings = plotOpenDrawingsCheckBox.Checked;

        }

        private void SaveContainsText(object sender, EventArgs e)
        {


            AppState.SessionState.IniSettings.WriteString(AppState.SessionState.SettingsSection, StringTable.Get(7190), containsTextBox.Text.Trim());

        }

        private void OnContainsFilterChecked(object sender, EventArgs e)
        {
            // The four radio handlers share one INI key, StringTable.Get(7214), and store 1 for
            // contains, 2 for digit first, 3 for letter first and 4 for other first. Each handler
            // writes only when its own radio is checked, so the radio being unchecked never
            // overwrites the value.
            if (containsFilterRadio.Checked)
            {
                AppState.SessionState.IniSettings.WriteInteger(AppState.SessionState.SettingsSection, StringTable.Get(7214), 1);
            }
            // The contains text box follows its radio both ways: enabled when checked, disabled
            // when unchecked.
            containsTextBox.Enabled = containsFilterRadio.Checked;
        }

        private void OnDigitFirstChecked(object sender, EventArgs e)
        {
            if (digitFirstRadio.Checked)
            {
                AppState.SessionState.IniSettings.WriteInteger(AppState.SessionState.SettingsSection, StringTable.Get(7214), 2);
            }
        }

        private void OnLetterFirstChecked(object sender, EventArgs e)
        {
            if (letterFirstRadio.Checked)
            {
                AppState.SessionState.IniSettings.WriteInteger(AppState.SessionState.SettingsSection, StringTable.Get(7214), 3);

            }
        }

        private void OnOtherFirstChecked(object sender, EventArgs e)
        {

            if (otherFirstRadio.Checked)
            {
                AppState.SessionState.IniSettings.WriteInteger(AppState.SessionState.SettingsSection, StringTable.Get(7214), 4);

            }
        }

        /// <summary>
        /// Sets the list-editing buttons from the item count and the selection. With no items,
        /// every button is disabled. With one item, the reorder buttons are disabled and
        /// sortListButton keeps its earlier state. With more items, the move buttons also depend on
        /// where the selection lies.
        /// </summary>
        private void UpdateButtonStates()
        {

            if (fileListView.Items.Count == 0)
            {
                saveListButton.Enabled = false;
                clearListButton.Enabled = false;
                reverseListButton.Enabled = false;
                removeFilesButton.Enabled = false;
                moveToTopButton.Enabled = false;
                moveToBottomButton.Enabled = false;
                moveUpButton.Enabled = false;
                moveDownButton.Enabled = false;
                sortListButton.Enabled = false;
                return;
            }
            else
            {
                saveListButton.Enabled = true;
                clearListButton.Enabled = true;

            }
            if (fileListView.Items.Count == 1)
            {
                reverseListButton.Enabled = false;
                moveToTopButton.Enabled = false;
                moveToBottomButton.Enabled = false;
                moveUpButton.Enabled = false;
                moveDownButton.Enabled = false;
                if (fileListView.SelectedItems.Count == 0)
                {
                    removeFilesButton.Enabled = false;
                }
                else
                {
                    // With a single item, any selection is at index 0, so remove is enabled
                    // whenever something is selected.
                    if (fileListView.SelectedItems[0].Index == 0)
                    {
                        removeFilesButton.Enabled = true;
                    }
                }
            }
            else if (fileListView.Items.Count > 1)
            {
                reverseListButton.Enabled = true;
                sortListButton.Enabled = true;
                if (fileListView.SelectedItems.Count == 0)
                {
                    removeFilesButton.Enabled = false;
                    moveToTopButton.Enabled = false;
                    moveToBottomButton.Enabled = false;
                    moveUpButton.Enabled = false;
                    moveDownButton.Enabled = false;
                    return;
                }
                else
                {
                    removeFilesButton.Enabled = true;
                }
                // The loop checks that the selection is one unbroken block starting at the first
                // selected index. For example, with items 0 to 4 and items 1, 2 and 3 selected,
                // iFirst is 1 and iCount is 3, so indexes 1 to 3 are checked and moving is
                // allowed. With items 1 and 3 selected, indexes 1 and 2 are checked, item 2 fails,
                // and moving is disabled.
                int iFirst = fileListView.SelectedItems[0].Index;
                int iCount = fileListView.SelectedItems.Count;
                // A selection that includes the first item cannot move up, so top and up are
                // disabled without the block check.
                if (fileListView.Items[0].Selected)
                {
                    moveToTopButton.Enabled = false;
                    moveUpButton.Enabled = false;
                }
                else
                {
                    bool bok = true;
                    for (int i = iFirst; i <= iFirst + iCount - 1; i++)
                    {
                        if (fileListView.Items[i].Selected == false)
                        {
                            bok = false;
                            break;
                        }
                    }
                    moveToTopButton.Enabled = bok;
                    moveUpButton.Enabled = bok;
                }
                // A selection that includes the last item cannot move down. The early return skips
                // the block check for the bottom and down buttons.
                if (fileListView.Items[fileListView.Items.Count - 1].Selected)
                {
                    moveToBottomButton.Enabled = false;
                    moveDownButton.Enabled = false;
                    return;
                }
                else
                {
                    // This is the same unbroken-block check, applied to the bottom and down
                    // buttons.
                    bool bok = true;
                    for (int i = iFirst; i <= iFirst + iCount - 1; i++)
                    {
                        if (fileListView.Items[i].Selected == false)
                        {
                            bok = false;
                            break;
                        }
                    }
                    moveToBottomButton.Enabled = bok;
                    moveDownButton.Enabled = bok;
                }
            }
        }
    }
}
