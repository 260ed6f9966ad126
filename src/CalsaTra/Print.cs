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
        bool isInitialized;
        PrintRes printResources;
        List<Document> openDocuments = new List<Document>();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox leftGroup;
        private System.Windows.Forms.Button moveUpButton;
        private System.Windows.Forms.Button moveDownButton;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.CheckBox autoFitCheckBox;
        private System.Windows.Forms.NumericUpDown copiesUpDown;
        private System.Windows.Forms.Label copiesLabel;
        private System.Windows.Forms.GroupBox rightGroup;
        private System.Windows.Forms.Panel secondaryPanel;
        private System.Windows.Forms.Panel previewPanel;
        private System.Windows.Forms.Button selectAllButton;
        private System.Windows.Forms.Button clearAllButton;
        private System.Windows.Forms.Panel profilePanel;
        private System.Windows.Forms.Label scaleLabel;
        private System.Windows.Forms.Panel scalePanel;
        private System.Windows.Forms.Panel devicePanel;
        private System.Windows.Forms.ComboBox deviceComboBox;
        private System.Windows.Forms.Label deviceLabel;
        private System.Windows.Forms.Panel styleTablePanel;
        private System.Windows.Forms.Panel styleSheetPanel;
        private System.Windows.Forms.Panel paperPanel;
        private System.Windows.Forms.Label paperLabel;
        private System.Windows.Forms.MaskedTextBox scaleTextBox;
        private System.Windows.Forms.Panel gridPanel;
        private System.Windows.Forms.ComboBox paperSizeComboBox;
        private System.Windows.Forms.Label paperSizeLabel;
        private System.Windows.Forms.Button browseFileButton;
        private System.Windows.Forms.TextBox commentTextBox;
        private System.Windows.Forms.Label commentLabel;
        private System.Windows.Forms.CheckBox commentCheckBox;
        private System.Windows.Forms.CheckBox lineweightCheckBox;
        private System.Windows.Forms.Button helpButton;
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.Panel footerPanel;
        private System.Windows.Forms.Panel headerPanel;
        private System.Windows.Forms.Panel sectionPanel;
        private System.Windows.Forms.Panel toolbarPanel;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.CheckBox plotStampCheckBox;
        private System.Windows.Forms.Panel stampPanel;
        private System.Windows.Forms.TextBox fileNameTextBox;
        private System.Windows.Forms.FolderBrowserDialog folderDialog;
        private System.Windows.Forms.Panel fileNamePanel;
        private System.Windows.Forms.ComboBox plotStyleComboBox;
        private System.Windows.Forms.Label plotStyleLabel;
        private System.Windows.Forms.CheckBox openAfterPlotCheckBox;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        public System.Windows.Forms.ComboBox comboBox6;
        private System.Windows.Forms.Timer fileDialogTimer;
        private System.Windows.Forms.GroupBox orientationGroup;
        private System.Windows.Forms.Panel titlePanel;
        private System.Windows.Forms.TextBox containsTextBox;
        private System.Windows.Forms.RadioButton rotation270RadioButton;
        private System.Windows.Forms.RadioButton lettersOnlyRadio;
        private System.Windows.Forms.RadioButton digitsOnlyRadio;
        private System.Windows.Forms.RadioButton containsFilterRadio;
        private System.Windows.Forms.TextBox excludeTextBox;
        private System.Windows.Forms.Panel rotationPanel;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Button toggleLayoutButton;
        private System.Windows.Forms.Panel actionPanel;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Button exportButton;
        private System.Windows.Forms.Button importButton;
        private System.Windows.Forms.Button lowerButton;
        private System.Windows.Forms.Button printButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button resetButton;
        private System.Windows.Forms.Button settingsButton;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.Panel contextPanel;
        private System.Windows.Forms.ContextMenuStrip itemContextMenu;
        private System.Windows.Forms.ToolStripMenuItem removeMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuSeparator;
        private System.Windows.Forms.ToolStripMenuItem moveUpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem moveDownMenuItem;
        private System.Windows.Forms.ToolStripMenuItem renameMenuItem;
        private System.Windows.Forms.ToolStripMenuItem propertiesMenuItem;
        private System.Windows.Forms.Label listLabel;
        private System.Windows.Forms.ListView fileListView;
        private System.Windows.Forms.ColumnHeader nameColumnHeader;
        private System.Windows.Forms.Panel sectionListPanel;
        private System.Windows.Forms.Button upButton;
        private System.Windows.Forms.Button downButton;
        private System.Windows.Forms.Button topSpacerButton;
        private System.Windows.Forms.CheckBox overwriteCheckBox;
        private System.Windows.Forms.Panel checkPanel;
        private System.Windows.Forms.Panel layoutPanel;
        private System.Windows.Forms.Panel gridLayoutPanel;
        private System.Windows.Forms.Panel marginPanel;
        private System.Windows.Forms.Panel paddingPanel;
        private System.Windows.Forms.Panel spacerPanel;
        private System.Windows.Forms.Panel settingPanel;
        private System.Windows.Forms.Panel rowPanel;
        private System.Windows.Forms.Panel columnPanel;
        private System.Windows.Forms.Timer processTimer;
        private System.Windows.Forms.Panel scrollPanel;
        private System.Windows.Forms.CheckBox showLogCheckBox;
        private System.Windows.Forms.Timer documentTimer;
        private System.Windows.Forms.CheckBox centerPlotCheckBox;
        private System.Windows.Forms.Button addSheetButton;
        private System.Windows.Forms.Button removeSheetButton;
        private System.Windows.Forms.CheckBox plotLineweightsCheckBox;
        private System.Windows.Forms.Panel detailPanel;
        private System.Windows.Forms.CheckBox commentDetailCheckBox;
        private System.Windows.Forms.Panel viewPanel;
        private System.Windows.Forms.CheckBox plotHiddenCheckBox;
        private System.Windows.Forms.Panel printerPanel;
        private System.Windows.Forms.Button browseDeviceButton;
        private System.Windows.Forms.CheckBox plotTransparencyCheckBox;
        private System.Windows.Forms.ComboBox scaleModeComboBox;
        private System.Windows.Forms.Panel unitsPanel;
        private System.Windows.Forms.ComboBox shadePlotComboBox;
        private System.Windows.Forms.CheckBox rememberLayoutCheckBox;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Panel statusPanel;
        private System.Windows.Forms.Panel bannerPanel;
        private System.Windows.Forms.Panel iconPanel;
        private System.Windows.Forms.Panel containerPanel;
        private System.Windows.Forms.Panel navigationPanel;
        private System.Windows.Forms.Panel primaryPanel;
        private System.Windows.Forms.RadioButton portraitRadioButton;
        private System.Windows.Forms.RadioButton landscapeRadioButton;

        /// <summary>
        /// Builds the dialog from the saved settings. LoadSettings must run before the SessionState
        /// reads below, because every control's starting value comes from it. The same values are
        /// written back by SaveSettings when the form closes.
        /// </summary>
        public Print()
        {
            InitializeComponent();
            // Shrinks the designed width so that only the middle area is visible at first. For
            // example, a designed width of 900 with leftGroup at 200 and rightGroup at 250 gives
            // 900 - 200 - (int)(250 * 1.2) = 400.
            this.Width = this.Width - leftGroup.Width - (int)(rightGroup.Width * 1.2);
            // Both panels share containerPanel and fill it, so only the one on top of the z-order
            // can be seen.
            primaryPanel.Parent = this.containerPanel;
            secondaryPanel.Parent = this.containerPanel;
            primaryPanel.BringToFront();
            // Called after primaryPanel, so secondaryPanel ends up on top when the dialog opens.
            secondaryPanel.BringToFront();
            primaryPanel.Dock = DockStyle.Fill;
            secondaryPanel.Dock = DockStyle.Fill;
            CadInterop.AcadNativeMethods.LoadSettings();
            scaleTextBox.Text = AppState.SessionState.DrawingUnitScale.ToString();
            copiesUpDown.Value = AppState.SessionState.CopyCount;
            autoFitCheckBox.Checked = AppState.SessionState.CollateCopies;
            commentCheckBox.Checked = AppState.SessionState.FindBlockFrames;
            commentDetailCheckBox.Checked = AppState.SessionState.ScanNestedReferences;
            lineweightCheckBox.Checked = AppState.SessionState.FindPolylineFrames;
            plotLineweightsCheckBox.Checked = AppState.SessionState.FindRegionFrames;
            plotTransparencyCheckBox.Checked = AppState.SessionState.FindLineFrames;
            // The comment text is stored on one line with "%%%" as the line separator, the one the
            // title-block detector splits on. SaveSettings turns new lines back into "%%%".
            commentTextBox.Text = AppState.SessionState.FrameBlockNames.Replace("%%%", Environment.NewLine);
            deviceComboBox.Items.Clear();
            PlotSettingsValidator psv = PlotSettingsValidator.Current;
            System.Collections.Specialized.StringCollection strCollec1 = psv.GetPlotDeviceList();
            // Lists every plot device that AutoCAD reports. Nothing is filtered out.
            foreach (string strItem1 in strCollec1)
            {
                deviceComboBox.Items.Add(strItem1);
            }
            plotStyleComboBox.Items.Clear();
            System.Collections.Specialized.StringCollection strCollec2 = psv.GetPlotStyleSheetList();
            foreach (string strItem2 in strCollec2)
            {
                // Keeps only colour-dependent style sheets, meaning names whose last four
                // characters are ".ctb" in any letter case.
                if (strItem2.Substring(strItem2.Length - 4).ToLower() == ".ctb")
                {
                    plotStyleComboBox.Items.Add(strItem2);
                }
            }
            psv.Dispose();
            // The saved texts are set only after the lists are filled, so a saved name that
            // matches an entry selects that entry.
            deviceComboBox.Text = AppState.SessionState.PlotDeviceName;
            paperSizeComboBox.Text = AppState.SessionState.MediaName;
            // The stored index must be from -1 to Items.Count - 1. Otherwise setting SelectedIndex
            // throws ArgumentOutOfRangeException. SaveSettings writes -1 when nothing is selected,
            // and -1 is accepted here.
            scaleModeComboBox.SelectedIndex = AppState.SessionState.FrameSizeMode;
            plotStyleComboBox.Text = AppState.SessionState.PlotStyleSheet;
            centerPlotCheckBox.Checked = AppState.SessionState.KeepLayoutStyleSheet;
            plotStampCheckBox.Checked = AppState.SessionState.ShowDimensions;
            plotHiddenCheckBox.Checked = AppState.SessionState.UseColor;
            openAfterPlotCheckBox.Checked = AppState.SessionState.ShowHidden;
            fileNameTextBox.Text = AppState.SessionState.ImageOutputFolder;
            shadePlotComboBox.SelectedIndex = AppState.SessionState.OutputMode;
            // Orientation is stored as 1 for landscape and 2 for portrait, matching SaveSettings.
            // Any value other than 1 is shown as portrait.
            if (AppState.SessionState.FrameOrder == 1)
            {
                landscapeRadioButton.Checked = true;
            }
            else
            {
                portraitRadioButton.Checked = true;
            }
            comboBox6.Items.Clear();
            System.Collections.Specialized.StringCollection sectionNames = new System.Collections.Specialized.StringCollection();
            // The choices in comboBox6 are the section names of TkSetIni, and the saved name is
            // then set as the text.
            AppState.SessionState.TkSetIni.ReadSections(sectionNames);
            foreach (string nomeSecao in sectionNames)
            {
                comboBox6.Items.Add(nomeSecao);
            }
            comboBox6.Text = AppState.SessionState.TkSetName;
            rememberLayoutCheckBox.Checked = AppState.SessionState.FitToPaper;
            // The filter fields are read straight from IniSettings under SettingsSection, not from
            // SessionState. The given defaults apply when a key is absent.
            excludeTextBox.Text = AppState.SessionState.IniSettings.ReadString(AppState.SessionState.SettingsSection, StringTable.Get(7128), StringTable.Get(7154));
            overwriteCheckBox.Checked = AppState.SessionState.FileSort;
            showLogCheckBox.Checked = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.SettingsSection, StringTable.Get(7164), false);
            containsTextBox.Text = AppState.SessionState.IniSettings.ReadString(AppState.SessionState.SettingsSection, StringTable.Get(7190), "");
            // A missing key counts as 1, which checks containsFilterRadio. A value outside 1 to 4
            // checks none of the four, so they keep their designer state.
            switch (AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.SettingsSection, StringTable.Get(7214), 1))
            {
                case 1:
                    containsFilterRadio.Checked = true;
                    break;
                case 2:
                    digitsOnlyRadio.Checked = true;
                    break;
                case 3:
                    lettersOnlyRadio.Checked = true;
                    break;
                case 4:
                    rotation270RadioButton.Checked = true;
                    break;
            }
            fileListView.Items.Clear();
            // The list file path must match the one SaveSettings writes to, or the list of sheets
            // will not carry over between openings.
            LoadListFile(AppState.SessionState.DllPath + @"\CalsaTra");
            // Runs after the list is loaded so that the button states reflect the loaded items.
            UpdateButtonStates();
        }

        /// <summary>
        /// Centres the dialog on the window given by CadWindowHandle. Integer division rounds any odd
        /// pixel down. For example, a parent spanning Left 100 to Right 1100 and a form 400 wide
        /// give Left = 100 + (1000 - 400) / 2 = 400.
        /// </summary>
        private void CenterOnParent(object i, System.EventArgs o)
        {
            RECT rect = new RECT();
            NativeApi.ControlFlags.GetWindowRect(AppState.SessionState.CadWindowHandle, ref rect);
            this.Left = rect.Left + (rect.Right - rect.Left - this.Width) / 2;
            this.Top = rect.Top + (rect.Bottom - rect.Top - this.Height) / 2;
        }

        /// <summary>
        /// Runs on every close, however the form is closed, and writes every choice under the
        /// SettingsSection.
        /// </summary>
        private void SaveSettings(object i, FormClosingEventArgs o)
        {
            // Spaces are removed from every text value before it is written, so no value read back
            // at the next opening contains spaces.
            AppState.SessionState.IniSettings.WriteString(AppState.SessionState.SettingsSection, StringTable.Get(7274), scaleTextBox.Text.Replace(" ", ""));
            AppState.SessionState.IniSettings.WriteInteger(AppState.SessionState.SettingsSection, StringTable.Get(7314), System.Convert.ToInt32(copiesUpDown.Value));
            AppState.SessionState.IniSettings.WriteBool(AppState.SessionState.SettingsSection, StringTable.Get(7344), autoFitCheckBox.Checked);
            AppState.SessionState.IniSettings.WriteBool(AppState.SessionState.SettingsSection, StringTable.Get(7368), commentCheckBox.Checked);
            AppState.SessionState.IniSettings.WriteBool(AppState.SessionState.SettingsSection, StringTable.Get(7390), commentDetailCheckBox.Checked);
            AppState.SessionState.IniSettings.WriteBool(AppState.SessionState.SettingsSection, StringTable.Get(7418), lineweightCheckBox.Checked);
            AppState.SessionState.IniSettings.WriteBool(AppState.SessionState.SettingsSection, StringTable.Get(7440), plotLineweightsCheckBox.Checked);
            AppState.SessionState.IniSettings.WriteBool(AppState.SessionState.SettingsSection, StringTable.Get(7464), plotTransparencyCheckBox.Checked);
            // Spaces are removed first, then line breaks are stored as "%%%", which the constructor
            // splits back into lines.
            AppState.SessionState.IniSettings.WriteString(AppState.SessionState.SettingsSection, StringTable.Get(7484), commentTextBox.Text.Replace(" ", "").Replace(Environment.NewLine, "%%%"));
            AppState.SessionState.IniSettings.WriteString(AppState.SessionState.SettingsSection, StringTable.Get(7504), deviceComboBox.Text.Replace(" ", ""));
            AppState.SessionState.IniSettings.WriteString(AppState.SessionState.SettingsSection, StringTable.Get(7526), paperSizeComboBox.Text.Replace(" ", ""));
            // Writes -1 when no scale mode is selected, which the constructor accepts when it sets
            // SelectedIndex.
            AppState.SessionState.IniSettings.WriteInteger(AppState.SessionState.SettingsSection, StringTable.Get(7544), scaleModeComboBox.SelectedIndex);
            AppState.SessionState.IniSettings.WriteString(AppState.SessionState.SettingsSection, StringTable.Get(7566), plotStyleComboBox.Text.Replace(" ", ""));
            AppState.SessionState.IniSettings.WriteBool(AppState.SessionState.SettingsSection, StringTable.Get(7592), centerPlotCheckBox.Checked);
            AppState.SessionState.IniSettings.WriteBool(AppState.SessionState.SettingsSection, StringTable.Get(7618), plotStampCheckBox.Checked);
            AppState.SessionState.IniSettings.WriteBool(AppState.SessionState.SettingsSection, StringTable.Get(7642), plotHiddenCheckBox.Checked);
            AppState.SessionState.IniSettings.WriteBool(AppState.SessionState.SettingsSection, StringTable.Get(7666), openAfterPlotCheckBox.Checked);
            AppState.SessionState.IniSettings.WriteString(AppState.SessionState.SettingsSection, StringTable.Get(7688), fileNameTextBox.Text.Replace(" ", ""));
            AppState.SessionState.IniSettings.WriteInteger(AppState.SessionState.SettingsSection, StringTable.Get(7710), shadePlotComboBox.SelectedIndex);
            // Only 1 is read back as landscape, so any value other than 1 loads as portrait.
            if (landscapeRadioButton.Checked)
            {
                AppState.SessionState.IniSettings.WriteInteger(AppState.SessionState.SettingsSection, StringTable.Get(7738), 1);
            }
            else
            {
                AppState.SessionState.IniSettings.WriteInteger(AppState.SessionState.SettingsSection, StringTable.Get(7738), 2);
            }
            AppState.SessionState.IniSettings.WriteString(AppState.SessionState.SettingsSection, StringTable.Get(7764), comboBox6.Text.Replace(" ", ""));
            AppState.SessionState.IniSettings.WriteBool(AppState.SessionState.SettingsSection, StringTable.Get(7782), rememberLayoutCheckBox.Checked);
            AppState.SessionState.IniSettings.WriteBool(AppState.SessionState.SettingsSection, StringTable.Get(7808), overwriteCheckBox.Checked);
            // Uses the same path as LoadListFile in the constructor.
            SaveListFile(AppState.SessionState.DllPath + @"\CalsaTra");
        }

        // Controles da aba 1

        private void OnScaleChanged(object i, EventArgs o)
        {
            // Text that does not parse as a double under the current culture leaves DrawingUnitScale
            // unchanged. Partial input while typing therefore does not reset the stored value.
            double scale;
            if (double.TryParse(scaleTextBox.Text, out scale))
            {
                AppState.SessionState.DrawingUnitScale = scale;
            }
        }
        private void OnCopiesChanged(object i, EventArgs o)
        {
            // Convert.ToInt32 rounds a decimal to the nearest integer, with halves going to the
            // even number, so 2.5 becomes 2.
            AppState.SessionState.CopyCount = System.Convert.ToInt32(copiesUpDown.Value);
        }
        private void OnAutoFitChanged(object i, EventArgs o)
        {
            AppState.SessionState.CollateCopies = autoFitCheckBox.Checked;
        }
        private void OnCommentToggled(object i, EventArgs o)
        {
            AppState.SessionState.FindBlockFrames = commentCheckBox.Checked;
            // The comment detail box, label and text box can be used only while the comment box is
            // checked.
            commentDetailCheckBox.Enabled = commentCheckBox.Checked;
            commentLabel.Enabled = commentCheckBox.Checked;
            commentTextBox.Enabled = commentCheckBox.Checked;
        }
        private void OnCommentDetailChanged(object i, EventArgs o)
        {
            AppState.SessionState.ScanNestedReferences = commentDetailCheckBox.Checked;
        }
        private void OnLineweightChanged(object i, EventArgs o)
        {
            AppState.SessionState.FindPolylineFrames = lineweightCheckBox.Checked;
        }
        private void OnPlotLineweightsChanged(object i, EventArgs o)
        {
            AppState.SessionState.FindRegionFrames = plotLineweightsCheckBox.Checked;
        }
    }
}
