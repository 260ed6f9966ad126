/*
 * A Windows Forms dialog that holds the plot and batch settings inside AutoCAD. The constructor
 * lays out the controls and then fills them from AppState.SessionState and IniSettings. It takes
 * the device and .ctb style sheet choices from the AutoCAD PlotSettingsValidator, and the batch
 * file list from a list file under DllPath. While the dialog is open, the change handlers copy
 * each edited value straight into AppState.SessionState, so code reading SessionState sees it at
 * once. When the form closes, SaveSettings writes the control values to IniSettings under
 * SettingsSection and saves the file list to the same path it was loaded from. CenterOnParent
 * places the form over the window given by CadWindowHandle.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.Text;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
namespace CalsaTra
{
    public partial class Print : System.Windows.Forms.Form
    {
        bool resultListShown;
        PrintRes resultList;
        List<Document> openDocuments = new List<Document>();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox leftGroup;
        private System.Windows.Forms.Button pickAreaButton;
        private System.Windows.Forms.Button pickFramesButton;
        private System.Windows.Forms.Button wholeDrawingButton;
        private System.Windows.Forms.Button currentLayoutButton;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.CheckBox collateCheckBox;
        private System.Windows.Forms.NumericUpDown copiesUpDown;
        private System.Windows.Forms.Label copiesLabel;
        private System.Windows.Forms.GroupBox settingsGroup;
        private System.Windows.Forms.Panel tkSetPanel;
        private System.Windows.Forms.Panel tkSetButtonsPanel;
        private System.Windows.Forms.Button newTkSetButton;
        private System.Windows.Forms.Button deleteTkSetButton;
        private System.Windows.Forms.Panel tkSetNamePanel;
        private System.Windows.Forms.Label tkSetLabel;
        private System.Windows.Forms.Panel outputModeRowPanel;
        private System.Windows.Forms.Panel devicePanel;
        private System.Windows.Forms.ComboBox deviceComboBox;
        private System.Windows.Forms.Label deviceLabel;
        private System.Windows.Forms.Panel collatePanel;
        private System.Windows.Forms.Panel copiesPanel;
        private System.Windows.Forms.Panel unitScalePanel;
        private System.Windows.Forms.Label unitScaleLabel;
        private System.Windows.Forms.MaskedTextBox unitScaleTextBox;
        private System.Windows.Forms.Panel paperSizePanel;
        private System.Windows.Forms.ComboBox paperSizeComboBox;
        private System.Windows.Forms.Label paperSizeLabel;
        private System.Windows.Forms.Button refreshDevicesButton;
        private System.Windows.Forms.TextBox frameBlockNamesTextBox;
        private System.Windows.Forms.Label frameBlockNamesLabel;
        private System.Windows.Forms.CheckBox blockFramesCheckBox;
        private System.Windows.Forms.CheckBox polylineFramesCheckBox;
        private System.Windows.Forms.Button windowButton;
        private System.Windows.Forms.Panel frameKindsPanel;
        private System.Windows.Forms.Panel frameKindChecksPanel;
        private System.Windows.Forms.Panel frameBlockNamesPanel;
        private System.Windows.Forms.Panel plotSetupRowsPanel;
        private System.Windows.Forms.Panel deviceOptionsRowPanel;
        private System.Windows.Forms.Button browseImageOutputFolderButton;
        private System.Windows.Forms.CheckBox plotStampCheckBox;
        private System.Windows.Forms.Panel imageOutputFolderRowPanel;
        private System.Windows.Forms.TextBox imageOutputFolderTextBox;
        private System.Windows.Forms.FolderBrowserDialog folderDialog;
        private System.Windows.Forms.Panel styleSheetPanel;
        private System.Windows.Forms.ComboBox plotStyleComboBox;
        private System.Windows.Forms.Label plotStyleLabel;
        private System.Windows.Forms.CheckBox openAfterPlotCheckBox;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        /// <summary>
        /// The one control field declared public here, so code outside this class can reach
        /// tkSetComboBox directly; its items are the section names of TkSetIni.
        /// </summary>
        public System.Windows.Forms.ComboBox tkSetComboBox;
        private System.Windows.Forms.Timer newTkSetTimer;
        private System.Windows.Forms.GroupBox batchListGroup;
        private System.Windows.Forms.Panel excludeRowPanel;
        private System.Windows.Forms.TextBox containsTextBox;
        /// <summary>
        /// These four radio buttons stand for the list filter values 1 to 4 that the constructor
        /// reads from IniSettings: containsFilterRadio is 1, digitFirstRadio 2, letterFirstRadio 3
        /// and otherFirstRadio 4.
        /// </summary>
        private System.Windows.Forms.RadioButton otherFirstRadio;
        private System.Windows.Forms.RadioButton letterFirstRadio;
        private System.Windows.Forms.RadioButton digitFirstRadio;
        private System.Windows.Forms.RadioButton containsFilterRadio;
        private System.Windows.Forms.TextBox excludeTextBox;
        private System.Windows.Forms.Panel listFilterPanel;
        private System.Windows.Forms.Button clearListButton;
        private System.Windows.Forms.Button saveListButton;
        private System.Windows.Forms.Button openListButton;
        private System.Windows.Forms.Button toggleBatchListButton;
        private System.Windows.Forms.Panel containsRowPanel;
        private System.Windows.Forms.Panel listPanel;
        private System.Windows.Forms.Button reverseListButton;
        private System.Windows.Forms.Button moveDownButton;
        private System.Windows.Forms.Button moveUpButton;
        private System.Windows.Forms.Button moveToBottomButton;
        private System.Windows.Forms.Button moveToTopButton;
        private System.Windows.Forms.Button removeFilesButton;
        private System.Windows.Forms.Button addFilesButton;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Panel plotSetupPanel;
        private System.Windows.Forms.ContextMenuStrip itemContextMenu;
        private System.Windows.Forms.ToolStripMenuItem removeMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuSeparator;
        private System.Windows.Forms.ToolStripMenuItem moveToTopMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveToBottomMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveUpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveDownMenuItem;
        private System.Windows.Forms.Label excludeLabel;
        private System.Windows.Forms.ListView fileListView;
        private System.Windows.Forms.ColumnHeader nameColumnHeader;
        private System.Windows.Forms.Panel listButtonsPanel;
        private System.Windows.Forms.Button spacerAboveMoveButton;
        private System.Windows.Forms.Button spacerAboveAddButton;
        private System.Windows.Forms.Button topSpacerButton;
        private System.Windows.Forms.CheckBox fileSortCheckBox;
        private System.Windows.Forms.Panel deviceOptionsPanel;
        private System.Windows.Forms.Panel plotSetupSpacerPanel;
        private System.Windows.Forms.Panel frameKindsSpacerPanel;
        private System.Windows.Forms.Panel imageOutputFolderPanel;
        private System.Windows.Forms.Panel pickAreaPanel;
        private System.Windows.Forms.Panel pickFramesPanel;
        private System.Windows.Forms.Panel windowPanel;
        private System.Windows.Forms.Panel wholeDrawingPanel;
        private System.Windows.Forms.Panel currentLayoutPanel;
        private System.Windows.Forms.Timer batchTimer;
        private System.Windows.Forms.Panel excludePanel;
        private System.Windows.Forms.CheckBox plotOpenDrawingsCheckBox;
        private System.Windows.Forms.Timer fileSortTimer;
        private System.Windows.Forms.CheckBox keepLayoutStyleSheetCheckBox;
        private System.Windows.Forms.Button spacerAboveSortButton;
        private System.Windows.Forms.Button sortListButton;
        private System.Windows.Forms.CheckBox regionFramesCheckBox;
        private System.Windows.Forms.Panel blockFramesRowPanel;
        private System.Windows.Forms.CheckBox nestedReferencesCheckBox;
        private System.Windows.Forms.Panel polylineRegionRowPanel;
        private System.Windows.Forms.CheckBox plotHiddenCheckBox;
        private System.Windows.Forms.Panel lineFramesRowPanel;
        private System.Windows.Forms.Button pageMarginButton;
        private System.Windows.Forms.CheckBox lineFramesCheckBox;
        /// <summary>
        /// Its SelectedIndex is what gets stored as FrameSizeMode, so the order of its items fixes
        /// what each saved number means.
        /// </summary>
        private System.Windows.Forms.ComboBox frameSizeModeComboBox;
        private System.Windows.Forms.Panel paperSizeSpacerPanel;
        /// <summary>
        /// Stored by SelectedIndex as OutputMode, so reordering its items changes the meaning of
        /// saved values.
        /// </summary>
        private System.Windows.Forms.ComboBox outputModeComboBox;
        private System.Windows.Forms.CheckBox fitToPaperCheckBox;
        private System.Windows.Forms.Label outputModeLabel;
        private System.Windows.Forms.Panel outputOptionsPanel;
        private System.Windows.Forms.Panel fitToPaperPanel;
        private System.Windows.Forms.Panel outputModeSpacerPanel;
        private System.Windows.Forms.Panel outputModePanel;
        private System.Windows.Forms.Panel deviceOptionsSpacerPanel;
        private System.Windows.Forms.Panel frameOrderPanel;
        /// <summary>
        /// Together with rowOrderRadioButton this maps to the stored FrameOrder, 1 for rows and 2
        /// for columns.
        /// </summary>
        private System.Windows.Forms.RadioButton columnOrderRadioButton;
        private System.Windows.Forms.RadioButton rowOrderRadioButton;

        /// <summary>
        /// Order matters here. The controls exist only after InitializeComponent, and the device,
        /// style sheet and TkSet lists are filled before their saved names are set as Text, so a
        /// saved name that matches an item can select it.
        /// </summary>
        public Print()
        {
            InitializeComponent();
            // Shrinks the designed width so that the batch list on the right is hidden at first. For
            // example, a designed width of 900 with leftGroup at 200 and settingsGroup at 250 gives
            // 900 - 200 - (int)(250 * 1.2) = 400.
            this.Width = this.Width - leftGroup.Width - (int)(settingsGroup.Width * 1.2);
            // Both panels share outputModePanel and fill it, so only the one on top of the z-order
            // can be seen.
            frameOrderPanel.Parent = this.outputModePanel;
            tkSetPanel.Parent = this.outputModePanel;
            frameOrderPanel.BringToFront();
            // Called after frameOrderPanel, so tkSetPanel ends up on top when the dialog opens.
            tkSetPanel.BringToFront();
            // Docking is set after both panels are moved into outputModePanel, so each one fills
            // that panel rather than its designed parent.
            frameOrderPanel.Dock = DockStyle.Fill;
            tkSetPanel.Dock = DockStyle.Fill;
            // Runs before any AppState.SessionState value below is read into a control.
            CadInterop.AcadNativeMethods.LoadSettings();
            // ToString uses the current culture, the same one double.TryParse uses in
            // OnUnitScaleChanged. Under a comma-decimal culture, 0.5 therefore shows as "0,5" and
            // still parses back to 0.5.
            unitScaleTextBox.Text = AppState.SessionState.DrawingUnitScale.ToString();
            // NumericUpDown.Value throws ArgumentOutOfRangeException for a value outside Minimum
            // to Maximum, so a stored CopyCount beyond the designed range stops the constructor
            // here.
            copiesUpDown.Value = AppState.SessionState.CopyCount;
            collateCheckBox.Checked = AppState.SessionState.CollateCopies;
            blockFramesCheckBox.Checked = AppState.SessionState.FindBlockFrames;
            nestedReferencesCheckBox.Checked = AppState.SessionState.ScanNestedReferences;
            polylineFramesCheckBox.Checked = AppState.SessionState.FindPolylineFrames;
            regionFramesCheckBox.Checked = AppState.SessionState.FindRegionFrames;
            lineFramesCheckBox.Checked = AppState.SessionState.FindLineFrames;
            // The frame block names are stored on one line with "%%%" as the line separator, the one the
            // title-block detector splits on. SaveSettings turns new lines back into "%%%".
            frameBlockNamesTextBox.Text = AppState.SessionState.FrameBlockNames.Replace("%%%", Environment.NewLine);
            // Cleared first, so only the validator's devices appear, whatever items the designer
            // left in the box.
            deviceComboBox.Items.Clear();
            PlotSettingsValidator psv = PlotSettingsValidator.Current;
            // Devices are added in the order the validator returns them, with no filtering.
            System.Collections.Specialized.StringCollection strCollec1 = psv.GetPlotDeviceList();
            foreach (string strItem1 in strCollec1)
            {
                deviceComboBox.Items.Add(strItem1);
            }
            plotStyleComboBox.Items.Clear();
            System.Collections.Specialized.StringCollection strCollec2 = psv.GetPlotStyleSheetList();
            foreach (string strItem2 in strCollec2)
            {
                // Keeps only names whose last four characters, lowercased, are ".ctb". So
                // "Mono.CTB" is listed, while a name ending in ".stb" is not.
                if (strItem2.Substring(strItem2.Length - 4).ToLower() == ".ctb")
                {
                    plotStyleComboBox.Items.Add(strItem2);
                }
            }
            psv.Dispose();
            // Unlike the device and style lists, paperSizeComboBox gets no items in this
            // constructor; its saved media name is only set as text.
            deviceComboBox.Text = AppState.SessionState.PlotDeviceName;
            paperSizeComboBox.Text = AppState.SessionState.MediaName;
            // -1 clears the selection, but a stored FrameSizeMode past the last item, for example
            // 5 with three items, throws ArgumentOutOfRangeException here.
            frameSizeModeComboBox.SelectedIndex = AppState.SessionState.FrameSizeMode;
            plotStyleComboBox.Text = AppState.SessionState.PlotStyleSheet;
            keepLayoutStyleSheetCheckBox.Checked = AppState.SessionState.KeepLayoutStyleSheet;
            plotStampCheckBox.Checked = AppState.SessionState.ShowDimensions;
            plotHiddenCheckBox.Checked = AppState.SessionState.UseColor;
            openAfterPlotCheckBox.Checked = AppState.SessionState.ShowHidden;
            imageOutputFolderTextBox.Text = AppState.SessionState.ImageOutputFolder;
            // Same rule as FrameSizeMode: -1 clears the selection and any other index outside the
            // items throws.
            outputModeComboBox.SelectedIndex = AppState.SessionState.OutputMode;
            // The frame order is stored as 1 for rows and 2 for columns, matching SaveSettings.
            // Any value other than 1 is shown as columns.
            if (AppState.SessionState.FrameOrder == 1)
            {
                rowOrderRadioButton.Checked = true;
            }
            else
            {
                columnOrderRadioButton.Checked = true;
            }
            tkSetComboBox.Items.Clear();
            // ReadSections fills this collection in place, so it is created empty first.
            System.Collections.Specialized.StringCollection sectionNames = new System.Collections.Specialized.StringCollection();
            // The choices in tkSetComboBox are the section names of TkSetIni, and the saved name is
            // then set as the text.
            AppState.SessionState.TkSetIni.ReadSections(sectionNames);
            foreach (string nomeSecao in sectionNames)
            {
                tkSetComboBox.Items.Add(nomeSecao);
            }
            tkSetComboBox.Text = AppState.SessionState.TkSetName;
            fitToPaperCheckBox.Checked = AppState.SessionState.FitToPaper;
            // The filter fields are read straight from IniSettings under SettingsSection, not from
            // SessionState. The given defaults apply when a key is absent.
            excludeTextBox.Text = AppState.SessionState.IniSettings.ReadString(AppState.SessionState.SettingsSection, StringTable.Get(7128), StringTable.Get(7154));
            fileSortCheckBox.Checked = AppState.SessionState.FileSort;
            plotOpenDrawingsCheckBox.Checked = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.SettingsSection, StringTable.Get(7164), false);
            containsTextBox.Text = AppState.SessionState.IniSettings.ReadString(AppState.SessionState.SettingsSection, StringTable.Get(7190), "");
            // With the key absent, the default 1 checks containsFilterRadio. The switch has no
            // default branch, so a stored 0 or 5 changes none of the four radio buttons and they
            // stay as the designer set them.
            switch (AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.SettingsSection, StringTable.Get(7214), 1))
            {
                case 1:
                    containsFilterRadio.Checked = true;
                    break;
                case 2:
                    digitFirstRadio.Checked = true;
                    break;
                case 3:
                    letterFirstRadio.Checked = true;
                    break;
                case 4:
                    otherFirstRadio.Checked = true;
                    break;
            }
            // The list is rebuilt from DllPath plus "\CalsaTra", the same path SaveSettings passes
            // to SaveListFile on close.
            fileListView.Items.Clear();
            LoadListFile(AppState.SessionState.DllPath + @"\CalsaTra");
            // Runs after LoadListFile, so it sees the loaded list rather than the empty one left
            // by Clear.
            UpdateButtonStates();
        }

        /// <summary>
        /// Centres the dialog on the window given by CadWindowHandle. Integer division rounds any odd
        /// pixel down. For example, a parent spanning Left 100 to Right 1100 and a form 400 wide
        /// give Left = 100 + (1000 - 400) / 2 = 400.
        /// </summary>
        private void CenterOnParent(object sender, System.EventArgs e)
        {
            RECT rect = new RECT();
            NativeApi.ControlFlags.GetWindowRect(AppState.SessionState.CadWindowHandle, ref rect);
            this.Left = rect.Left + (rect.Right - rect.Left - this.Width) / 2;
            // The same centring applies vertically. A form taller than the parent gets a Top above
            // rect.Top: a parent from 0 to 600 and a form 800 high give Top = 0 + (600 - 800) / 2
            // = -100.
            this.Top = rect.Top + (rect.Bottom - rect.Top - this.Height) / 2;
        }

        /// <summary>
        /// Runs on every close, however the form is closed, and writes every choice under the
        /// SettingsSection.
        /// </summary>
        private void SaveSettings(object sender, FormClosingEventArgs e)
        {
            // Only spaces are stripped from the scale, so "1 000" is stored as "1000". The text is
            // written as typed otherwise, whether or not it parses as a number.
            AppState.SessionState.IniSettings.WriteString(AppState.SessionState.SettingsSection, StringTable.Get(7274), unitScaleTextBox.Text.Replace(" ", ""));
            // Value is a decimal, and Convert.ToInt32 rounds halves to even, so 2.5 would be
            // stored as 2 and 3.5 as 4.
            AppState.SessionState.IniSettings.WriteInteger(AppState.SessionState.SettingsSection, StringTable.Get(7314), System.Convert.ToInt32(copiesUpDown.Value));
            AppState.SessionState.IniSettings.WriteBool(AppState.SessionState.SettingsSection, StringTable.Get(7344), collateCheckBox.Checked);
            AppState.SessionState.IniSettings.WriteBool(AppState.SessionState.SettingsSection, StringTable.Get(7368), blockFramesCheckBox.Checked);
            AppState.SessionState.IniSettings.WriteBool(AppState.SessionState.SettingsSection, StringTable.Get(7390), nestedReferencesCheckBox.Checked);
            AppState.SessionState.IniSettings.WriteBool(AppState.SessionState.SettingsSection, StringTable.Get(7418), polylineFramesCheckBox.Checked);
            AppState.SessionState.IniSettings.WriteBool(AppState.SessionState.SettingsSection, StringTable.Get(7440), regionFramesCheckBox.Checked);
            AppState.SessionState.IniSettings.WriteBool(AppState.SessionState.SettingsSection, StringTable.Get(7464), lineFramesCheckBox.Checked);
            // Spaces are removed first, then line breaks are stored as "%%%", which the constructor
            // splits back into lines.
            AppState.SessionState.IniSettings.WriteString(AppState.SessionState.SettingsSection, StringTable.Get(7484), frameBlockNamesTextBox.Text.Replace(" ", "").Replace(Environment.NewLine, "%%%"));
            // Every space is removed before the name is written, so "My Plotter.pc3" is stored as
            // "MyPlotter.pc3". The paper size, plot style, output folder and TkSet name below are
            // treated the same way.
            AppState.SessionState.IniSettings.WriteString(AppState.SessionState.SettingsSection, StringTable.Get(7504), deviceComboBox.Text.Replace(" ", ""));
            AppState.SessionState.IniSettings.WriteString(AppState.SessionState.SettingsSection, StringTable.Get(7526), paperSizeComboBox.Text.Replace(" ", ""));
            // Writes -1 when no frame size mode is selected, which the constructor accepts when it sets
            // SelectedIndex.
            AppState.SessionState.IniSettings.WriteInteger(AppState.SessionState.SettingsSection, StringTable.Get(7544), frameSizeModeComboBox.SelectedIndex);
            AppState.SessionState.IniSettings.WriteString(AppState.SessionState.SettingsSection, StringTable.Get(7566), plotStyleComboBox.Text.Replace(" ", ""));
            AppState.SessionState.IniSettings.WriteBool(AppState.SessionState.SettingsSection, StringTable.Get(7592), keepLayoutStyleSheetCheckBox.Checked);
            AppState.SessionState.IniSettings.WriteBool(AppState.SessionState.SettingsSection, StringTable.Get(7618), plotStampCheckBox.Checked);
            AppState.SessionState.IniSettings.WriteBool(AppState.SessionState.SettingsSection, StringTable.Get(7642), plotHiddenCheckBox.Checked);
            AppState.SessionState.IniSettings.WriteBool(AppState.SessionState.SettingsSection, StringTable.Get(7666), openAfterPlotCheckBox.Checked);
            AppState.SessionState.IniSettings.WriteString(AppState.SessionState.SettingsSection, StringTable.Get(7688), imageOutputFolderTextBox.Text.Replace(" ", ""));
            // -1 is written when no output mode is selected.
            AppState.SessionState.IniSettings.WriteInteger(AppState.SessionState.SettingsSection, StringTable.Get(7710), outputModeComboBox.SelectedIndex);
            // Only 1 is read back as rows, so any value other than 1 loads as columns.
            if (rowOrderRadioButton.Checked)
            {
                AppState.SessionState.IniSettings.WriteInteger(AppState.SessionState.SettingsSection, StringTable.Get(7738), 1);
            }
            else
            {
                // Written whenever rowOrderRadioButton is unchecked, including when neither radio
                // button is checked.
                AppState.SessionState.IniSettings.WriteInteger(AppState.SessionState.SettingsSection, StringTable.Get(7738), 2);
            }
            AppState.SessionState.IniSettings.WriteString(AppState.SessionState.SettingsSection, StringTable.Get(7764), tkSetComboBox.Text.Replace(" ", ""));
            AppState.SessionState.IniSettings.WriteBool(AppState.SessionState.SettingsSection, StringTable.Get(7782), fitToPaperCheckBox.Checked);
            AppState.SessionState.IniSettings.WriteBool(AppState.SessionState.SettingsSection, StringTable.Get(7808), fileSortCheckBox.Checked);
            // The file list is saved last, to the same path the constructor loads it from.
            SaveListFile(AppState.SessionState.DllPath + @"\CalsaTra");
        }

        // Controles da aba 1

        private void OnUnitScaleChanged(object sender, EventArgs e)
        {
            // Text that does not parse as a double under the current culture leaves DrawingUnitScale
            // unchanged. Partial input while typing therefore does not reset the stored value.
            double scale;
            if (double.TryParse(unitScaleTextBox.Text, out scale))
            {
                AppState.SessionState.DrawingUnitScale = scale;
            }
        }
        /// <summary>
        /// Like the other handlers in this group, this only updates AppState.SessionState;
        /// IniSettings is written by SaveSettings when the form closes. Convert.ToInt32 turns the
        /// decimal Value into the int CopyCount.
        /// </summary>
        private void OnCopiesChanged(object sender, EventArgs e)
        {
            AppState.SessionState.CopyCount = System.Convert.ToInt32(copiesUpDown.Value);
        }
        private void OnCollateChanged(object sender, EventArgs e)
        {
            AppState.SessionState.CollateCopies = collateCheckBox.Checked;
        }
        private void OnBlockFramesToggled(object sender, EventArgs e)
        {
            // The flag is stored first, and then the dependent controls follow the same Checked
            // value. Turning the box off greys out the block names without clearing their text, so
            // they are still saved on close.
            AppState.SessionState.FindBlockFrames = blockFramesCheckBox.Checked;
            // The nested-references box and the block names' label and text box can be used only
            // while the block frames box is checked.
            nestedReferencesCheckBox.Enabled = blockFramesCheckBox.Checked;
            frameBlockNamesLabel.Enabled = blockFramesCheckBox.Checked;
            frameBlockNamesTextBox.Enabled = blockFramesCheckBox.Checked;
        }
        private void OnNestedReferencesChanged(object sender, EventArgs e)
        {
            AppState.SessionState.ScanNestedReferences = nestedReferencesCheckBox.Checked;
        }
        /// <summary>
        /// Copies the check box straight into FindPolylineFrames; nothing else depends on it here.
        /// </summary>
        private void OnPolylineFramesChanged(object sender, EventArgs e)
        {
            AppState.SessionState.FindPolylineFrames = polylineFramesCheckBox.Checked;
        }
        /// <summary>
        /// Copies the check box straight into FindRegionFrames; no other control is enabled or
        /// disabled by it.
        /// </summary>
        private void OnRegionFramesChanged(object sender, EventArgs e)
        {
            AppState.SessionState.FindRegionFrames = regionFramesCheckBox.Checked;
        }
    }
}
