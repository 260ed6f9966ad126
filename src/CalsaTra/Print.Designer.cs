using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using CalsaTra;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.PlottingServices;

namespace CalsaTra
{
	public partial class Print : System.Windows.Forms.Form
	{
		/// <summary>
		/// Builds and wires every control. Docking follows the order of the Controls.Add calls, so
		/// reordering those calls moves panels on screen.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Print));
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            StringTable.Get(9212),
            StringTable.Get(9226),
            StringTable.Get(9236)}, -1);
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(StringTable.Get(9246));
			this.leftGroup = new System.Windows.Forms.GroupBox();
			this.collatePanel = new System.Windows.Forms.Panel();
			this.collateCheckBox = new System.Windows.Forms.CheckBox();
			this.copiesPanel = new System.Windows.Forms.Panel();
			this.copiesLabel = new System.Windows.Forms.Label();
			this.copiesUpDown = new System.Windows.Forms.NumericUpDown();
			this.unitScalePanel = new System.Windows.Forms.Panel();
			this.unitScaleLabel = new System.Windows.Forms.Label();
			this.unitScaleTextBox = new System.Windows.Forms.MaskedTextBox();
			this.pickAreaPanel = new System.Windows.Forms.Panel();
			this.pickAreaButton = new System.Windows.Forms.Button();
			this.pickFramesPanel = new System.Windows.Forms.Panel();
			this.pickFramesButton = new System.Windows.Forms.Button();
			this.windowPanel = new System.Windows.Forms.Panel();
			this.windowButton = new System.Windows.Forms.Button();
			this.wholeDrawingPanel = new System.Windows.Forms.Panel();
			this.wholeDrawingButton = new System.Windows.Forms.Button();
			this.currentLayoutPanel = new System.Windows.Forms.Panel();
			this.currentLayoutButton = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.fileSortCheckBox = new System.Windows.Forms.CheckBox();
			this.plotOpenDrawingsCheckBox = new System.Windows.Forms.CheckBox();
			this.keepLayoutStyleSheetCheckBox = new System.Windows.Forms.CheckBox();
			this.imageOutputFolderTextBox = new System.Windows.Forms.TextBox();
			this.browseImageOutputFolderButton = new System.Windows.Forms.Button();
			this.plotStampCheckBox = new System.Windows.Forms.CheckBox();
			this.openAfterPlotCheckBox = new System.Windows.Forms.CheckBox();
			this.refreshDevicesButton = new System.Windows.Forms.Button();
			this.tkSetComboBox = new System.Windows.Forms.ComboBox();
			this.frameBlockNamesTextBox = new System.Windows.Forms.TextBox();
			this.toggleBatchListButton = new System.Windows.Forms.Button();
			this.blockFramesCheckBox = new System.Windows.Forms.CheckBox();
			this.polylineFramesCheckBox = new System.Windows.Forms.CheckBox();
			this.regionFramesCheckBox = new System.Windows.Forms.CheckBox();
			this.nestedReferencesCheckBox = new System.Windows.Forms.CheckBox();
			this.containsTextBox = new System.Windows.Forms.TextBox();
			this.digitFirstRadio = new System.Windows.Forms.RadioButton();
			this.letterFirstRadio = new System.Windows.Forms.RadioButton();
			this.otherFirstRadio = new System.Windows.Forms.RadioButton();
			this.containsFilterRadio = new System.Windows.Forms.RadioButton();
			this.excludeTextBox = new System.Windows.Forms.TextBox();
			this.excludeLabel = new System.Windows.Forms.Label();
			this.plotHiddenCheckBox = new System.Windows.Forms.CheckBox();
			this.fitToPaperCheckBox = new System.Windows.Forms.CheckBox();
			this.outputModeComboBox = new System.Windows.Forms.ComboBox();
			this.frameSizeModeComboBox = new System.Windows.Forms.ComboBox();
			this.pageMarginButton = new System.Windows.Forms.Button();
			this.lineFramesCheckBox = new System.Windows.Forms.CheckBox();
			this.sortListButton = new System.Windows.Forms.Button();
			this.plotStyleComboBox = new System.Windows.Forms.ComboBox();
			this.paperSizeComboBox = new System.Windows.Forms.ComboBox();
			this.deviceComboBox = new System.Windows.Forms.ComboBox();
			this.settingsGroup = new System.Windows.Forms.GroupBox();
			this.outputOptionsPanel = new System.Windows.Forms.Panel();
			this.fitToPaperPanel = new System.Windows.Forms.Panel();
			this.outputModeSpacerPanel = new System.Windows.Forms.Panel();
			this.outputModePanel = new System.Windows.Forms.Panel();
			this.outputModeRowPanel = new System.Windows.Forms.Panel();
			this.outputModeLabel = new System.Windows.Forms.Label();
			this.deviceOptionsSpacerPanel = new System.Windows.Forms.Panel();
			this.deviceOptionsPanel = new System.Windows.Forms.Panel();
			this.imageOutputFolderRowPanel = new System.Windows.Forms.Panel();
			this.imageOutputFolderPanel = new System.Windows.Forms.Panel();
			this.deviceOptionsRowPanel = new System.Windows.Forms.Panel();
			this.plotSetupSpacerPanel = new System.Windows.Forms.Panel();
			this.plotSetupPanel = new System.Windows.Forms.Panel();
			this.plotSetupRowsPanel = new System.Windows.Forms.Panel();
			this.styleSheetPanel = new System.Windows.Forms.Panel();
			this.plotStyleLabel = new System.Windows.Forms.Label();
			this.paperSizePanel = new System.Windows.Forms.Panel();
			this.paperSizeSpacerPanel = new System.Windows.Forms.Panel();
			this.paperSizeLabel = new System.Windows.Forms.Label();
			this.devicePanel = new System.Windows.Forms.Panel();
			this.deviceLabel = new System.Windows.Forms.Label();
			this.frameKindsSpacerPanel = new System.Windows.Forms.Panel();
			this.frameKindsPanel = new System.Windows.Forms.Panel();
			this.frameBlockNamesPanel = new System.Windows.Forms.Panel();
			this.frameBlockNamesLabel = new System.Windows.Forms.Label();
			this.frameKindChecksPanel = new System.Windows.Forms.Panel();
			this.lineFramesRowPanel = new System.Windows.Forms.Panel();
			this.polylineRegionRowPanel = new System.Windows.Forms.Panel();
			this.blockFramesRowPanel = new System.Windows.Forms.Panel();
			this.frameOrderPanel = new System.Windows.Forms.Panel();
			this.columnOrderRadioButton = new System.Windows.Forms.RadioButton();
			this.rowOrderRadioButton = new System.Windows.Forms.RadioButton();
			this.tkSetPanel = new System.Windows.Forms.Panel();
			this.tkSetButtonsPanel = new System.Windows.Forms.Panel();
			this.newTkSetButton = new System.Windows.Forms.Button();
			this.deleteTkSetButton = new System.Windows.Forms.Button();
			this.tkSetNamePanel = new System.Windows.Forms.Panel();
			this.tkSetLabel = new System.Windows.Forms.Label();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.folderDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.newTkSetTimer = new System.Windows.Forms.Timer(this.components);
			this.batchListGroup = new System.Windows.Forms.GroupBox();
			this.listPanel = new System.Windows.Forms.Panel();
			this.fileListView = new System.Windows.Forms.ListView();
			this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.itemContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.removeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.moveToTopMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.moveToBottomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.moveUpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.moveDownMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.listButtonsPanel = new System.Windows.Forms.Panel();
			this.spacerAboveSortButton = new System.Windows.Forms.Button();
			this.moveDownButton = new System.Windows.Forms.Button();
			this.moveUpButton = new System.Windows.Forms.Button();
			this.moveToBottomButton = new System.Windows.Forms.Button();
			this.moveToTopButton = new System.Windows.Forms.Button();
			this.spacerAboveMoveButton = new System.Windows.Forms.Button();
			this.removeFilesButton = new System.Windows.Forms.Button();
			this.addFilesButton = new System.Windows.Forms.Button();
			this.spacerAboveAddButton = new System.Windows.Forms.Button();
			this.reverseListButton = new System.Windows.Forms.Button();
			this.clearListButton = new System.Windows.Forms.Button();
			this.saveListButton = new System.Windows.Forms.Button();
			this.openListButton = new System.Windows.Forms.Button();
			this.topSpacerButton = new System.Windows.Forms.Button();
			this.listFilterPanel = new System.Windows.Forms.Panel();
			this.containsRowPanel = new System.Windows.Forms.Panel();
			this.excludeRowPanel = new System.Windows.Forms.Panel();
			this.excludePanel = new System.Windows.Forms.Panel();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.batchTimer = new System.Windows.Forms.Timer(this.components);
			this.fileSortTimer = new System.Windows.Forms.Timer(this.components);
			this.leftGroup.SuspendLayout();
			this.collatePanel.SuspendLayout();
			this.copiesPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.copiesUpDown)).BeginInit();
			this.unitScalePanel.SuspendLayout();
			this.pickAreaPanel.SuspendLayout();
			this.pickFramesPanel.SuspendLayout();
			this.windowPanel.SuspendLayout();
			this.wholeDrawingPanel.SuspendLayout();
			this.currentLayoutPanel.SuspendLayout();
			this.settingsGroup.SuspendLayout();
			this.outputOptionsPanel.SuspendLayout();
			this.fitToPaperPanel.SuspendLayout();
			this.outputModePanel.SuspendLayout();
			this.outputModeRowPanel.SuspendLayout();
			this.deviceOptionsPanel.SuspendLayout();
			this.imageOutputFolderRowPanel.SuspendLayout();
			this.imageOutputFolderPanel.SuspendLayout();
			this.deviceOptionsRowPanel.SuspendLayout();
			this.plotSetupPanel.SuspendLayout();
			this.plotSetupRowsPanel.SuspendLayout();
			this.styleSheetPanel.SuspendLayout();
			this.paperSizePanel.SuspendLayout();
			this.devicePanel.SuspendLayout();
			this.frameKindsPanel.SuspendLayout();
			this.frameBlockNamesPanel.SuspendLayout();
			this.frameKindChecksPanel.SuspendLayout();
			this.lineFramesRowPanel.SuspendLayout();
			this.polylineRegionRowPanel.SuspendLayout();
			this.blockFramesRowPanel.SuspendLayout();
			this.frameOrderPanel.SuspendLayout();
			this.tkSetPanel.SuspendLayout();
			this.tkSetButtonsPanel.SuspendLayout();
			this.tkSetNamePanel.SuspendLayout();
			this.batchListGroup.SuspendLayout();
			this.listPanel.SuspendLayout();
			this.itemContextMenu.SuspendLayout();
			this.listButtonsPanel.SuspendLayout();
			this.listFilterPanel.SuspendLayout();
			this.containsRowPanel.SuspendLayout();
			this.excludeRowPanel.SuspendLayout();
			this.excludePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// leftGroup
			// 
			this.leftGroup.Controls.Add(this.collatePanel);
			this.leftGroup.Controls.Add(this.copiesPanel);
			this.leftGroup.Controls.Add(this.unitScalePanel);
			this.leftGroup.Controls.Add(this.pickAreaPanel);
			this.leftGroup.Controls.Add(this.pickFramesPanel);
			this.leftGroup.Controls.Add(this.windowPanel);
			this.leftGroup.Controls.Add(this.wholeDrawingPanel);
			this.leftGroup.Controls.Add(this.currentLayoutPanel);
			this.leftGroup.Dock = System.Windows.Forms.DockStyle.Left;
			this.leftGroup.Location = new System.Drawing.Point(0, 0);
			this.leftGroup.Name = StringTable.Get(9258);
			this.leftGroup.Padding = new System.Windows.Forms.Padding(4, 0, 4, 4);
			this.leftGroup.Size = new System.Drawing.Size(110, 338);
			this.leftGroup.TabIndex = 0;
			this.leftGroup.TabStop = false;
			// 
			// collatePanel
			// 
			this.collatePanel.Controls.Add(this.collateCheckBox);
			this.collatePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.collatePanel.Location = new System.Drawing.Point(4, 306);
			this.collatePanel.Name = StringTable.Get(9280);
			this.collatePanel.Size = new System.Drawing.Size(102, 28);
			this.collatePanel.TabIndex = 7;
			// 
			// collateCheckBox
			// 
			this.collateCheckBox.Checked = true;
			this.collateCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.collateCheckBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.collateCheckBox.Location = new System.Drawing.Point(27, 0);
			this.collateCheckBox.Name = StringTable.Get(9290);
			this.collateCheckBox.Size = new System.Drawing.Size(75, 28);
			this.collateCheckBox.TabIndex = 0;
			this.collateCheckBox.Text = StringTable.Get(9312);
			this.collateCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip.SetToolTip(this.collateCheckBox, StringTable.Get(9324));
			this.collateCheckBox.UseVisualStyleBackColor = true;
			this.collateCheckBox.CheckedChanged += new System.EventHandler(this.OnCollateChanged);
			// 
			// copiesPanel
			// 
			this.copiesPanel.Controls.Add(this.copiesLabel);
			this.copiesPanel.Controls.Add(this.copiesUpDown);
			this.copiesPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.copiesPanel.Location = new System.Drawing.Point(4, 275);
			this.copiesPanel.Name = StringTable.Get(9370);
			this.copiesPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.copiesPanel.Size = new System.Drawing.Size(102, 31);
			this.copiesPanel.TabIndex = 6;
			// 
			// copiesLabel
			// 
			this.copiesLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.copiesLabel.Location = new System.Drawing.Point(0, 5);
			this.copiesLabel.Name = StringTable.Get(1204);
			this.copiesLabel.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.copiesLabel.Size = new System.Drawing.Size(62, 21);
			this.copiesLabel.TabIndex = 1;
			this.copiesLabel.Text = StringTable.Get(9380);
			this.copiesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// copiesUpDown
			// 
			this.copiesUpDown.Dock = System.Windows.Forms.DockStyle.Right;
			this.copiesUpDown.Location = new System.Drawing.Point(62, 5);
			this.copiesUpDown.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
			this.copiesUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.copiesUpDown.Name = StringTable.Get(9392);
			this.copiesUpDown.Size = new System.Drawing.Size(40, 21);
			this.copiesUpDown.TabIndex = 0;
			this.copiesUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.copiesUpDown, StringTable.Get(9424));
			this.copiesUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.copiesUpDown.ValueChanged += new System.EventHandler(this.OnCopiesChanged);
			// 
			// unitScalePanel
			// 
			this.unitScalePanel.Controls.Add(this.unitScaleLabel);
			this.unitScalePanel.Controls.Add(this.unitScaleTextBox);
			this.unitScalePanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.unitScalePanel.Location = new System.Drawing.Point(4, 244);
			this.unitScalePanel.Name = StringTable.Get(9440);
			this.unitScalePanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.unitScalePanel.Size = new System.Drawing.Size(102, 31);
			this.unitScalePanel.TabIndex = 5;
			// 
			// unitScaleLabel
			// 
			this.unitScaleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.unitScaleLabel.Location = new System.Drawing.Point(0, 5);
			this.unitScaleLabel.Name = StringTable.Get(374);
			this.unitScaleLabel.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.unitScaleLabel.Size = new System.Drawing.Size(62, 21);
			this.unitScaleLabel.TabIndex = 1;
			this.unitScaleLabel.Text = StringTable.Get(9450);
			this.unitScaleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// unitScaleTextBox
			// 
			this.unitScaleTextBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.unitScaleTextBox.Location = new System.Drawing.Point(62, 5);
			this.unitScaleTextBox.Mask = StringTable.Get(9462);
			this.unitScaleTextBox.Name = StringTable.Get(9476);
			this.unitScaleTextBox.PromptChar = '0';
			this.unitScaleTextBox.Size = new System.Drawing.Size(40, 21);
			this.unitScaleTextBox.TabIndex = 0;
			this.unitScaleTextBox.Text = StringTable.Get(9508);
			this.unitScaleTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.unitScaleTextBox.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
			this.toolTip.SetToolTip(this.unitScaleTextBox, StringTable.Get(9514));
			this.unitScaleTextBox.TextChanged += new System.EventHandler(this.OnUnitScaleChanged);
			// 
			// pickAreaPanel
			// 
			this.pickAreaPanel.Controls.Add(this.pickAreaButton);
			this.pickAreaPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.pickAreaPanel.Location = new System.Drawing.Point(4, 198);
			this.pickAreaPanel.Name = StringTable.Get(9596);
			this.pickAreaPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.pickAreaPanel.Size = new System.Drawing.Size(102, 46);
			this.pickAreaPanel.TabIndex = 4;
			// 
			// pickAreaButton
			// 
			this.pickAreaButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pickAreaButton.Font = new System.Drawing.Font(StringTable.Get(366), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.pickAreaButton.ForeColor = System.Drawing.Color.Navy;
			this.pickAreaButton.Location = new System.Drawing.Point(0, 5);
			this.pickAreaButton.Name = StringTable.Get(9606);
			this.pickAreaButton.Size = new System.Drawing.Size(102, 36);
			this.pickAreaButton.TabIndex = 0;
			this.pickAreaButton.Text = StringTable.Get(9620);
			this.toolTip.SetToolTip(this.pickAreaButton, StringTable.Get(9636));
			this.pickAreaButton.UseVisualStyleBackColor = true;
			this.pickAreaButton.Click += new System.EventHandler(this.PickAreaButtonClick);
			// 
			// pickFramesPanel
			// 
			this.pickFramesPanel.Controls.Add(this.pickFramesButton);
			this.pickFramesPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.pickFramesPanel.Location = new System.Drawing.Point(4, 152);
			this.pickFramesPanel.Name = StringTable.Get(9668);
			this.pickFramesPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.pickFramesPanel.Size = new System.Drawing.Size(102, 46);
			this.pickFramesPanel.TabIndex = 3;
			// 
			// pickFramesButton
			// 
			this.pickFramesButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pickFramesButton.Font = new System.Drawing.Font(StringTable.Get(366), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.pickFramesButton.ForeColor = System.Drawing.Color.Navy;
			this.pickFramesButton.Location = new System.Drawing.Point(0, 5);
			this.pickFramesButton.Name = StringTable.Get(9678);
			this.pickFramesButton.Size = new System.Drawing.Size(102, 36);
			this.pickFramesButton.TabIndex = 0;
			this.pickFramesButton.Text = StringTable.Get(9692);
			this.toolTip.SetToolTip(this.pickFramesButton, StringTable.Get(9708));
			this.pickFramesButton.UseVisualStyleBackColor = true;
			this.pickFramesButton.Click += new System.EventHandler(this.PickFramesButtonClick);
			// 
			// windowPanel
			// 
			this.windowPanel.Controls.Add(this.windowButton);
			this.windowPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.windowPanel.Location = new System.Drawing.Point(4, 106);
			this.windowPanel.Name = StringTable.Get(9750);
			this.windowPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.windowPanel.Size = new System.Drawing.Size(102, 46);
			this.windowPanel.TabIndex = 2;
			// 
			// windowButton
			// 
			this.windowButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.windowButton.Font = new System.Drawing.Font(StringTable.Get(366), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.windowButton.ForeColor = System.Drawing.Color.Navy;
			this.windowButton.Location = new System.Drawing.Point(0, 5);
			this.windowButton.Name = StringTable.Get(9760);
			this.windowButton.Size = new System.Drawing.Size(102, 36);
			this.windowButton.TabIndex = 0;
			this.windowButton.Text = StringTable.Get(8062);
			this.toolTip.SetToolTip(this.windowButton, StringTable.Get(8174));
			this.windowButton.UseVisualStyleBackColor = true;
			this.windowButton.Click += new System.EventHandler(this.WindowButtonClick);
			// 
			// wholeDrawingPanel
			// 
			this.wholeDrawingPanel.Controls.Add(this.wholeDrawingButton);
			this.wholeDrawingPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.wholeDrawingPanel.Location = new System.Drawing.Point(4, 60);
			this.wholeDrawingPanel.Name = StringTable.Get(9774);
			this.wholeDrawingPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.wholeDrawingPanel.Size = new System.Drawing.Size(102, 46);
			this.wholeDrawingPanel.TabIndex = 1;
			// 
			// wholeDrawingButton
			// 
			this.wholeDrawingButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.wholeDrawingButton.Font = new System.Drawing.Font(StringTable.Get(366), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.wholeDrawingButton.ForeColor = System.Drawing.Color.Navy;
			this.wholeDrawingButton.Location = new System.Drawing.Point(0, 5);
			this.wholeDrawingButton.Name = StringTable.Get(9784);
			this.wholeDrawingButton.Size = new System.Drawing.Size(102, 36);
			this.wholeDrawingButton.TabIndex = 0;
			this.wholeDrawingButton.Text = StringTable.Get(7892);
			this.toolTip.SetToolTip(this.wholeDrawingButton, StringTable.Get(8126));
			this.wholeDrawingButton.UseVisualStyleBackColor = true;
			this.wholeDrawingButton.Click += new System.EventHandler(this.WholeDrawingButtonClick);
			// 
			// currentLayoutPanel
			// 
			this.currentLayoutPanel.Controls.Add(this.currentLayoutButton);
			this.currentLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.currentLayoutPanel.Location = new System.Drawing.Point(4, 14);
			this.currentLayoutPanel.Name = StringTable.Get(9798);
			this.currentLayoutPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.currentLayoutPanel.Size = new System.Drawing.Size(102, 46);
			this.currentLayoutPanel.TabIndex = 0;
			// 
			// currentLayoutButton
			// 
			this.currentLayoutButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.currentLayoutButton.Font = new System.Drawing.Font(StringTable.Get(366), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.currentLayoutButton.ForeColor = System.Drawing.Color.Navy;
			this.currentLayoutButton.Location = new System.Drawing.Point(0, 5);
			this.currentLayoutButton.Name = StringTable.Get(9808);
			this.currentLayoutButton.Size = new System.Drawing.Size(102, 36);
			this.currentLayoutButton.TabIndex = 0;
			this.currentLayoutButton.Text = StringTable.Get(8046);
			this.toolTip.SetToolTip(this.currentLayoutButton, StringTable.Get(8078));
			this.currentLayoutButton.UseVisualStyleBackColor = true;
			this.currentLayoutButton.Click += new System.EventHandler(this.CurrentLayoutButtonClick);
			// 
			// fileSortCheckBox
			// 
			this.fileSortCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fileSortCheckBox.Enabled = false;
			this.fileSortCheckBox.Font = new System.Drawing.Font(StringTable.Get(366), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.fileSortCheckBox.Location = new System.Drawing.Point(227, 0);
			this.fileSortCheckBox.Name = StringTable.Get(9822);
			this.fileSortCheckBox.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.fileSortCheckBox.Size = new System.Drawing.Size(131, 23);
			this.fileSortCheckBox.TabIndex = 2;
			this.fileSortCheckBox.Text = StringTable.Get(9846);
			this.toolTip.SetToolTip(this.fileSortCheckBox, StringTable.Get(9866));
			this.fileSortCheckBox.UseVisualStyleBackColor = true;
			this.fileSortCheckBox.CheckedChanged += new System.EventHandler(this.OnFileSortChanged);
			// 
			// plotOpenDrawingsCheckBox
			// 
			this.plotOpenDrawingsCheckBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.plotOpenDrawingsCheckBox.Font = new System.Drawing.Font(StringTable.Get(366), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.plotOpenDrawingsCheckBox.Location = new System.Drawing.Point(358, 0);
			this.plotOpenDrawingsCheckBox.Name = StringTable.Get(9950);
			this.plotOpenDrawingsCheckBox.Size = new System.Drawing.Size(103, 23);
			this.plotOpenDrawingsCheckBox.TabIndex = 3;
			this.plotOpenDrawingsCheckBox.Text = StringTable.Get(9974);
			this.toolTip.SetToolTip(this.plotOpenDrawingsCheckBox, StringTable.Get(9990));
			this.plotOpenDrawingsCheckBox.UseVisualStyleBackColor = true;
			this.plotOpenDrawingsCheckBox.CheckedChanged += new System.EventHandler(this.OnPlotOpenDrawingsChanged);
			// 
			// keepLayoutStyleSheetCheckBox
			// 
			this.keepLayoutStyleSheetCheckBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.keepLayoutStyleSheetCheckBox.Location = new System.Drawing.Point(160, 4);
			this.keepLayoutStyleSheetCheckBox.Name = StringTable.Get(10038);
			this.keepLayoutStyleSheetCheckBox.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.keepLayoutStyleSheetCheckBox.Size = new System.Drawing.Size(102, 20);
			this.keepLayoutStyleSheetCheckBox.TabIndex = 2;
			this.keepLayoutStyleSheetCheckBox.Text = StringTable.Get(10060);
			this.toolTip.SetToolTip(this.keepLayoutStyleSheetCheckBox, StringTable.Get(10076));
			this.keepLayoutStyleSheetCheckBox.UseVisualStyleBackColor = true;
			this.keepLayoutStyleSheetCheckBox.CheckedChanged += new System.EventHandler(this.OnKeepLayoutStyleSheetChanged);
			// 
			// imageOutputFolderTextBox
			// 
			this.imageOutputFolderTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.imageOutputFolderTextBox.Enabled = false;
			this.imageOutputFolderTextBox.Location = new System.Drawing.Point(0, 2);
			this.imageOutputFolderTextBox.Name = StringTable.Get(10156);
			this.imageOutputFolderTextBox.ReadOnly = true;
			this.imageOutputFolderTextBox.Size = new System.Drawing.Size(198, 21);
			this.imageOutputFolderTextBox.TabIndex = 0;
			this.toolTip.SetToolTip(this.imageOutputFolderTextBox, StringTable.Get(10176));
			this.imageOutputFolderTextBox.TextChanged += new System.EventHandler(this.OnImageOutputFolderChanged);
			// 
			// browseImageOutputFolderButton
			// 
			this.browseImageOutputFolderButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.browseImageOutputFolderButton.Location = new System.Drawing.Point(200, 2);
			this.browseImageOutputFolderButton.Name = StringTable.Get(10210);
			this.browseImageOutputFolderButton.Size = new System.Drawing.Size(86, 24);
			this.browseImageOutputFolderButton.TabIndex = 1;
			this.browseImageOutputFolderButton.Text = StringTable.Get(10228);
			this.toolTip.SetToolTip(this.browseImageOutputFolderButton, StringTable.Get(10240));
			this.browseImageOutputFolderButton.UseVisualStyleBackColor = true;
			this.browseImageOutputFolderButton.Click += new System.EventHandler(this.BrowseImageOutputFolder);
			// 
			// plotStampCheckBox
			// 
			this.plotStampCheckBox.Checked = true;
			this.plotStampCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.plotStampCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.plotStampCheckBox.Location = new System.Drawing.Point(2, 1);
			this.plotStampCheckBox.Name = StringTable.Get(10278);
			this.plotStampCheckBox.Size = new System.Drawing.Size(123, 26);
			this.plotStampCheckBox.TabIndex = 0;
			this.plotStampCheckBox.Text = StringTable.Get(10300);
			this.toolTip.SetToolTip(this.plotStampCheckBox, StringTable.Get(10328));
			this.plotStampCheckBox.UseVisualStyleBackColor = true;
			this.plotStampCheckBox.CheckedChanged += new System.EventHandler(this.OnPlotStampChanged);
			// 
			// openAfterPlotCheckBox
			// 
			this.openAfterPlotCheckBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.openAfterPlotCheckBox.Location = new System.Drawing.Point(201, 1);
			this.openAfterPlotCheckBox.Name = StringTable.Get(10382);
			this.openAfterPlotCheckBox.Size = new System.Drawing.Size(86, 26);
			this.openAfterPlotCheckBox.TabIndex = 1;
			this.openAfterPlotCheckBox.Text = StringTable.Get(10406);
			this.toolTip.SetToolTip(this.openAfterPlotCheckBox, StringTable.Get(10420));
			this.openAfterPlotCheckBox.UseVisualStyleBackColor = true;
			this.openAfterPlotCheckBox.CheckedChanged += new System.EventHandler(this.OnOpenAfterPlotChanged);
			// 
			// refreshDevicesButton
			// 
			this.refreshDevicesButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.refreshDevicesButton.Font = new System.Drawing.Font(StringTable.Get(366), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.refreshDevicesButton.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
			this.refreshDevicesButton.Location = new System.Drawing.Point(265, 1);
			this.refreshDevicesButton.Name = StringTable.Get(10468);
			this.refreshDevicesButton.Size = new System.Drawing.Size(24, 84);
			this.refreshDevicesButton.TabIndex = 1;
			this.refreshDevicesButton.Text = StringTable.Get(10486);
			this.toolTip.SetToolTip(this.refreshDevicesButton, StringTable.Get(10500));
			this.refreshDevicesButton.UseVisualStyleBackColor = true;
			this.refreshDevicesButton.Click += new System.EventHandler(this.LoadPlotDevices);
			// 
			// tkSetComboBox
			// 
			this.tkSetComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tkSetComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.tkSetComboBox.FormattingEnabled = true;
			this.tkSetComboBox.Location = new System.Drawing.Point(80, 5);
			this.tkSetComboBox.Name = StringTable.Get(10518);
			this.tkSetComboBox.Size = new System.Drawing.Size(114, 20);
			this.tkSetComboBox.TabIndex = 1;
			this.toolTip.SetToolTip(this.tkSetComboBox, StringTable.Get(10540));
			this.tkSetComboBox.SelectedIndexChanged += new System.EventHandler(this.OnTkSetChanged);
			// 
			// frameBlockNamesTextBox
			// 
			this.frameBlockNamesTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.frameBlockNamesTextBox.Location = new System.Drawing.Point(22, 0);
			this.frameBlockNamesTextBox.Multiline = true;
			this.frameBlockNamesTextBox.Name = StringTable.Get(852);
			this.frameBlockNamesTextBox.Size = new System.Drawing.Size(82, 72);
			this.frameBlockNamesTextBox.TabIndex = 1;
			this.toolTip.SetToolTip(this.frameBlockNamesTextBox, StringTable.Get(10564));
			this.frameBlockNamesTextBox.WordWrap = false;
			this.frameBlockNamesTextBox.Leave += new System.EventHandler(this.OnFrameBlockNamesLeave);
			// 
			// toggleBatchListButton
			// 
			this.toggleBatchListButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.toggleBatchListButton.Location = new System.Drawing.Point(104, 0);
			this.toggleBatchListButton.Name = StringTable.Get(1052);
			this.toggleBatchListButton.Size = new System.Drawing.Size(24, 72);
			this.toggleBatchListButton.TabIndex = 2;
			this.toggleBatchListButton.Text = StringTable.Get(7832);
			this.toolTip.SetToolTip(this.toggleBatchListButton, StringTable.Get(10668));
			this.toggleBatchListButton.UseVisualStyleBackColor = true;
			this.toggleBatchListButton.Click += new System.EventHandler(this.OnToggleBatchList);
			// 
			// blockFramesCheckBox
			// 
			this.blockFramesCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
			this.blockFramesCheckBox.Location = new System.Drawing.Point(0, 0);
			this.blockFramesCheckBox.Name = StringTable.Get(10700);
			this.blockFramesCheckBox.Size = new System.Drawing.Size(86, 24);
			this.blockFramesCheckBox.TabIndex = 1;
			this.blockFramesCheckBox.Text = StringTable.Get(10722);
			this.toolTip.SetToolTip(this.blockFramesCheckBox, StringTable.Get(10736));
			this.blockFramesCheckBox.UseVisualStyleBackColor = true;
			this.blockFramesCheckBox.CheckedChanged += new System.EventHandler(this.OnBlockFramesToggled);
			// 
			// polylineFramesCheckBox
			// 
			this.polylineFramesCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
			this.polylineFramesCheckBox.Location = new System.Drawing.Point(0, 0);
			this.polylineFramesCheckBox.Name = StringTable.Get(10918);
			this.polylineFramesCheckBox.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
			this.polylineFramesCheckBox.Size = new System.Drawing.Size(86, 24);
			this.polylineFramesCheckBox.TabIndex = 0;
			this.polylineFramesCheckBox.Text = StringTable.Get(10940);
			this.toolTip.SetToolTip(this.polylineFramesCheckBox, StringTable.Get(10954));
			this.polylineFramesCheckBox.UseVisualStyleBackColor = true;
			this.polylineFramesCheckBox.CheckedChanged += new System.EventHandler(this.OnPolylineFramesChanged);
			// 
			// regionFramesCheckBox
			// 
			this.regionFramesCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.regionFramesCheckBox.Location = new System.Drawing.Point(86, 0);
			this.regionFramesCheckBox.Name = StringTable.Get(11102);
			this.regionFramesCheckBox.Size = new System.Drawing.Size(74, 24);
			this.regionFramesCheckBox.TabIndex = 3;
			this.regionFramesCheckBox.Text = StringTable.Get(11124);
			this.toolTip.SetToolTip(this.regionFramesCheckBox, StringTable.Get(11136));
			this.regionFramesCheckBox.UseVisualStyleBackColor = true;
			this.regionFramesCheckBox.CheckedChanged += new System.EventHandler(this.OnRegionFramesChanged);
			// 
			// nestedReferencesCheckBox
			// 
			this.nestedReferencesCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.nestedReferencesCheckBox.Enabled = false;
			this.nestedReferencesCheckBox.ForeColor = System.Drawing.SystemColors.ControlText;
			this.nestedReferencesCheckBox.Location = new System.Drawing.Point(86, 0);
			this.nestedReferencesCheckBox.Name = StringTable.Get(11250);
			this.nestedReferencesCheckBox.Size = new System.Drawing.Size(74, 24);
			this.nestedReferencesCheckBox.TabIndex = 4;
			this.nestedReferencesCheckBox.Text = StringTable.Get(11272);
			this.toolTip.SetToolTip(this.nestedReferencesCheckBox, StringTable.Get(11282));
			this.nestedReferencesCheckBox.UseVisualStyleBackColor = true;
			this.nestedReferencesCheckBox.CheckedChanged += new System.EventHandler(this.OnNestedReferencesChanged);
			// 
			// containsTextBox
			// 
			this.containsTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.containsTextBox.Location = new System.Drawing.Point(88, 1);
			this.containsTextBox.Name = StringTable.Get(11390);
			this.containsTextBox.Size = new System.Drawing.Size(139, 21);
			this.containsTextBox.TabIndex = 1;
			this.toolTip.SetToolTip(this.containsTextBox, StringTable.Get(11410));
			this.containsTextBox.TextChanged += new System.EventHandler(this.SaveContainsText);
			// 
			// digitFirstRadio
			// 
			this.digitFirstRadio.Dock = System.Windows.Forms.DockStyle.Right;
			this.digitFirstRadio.Location = new System.Drawing.Point(227, 1);
			this.digitFirstRadio.Name = StringTable.Get(11486);
			this.digitFirstRadio.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.digitFirstRadio.Size = new System.Drawing.Size(83, 21);
			this.digitFirstRadio.TabIndex = 2;
			this.digitFirstRadio.TabStop = true;
			this.digitFirstRadio.Text = StringTable.Get(11514);
			this.toolTip.SetToolTip(this.digitFirstRadio, StringTable.Get(11526));
			this.digitFirstRadio.UseVisualStyleBackColor = true;
			this.digitFirstRadio.CheckedChanged += new System.EventHandler(this.OnDigitFirstChecked);
			// 
			// letterFirstRadio
			// 
			this.letterFirstRadio.Dock = System.Windows.Forms.DockStyle.Right;
			this.letterFirstRadio.Location = new System.Drawing.Point(310, 1);
			this.letterFirstRadio.Name = StringTable.Get(11594);
			this.letterFirstRadio.Size = new System.Drawing.Size(77, 21);
			this.letterFirstRadio.TabIndex = 3;
			this.letterFirstRadio.TabStop = true;
			this.letterFirstRadio.Text = StringTable.Get(11622);
			this.toolTip.SetToolTip(this.letterFirstRadio, StringTable.Get(11634));
			this.letterFirstRadio.UseVisualStyleBackColor = true;
			this.letterFirstRadio.CheckedChanged += new System.EventHandler(this.OnLetterFirstChecked);
			// 
			// otherFirstRadio
			// 
			this.otherFirstRadio.Dock = System.Windows.Forms.DockStyle.Right;
			this.otherFirstRadio.Location = new System.Drawing.Point(387, 1);
			this.otherFirstRadio.Name = StringTable.Get(11702);
			this.otherFirstRadio.Size = new System.Drawing.Size(74, 21);
			this.otherFirstRadio.TabIndex = 4;
			this.otherFirstRadio.TabStop = true;
			this.otherFirstRadio.Text = StringTable.Get(11730);
			this.toolTip.SetToolTip(this.otherFirstRadio, StringTable.Get(11742));
			this.otherFirstRadio.UseVisualStyleBackColor = true;
			this.otherFirstRadio.CheckedChanged += new System.EventHandler(this.OnOtherFirstChecked);
			// 
			// containsFilterRadio
			// 
			this.containsFilterRadio.Checked = true;
			this.containsFilterRadio.Dock = System.Windows.Forms.DockStyle.Left;
			this.containsFilterRadio.Location = new System.Drawing.Point(4, 1);
			this.containsFilterRadio.Name = StringTable.Get(11818);
			this.containsFilterRadio.Size = new System.Drawing.Size(84, 21);
			this.containsFilterRadio.TabIndex = 0;
			this.containsFilterRadio.TabStop = true;
			this.containsFilterRadio.Text = StringTable.Get(11846);
			this.toolTip.SetToolTip(this.containsFilterRadio, StringTable.Get(11410));
			this.containsFilterRadio.UseVisualStyleBackColor = true;
			this.containsFilterRadio.CheckedChanged += new System.EventHandler(this.OnContainsFilterChecked);
			// 
			// excludeTextBox
			// 
			this.excludeTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.excludeTextBox.Location = new System.Drawing.Point(0, 1);
			this.excludeTextBox.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.excludeTextBox.Name = StringTable.Get(11860);
			this.excludeTextBox.Size = new System.Drawing.Size(139, 21);
			this.excludeTextBox.TabIndex = 1;
			this.excludeTextBox.Text = StringTable.Get(7154);
			this.toolTip.SetToolTip(this.excludeTextBox, StringTable.Get(11880));
			this.excludeTextBox.TextChanged += new System.EventHandler(this.SaveExcludeText);
			// 
			// excludeLabel
			// 
			this.excludeLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.excludeLabel.Location = new System.Drawing.Point(4, 0);
			this.excludeLabel.Name = StringTable.Get(11948);
			this.excludeLabel.Padding = new System.Windows.Forms.Padding(11, 0, 0, 0);
			this.excludeLabel.Size = new System.Drawing.Size(84, 23);
			this.excludeLabel.TabIndex = 0;
			this.excludeLabel.Text = StringTable.Get(11964);
			this.excludeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.excludeLabel, StringTable.Get(11978));
			// 
			// plotHiddenCheckBox
			// 
			this.plotHiddenCheckBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.plotHiddenCheckBox.Location = new System.Drawing.Point(125, 1);
			this.plotHiddenCheckBox.Name = StringTable.Get(12042);
			this.plotHiddenCheckBox.Size = new System.Drawing.Size(76, 26);
			this.plotHiddenCheckBox.TabIndex = 3;
			this.plotHiddenCheckBox.Text = StringTable.Get(12064);
			this.toolTip.SetToolTip(this.plotHiddenCheckBox, StringTable.Get(10076));
			this.plotHiddenCheckBox.UseVisualStyleBackColor = true;
			this.plotHiddenCheckBox.CheckedChanged += new System.EventHandler(this.OnPlotHiddenChanged);
			// 
			// fitToPaperCheckBox
			// 
			this.fitToPaperCheckBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.fitToPaperCheckBox.Location = new System.Drawing.Point(0, 0);
			this.fitToPaperCheckBox.Name = StringTable.Get(12076);
			this.fitToPaperCheckBox.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.fitToPaperCheckBox.Size = new System.Drawing.Size(88, 28);
			this.fitToPaperCheckBox.TabIndex = 2;
			this.fitToPaperCheckBox.Text = StringTable.Get(12100);
			this.toolTip.SetToolTip(this.fitToPaperCheckBox, StringTable.Get(12112));
			this.fitToPaperCheckBox.UseVisualStyleBackColor = true;
			this.fitToPaperCheckBox.CheckedChanged += new System.EventHandler(this.OnFitToPaperChanged);
			// 
			// outputModeComboBox
			// 
			this.outputModeComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.outputModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.outputModeComboBox.FormattingEnabled = true;
			this.outputModeComboBox.Items.AddRange(new object[] {
            StringTable.Get(12180),
            StringTable.Get(12194)});
			this.outputModeComboBox.Location = new System.Drawing.Point(84, 4);
			this.outputModeComboBox.Name = StringTable.Get(12208);
			this.outputModeComboBox.Size = new System.Drawing.Size(112, 20);
			this.outputModeComboBox.TabIndex = 3;
			this.toolTip.SetToolTip(this.outputModeComboBox, StringTable.Get(12230));
			this.outputModeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnOutputModeChanged);
			// 
			// frameSizeModeComboBox
			// 
			this.frameSizeModeComboBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.frameSizeModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.frameSizeModeComboBox.FormattingEnabled = true;
			this.frameSizeModeComboBox.Items.AddRange(new object[] {
            StringTable.Get(12264),
            StringTable.Get(12280),
            StringTable.Get(12296)});
			this.frameSizeModeComboBox.Location = new System.Drawing.Point(164, 4);
			this.frameSizeModeComboBox.Name = StringTable.Get(972);
			this.frameSizeModeComboBox.Size = new System.Drawing.Size(98, 20);
			this.frameSizeModeComboBox.TabIndex = 2;
			this.toolTip.SetToolTip(this.frameSizeModeComboBox, resources.GetString(StringTable.Get(12312)));
			this.frameSizeModeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnFrameSizeModeChanged);
			// 
			// pageMarginButton
			// 
			this.pageMarginButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pageMarginButton.Location = new System.Drawing.Point(86, 0);
			this.pageMarginButton.Name = StringTable.Get(1078);
			this.pageMarginButton.Size = new System.Drawing.Size(74, 24);
			this.pageMarginButton.TabIndex = 9;
			this.pageMarginButton.Text = StringTable.Get(12350);
			this.toolTip.SetToolTip(this.pageMarginButton, StringTable.Get(12362));
			this.pageMarginButton.UseVisualStyleBackColor = true;
			this.pageMarginButton.Click += new System.EventHandler(this.OnPageMarginClick);
			// 
			// lineFramesCheckBox
			// 
			this.lineFramesCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
			this.lineFramesCheckBox.Location = new System.Drawing.Point(0, 0);
			this.lineFramesCheckBox.Name = StringTable.Get(12408);
			this.lineFramesCheckBox.Size = new System.Drawing.Size(86, 24);
			this.lineFramesCheckBox.TabIndex = 8;
			this.lineFramesCheckBox.Text = StringTable.Get(12430);
			this.toolTip.SetToolTip(this.lineFramesCheckBox, StringTable.Get(12444));
			this.lineFramesCheckBox.UseVisualStyleBackColor = true;
			this.lineFramesCheckBox.CheckedChanged += new System.EventHandler(this.OnLineFramesChanged);
			// 
			// sortListButton
			// 
			this.sortListButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.sortListButton.Enabled = false;
			this.sortListButton.Font = new System.Drawing.Font(StringTable.Get(366), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.sortListButton.Location = new System.Drawing.Point(0, 251);
			this.sortListButton.Name = StringTable.Get(12622);
			this.sortListButton.Size = new System.Drawing.Size(70, 22);
			this.sortListButton.TabIndex = 14;
			this.sortListButton.Text = StringTable.Get(12646);
			this.toolTip.SetToolTip(this.sortListButton, StringTable.Get(12658));
			this.sortListButton.UseVisualStyleBackColor = true;
			this.sortListButton.Click += new System.EventHandler(this.SortItems);
			// 
			// plotStyleComboBox
			// 
			this.plotStyleComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.plotStyleComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.plotStyleComboBox.FormattingEnabled = true;
			this.plotStyleComboBox.Location = new System.Drawing.Point(42, 4);
			this.plotStyleComboBox.Name = StringTable.Get(994);
			this.plotStyleComboBox.Size = new System.Drawing.Size(118, 20);
			this.plotStyleComboBox.TabIndex = 1;
			this.plotStyleComboBox.SelectedIndexChanged += new System.EventHandler(this.OnStyleSheetChanged);
			// 
			// paperSizeComboBox
			// 
			this.paperSizeComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paperSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.paperSizeComboBox.FormattingEnabled = true;
			this.paperSizeComboBox.Location = new System.Drawing.Point(42, 4);
			this.paperSizeComboBox.Name = StringTable.Get(950);
			this.paperSizeComboBox.Size = new System.Drawing.Size(118, 20);
			this.paperSizeComboBox.TabIndex = 1;
			this.paperSizeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnPaperNameChanged);
			// 
			// deviceComboBox
			// 
			this.deviceComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.deviceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.deviceComboBox.FormattingEnabled = true;
			this.deviceComboBox.Location = new System.Drawing.Point(42, 4);
			this.deviceComboBox.Name = StringTable.Get(928);
			this.deviceComboBox.Size = new System.Drawing.Size(220, 20);
			this.deviceComboBox.TabIndex = 1;
			this.deviceComboBox.SelectedIndexChanged += new System.EventHandler(this.RefreshPaperSizes);
			// 
			// settingsGroup
			// 
			this.settingsGroup.Controls.Add(this.outputOptionsPanel);
			this.settingsGroup.Controls.Add(this.deviceOptionsSpacerPanel);
			this.settingsGroup.Controls.Add(this.deviceOptionsPanel);
			this.settingsGroup.Controls.Add(this.plotSetupSpacerPanel);
			this.settingsGroup.Controls.Add(this.plotSetupPanel);
			this.settingsGroup.Controls.Add(this.frameKindsSpacerPanel);
			this.settingsGroup.Controls.Add(this.frameKindsPanel);
			this.settingsGroup.Dock = System.Windows.Forms.DockStyle.Left;
			this.settingsGroup.Location = new System.Drawing.Point(110, 0);
			this.settingsGroup.Name = StringTable.Get(12690);
			this.settingsGroup.Padding = new System.Windows.Forms.Padding(4, 0, 4, 4);
			this.settingsGroup.Size = new System.Drawing.Size(300, 338);
			this.settingsGroup.TabIndex = 1;
			this.settingsGroup.TabStop = false;
			// 
			// outputOptionsPanel
			// 
			this.outputOptionsPanel.Controls.Add(this.fitToPaperPanel);
			this.outputOptionsPanel.Controls.Add(this.outputModeSpacerPanel);
			this.outputOptionsPanel.Controls.Add(this.outputModePanel);
			this.outputOptionsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.outputOptionsPanel.Location = new System.Drawing.Point(4, 244);
			this.outputOptionsPanel.Name = StringTable.Get(12712);
			this.outputOptionsPanel.Size = new System.Drawing.Size(292, 90);
			this.outputOptionsPanel.TabIndex = 6;
			// 
			// fitToPaperPanel
			// 
			this.fitToPaperPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.fitToPaperPanel.Controls.Add(this.fitToPaperCheckBox);
			this.fitToPaperPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fitToPaperPanel.Location = new System.Drawing.Point(202, 0);
			this.fitToPaperPanel.Name = StringTable.Get(12722);
			this.fitToPaperPanel.Size = new System.Drawing.Size(90, 90);
			this.fitToPaperPanel.TabIndex = 1;
			// 
			// outputModeSpacerPanel
			// 
			this.outputModeSpacerPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.outputModeSpacerPanel.Location = new System.Drawing.Point(200, 0);
			this.outputModeSpacerPanel.Name = StringTable.Get(1172);
			this.outputModeSpacerPanel.Size = new System.Drawing.Size(2, 90);
			this.outputModeSpacerPanel.TabIndex = 10;
			// 
			// outputModePanel
			// 
			this.outputModePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.outputModePanel.Controls.Add(this.outputModeRowPanel);
			this.outputModePanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.outputModePanel.Location = new System.Drawing.Point(0, 0);
			this.outputModePanel.Name = StringTable.Get(12736);
			this.outputModePanel.Size = new System.Drawing.Size(200, 90);
			this.outputModePanel.TabIndex = 0;
			// 
			// outputModeRowPanel
			// 
			this.outputModeRowPanel.Controls.Add(this.outputModeComboBox);
			this.outputModeRowPanel.Controls.Add(this.outputModeLabel);
			this.outputModeRowPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.outputModeRowPanel.Location = new System.Drawing.Point(0, 0);
			this.outputModeRowPanel.Name = StringTable.Get(12750);
			this.outputModeRowPanel.Padding = new System.Windows.Forms.Padding(4, 4, 2, 4);
			this.outputModeRowPanel.Size = new System.Drawing.Size(198, 28);
			this.outputModeRowPanel.TabIndex = 3;
			// 
			// outputModeLabel
			// 
			this.outputModeLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.outputModeLabel.Location = new System.Drawing.Point(4, 4);
			this.outputModeLabel.Name = StringTable.Get(12768);
			this.outputModeLabel.Size = new System.Drawing.Size(80, 20);
			this.outputModeLabel.TabIndex = 4;
			this.outputModeLabel.Text = StringTable.Get(12784);
			this.outputModeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// deviceOptionsSpacerPanel
			// 
			this.deviceOptionsSpacerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.deviceOptionsSpacerPanel.Location = new System.Drawing.Point(4, 242);
			this.deviceOptionsSpacerPanel.Name = StringTable.Get(12800);
			this.deviceOptionsSpacerPanel.Size = new System.Drawing.Size(292, 2);
			this.deviceOptionsSpacerPanel.TabIndex = 11;
			// 
			// deviceOptionsPanel
			// 
			this.deviceOptionsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.deviceOptionsPanel.Controls.Add(this.imageOutputFolderRowPanel);
			this.deviceOptionsPanel.Controls.Add(this.deviceOptionsRowPanel);
			this.deviceOptionsPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.deviceOptionsPanel.Location = new System.Drawing.Point(4, 182);
			this.deviceOptionsPanel.Name = StringTable.Get(12810);
			this.deviceOptionsPanel.Padding = new System.Windows.Forms.Padding(1);
			this.deviceOptionsPanel.Size = new System.Drawing.Size(292, 60);
			this.deviceOptionsPanel.TabIndex = 2;
			// 
			// imageOutputFolderRowPanel
			// 
			this.imageOutputFolderRowPanel.Controls.Add(this.imageOutputFolderPanel);
			this.imageOutputFolderRowPanel.Controls.Add(this.browseImageOutputFolderButton);
			this.imageOutputFolderRowPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.imageOutputFolderRowPanel.Location = new System.Drawing.Point(1, 29);
			this.imageOutputFolderRowPanel.Name = StringTable.Get(12820);
			this.imageOutputFolderRowPanel.Padding = new System.Windows.Forms.Padding(2);
			this.imageOutputFolderRowPanel.Size = new System.Drawing.Size(288, 28);
			this.imageOutputFolderRowPanel.TabIndex = 1;
			// 
			// imageOutputFolderPanel
			// 
			this.imageOutputFolderPanel.Controls.Add(this.imageOutputFolderTextBox);
			this.imageOutputFolderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.imageOutputFolderPanel.Location = new System.Drawing.Point(2, 2);
			this.imageOutputFolderPanel.Name = StringTable.Get(12834);
			this.imageOutputFolderPanel.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.imageOutputFolderPanel.Size = new System.Drawing.Size(198, 24);
			this.imageOutputFolderPanel.TabIndex = 0;
			// 
			// deviceOptionsRowPanel
			// 
			this.deviceOptionsRowPanel.Controls.Add(this.plotStampCheckBox);
			this.deviceOptionsRowPanel.Controls.Add(this.plotHiddenCheckBox);
			this.deviceOptionsRowPanel.Controls.Add(this.openAfterPlotCheckBox);
			this.deviceOptionsRowPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.deviceOptionsRowPanel.Location = new System.Drawing.Point(1, 1);
			this.deviceOptionsRowPanel.Name = StringTable.Get(12852);
			this.deviceOptionsRowPanel.Padding = new System.Windows.Forms.Padding(2, 1, 1, 1);
			this.deviceOptionsRowPanel.Size = new System.Drawing.Size(288, 28);
			this.deviceOptionsRowPanel.TabIndex = 0;
			// 
			// plotSetupSpacerPanel
			// 
			this.plotSetupSpacerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.plotSetupSpacerPanel.Location = new System.Drawing.Point(4, 180);
			this.plotSetupSpacerPanel.Name = StringTable.Get(12866);
			this.plotSetupSpacerPanel.Size = new System.Drawing.Size(292, 2);
			this.plotSetupSpacerPanel.TabIndex = 10;
			// 
			// plotSetupPanel
			// 
			this.plotSetupPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.plotSetupPanel.Controls.Add(this.plotSetupRowsPanel);
			this.plotSetupPanel.Controls.Add(this.refreshDevicesButton);
			this.plotSetupPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.plotSetupPanel.Location = new System.Drawing.Point(4, 92);
			this.plotSetupPanel.Name = StringTable.Get(12876);
			this.plotSetupPanel.Padding = new System.Windows.Forms.Padding(1);
			this.plotSetupPanel.Size = new System.Drawing.Size(292, 88);
			this.plotSetupPanel.TabIndex = 1;
			// 
			// plotSetupRowsPanel
			// 
			this.plotSetupRowsPanel.Controls.Add(this.styleSheetPanel);
			this.plotSetupRowsPanel.Controls.Add(this.paperSizePanel);
			this.plotSetupRowsPanel.Controls.Add(this.devicePanel);
			this.plotSetupRowsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.plotSetupRowsPanel.Location = new System.Drawing.Point(1, 1);
			this.plotSetupRowsPanel.Name = StringTable.Get(12886);
			this.plotSetupRowsPanel.Size = new System.Drawing.Size(264, 84);
			this.plotSetupRowsPanel.TabIndex = 0;
			// 
			// styleSheetPanel
			// 
			this.styleSheetPanel.Controls.Add(this.plotStyleComboBox);
			this.styleSheetPanel.Controls.Add(this.keepLayoutStyleSheetCheckBox);
			this.styleSheetPanel.Controls.Add(this.plotStyleLabel);
			this.styleSheetPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.styleSheetPanel.Location = new System.Drawing.Point(0, 56);
			this.styleSheetPanel.Name = StringTable.Get(12900);
			this.styleSheetPanel.Padding = new System.Windows.Forms.Padding(0, 4, 2, 4);
			this.styleSheetPanel.Size = new System.Drawing.Size(264, 28);
			this.styleSheetPanel.TabIndex = 2;
			// 
			// plotStyleLabel
			// 
			this.plotStyleLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.plotStyleLabel.Location = new System.Drawing.Point(0, 4);
			this.plotStyleLabel.Name = StringTable.Get(12918);
			this.plotStyleLabel.Size = new System.Drawing.Size(42, 20);
			this.plotStyleLabel.TabIndex = 0;
			this.plotStyleLabel.Text = StringTable.Get(12934);
			this.plotStyleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// paperSizePanel
			// 
			this.paperSizePanel.Controls.Add(this.paperSizeComboBox);
			this.paperSizePanel.Controls.Add(this.paperSizeSpacerPanel);
			this.paperSizePanel.Controls.Add(this.frameSizeModeComboBox);
			this.paperSizePanel.Controls.Add(this.paperSizeLabel);
			this.paperSizePanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.paperSizePanel.Location = new System.Drawing.Point(0, 28);
			this.paperSizePanel.Name = StringTable.Get(12942);
			this.paperSizePanel.Padding = new System.Windows.Forms.Padding(0, 4, 2, 4);
			this.paperSizePanel.Size = new System.Drawing.Size(264, 28);
			this.paperSizePanel.TabIndex = 1;
			// 
			// paperSizeSpacerPanel
			// 
			this.paperSizeSpacerPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.paperSizeSpacerPanel.Location = new System.Drawing.Point(160, 4);
			this.paperSizeSpacerPanel.Name = StringTable.Get(12960);
			this.paperSizeSpacerPanel.Size = new System.Drawing.Size(4, 20);
			this.paperSizeSpacerPanel.TabIndex = 3;
			// 
			// paperSizeLabel
			// 
			this.paperSizeLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.paperSizeLabel.Location = new System.Drawing.Point(0, 4);
			this.paperSizeLabel.Name = StringTable.Get(12970);
			this.paperSizeLabel.Size = new System.Drawing.Size(42, 20);
			this.paperSizeLabel.TabIndex = 0;
			this.paperSizeLabel.Text = StringTable.Get(12986);
			this.paperSizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// devicePanel
			// 
			this.devicePanel.Controls.Add(this.deviceComboBox);
			this.devicePanel.Controls.Add(this.deviceLabel);
			this.devicePanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.devicePanel.Location = new System.Drawing.Point(0, 0);
			this.devicePanel.Name = StringTable.Get(12994);
			this.devicePanel.Padding = new System.Windows.Forms.Padding(0, 4, 2, 4);
			this.devicePanel.Size = new System.Drawing.Size(264, 28);
			this.devicePanel.TabIndex = 0;
			// 
			// deviceLabel
			// 
			this.deviceLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.deviceLabel.Location = new System.Drawing.Point(0, 4);
			this.deviceLabel.Name = StringTable.Get(13012);
			this.deviceLabel.Size = new System.Drawing.Size(42, 20);
			this.deviceLabel.TabIndex = 0;
			this.deviceLabel.Text = StringTable.Get(13028);
			this.deviceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// frameKindsSpacerPanel
			// 
			this.frameKindsSpacerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.frameKindsSpacerPanel.Location = new System.Drawing.Point(4, 90);
			this.frameKindsSpacerPanel.Name = StringTable.Get(13038);
			this.frameKindsSpacerPanel.Size = new System.Drawing.Size(292, 2);
			this.frameKindsSpacerPanel.TabIndex = 9;
			// 
			// frameKindsPanel
			// 
			this.frameKindsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.frameKindsPanel.Controls.Add(this.frameBlockNamesPanel);
			this.frameKindsPanel.Controls.Add(this.frameKindChecksPanel);
			this.frameKindsPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.frameKindsPanel.Location = new System.Drawing.Point(4, 14);
			this.frameKindsPanel.Name = StringTable.Get(13048);
			this.frameKindsPanel.Padding = new System.Windows.Forms.Padding(1);
			this.frameKindsPanel.Size = new System.Drawing.Size(292, 76);
			this.frameKindsPanel.TabIndex = 0;
			// 
			// frameBlockNamesPanel
			// 
			this.frameBlockNamesPanel.Controls.Add(this.frameBlockNamesTextBox);
			this.frameBlockNamesPanel.Controls.Add(this.toggleBatchListButton);
			this.frameBlockNamesPanel.Controls.Add(this.frameBlockNamesLabel);
			this.frameBlockNamesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.frameBlockNamesPanel.Location = new System.Drawing.Point(161, 1);
			this.frameBlockNamesPanel.Name = StringTable.Get(13058);
			this.frameBlockNamesPanel.Size = new System.Drawing.Size(128, 72);
			this.frameBlockNamesPanel.TabIndex = 1;
			// 
			// frameBlockNamesLabel
			// 
			this.frameBlockNamesLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.frameBlockNamesLabel.Location = new System.Drawing.Point(0, 0);
			this.frameBlockNamesLabel.Name = StringTable.Get(13072);
			this.frameBlockNamesLabel.Size = new System.Drawing.Size(22, 72);
			this.frameBlockNamesLabel.TabIndex = 0;
			this.frameBlockNamesLabel.Text = StringTable.Get(13088);
			this.frameBlockNamesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frameKindChecksPanel
			// 
			this.frameKindChecksPanel.Controls.Add(this.lineFramesRowPanel);
			this.frameKindChecksPanel.Controls.Add(this.polylineRegionRowPanel);
			this.frameKindChecksPanel.Controls.Add(this.blockFramesRowPanel);
			this.frameKindChecksPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.frameKindChecksPanel.Location = new System.Drawing.Point(1, 1);
			this.frameKindChecksPanel.Name = StringTable.Get(13102);
			this.frameKindChecksPanel.Size = new System.Drawing.Size(160, 72);
			this.frameKindChecksPanel.TabIndex = 0;
			// 
			// lineFramesRowPanel
			// 
			this.lineFramesRowPanel.Controls.Add(this.pageMarginButton);
			this.lineFramesRowPanel.Controls.Add(this.lineFramesCheckBox);
			this.lineFramesRowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lineFramesRowPanel.Location = new System.Drawing.Point(0, 48);
			this.lineFramesRowPanel.Name = StringTable.Get(13116);
			this.lineFramesRowPanel.Size = new System.Drawing.Size(160, 24);
			this.lineFramesRowPanel.TabIndex = 4;
			// 
			// polylineRegionRowPanel
			// 
			this.polylineRegionRowPanel.Controls.Add(this.regionFramesCheckBox);
			this.polylineRegionRowPanel.Controls.Add(this.polylineFramesCheckBox);
			this.polylineRegionRowPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.polylineRegionRowPanel.Location = new System.Drawing.Point(0, 24);
			this.polylineRegionRowPanel.Name = StringTable.Get(13134);
			this.polylineRegionRowPanel.Size = new System.Drawing.Size(160, 24);
			this.polylineRegionRowPanel.TabIndex = 5;
			// 
			// blockFramesRowPanel
			// 
			this.blockFramesRowPanel.Controls.Add(this.nestedReferencesCheckBox);
			this.blockFramesRowPanel.Controls.Add(this.blockFramesCheckBox);
			this.blockFramesRowPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.blockFramesRowPanel.Location = new System.Drawing.Point(0, 0);
			this.blockFramesRowPanel.Name = StringTable.Get(13152);
			this.blockFramesRowPanel.Size = new System.Drawing.Size(160, 24);
			this.blockFramesRowPanel.TabIndex = 6;
			// 
			// frameOrderPanel
			// 
			this.frameOrderPanel.Controls.Add(this.columnOrderRadioButton);
			this.frameOrderPanel.Controls.Add(this.rowOrderRadioButton);
			this.frameOrderPanel.Location = new System.Drawing.Point(70, 60);
			this.frameOrderPanel.Name = StringTable.Get(13170);
			this.frameOrderPanel.Size = new System.Drawing.Size(200, 60);
			this.frameOrderPanel.TabIndex = 6;
			this.frameOrderPanel.Visible = false;
			// 
			// columnOrderRadioButton
			// 
			this.columnOrderRadioButton.AutoSize = true;
			this.columnOrderRadioButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.columnOrderRadioButton.Location = new System.Drawing.Point(0, 30);
			this.columnOrderRadioButton.Name = StringTable.Get(13188);
			this.columnOrderRadioButton.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.columnOrderRadioButton.Size = new System.Drawing.Size(200, 30);
			this.columnOrderRadioButton.TabIndex = 1;
			this.columnOrderRadioButton.Text = StringTable.Get(13216);
			this.columnOrderRadioButton.UseVisualStyleBackColor = true;
			this.columnOrderRadioButton.CheckedChanged += new System.EventHandler(this.OnColumnOrderChecked);
			// 
			// rowOrderRadioButton
			// 
			this.rowOrderRadioButton.Checked = true;
			this.rowOrderRadioButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.rowOrderRadioButton.Location = new System.Drawing.Point(0, 0);
			this.rowOrderRadioButton.Name = StringTable.Get(13252);
			this.rowOrderRadioButton.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.rowOrderRadioButton.Size = new System.Drawing.Size(200, 30);
			this.rowOrderRadioButton.TabIndex = 0;
			this.rowOrderRadioButton.TabStop = true;
			this.rowOrderRadioButton.Text = StringTable.Get(13280);
			this.rowOrderRadioButton.UseVisualStyleBackColor = true;
			this.rowOrderRadioButton.CheckedChanged += new System.EventHandler(this.OnRowOrderChecked);
			// 
			// tkSetPanel
			// 
			this.tkSetPanel.Controls.Add(this.tkSetButtonsPanel);
			this.tkSetPanel.Controls.Add(this.tkSetNamePanel);
			this.tkSetPanel.Location = new System.Drawing.Point(70, 125);
			this.tkSetPanel.Name = StringTable.Get(13316);
			this.tkSetPanel.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.tkSetPanel.Size = new System.Drawing.Size(198, 60);
			this.tkSetPanel.TabIndex = 5;
			this.tkSetPanel.Visible = false;
			// 
			// tkSetButtonsPanel
			// 
			this.tkSetButtonsPanel.Controls.Add(this.newTkSetButton);
			this.tkSetButtonsPanel.Controls.Add(this.deleteTkSetButton);
			this.tkSetButtonsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tkSetButtonsPanel.Location = new System.Drawing.Point(2, 30);
			this.tkSetButtonsPanel.Name = StringTable.Get(13334);
			this.tkSetButtonsPanel.Size = new System.Drawing.Size(194, 30);
			this.tkSetButtonsPanel.TabIndex = 1;
			// 
			// newTkSetButton
			// 
			this.newTkSetButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.newTkSetButton.Location = new System.Drawing.Point(80, 0);
			this.newTkSetButton.Name = StringTable.Get(13356);
			this.newTkSetButton.Size = new System.Drawing.Size(114, 30);
			this.newTkSetButton.TabIndex = 1;
			this.newTkSetButton.Text = StringTable.Get(13374);
			this.newTkSetButton.UseVisualStyleBackColor = true;
			this.newTkSetButton.Click += new System.EventHandler(this.OnNewTkSetClick);
			// 
			// deleteTkSetButton
			// 
			this.deleteTkSetButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.deleteTkSetButton.Location = new System.Drawing.Point(0, 0);
			this.deleteTkSetButton.Name = StringTable.Get(13390);
			this.deleteTkSetButton.Size = new System.Drawing.Size(80, 30);
			this.deleteTkSetButton.TabIndex = 0;
			this.deleteTkSetButton.Text = StringTable.Get(13408);
			this.deleteTkSetButton.UseVisualStyleBackColor = true;
			this.deleteTkSetButton.Click += new System.EventHandler(this.OnDeleteTkSetClick);
			// 
			// tkSetNamePanel
			// 
			this.tkSetNamePanel.Controls.Add(this.tkSetComboBox);
			this.tkSetNamePanel.Controls.Add(this.tkSetLabel);
			this.tkSetNamePanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.tkSetNamePanel.Location = new System.Drawing.Point(2, 0);
			this.tkSetNamePanel.Name = StringTable.Get(13420);
			this.tkSetNamePanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.tkSetNamePanel.Size = new System.Drawing.Size(194, 30);
			this.tkSetNamePanel.TabIndex = 0;
			// 
			// tkSetLabel
			// 
			this.tkSetLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.tkSetLabel.Location = new System.Drawing.Point(0, 5);
			this.tkSetLabel.Name = StringTable.Get(13442);
			this.tkSetLabel.Size = new System.Drawing.Size(80, 20);
			this.tkSetLabel.TabIndex = 0;
			this.tkSetLabel.Text = StringTable.Get(13458);
			this.tkSetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// openFileDialog
			// 
			this.openFileDialog.RestoreDirectory = true;
			// 
			// folderDialog
			// 
			this.folderDialog.Description = StringTable.Get(13474);
			// 
			// newTkSetTimer
			// 
			this.newTkSetTimer.Tick += new System.EventHandler(this.OnNewTkSetTimerTick);
			// 
			// batchListGroup
			// 
			this.batchListGroup.Controls.Add(this.listPanel);
			this.batchListGroup.Controls.Add(this.listFilterPanel);
			this.batchListGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.batchListGroup.Location = new System.Drawing.Point(410, 0);
			this.batchListGroup.Name = StringTable.Get(13508);
			this.batchListGroup.Padding = new System.Windows.Forms.Padding(4, 0, 4, 4);
			this.batchListGroup.Size = new System.Drawing.Size(470, 338);
			this.batchListGroup.TabIndex = 2;
			this.batchListGroup.TabStop = false;
			// 
			// listPanel
			// 
			this.listPanel.Controls.Add(this.frameOrderPanel);
			this.listPanel.Controls.Add(this.tkSetPanel);
			this.listPanel.Controls.Add(this.fileListView);
			this.listPanel.Controls.Add(this.listButtonsPanel);
			this.listPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listPanel.Location = new System.Drawing.Point(4, 60);
			this.listPanel.Name = StringTable.Get(13530);
			this.listPanel.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.listPanel.Size = new System.Drawing.Size(462, 274);
			this.listPanel.TabIndex = 1;
			// 
			// fileListView
			// 
			this.fileListView.AllowDrop = true;
			this.fileListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumnHeader});
			this.fileListView.ContextMenuStrip = this.itemContextMenu;
			this.fileListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fileListView.FullRowSelect = true;
			this.fileListView.GridLines = true;
			this.fileListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.fileListView.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2});
			this.fileListView.Location = new System.Drawing.Point(1, 0);
			this.fileListView.Name = StringTable.Get(316);
			this.fileListView.ShowGroups = false;
			this.fileListView.Size = new System.Drawing.Size(391, 274);
			this.fileListView.TabIndex = 0;
			this.fileListView.UseCompatibleStateImageBehavior = false;
			this.fileListView.View = System.Windows.Forms.View.Details;
			this.fileListView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.StartItemDrag);
			this.fileListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.ApplyItemColors);
			this.fileListView.DragDrop += new System.Windows.Forms.DragEventHandler(this.HandleDragDrop);
			this.fileListView.DragEnter += new System.Windows.Forms.DragEventHandler(this.HandleDragEnter);
			this.fileListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleDeleteKey);
			this.fileListView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleItemMouseDown);
			// 
			// nameColumnHeader
			// 
			this.nameColumnHeader.Text = StringTable.Get(354);
			this.nameColumnHeader.Width = 484;
			// 
			// itemContextMenu
			// 
			this.itemContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeMenuItem,
            this.menuSeparator,
            this.moveToTopMenuItem,
            this.moveToBottomMenuItem,
            this.moveUpMenuItem,
            this.moveDownMenuItem});
			this.itemContextMenu.Name = StringTable.Get(4514);
			this.itemContextMenu.Size = new System.Drawing.Size(125, 120);
			this.itemContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.UpdateContextMenu);
			// 
			// removeMenuItem
			// 
			this.removeMenuItem.Name = StringTable.Get(13540);
			this.removeMenuItem.Size = new System.Drawing.Size(124, 22);
			this.removeMenuItem.Text = StringTable.Get(13586);
			this.removeMenuItem.Click += new System.EventHandler(this.DeleteMenuClick);
			// 
			// menuSeparator
			// 
			this.menuSeparator.Name = StringTable.Get(4788);
			this.menuSeparator.Size = new System.Drawing.Size(121, 6);
			// 
			// moveToTopMenuItem
			// 
			this.moveToTopMenuItem.Name = StringTable.Get(13598);
			this.moveToTopMenuItem.Size = new System.Drawing.Size(124, 22);
			this.moveToTopMenuItem.Text = StringTable.Get(13644);
			this.moveToTopMenuItem.Click += new System.EventHandler(this.MoveToTopMenuClick);
			// 
			// moveToBottomMenuItem
			// 
			this.moveToBottomMenuItem.Name = StringTable.Get(13656);
			this.moveToBottomMenuItem.Size = new System.Drawing.Size(124, 22);
			this.moveToBottomMenuItem.Text = StringTable.Get(13702);
			this.moveToBottomMenuItem.Click += new System.EventHandler(this.MoveToBottomMenuClick);
			// 
			// moveUpMenuItem
			// 
			this.moveUpMenuItem.Name = StringTable.Get(13714);
			this.moveUpMenuItem.Size = new System.Drawing.Size(124, 22);
			this.moveUpMenuItem.Text = StringTable.Get(13760);
			this.moveUpMenuItem.Click += new System.EventHandler(this.MoveUpMenuClick);
			// 
			// moveDownMenuItem
			// 
			this.moveDownMenuItem.Name = StringTable.Get(13772);
			this.moveDownMenuItem.Size = new System.Drawing.Size(124, 22);
			this.moveDownMenuItem.Text = StringTable.Get(13818);
			this.moveDownMenuItem.Click += new System.EventHandler(this.MoveDownMenuClick);
			// 
			// listButtonsPanel
			// 
			this.listButtonsPanel.Controls.Add(this.sortListButton);
			this.listButtonsPanel.Controls.Add(this.spacerAboveSortButton);
			this.listButtonsPanel.Controls.Add(this.moveDownButton);
			this.listButtonsPanel.Controls.Add(this.moveUpButton);
			this.listButtonsPanel.Controls.Add(this.moveToBottomButton);
			this.listButtonsPanel.Controls.Add(this.moveToTopButton);
			this.listButtonsPanel.Controls.Add(this.spacerAboveMoveButton);
			this.listButtonsPanel.Controls.Add(this.removeFilesButton);
			this.listButtonsPanel.Controls.Add(this.addFilesButton);
			this.listButtonsPanel.Controls.Add(this.spacerAboveAddButton);
			this.listButtonsPanel.Controls.Add(this.reverseListButton);
			this.listButtonsPanel.Controls.Add(this.clearListButton);
			this.listButtonsPanel.Controls.Add(this.saveListButton);
			this.listButtonsPanel.Controls.Add(this.openListButton);
			this.listButtonsPanel.Controls.Add(this.topSpacerButton);
			this.listButtonsPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.listButtonsPanel.Location = new System.Drawing.Point(392, 0);
			this.listButtonsPanel.Name = StringTable.Get(13830);
			this.listButtonsPanel.Size = new System.Drawing.Size(70, 274);
			this.listButtonsPanel.TabIndex = 1;
			// 
			// spacerAboveSortButton
			// 
			this.spacerAboveSortButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.spacerAboveSortButton.Enabled = false;
			this.spacerAboveSortButton.Location = new System.Drawing.Point(0, 243);
			this.spacerAboveSortButton.Name = StringTable.Get(13844);
			this.spacerAboveSortButton.Size = new System.Drawing.Size(70, 8);
			this.spacerAboveSortButton.TabIndex = 13;
			this.spacerAboveSortButton.UseVisualStyleBackColor = true;
			// 
			// moveDownButton
			// 
			this.moveDownButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.moveDownButton.Enabled = false;
			this.moveDownButton.Location = new System.Drawing.Point(0, 221);
			this.moveDownButton.Name = StringTable.Get(13864);
			this.moveDownButton.Size = new System.Drawing.Size(70, 22);
			this.moveDownButton.TabIndex = 9;
			this.moveDownButton.Text = StringTable.Get(13818);
			this.moveDownButton.UseVisualStyleBackColor = true;
			this.moveDownButton.Click += new System.EventHandler(this.MoveSelectedDown);
			// 
			// moveUpButton
			// 
			this.moveUpButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.moveUpButton.Enabled = false;
			this.moveUpButton.Location = new System.Drawing.Point(0, 199);
			this.moveUpButton.Name = StringTable.Get(13888);
			this.moveUpButton.Size = new System.Drawing.Size(70, 22);
			this.moveUpButton.TabIndex = 8;
			this.moveUpButton.Text = StringTable.Get(13760);
			this.moveUpButton.UseVisualStyleBackColor = true;
			this.moveUpButton.Click += new System.EventHandler(this.MoveSelectedUp);
			// 
			// moveToBottomButton
			// 
			this.moveToBottomButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.moveToBottomButton.Enabled = false;
			this.moveToBottomButton.Location = new System.Drawing.Point(0, 177);
			this.moveToBottomButton.Name = StringTable.Get(13910);
			this.moveToBottomButton.Size = new System.Drawing.Size(70, 22);
			this.moveToBottomButton.TabIndex = 7;
			this.moveToBottomButton.Text = StringTable.Get(13702);
			this.moveToBottomButton.UseVisualStyleBackColor = true;
			this.moveToBottomButton.Click += new System.EventHandler(this.MoveSelectedToBottom);
			// 
			// moveToTopButton
			// 
			this.moveToTopButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.moveToTopButton.Enabled = false;
			this.moveToTopButton.Location = new System.Drawing.Point(0, 155);
			this.moveToTopButton.Name = StringTable.Get(13932);
			this.moveToTopButton.Size = new System.Drawing.Size(70, 22);
			this.moveToTopButton.TabIndex = 6;
			this.moveToTopButton.Text = StringTable.Get(13644);
			this.moveToTopButton.UseVisualStyleBackColor = true;
			this.moveToTopButton.Click += new System.EventHandler(this.MoveSelectedToTop);
			// 
			// spacerAboveMoveButton
			// 
			this.spacerAboveMoveButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.spacerAboveMoveButton.Enabled = false;
			this.spacerAboveMoveButton.Location = new System.Drawing.Point(0, 147);
			this.spacerAboveMoveButton.Name = StringTable.Get(13954);
			this.spacerAboveMoveButton.Size = new System.Drawing.Size(70, 8);
			this.spacerAboveMoveButton.TabIndex = 12;
			this.spacerAboveMoveButton.UseVisualStyleBackColor = true;
			// 
			// removeFilesButton
			// 
			this.removeFilesButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.removeFilesButton.Enabled = false;
			this.removeFilesButton.Location = new System.Drawing.Point(0, 125);
			this.removeFilesButton.Name = StringTable.Get(13974);
			this.removeFilesButton.Size = new System.Drawing.Size(70, 22);
			this.removeFilesButton.TabIndex = 5;
			this.removeFilesButton.Text = StringTable.Get(13586);
			this.removeFilesButton.UseVisualStyleBackColor = true;
			this.removeFilesButton.Click += new System.EventHandler(this.RemoveSelected);
			// 
			// addFilesButton
			// 
			this.addFilesButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.addFilesButton.Location = new System.Drawing.Point(0, 103);
			this.addFilesButton.Name = StringTable.Get(13996);
			this.addFilesButton.Size = new System.Drawing.Size(70, 22);
			this.addFilesButton.TabIndex = 4;
			this.addFilesButton.Text = StringTable.Get(14018);
			this.addFilesButton.UseVisualStyleBackColor = true;
			this.addFilesButton.Click += new System.EventHandler(this.AddFiles);
			// 
			// spacerAboveAddButton
			// 
			this.spacerAboveAddButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.spacerAboveAddButton.Enabled = false;
			this.spacerAboveAddButton.Location = new System.Drawing.Point(0, 95);
			this.spacerAboveAddButton.Name = StringTable.Get(14030);
			this.spacerAboveAddButton.Size = new System.Drawing.Size(70, 8);
			this.spacerAboveAddButton.TabIndex = 11;
			this.spacerAboveAddButton.UseVisualStyleBackColor = true;
			// 
			// reverseListButton
			// 
			this.reverseListButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.reverseListButton.Enabled = false;
			this.reverseListButton.Location = new System.Drawing.Point(0, 73);
			this.reverseListButton.Name = StringTable.Get(14050);
			this.reverseListButton.Size = new System.Drawing.Size(70, 22);
			this.reverseListButton.TabIndex = 3;
			this.reverseListButton.Text = StringTable.Get(14072);
			this.reverseListButton.UseVisualStyleBackColor = true;
			this.reverseListButton.Click += new System.EventHandler(this.ReverseItems);
			// 
			// clearListButton
			// 
			this.clearListButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.clearListButton.Enabled = false;
			this.clearListButton.Location = new System.Drawing.Point(0, 51);
			this.clearListButton.Name = StringTable.Get(14084);
			this.clearListButton.Size = new System.Drawing.Size(70, 22);
			this.clearListButton.TabIndex = 2;
			this.clearListButton.Text = StringTable.Get(14106);
			this.clearListButton.UseVisualStyleBackColor = true;
			this.clearListButton.Click += new System.EventHandler(this.ClearItems);
			// 
			// saveListButton
			// 
			this.saveListButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.saveListButton.Enabled = false;
			this.saveListButton.Location = new System.Drawing.Point(0, 29);
			this.saveListButton.Name = StringTable.Get(14118);
			this.saveListButton.Size = new System.Drawing.Size(70, 22);
			this.saveListButton.TabIndex = 1;
			this.saveListButton.Text = StringTable.Get(14140);
			this.saveListButton.UseVisualStyleBackColor = true;
			this.saveListButton.Click += new System.EventHandler(this.SaveListAs);
			// 
			// openListButton
			// 
			this.openListButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.openListButton.Location = new System.Drawing.Point(0, 7);
			this.openListButton.Name = StringTable.Get(14152);
			this.openListButton.Size = new System.Drawing.Size(70, 22);
			this.openListButton.TabIndex = 0;
			this.openListButton.Text = StringTable.Get(14174);
			this.openListButton.UseVisualStyleBackColor = true;
			this.openListButton.Click += new System.EventHandler(this.OpenListFile);
			// 
			// topSpacerButton
			// 
			this.topSpacerButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.topSpacerButton.Enabled = false;
			this.topSpacerButton.Location = new System.Drawing.Point(0, 0);
			this.topSpacerButton.Name = StringTable.Get(14186);
			this.topSpacerButton.Size = new System.Drawing.Size(70, 7);
			this.topSpacerButton.TabIndex = 10;
			this.topSpacerButton.UseVisualStyleBackColor = true;
			// 
			// listFilterPanel
			// 
			this.listFilterPanel.Controls.Add(this.containsRowPanel);
			this.listFilterPanel.Controls.Add(this.excludeRowPanel);
			this.listFilterPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.listFilterPanel.Location = new System.Drawing.Point(4, 14);
			this.listFilterPanel.Name = StringTable.Get(14206);
			this.listFilterPanel.Size = new System.Drawing.Size(462, 46);
			this.listFilterPanel.TabIndex = 0;
			// 
			// containsRowPanel
			// 
			this.containsRowPanel.Controls.Add(this.containsTextBox);
			this.containsRowPanel.Controls.Add(this.digitFirstRadio);
			this.containsRowPanel.Controls.Add(this.letterFirstRadio);
			this.containsRowPanel.Controls.Add(this.otherFirstRadio);
			this.containsRowPanel.Controls.Add(this.containsFilterRadio);
			this.containsRowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.containsRowPanel.Location = new System.Drawing.Point(0, 23);
			this.containsRowPanel.Name = StringTable.Get(14216);
			this.containsRowPanel.Padding = new System.Windows.Forms.Padding(4, 1, 1, 1);
			this.containsRowPanel.Size = new System.Drawing.Size(462, 23);
			this.containsRowPanel.TabIndex = 1;
			// 
			// excludeRowPanel
			// 
			this.excludeRowPanel.Controls.Add(this.fileSortCheckBox);
			this.excludeRowPanel.Controls.Add(this.plotOpenDrawingsCheckBox);
			this.excludeRowPanel.Controls.Add(this.excludePanel);
			this.excludeRowPanel.Controls.Add(this.excludeLabel);
			this.excludeRowPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.excludeRowPanel.Location = new System.Drawing.Point(0, 0);
			this.excludeRowPanel.Name = StringTable.Get(14230);
			this.excludeRowPanel.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
			this.excludeRowPanel.Size = new System.Drawing.Size(462, 23);
			this.excludeRowPanel.TabIndex = 0;
			// 
			// excludePanel
			// 
			this.excludePanel.Controls.Add(this.excludeTextBox);
			this.excludePanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.excludePanel.Location = new System.Drawing.Point(88, 0);
			this.excludePanel.Name = StringTable.Get(14244);
			this.excludePanel.Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.excludePanel.Size = new System.Drawing.Size(139, 23);
			this.excludePanel.TabIndex = 4;
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.RestoreDirectory = true;
			// 
			// batchTimer
			// 
			this.batchTimer.Tick += new System.EventHandler(this.OnBatchTick);
			// 
			// fileSortTimer
			// 
			this.fileSortTimer.Tick += new System.EventHandler(this.OnFileSortTick);
			// 
			// Print
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(880, 338);
			this.Controls.Add(this.batchListGroup);
			this.Controls.Add(this.settingsGroup);
			this.Controls.Add(this.leftGroup);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = StringTable.Get(14262);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = StringTable.Get(14276);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SaveSettings);
			this.Shown += new System.EventHandler(this.CenterOnParent);
			this.leftGroup.ResumeLayout(false);
			this.collatePanel.ResumeLayout(false);
			this.copiesPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.copiesUpDown)).EndInit();
			this.unitScalePanel.ResumeLayout(false);
			this.unitScalePanel.PerformLayout();
			this.pickAreaPanel.ResumeLayout(false);
			this.pickFramesPanel.ResumeLayout(false);
			this.windowPanel.ResumeLayout(false);
			this.wholeDrawingPanel.ResumeLayout(false);
			this.currentLayoutPanel.ResumeLayout(false);
			this.settingsGroup.ResumeLayout(false);
			this.outputOptionsPanel.ResumeLayout(false);
			this.fitToPaperPanel.ResumeLayout(false);
			this.outputModePanel.ResumeLayout(false);
			this.outputModeRowPanel.ResumeLayout(false);
			this.deviceOptionsPanel.ResumeLayout(false);
			this.imageOutputFolderRowPanel.ResumeLayout(false);
			this.imageOutputFolderPanel.ResumeLayout(false);
			this.imageOutputFolderPanel.PerformLayout();
			this.deviceOptionsRowPanel.ResumeLayout(false);
			this.plotSetupPanel.ResumeLayout(false);
			this.plotSetupRowsPanel.ResumeLayout(false);
			this.styleSheetPanel.ResumeLayout(false);
			this.paperSizePanel.ResumeLayout(false);
			this.devicePanel.ResumeLayout(false);
			this.frameKindsPanel.ResumeLayout(false);
			this.frameBlockNamesPanel.ResumeLayout(false);
			this.frameBlockNamesPanel.PerformLayout();
			this.frameKindChecksPanel.ResumeLayout(false);
			this.lineFramesRowPanel.ResumeLayout(false);
			this.polylineRegionRowPanel.ResumeLayout(false);
			this.blockFramesRowPanel.ResumeLayout(false);
			this.frameOrderPanel.ResumeLayout(false);
			this.frameOrderPanel.PerformLayout();
			this.tkSetPanel.ResumeLayout(false);
			this.tkSetButtonsPanel.ResumeLayout(false);
			this.tkSetNamePanel.ResumeLayout(false);
			this.batchListGroup.ResumeLayout(false);
			this.listPanel.ResumeLayout(false);
			this.itemContextMenu.ResumeLayout(false);
			this.listButtonsPanel.ResumeLayout(false);
			this.listFilterPanel.ResumeLayout(false);
			this.containsRowPanel.ResumeLayout(false);
			this.containsRowPanel.PerformLayout();
			this.excludeRowPanel.ResumeLayout(false);
			this.excludePanel.ResumeLayout(false);
			this.excludePanel.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
