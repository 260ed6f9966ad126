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
        /// The shown handlers copy each control straight into a differently named
        /// AppState.SessionState field. Keep these pairings when renaming either side.
        /// </summary>
        private void OnOptionOneChecked(object sender, EventArgs e)
        {
            AppState.SessionState.FindLineFrames = plotTransparencyCheckBox.Checked;
        }

        private void OnPageMarginClick(object sender, EventArgs e)
        {
            PageMargin pageMargin = new PageMargin();
            pageMargin.ShowDialog();
            pageMargin.Dispose();


        }

        /// <summary>
        /// The loop walks the lines backwards and the list is reversed afterwards, so the original
        /// order is kept and only blank lines are dropped. The session value gets "&amp;" removed
        /// and the lines joined with "%%%". For example, " a ", "", "b" becomes "a%%%b".
        /// </summary>
        private void OnTrimAndReverseLines(object sender, EventArgs e)
        {
            List<string> li = new List<string>();
            for (int i = commentTextBox.Lines.Length - 1; i >= 0; i--)
            {
                if (commentTextBox.Lines[i].Trim() != "") li.Add(commentTextBox.Lines[i].Trim());
            }
            li.Reverse();
            commentTextBox.Lines = li.ToArray();
            AppState.SessionState.FrameBlockNames = commentTextBox.Text.Replace("&", "").Replace(System.Environment.NewLine, "%%%");

        }
        private void OnToggleLayoutPanel(object sender, EventArgs e)
        {
            // The button text doubles as the toggle state. Text matching neither label changes
            // nothing.
            if (toggleLayoutButton.Text == "重量")
            {
                // The form grows by leftGroup.Width plus 1.2 × rightGroup.Width and moves left by
                // half of that, so it stays centred. For example, with widths 200 and 150 it grows
                // by 380 and moves 190 left.
                this.Width = this.Width + leftGroup.Width + (int)(rightGroup.Width * 1.2);
                this.Left = this.Left - (int)((leftGroup.Width + rightGroup.Width * 1.2) / 2);
                toggleLayoutButton.Text = "重磅纸标签";
                removeButton.ForeColor = Color.Red;
                addButton.ForeColor = Color.Red;
                helpButton.ForeColor = Color.Red;
                removeButton.Text = "请设定需要优先标签纸张";
                addButton.Text = "重磅纸质预览";
                helpButton.Text = "点击设定优先标签纸";
                toolTip.SetToolTip(removeButton, "请设定需要优先使用的标签纸张，如果该标签纸之前未安装，则系统已默认安装，请您检查！");
                toolTip.SetToolTip(addButton, "单击进行重磅纸质显示样式预览。");
                toolTip.SetToolTip(helpButton, "请设定优先使用的标签纸张。如果该标签纸之前未安装，则系统已默认安装，请您检查！");
                // Moving sheets up or down is blocked while the panel is expanded.
                moveDownButton.Enabled = false;
                moveUpButton.Enabled = false;
            }
            else if (toggleLayoutButton.Text == "重磅纸标签")
            {
                // This mirrors the expand step with the same expressions. The form only returns to
                // its old size and position if the group widths have not changed in between.
                this.Width = this.Width - leftGroup.Width - (int)(rightGroup.Width * 1.2);
                this.Left = this.Left + (int)((leftGroup.Width + rightGroup.Width * 1.2) / 2);
                toggleLayoutButton.Text = "重量";
                removeButton.ForeColor = Color.Navy;
                addButton.ForeColor = Color.Navy;
                helpButton.ForeColor = Color.Navy;
                removeButton.Text = "设定优先应用标签";
                addButton.Text = "点击设定优先标签纸";
                helpButton.Text = "切换普通标签纸";
                toolTip.SetToolTip(removeButton, "请设定需要优先使用的标签纸张，如果该标签纸之前未安装，则系统已默认安装，请您检查！");
                toolTip.SetToolTip(addButton, "单击切换是否显示标签纸张重量。");
                toolTip.SetToolTip(helpButton, "单击，切换显示多重磅标签纸张，或者为普通标签纸！");
                moveDownButton.Enabled = true;
                moveUpButton.Enabled = true;

            }
        }

        /// <summary>
        /// The name is added only when the native call returns 1 and the Windows printer named in
        /// the device box offers a paper size called "custom", compared case-insensitively. The
        /// break keeps it to one entry per call.
        /// </summary>
        private void AddPaperSizeIfAvailable(int width, int height, string weight)
        {
            object[] ooooo = new object[] { AppState.SessionState.PlotDeviceName, width, height };
            if (((IntPtr)CadInterop.AcadNativeMethods.InvokeBelrevelData(new StringBuilder("shapeCode"), ref ooooo, ooooo.Length)).ToInt32() == 1)
            {
                System.Drawing.Printing.PrinterSettings aa = new System.Drawing.Printing.PrinterSettings();
                aa.PrinterName = deviceComboBox.Text;
                foreach (System.Drawing.Printing.PaperSize ss in aa.PaperSizes)
                {
                    if (ss.PaperName.ToLower() == "custom")
                    {
                        paperSizeComboBox.Items.Add(weight);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The selected paper name is read from the session before the list is cleared, and written
        /// back once the list is rebuilt.
        /// </summary>
        private void RefreshPaperSizes(object sender, EventArgs e)
        {
            AppState.SessionState.PlotDeviceName = deviceComboBox.Text.Replace("&", "");
            string smallSize = AppState.SessionState.MediaName;
            paperSizeComboBox.Items.Clear();
            object[] ooooo = new object[] { AppState.SessionState.PlotDeviceName };
            // The value m picks the source of the fixed entries. A value of 1 adds the whole list
            // unconditionally. Values of 2 and 3 test each size through AddPaperSizeIfAvailable.
            // Any other value adds no fixed entries.
            int m = ((IntPtr)CadInterop.AcadNativeMethods.InvokeBelrevelData(new StringBuilder("paperModel"), ref ooooo, ooooo.Length)).ToInt32();
            if (m == 1)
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
                checkPanel.Enabled = false;
            }
            else if (m == 2 || m == 3)
            {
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
            // checkPanel is enabled only for m == 2, and this overrides the assignment in the m ==
            // 1 branch.
            if (m == 2)
            {
                checkPanel.Enabled = true;
            }
            else
            {
                checkPanel.Enabled = false;
            }
            Transaction t = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
            DBDictionary layoutDic = (DBDictionary)t.GetObject(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database.LayoutDictionaryId, OpenMode.ForRead);
            Layout layout = (Layout)t.GetObject(layoutDic[LayoutManager.Current.CurrentLayout], OpenMode.ForRead);
            PlotSettingsValidator val = PlotSettingsValidator.Current;
            // The layout is opened ForRead and its settings are copied into a separate
            // PlotSettings, so choosing a device to list its media never touches the layout
            // itself.
            PlotSettings ps = new PlotSettings(layout.ModelType);
            try
            {
                ps.CopyFrom(layout);
                val.SetPlotConfigurationName(ps, deviceComboBox.Text, null);
                val.RefreshLists(ps);
                foreach (string name in val.GetCanonicalMediaNameList(ps))
                {
                    string localMediaName = val.GetLocaleMediaName(ps, name);
                    // Canonical media with a blank localized name are left out of the list.
                    if (localMediaName.Trim() != "")
                    {
                        paperSizeComboBox.Items.Add(localMediaName);
                    }
                }
            }
            finally
            {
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

        private void OnPlotStyleIndexChanged(object sender, EventArgs e)
        {
            AppState.SessionState.FrameSizeMode = scaleModeComboBox.SelectedIndex;
        }

        private void OnStampTextChanged(object sender, EventArgs e)
        {
            AppState.SessionState.PlotStyleSheet = plotStyleComboBox.Text.Replace("&", "");
        }

        private void OnShowPreviewChecked(object sender, EventArgs e)
        {
            AppState.SessionState.KeepLayoutStyleSheet = centerPlotCheckBox.Checked;
        }

        private void LoadPlotDevices(object sender, EventArgs e)
        {
            // The typed device name is kept across the reload so rebuilding the list does not lose
            // the current choice.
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

        private void OnEnableOptionsChanged(object sender, EventArgs e)
        {
            AppState.SessionState.ShowDimensions = plotStampCheckBox.Checked;
            // These dependent controls stay usable only while the stamp box is both checked and
            // itself enabled.
            plotHiddenCheckBox.Enabled = (plotStampCheckBox.Checked && plotStampCheckBox.Enabled);
            refreshButton.Enabled = (plotStampCheckBox.Checked && plotStampCheckBox.Enabled);
        }

        private void OnCheckOptionChanged(object sender, EventArgs e)
        {
            AppState.SessionState.UseColor = plotHiddenCheckBox.Checked;

        }

        private void OnOptionThreeChanged(object sender, EventArgs e)
        {
            AppState.SessionState.ShowHidden = openAfterPlotCheckBox.Checked;
        }

        private void OnOutputPathChanged(object sender, EventArgs e)
        {
            AppState.SessionState.ImageOutputFolder = fileNameTextBox.Text.Trim();
        }

        private void BrowseOutputFolder(object sender, EventArgs e)
        {
            // The dialog always starts at the desktop. Only OK puts SelectedPath plus a fixed
            // subfolder in the box; Cancel leaves it as it was. TrimEnd avoids a doubled
            // backslash, so a drive root "D:\" gives "D:\下载图片".
            folderDialog.SelectedPath = System.Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            if (folderDialog.ShowDialog(this) == DialogResult.OK)
                fileNameTextBox.Text = folderDialog.SelectedPath.TrimEnd('\\') + "\\下载图片";
        }

        private void OnModeSelectionChanged(object sender, EventArgs e)
        {
            AppState.SessionState.OutputMode = shadePlotComboBox.SelectedIndex;
            // Only indexes 0 and 1 switch panels. Any other index just stores the value.
            if (shadePlotComboBox.SelectedIndex == 0)
            {
                secondaryPanel.Visible = false;
                primaryPanel.Visible = true;
                overwriteCheckBox.Enabled = false;
            }
            else if (shadePlotComboBox.SelectedIndex == 1)
            {
                primaryPanel.Visible = false;
                secondaryPanel.Visible = true;
                overwriteCheckBox.Enabled = true;

                // Deleting a profile needs a non-blank profile name.
                if (comboBox6.Text.Trim() != "")
                {
                    clearAllButton.Enabled = true;
                }
                else
                {
                    clearAllButton.Enabled = false;
                }
            }
        }

        private void SetModeOne(object sender, EventArgs e)
        {
            AppState.SessionState.FrameOrder = 1;
        }

        private void SetModeTwo(object sender, EventArgs e)
        {
            AppState.SessionState.FrameOrder = 2;
        }

        private void OnProfileSelectionChanged(object sender, EventArgs e)
        {
            AppState.SessionState.TkSetName = comboBox6.Text.Replace("&", "");
            if (comboBox6.SelectedIndex > -1)
            {
                clearAllButton.Enabled = true;
            }
            else
            {
                clearAllButton.Enabled = false;
            }

        }

        /// <summary>
        /// The INI section named by the current text is erased before the entry goes from the list.
        /// </summary>
        private void OnDeleteProfileClick(object sender, EventArgs e)
        {
            AppState.SessionState.TkSetIni.EraseSection(comboBox6.Text);
            comboBox6.Items.Remove(comboBox6.Text);
            if (comboBox6.Items.Count > 0)
            {
                // Selecting the first remaining profile raises the selection handler, which
                // re-enables the delete button.
                comboBox6.SelectedIndex = 0;
            }
            else
            {
                clearAllButton.Enabled = false;
            }
        }

        private void OnOpenFileClick(object sender, EventArgs e)
        {
            openFileDialog.Filter = "colorBMP图像文件(*.bmp)|*.bmp|黑白BMP图像文件 (*.bmp) |*.bmp";
            openFileDialog.Title = "请选择在白纸上绘制好的墨迹签名图片";
            openFileDialog.FileName = "";
            openFileDialog.Multiselect = false;
            DialogResult r = openFileDialog.ShowDialog(this);
            // Yes is accepted as well as OK. The form hides and a timer is started instead of
            // handling the file here.
            if (DialogResult.OK == r || DialogResult.Yes == r)
            {
                this.Hide();
                fileDialogTimer.Enabled = true;
            }


        }

        private void OnFlagFiveChanged(object sender, EventArgs e)
        {
            AppState.SessionState.FitToPaper = rememberLayoutCheckBox.Checked;
        }

        private void SaveTitleText(object sender, EventArgs e)
        {
            AppState.SessionState.IniSettings.WriteString(AppState.SessionState.SettingsSection, StringTable.Get(7128), excludeTextBox.Text.Trim());
        }

        private void OnOverwriteChanged(object sender, EventArgs e)
        {
            AppState.SessionState.FileSort = overwriteCheckBox.Checked;
        }

        private void OnUseDefaultChanged(object sender, EventArgs e)
        {

            fileListView.Enabled = !showLogCheckBox.Checked;
            AppState.SessionState.PlotOpenDrawings = showLogCheckBox.Checked;

        }

        private void SaveSubtitleText(object sender, EventArgs e)
        {


            AppState.SessionState.IniSettings.WriteString(AppState.SessionState.SettingsSection, StringTable.Get(7190), containsTextBox.Text.Trim());

        }

        /// <summary>
        /// CheckedChanged fires for the radio being cleared as well as the one being set. Writing
        /// only when checked keeps one "Type" write per switch, with values 1 to 4 for the four
        /// radios.
        /// </summary>
        private void OnOptionOneRadio(object sender, EventArgs e)
        {
            if (containsFilterRadio.Checked)
            {
                AppState.SessionState.IniSettings.WriteInteger(AppState.SessionState.SettingsSection, StringTable.Get(7214), 1);
            }
            // The filter text box is usable only with its own radio selected.
            containsTextBox.Enabled = containsFilterRadio.Checked;
        }

        private void OnOptionTwoRadio(object sender, EventArgs e)
        {
            if (digitsOnlyRadio.Checked)
            {
                AppState.SessionState.IniSettings.WriteInteger(AppState.SessionState.SettingsSection, StringTable.Get(7214), 2);
            }
        }

        private void OnOptionThreeRadio(object sender, EventArgs e)
        {
            if (lettersOnlyRadio.Checked)
            {
                AppState.SessionState.IniSettings.WriteInteger(AppState.SessionState.SettingsSection, StringTable.Get(7214), 3);

            }
        }

        private void OnOptionFourRadio(object sender, EventArgs e)
        {

            if (rotation270RadioButton.Checked)
            {
                AppState.SessionState.IniSettings.WriteInteger(AppState.SessionState.SettingsSection, StringTable.Get(7214), 4);

            }
        }

        /// <summary>
        /// With no sheets, every button is disabled and nothing further is checked.
        /// </summary>
        private void UpdateButtonStates()
        {

            if (fileListView.Items.Count == 0)
            {
                closeButton.Enabled = false;
                applyButton.Enabled = false;
                exportButton.Enabled = false;
                resetButton.Enabled = false;
                cancelButton.Enabled = false;
                printButton.Enabled = false;
                lowerButton.Enabled = false;
                importButton.Enabled = false;
                removeSheetButton.Enabled = false;
                return;
            }
            else
            {
                closeButton.Enabled = true;
                applyButton.Enabled = true;

            }
            // With a single sheet, only close and apply stay available from the set above.
            if (fileListView.Items.Count == 1)
            {
                exportButton.Enabled = false;
                cancelButton.Enabled = false;
                printButton.Enabled = false;
                lowerButton.Enabled = false;
                importButton.Enabled = false;
                if (fileListView.SelectedItems.Count == 0)
                {
                    resetButton.Enabled = false;
                }
                else
                {
                    if (fileListView.SelectedItems[0].Index == 0)
                    {
                        resetButton.Enabled = true;
                    }
                }
            }
            else if (fileListView.Items.Count > 1)
            {
                exportButton.Enabled = true;
                removeSheetButton.Enabled = true;
                if (fileListView.SelectedItems.Count == 0)
                {
                    resetButton.Enabled = false;
                    cancelButton.Enabled = false;
                    printButton.Enabled = false;
                    lowerButton.Enabled = false;
                    importButton.Enabled = false;
                    return;
                }
                else
                {
                    resetButton.Enabled = true;
                }
                // This assumes SelectedItems lists items in ascending index order, so iFirst is
                // the lowest selected index.
                int iFirst = fileListView.SelectedItems[0].Index;
                int iCount = fileListView.SelectedItems.Count;
                // A selection that includes the first sheet cannot move up, so those buttons are
                // disabled without the contiguity check.
                if (fileListView.Items[0].Selected)
                {
                    cancelButton.Enabled = false;
                    lowerButton.Enabled = false;
                }
                else
                {
                    bool bok = true;
                    // The selection is contiguous only if the iCount positions starting at iFirst
                    // are all selected. For example, selecting 2, 3 and 4 checks 2 to 4 and
                    // passes, while selecting 2 and 5 checks 2 and 3 and fails at 3. The loop
                    // stays in bounds because iCount selected items sit at or after iFirst.
                    for (int i = iFirst; i <= iFirst + iCount - 1; i++)
                    {
                        if (fileListView.Items[i].Selected == false)
                        {
                            bok = false;
                            break;
                        }
                    }
                    cancelButton.Enabled = bok;
                    lowerButton.Enabled = bok;
                }
                // Likewise, a selection that includes the last sheet cannot move down.
                if (fileListView.Items[fileListView.Items.Count - 1].Selected)
                {
                    printButton.Enabled = false;
                    importButton.Enabled = false;
                    return;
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
                    printButton.Enabled = bok;
                    importButton.Enabled = bok;
                }
            }
        }
    }
}
