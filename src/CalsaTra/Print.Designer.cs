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
			this.styleTablePanel = new System.Windows.Forms.Panel();
			this.autoFitCheckBox = new System.Windows.Forms.CheckBox();
			this.styleSheetPanel = new System.Windows.Forms.Panel();
			this.copiesLabel = new System.Windows.Forms.Label();
			this.copiesUpDown = new System.Windows.Forms.NumericUpDown();
			this.paperPanel = new System.Windows.Forms.Panel();
			this.paperLabel = new System.Windows.Forms.Label();
			this.scaleTextBox = new System.Windows.Forms.MaskedTextBox();
			this.paddingPanel = new System.Windows.Forms.Panel();
			this.moveUpButton = new System.Windows.Forms.Button();
			this.spacerPanel = new System.Windows.Forms.Panel();
			this.moveDownButton = new System.Windows.Forms.Button();
			this.settingPanel = new System.Windows.Forms.Panel();
			this.helpButton = new System.Windows.Forms.Button();
			this.rowPanel = new System.Windows.Forms.Panel();
			this.addButton = new System.Windows.Forms.Button();
			this.columnPanel = new System.Windows.Forms.Panel();
			this.removeButton = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.overwriteCheckBox = new System.Windows.Forms.CheckBox();
			this.showLogCheckBox = new System.Windows.Forms.CheckBox();
			this.centerPlotCheckBox = new System.Windows.Forms.CheckBox();
			this.fileNameTextBox = new System.Windows.Forms.TextBox();
			this.refreshButton = new System.Windows.Forms.Button();
			this.plotStampCheckBox = new System.Windows.Forms.CheckBox();
			this.openAfterPlotCheckBox = new System.Windows.Forms.CheckBox();
			this.browseFileButton = new System.Windows.Forms.Button();
			this.comboBox6 = new System.Windows.Forms.ComboBox();
			this.commentTextBox = new System.Windows.Forms.TextBox();
			this.toggleLayoutButton = new System.Windows.Forms.Button();
			this.commentCheckBox = new System.Windows.Forms.CheckBox();
			this.lineweightCheckBox = new System.Windows.Forms.CheckBox();
			this.plotLineweightsCheckBox = new System.Windows.Forms.CheckBox();
			this.commentDetailCheckBox = new System.Windows.Forms.CheckBox();
			this.containsTextBox = new System.Windows.Forms.TextBox();
			this.digitsOnlyRadio = new System.Windows.Forms.RadioButton();
			this.lettersOnlyRadio = new System.Windows.Forms.RadioButton();
			this.rotation270RadioButton = new System.Windows.Forms.RadioButton();
			this.containsFilterRadio = new System.Windows.Forms.RadioButton();
			this.excludeTextBox = new System.Windows.Forms.TextBox();
			this.listLabel = new System.Windows.Forms.Label();
			this.plotHiddenCheckBox = new System.Windows.Forms.CheckBox();
			this.rememberLayoutCheckBox = new System.Windows.Forms.CheckBox();
			this.shadePlotComboBox = new System.Windows.Forms.ComboBox();
			this.scaleModeComboBox = new System.Windows.Forms.ComboBox();
			this.browseDeviceButton = new System.Windows.Forms.Button();
			this.plotTransparencyCheckBox = new System.Windows.Forms.CheckBox();
			this.removeSheetButton = new System.Windows.Forms.Button();
			this.plotStyleComboBox = new System.Windows.Forms.ComboBox();
			this.paperSizeComboBox = new System.Windows.Forms.ComboBox();
			this.deviceComboBox = new System.Windows.Forms.ComboBox();
			this.rightGroup = new System.Windows.Forms.GroupBox();
			this.statusPanel = new System.Windows.Forms.Panel();
			this.bannerPanel = new System.Windows.Forms.Panel();
			this.iconPanel = new System.Windows.Forms.Panel();
			this.containerPanel = new System.Windows.Forms.Panel();
			this.scalePanel = new System.Windows.Forms.Panel();
			this.statusLabel = new System.Windows.Forms.Label();
			this.navigationPanel = new System.Windows.Forms.Panel();
			this.checkPanel = new System.Windows.Forms.Panel();
			this.stampPanel = new System.Windows.Forms.Panel();
			this.marginPanel = new System.Windows.Forms.Panel();
			this.toolbarPanel = new System.Windows.Forms.Panel();
			this.layoutPanel = new System.Windows.Forms.Panel();
			this.contextPanel = new System.Windows.Forms.Panel();
			this.sectionPanel = new System.Windows.Forms.Panel();
			this.fileNamePanel = new System.Windows.Forms.Panel();
			this.plotStyleLabel = new System.Windows.Forms.Label();
			this.gridPanel = new System.Windows.Forms.Panel();
			this.unitsPanel = new System.Windows.Forms.Panel();
			this.paperSizeLabel = new System.Windows.Forms.Label();
			this.devicePanel = new System.Windows.Forms.Panel();
			this.deviceLabel = new System.Windows.Forms.Label();
			this.gridLayoutPanel = new System.Windows.Forms.Panel();
			this.buttonPanel = new System.Windows.Forms.Panel();
			this.headerPanel = new System.Windows.Forms.Panel();
			this.commentLabel = new System.Windows.Forms.Label();
			this.footerPanel = new System.Windows.Forms.Panel();
			this.printerPanel = new System.Windows.Forms.Panel();
			this.viewPanel = new System.Windows.Forms.Panel();
			this.detailPanel = new System.Windows.Forms.Panel();
			this.primaryPanel = new System.Windows.Forms.Panel();
			this.portraitRadioButton = new System.Windows.Forms.RadioButton();
			this.landscapeRadioButton = new System.Windows.Forms.RadioButton();
			this.secondaryPanel = new System.Windows.Forms.Panel();
			this.previewPanel = new System.Windows.Forms.Panel();
			this.selectAllButton = new System.Windows.Forms.Button();
			this.clearAllButton = new System.Windows.Forms.Button();
			this.profilePanel = new System.Windows.Forms.Panel();
			this.scaleLabel = new System.Windows.Forms.Label();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.folderDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.fileDialogTimer = new System.Windows.Forms.Timer(this.components);
			this.orientationGroup = new System.Windows.Forms.GroupBox();
			this.bottomPanel = new System.Windows.Forms.Panel();
			this.fileListView = new System.Windows.Forms.ListView();
			this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.itemContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.removeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.moveUpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.moveDownMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.renameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.propertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sectionListPanel = new System.Windows.Forms.Panel();
			this.addSheetButton = new System.Windows.Forms.Button();
			this.importButton = new System.Windows.Forms.Button();
			this.lowerButton = new System.Windows.Forms.Button();
			this.printButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.upButton = new System.Windows.Forms.Button();
			this.resetButton = new System.Windows.Forms.Button();
			this.settingsButton = new System.Windows.Forms.Button();
			this.downButton = new System.Windows.Forms.Button();
			this.exportButton = new System.Windows.Forms.Button();
			this.applyButton = new System.Windows.Forms.Button();
			this.closeButton = new System.Windows.Forms.Button();
			this.saveButton = new System.Windows.Forms.Button();
			this.topSpacerButton = new System.Windows.Forms.Button();
			this.rotationPanel = new System.Windows.Forms.Panel();
			this.actionPanel = new System.Windows.Forms.Panel();
			this.titlePanel = new System.Windows.Forms.Panel();
			this.scrollPanel = new System.Windows.Forms.Panel();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.processTimer = new System.Windows.Forms.Timer(this.components);
			this.documentTimer = new System.Windows.Forms.Timer(this.components);
			this.leftGroup.SuspendLayout();
			this.styleTablePanel.SuspendLayout();
			this.styleSheetPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.copiesUpDown)).BeginInit();
			this.paperPanel.SuspendLayout();
			this.paddingPanel.SuspendLayout();
			this.spacerPanel.SuspendLayout();
			this.settingPanel.SuspendLayout();
			this.rowPanel.SuspendLayout();
			this.columnPanel.SuspendLayout();
			this.rightGroup.SuspendLayout();
			this.statusPanel.SuspendLayout();
			this.bannerPanel.SuspendLayout();
			this.containerPanel.SuspendLayout();
			this.scalePanel.SuspendLayout();
			this.checkPanel.SuspendLayout();
			this.stampPanel.SuspendLayout();
			this.marginPanel.SuspendLayout();
			this.toolbarPanel.SuspendLayout();
			this.contextPanel.SuspendLayout();
			this.sectionPanel.SuspendLayout();
			this.fileNamePanel.SuspendLayout();
			this.gridPanel.SuspendLayout();
			this.devicePanel.SuspendLayout();
			this.buttonPanel.SuspendLayout();
			this.headerPanel.SuspendLayout();
			this.footerPanel.SuspendLayout();
			this.printerPanel.SuspendLayout();
			this.viewPanel.SuspendLayout();
			this.detailPanel.SuspendLayout();
			this.primaryPanel.SuspendLayout();
			this.secondaryPanel.SuspendLayout();
			this.previewPanel.SuspendLayout();
			this.profilePanel.SuspendLayout();
			this.orientationGroup.SuspendLayout();
			this.bottomPanel.SuspendLayout();
			this.itemContextMenu.SuspendLayout();
			this.sectionListPanel.SuspendLayout();
			this.rotationPanel.SuspendLayout();
			this.actionPanel.SuspendLayout();
			this.titlePanel.SuspendLayout();
			this.scrollPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// leftGroup
			// 
			this.leftGroup.Controls.Add(this.styleTablePanel);
			this.leftGroup.Controls.Add(this.styleSheetPanel);
			this.leftGroup.Controls.Add(this.paperPanel);
			this.leftGroup.Controls.Add(this.paddingPanel);
			this.leftGroup.Controls.Add(this.spacerPanel);
			this.leftGroup.Controls.Add(this.settingPanel);
			this.leftGroup.Controls.Add(this.rowPanel);
			this.leftGroup.Controls.Add(this.columnPanel);
			this.leftGroup.Dock = System.Windows.Forms.DockStyle.Left;
			this.leftGroup.Location = new System.Drawing.Point(0, 0);
			this.leftGroup.Name = StringTable.Get(9258);
			this.leftGroup.Padding = new System.Windows.Forms.Padding(4, 0, 4, 4);
			this.leftGroup.Size = new System.Drawing.Size(110, 338);
			this.leftGroup.TabIndex = 0;
			this.leftGroup.TabStop = false;
			// 
			// styleTablePanel
			// 
			this.styleTablePanel.Controls.Add(this.autoFitCheckBox);
			this.styleTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.styleTablePanel.Location = new System.Drawing.Point(4, 306);
			this.styleTablePanel.Name = StringTable.Get(9280);
			this.styleTablePanel.Size = new System.Drawing.Size(102, 28);
			this.styleTablePanel.TabIndex = 7;
			// 
			// autoFitCheckBox
			// 
			this.autoFitCheckBox.Checked = true;
			this.autoFitCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.autoFitCheckBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.autoFitCheckBox.Location = new System.Drawing.Point(27, 0);
			this.autoFitCheckBox.Name = StringTable.Get(9290);
			this.autoFitCheckBox.Size = new System.Drawing.Size(75, 28);
			this.autoFitCheckBox.TabIndex = 0;
			this.autoFitCheckBox.Text = StringTable.Get(9312);
			this.autoFitCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.toolTip.SetToolTip(this.autoFitCheckBox, StringTable.Get(9324));
			this.autoFitCheckBox.UseVisualStyleBackColor = true;
			this.autoFitCheckBox.CheckedChanged += new System.EventHandler(this.OnAutoFitChanged);
			// 
			// styleSheetPanel
			// 
			this.styleSheetPanel.Controls.Add(this.copiesLabel);
			this.styleSheetPanel.Controls.Add(this.copiesUpDown);
			this.styleSheetPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.styleSheetPanel.Location = new System.Drawing.Point(4, 275);
			this.styleSheetPanel.Name = StringTable.Get(9370);
			this.styleSheetPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.styleSheetPanel.Size = new System.Drawing.Size(102, 31);
			this.styleSheetPanel.TabIndex = 6;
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
			// paperPanel
			// 
			this.paperPanel.Controls.Add(this.paperLabel);
			this.paperPanel.Controls.Add(this.scaleTextBox);
			this.paperPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.paperPanel.Location = new System.Drawing.Point(4, 244);
			this.paperPanel.Name = StringTable.Get(9440);
			this.paperPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.paperPanel.Size = new System.Drawing.Size(102, 31);
			this.paperPanel.TabIndex = 5;
			// 
			// paperLabel
			// 
			this.paperLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paperLabel.Location = new System.Drawing.Point(0, 5);
			this.paperLabel.Name = StringTable.Get(374);
			this.paperLabel.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.paperLabel.Size = new System.Drawing.Size(62, 21);
			this.paperLabel.TabIndex = 1;
			this.paperLabel.Text = StringTable.Get(9450);
			this.paperLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// scaleTextBox
			// 
			this.scaleTextBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.scaleTextBox.Location = new System.Drawing.Point(62, 5);
			this.scaleTextBox.Mask = StringTable.Get(9462);
			this.scaleTextBox.Name = StringTable.Get(9476);
			this.scaleTextBox.PromptChar = '0';
			this.scaleTextBox.Size = new System.Drawing.Size(40, 21);
			this.scaleTextBox.TabIndex = 0;
			this.scaleTextBox.Text = StringTable.Get(9508);
			this.scaleTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.scaleTextBox.TextMaskFormat = System.Windows.Forms.MaskFormat.IncludePromptAndLiterals;
			this.toolTip.SetToolTip(this.scaleTextBox, StringTable.Get(9514));
			this.scaleTextBox.TextChanged += new System.EventHandler(this.OnScaleChanged);
			// 
			// paddingPanel
			// 
			this.paddingPanel.Controls.Add(this.moveUpButton);
			this.paddingPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.paddingPanel.Location = new System.Drawing.Point(4, 198);
			this.paddingPanel.Name = StringTable.Get(9596);
			this.paddingPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.paddingPanel.Size = new System.Drawing.Size(102, 46);
			this.paddingPanel.TabIndex = 4;
			// 
			// moveUpButton
			// 
			this.moveUpButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.moveUpButton.Font = new System.Drawing.Font(StringTable.Get(366), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.moveUpButton.ForeColor = System.Drawing.Color.Navy;
			this.moveUpButton.Location = new System.Drawing.Point(0, 5);
			this.moveUpButton.Name = StringTable.Get(9606);
			this.moveUpButton.Size = new System.Drawing.Size(102, 36);
			this.moveUpButton.TabIndex = 0;
			this.moveUpButton.Text = StringTable.Get(9620);
			this.toolTip.SetToolTip(this.moveUpButton, StringTable.Get(9636));
			this.moveUpButton.UseVisualStyleBackColor = true;
			this.moveUpButton.Click += new System.EventHandler(this.OnSelectAreaClick);
			// 
			// spacerPanel
			// 
			this.spacerPanel.Controls.Add(this.moveDownButton);
			this.spacerPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.spacerPanel.Location = new System.Drawing.Point(4, 152);
			this.spacerPanel.Name = StringTable.Get(9668);
			this.spacerPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.spacerPanel.Size = new System.Drawing.Size(102, 46);
			this.spacerPanel.TabIndex = 3;
			// 
			// moveDownButton
			// 
			this.moveDownButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.moveDownButton.Font = new System.Drawing.Font(StringTable.Get(366), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.moveDownButton.ForeColor = System.Drawing.Color.Navy;
			this.moveDownButton.Location = new System.Drawing.Point(0, 5);
			this.moveDownButton.Name = StringTable.Get(9678);
			this.moveDownButton.Size = new System.Drawing.Size(102, 36);
			this.moveDownButton.TabIndex = 0;
			this.moveDownButton.Text = StringTable.Get(9692);
			this.toolTip.SetToolTip(this.moveDownButton, StringTable.Get(9708));
			this.moveDownButton.UseVisualStyleBackColor = true;
			this.moveDownButton.Click += new System.EventHandler(this.OnCollectButtonClick);
			// 
			// settingPanel
			// 
			this.settingPanel.Controls.Add(this.helpButton);
			this.settingPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.settingPanel.Location = new System.Drawing.Point(4, 106);
			this.settingPanel.Name = StringTable.Get(9750);
			this.settingPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.settingPanel.Size = new System.Drawing.Size(102, 46);
			this.settingPanel.TabIndex = 2;
			// 
			// helpButton
			// 
			this.helpButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpButton.Font = new System.Drawing.Font(StringTable.Get(366), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.helpButton.ForeColor = System.Drawing.Color.Navy;
			this.helpButton.Location = new System.Drawing.Point(0, 5);
			this.helpButton.Name = StringTable.Get(9760);
			this.helpButton.Size = new System.Drawing.Size(102, 36);
			this.helpButton.TabIndex = 0;
			this.helpButton.Text = StringTable.Get(8062);
			this.toolTip.SetToolTip(this.helpButton, StringTable.Get(8174));
			this.helpButton.UseVisualStyleBackColor = true;
			this.helpButton.Click += new System.EventHandler(this.WindowButtonClick);
			// 
			// rowPanel
			// 
			this.rowPanel.Controls.Add(this.addButton);
			this.rowPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.rowPanel.Location = new System.Drawing.Point(4, 60);
			this.rowPanel.Name = StringTable.Get(9774);
			this.rowPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.rowPanel.Size = new System.Drawing.Size(102, 46);
			this.rowPanel.TabIndex = 1;
			// 
			// addButton
			// 
			this.addButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.addButton.Font = new System.Drawing.Font(StringTable.Get(366), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.addButton.ForeColor = System.Drawing.Color.Navy;
			this.addButton.Location = new System.Drawing.Point(0, 5);
			this.addButton.Name = StringTable.Get(9784);
			this.addButton.Size = new System.Drawing.Size(102, 36);
			this.addButton.TabIndex = 0;
			this.addButton.Text = StringTable.Get(7892);
			this.toolTip.SetToolTip(this.addButton, StringTable.Get(8126));
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new System.EventHandler(this.AllButtonClick);
			// 
			// columnPanel
			// 
			this.columnPanel.Controls.Add(this.removeButton);
			this.columnPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.columnPanel.Location = new System.Drawing.Point(4, 14);
			this.columnPanel.Name = StringTable.Get(9798);
			this.columnPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.columnPanel.Size = new System.Drawing.Size(102, 46);
			this.columnPanel.TabIndex = 0;
			// 
			// removeButton
			// 
			this.removeButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.removeButton.Font = new System.Drawing.Font(StringTable.Get(366), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.removeButton.ForeColor = System.Drawing.Color.Navy;
			this.removeButton.Location = new System.Drawing.Point(0, 5);
			this.removeButton.Name = StringTable.Get(9808);
			this.removeButton.Size = new System.Drawing.Size(102, 36);
			this.removeButton.TabIndex = 0;
			this.removeButton.Text = StringTable.Get(8046);
			this.toolTip.SetToolTip(this.removeButton, StringTable.Get(8078));
			this.removeButton.UseVisualStyleBackColor = true;
			this.removeButton.Click += new System.EventHandler(this.RunButtonClick);
			// 
			// overwriteCheckBox
			// 
			this.overwriteCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.overwriteCheckBox.Enabled = false;
			this.overwriteCheckBox.Font = new System.Drawing.Font(StringTable.Get(366), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.overwriteCheckBox.Location = new System.Drawing.Point(227, 0);
			this.overwriteCheckBox.Name = StringTable.Get(9822);
			this.overwriteCheckBox.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.overwriteCheckBox.Size = new System.Drawing.Size(131, 23);
			this.overwriteCheckBox.TabIndex = 2;
			this.overwriteCheckBox.Text = StringTable.Get(9846);
			this.toolTip.SetToolTip(this.overwriteCheckBox, StringTable.Get(9866));
			this.overwriteCheckBox.UseVisualStyleBackColor = true;
			this.overwriteCheckBox.CheckedChanged += new System.EventHandler(this.OnOverwriteChanged);
			// 
			// showLogCheckBox
			// 
			this.showLogCheckBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.showLogCheckBox.Font = new System.Drawing.Font(StringTable.Get(366), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.showLogCheckBox.Location = new System.Drawing.Point(358, 0);
			this.showLogCheckBox.Name = StringTable.Get(9950);
			this.showLogCheckBox.Size = new System.Drawing.Size(103, 23);
			this.showLogCheckBox.TabIndex = 3;
			this.showLogCheckBox.Text = StringTable.Get(9974);
			this.toolTip.SetToolTip(this.showLogCheckBox, StringTable.Get(9990));
			this.showLogCheckBox.UseVisualStyleBackColor = true;
			this.showLogCheckBox.CheckedChanged += new System.EventHandler(this.OnUseDefaultChanged);
			// 
			// centerPlotCheckBox
			// 
			this.centerPlotCheckBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.centerPlotCheckBox.Location = new System.Drawing.Point(160, 4);
			this.centerPlotCheckBox.Name = StringTable.Get(10038);
			this.centerPlotCheckBox.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.centerPlotCheckBox.Size = new System.Drawing.Size(102, 20);
			this.centerPlotCheckBox.TabIndex = 2;
			this.centerPlotCheckBox.Text = StringTable.Get(10060);
			this.toolTip.SetToolTip(this.centerPlotCheckBox, StringTable.Get(10076));
			this.centerPlotCheckBox.UseVisualStyleBackColor = true;
			this.centerPlotCheckBox.CheckedChanged += new System.EventHandler(this.OnShowPreviewChecked);
			// 
			// fileNameTextBox
			// 
			this.fileNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fileNameTextBox.Enabled = false;
			this.fileNameTextBox.Location = new System.Drawing.Point(0, 2);
			this.fileNameTextBox.Name = StringTable.Get(10156);
			this.fileNameTextBox.ReadOnly = true;
			this.fileNameTextBox.Size = new System.Drawing.Size(198, 21);
			this.fileNameTextBox.TabIndex = 0;
			this.toolTip.SetToolTip(this.fileNameTextBox, StringTable.Get(10176));
			this.fileNameTextBox.TextChanged += new System.EventHandler(this.OnOutputPathChanged);
			// 
			// refreshButton
			// 
			this.refreshButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.refreshButton.Location = new System.Drawing.Point(200, 2);
			this.refreshButton.Name = StringTable.Get(10210);
			this.refreshButton.Size = new System.Drawing.Size(86, 24);
			this.refreshButton.TabIndex = 1;
			this.refreshButton.Text = StringTable.Get(10228);
			this.toolTip.SetToolTip(this.refreshButton, StringTable.Get(10240));
			this.refreshButton.UseVisualStyleBackColor = true;
			this.refreshButton.Click += new System.EventHandler(this.BrowseOutputFolder);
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
			this.plotStampCheckBox.CheckedChanged += new System.EventHandler(this.OnEnableOptionsChanged);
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
			this.openAfterPlotCheckBox.CheckedChanged += new System.EventHandler(this.OnOptionThreeChanged);
			// 
			// browseFileButton
			// 
			this.browseFileButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.browseFileButton.Font = new System.Drawing.Font(StringTable.Get(366), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.browseFileButton.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
			this.browseFileButton.Location = new System.Drawing.Point(265, 1);
			this.browseFileButton.Name = StringTable.Get(10468);
			this.browseFileButton.Size = new System.Drawing.Size(24, 84);
			this.browseFileButton.TabIndex = 1;
			this.browseFileButton.Text = StringTable.Get(10486);
			this.toolTip.SetToolTip(this.browseFileButton, StringTable.Get(10500));
			this.browseFileButton.UseVisualStyleBackColor = true;
			this.browseFileButton.Click += new System.EventHandler(this.LoadPlotDevices);
			// 
			// comboBox6
			// 
			this.comboBox6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.comboBox6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox6.FormattingEnabled = true;
			this.comboBox6.Location = new System.Drawing.Point(80, 5);
			this.comboBox6.Name = StringTable.Get(10518);
			this.comboBox6.Size = new System.Drawing.Size(114, 20);
			this.comboBox6.TabIndex = 1;
			this.toolTip.SetToolTip(this.comboBox6, StringTable.Get(10540));
			this.comboBox6.SelectedIndexChanged += new System.EventHandler(this.OnProfileSelectionChanged);
			// 
			// commentTextBox
			// 
			this.commentTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.commentTextBox.Location = new System.Drawing.Point(22, 0);
			this.commentTextBox.Multiline = true;
			this.commentTextBox.Name = StringTable.Get(852);
			this.commentTextBox.Size = new System.Drawing.Size(82, 72);
			this.commentTextBox.TabIndex = 1;
			this.toolTip.SetToolTip(this.commentTextBox, StringTable.Get(10564));
			this.commentTextBox.WordWrap = false;
			this.commentTextBox.Leave += new System.EventHandler(this.OnTrimAndReverseLines);
			// 
			// toggleLayoutButton
			// 
			this.toggleLayoutButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.toggleLayoutButton.Location = new System.Drawing.Point(104, 0);
			this.toggleLayoutButton.Name = StringTable.Get(1052);
			this.toggleLayoutButton.Size = new System.Drawing.Size(24, 72);
			this.toggleLayoutButton.TabIndex = 2;
			this.toggleLayoutButton.Text = StringTable.Get(7832);
			this.toolTip.SetToolTip(this.toggleLayoutButton, StringTable.Get(10668));
			this.toggleLayoutButton.UseVisualStyleBackColor = true;
			this.toggleLayoutButton.Click += new System.EventHandler(this.OnToggleLayoutPanel);
			// 
			// commentCheckBox
			// 
			this.commentCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
			this.commentCheckBox.Location = new System.Drawing.Point(0, 0);
			this.commentCheckBox.Name = StringTable.Get(10700);
			this.commentCheckBox.Size = new System.Drawing.Size(86, 24);
			this.commentCheckBox.TabIndex = 1;
			this.commentCheckBox.Text = StringTable.Get(10722);
			this.toolTip.SetToolTip(this.commentCheckBox, StringTable.Get(10736));
			this.commentCheckBox.UseVisualStyleBackColor = true;
			this.commentCheckBox.CheckedChanged += new System.EventHandler(this.OnCommentToggled);
			// 
			// lineweightCheckBox
			// 
			this.lineweightCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
			this.lineweightCheckBox.Location = new System.Drawing.Point(0, 0);
			this.lineweightCheckBox.Name = StringTable.Get(10918);
			this.lineweightCheckBox.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
			this.lineweightCheckBox.Size = new System.Drawing.Size(86, 24);
			this.lineweightCheckBox.TabIndex = 0;
			this.lineweightCheckBox.Text = StringTable.Get(10940);
			this.toolTip.SetToolTip(this.lineweightCheckBox, StringTable.Get(10954));
			this.lineweightCheckBox.UseVisualStyleBackColor = true;
			this.lineweightCheckBox.CheckedChanged += new System.EventHandler(this.OnLineweightChanged);
			// 
			// plotLineweightsCheckBox
			// 
			this.plotLineweightsCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.plotLineweightsCheckBox.Location = new System.Drawing.Point(86, 0);
			this.plotLineweightsCheckBox.Name = StringTable.Get(11102);
			this.plotLineweightsCheckBox.Size = new System.Drawing.Size(74, 24);
			this.plotLineweightsCheckBox.TabIndex = 3;
			this.plotLineweightsCheckBox.Text = StringTable.Get(11124);
			this.toolTip.SetToolTip(this.plotLineweightsCheckBox, StringTable.Get(11136));
			this.plotLineweightsCheckBox.UseVisualStyleBackColor = true;
			this.plotLineweightsCheckBox.CheckedChanged += new System.EventHandler(this.OnPlotLineweightsChanged);
			// 
			// commentDetailCheckBox
			// 
			this.commentDetailCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.commentDetailCheckBox.Enabled = false;
			this.commentDetailCheckBox.ForeColor = System.Drawing.SystemColors.ControlText;
			this.commentDetailCheckBox.Location = new System.Drawing.Point(86, 0);
			this.commentDetailCheckBox.Name = StringTable.Get(11250);
			this.commentDetailCheckBox.Size = new System.Drawing.Size(74, 24);
			this.commentDetailCheckBox.TabIndex = 4;
			this.commentDetailCheckBox.Text = StringTable.Get(11272);
			this.toolTip.SetToolTip(this.commentDetailCheckBox, StringTable.Get(11282));
			this.commentDetailCheckBox.UseVisualStyleBackColor = true;
			this.commentDetailCheckBox.CheckedChanged += new System.EventHandler(this.OnCommentDetailChanged);
			// 
			// containsTextBox
			// 
			this.containsTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.containsTextBox.Location = new System.Drawing.Point(88, 1);
			this.containsTextBox.Name = StringTable.Get(11390);
			this.containsTextBox.Size = new System.Drawing.Size(139, 21);
			this.containsTextBox.TabIndex = 1;
			this.toolTip.SetToolTip(this.containsTextBox, StringTable.Get(11410));
			this.containsTextBox.TextChanged += new System.EventHandler(this.SaveSubtitleText);
			// 
			// digitsOnlyRadio
			// 
			this.digitsOnlyRadio.Dock = System.Windows.Forms.DockStyle.Right;
			this.digitsOnlyRadio.Location = new System.Drawing.Point(227, 1);
			this.digitsOnlyRadio.Name = StringTable.Get(11486);
			this.digitsOnlyRadio.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.digitsOnlyRadio.Size = new System.Drawing.Size(83, 21);
			this.digitsOnlyRadio.TabIndex = 2;
			this.digitsOnlyRadio.TabStop = true;
			this.digitsOnlyRadio.Text = StringTable.Get(11514);
			this.toolTip.SetToolTip(this.digitsOnlyRadio, StringTable.Get(11526));
			this.digitsOnlyRadio.UseVisualStyleBackColor = true;
			this.digitsOnlyRadio.CheckedChanged += new System.EventHandler(this.OnOptionTwoRadio);
			// 
			// lettersOnlyRadio
			// 
			this.lettersOnlyRadio.Dock = System.Windows.Forms.DockStyle.Right;
			this.lettersOnlyRadio.Location = new System.Drawing.Point(310, 1);
			this.lettersOnlyRadio.Name = StringTable.Get(11594);
			this.lettersOnlyRadio.Size = new System.Drawing.Size(77, 21);
			this.lettersOnlyRadio.TabIndex = 3;
			this.lettersOnlyRadio.TabStop = true;
			this.lettersOnlyRadio.Text = StringTable.Get(11622);
			this.toolTip.SetToolTip(this.lettersOnlyRadio, StringTable.Get(11634));
			this.lettersOnlyRadio.UseVisualStyleBackColor = true;
			this.lettersOnlyRadio.CheckedChanged += new System.EventHandler(this.OnOptionThreeRadio);
			// 
			// rotation270RadioButton
			// 
			this.rotation270RadioButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.rotation270RadioButton.Location = new System.Drawing.Point(387, 1);
			this.rotation270RadioButton.Name = StringTable.Get(11702);
			this.rotation270RadioButton.Size = new System.Drawing.Size(74, 21);
			this.rotation270RadioButton.TabIndex = 4;
			this.rotation270RadioButton.TabStop = true;
			this.rotation270RadioButton.Text = StringTable.Get(11730);
			this.toolTip.SetToolTip(this.rotation270RadioButton, StringTable.Get(11742));
			this.rotation270RadioButton.UseVisualStyleBackColor = true;
			this.rotation270RadioButton.CheckedChanged += new System.EventHandler(this.OnOptionFourRadio);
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
			this.containsFilterRadio.CheckedChanged += new System.EventHandler(this.OnOptionOneRadio);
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
			this.excludeTextBox.TextChanged += new System.EventHandler(this.SaveTitleText);
			// 
			// listLabel
			// 
			this.listLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.listLabel.Location = new System.Drawing.Point(4, 0);
			this.listLabel.Name = StringTable.Get(11948);
			this.listLabel.Padding = new System.Windows.Forms.Padding(11, 0, 0, 0);
			this.listLabel.Size = new System.Drawing.Size(84, 23);
			this.listLabel.TabIndex = 0;
			this.listLabel.Text = StringTable.Get(11964);
			this.listLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.listLabel, StringTable.Get(11978));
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
			this.plotHiddenCheckBox.CheckedChanged += new System.EventHandler(this.OnCheckOptionChanged);
			// 
			// rememberLayoutCheckBox
			// 
			this.rememberLayoutCheckBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.rememberLayoutCheckBox.Location = new System.Drawing.Point(0, 0);
			this.rememberLayoutCheckBox.Name = StringTable.Get(12076);
			this.rememberLayoutCheckBox.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.rememberLayoutCheckBox.Size = new System.Drawing.Size(88, 28);
			this.rememberLayoutCheckBox.TabIndex = 2;
			this.rememberLayoutCheckBox.Text = StringTable.Get(12100);
			this.toolTip.SetToolTip(this.rememberLayoutCheckBox, StringTable.Get(12112));
			this.rememberLayoutCheckBox.UseVisualStyleBackColor = true;
			this.rememberLayoutCheckBox.CheckedChanged += new System.EventHandler(this.OnFlagFiveChanged);
			// 
			// shadePlotComboBox
			// 
			this.shadePlotComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.shadePlotComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.shadePlotComboBox.FormattingEnabled = true;
			this.shadePlotComboBox.Items.AddRange(new object[] {
            StringTable.Get(12180),
            StringTable.Get(12194)});
			this.shadePlotComboBox.Location = new System.Drawing.Point(84, 4);
			this.shadePlotComboBox.Name = StringTable.Get(12208);
			this.shadePlotComboBox.Size = new System.Drawing.Size(112, 20);
			this.shadePlotComboBox.TabIndex = 3;
			this.toolTip.SetToolTip(this.shadePlotComboBox, StringTable.Get(12230));
			this.shadePlotComboBox.SelectedIndexChanged += new System.EventHandler(this.OnModeSelectionChanged);
			// 
			// scaleModeComboBox
			// 
			this.scaleModeComboBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.scaleModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.scaleModeComboBox.FormattingEnabled = true;
			this.scaleModeComboBox.Items.AddRange(new object[] {
            StringTable.Get(12264),
            StringTable.Get(12280),
            StringTable.Get(12296)});
			this.scaleModeComboBox.Location = new System.Drawing.Point(164, 4);
			this.scaleModeComboBox.Name = StringTable.Get(972);
			this.scaleModeComboBox.Size = new System.Drawing.Size(98, 20);
			this.scaleModeComboBox.TabIndex = 2;
			this.toolTip.SetToolTip(this.scaleModeComboBox, resources.GetString(StringTable.Get(12312)));
			this.scaleModeComboBox.SelectedIndexChanged += new System.EventHandler(this.OnPlotStyleIndexChanged);
			// 
			// browseDeviceButton
			// 
			this.browseDeviceButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.browseDeviceButton.Location = new System.Drawing.Point(86, 0);
			this.browseDeviceButton.Name = StringTable.Get(1078);
			this.browseDeviceButton.Size = new System.Drawing.Size(74, 24);
			this.browseDeviceButton.TabIndex = 9;
			this.browseDeviceButton.Text = StringTable.Get(12350);
			this.toolTip.SetToolTip(this.browseDeviceButton, StringTable.Get(12362));
			this.browseDeviceButton.UseVisualStyleBackColor = true;
			this.browseDeviceButton.Click += new System.EventHandler(this.OnPageMarginClick);
			// 
			// plotTransparencyCheckBox
			// 
			this.plotTransparencyCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
			this.plotTransparencyCheckBox.Location = new System.Drawing.Point(0, 0);
			this.plotTransparencyCheckBox.Name = StringTable.Get(12408);
			this.plotTransparencyCheckBox.Size = new System.Drawing.Size(86, 24);
			this.plotTransparencyCheckBox.TabIndex = 8;
			this.plotTransparencyCheckBox.Text = StringTable.Get(12430);
			this.toolTip.SetToolTip(this.plotTransparencyCheckBox, StringTable.Get(12444));
			this.plotTransparencyCheckBox.UseVisualStyleBackColor = true;
			this.plotTransparencyCheckBox.CheckedChanged += new System.EventHandler(this.OnOptionOneChecked);
			// 
			// removeSheetButton
			// 
			this.removeSheetButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.removeSheetButton.Enabled = false;
			this.removeSheetButton.Font = new System.Drawing.Font(StringTable.Get(366), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.removeSheetButton.Location = new System.Drawing.Point(0, 251);
			this.removeSheetButton.Name = StringTable.Get(12622);
			this.removeSheetButton.Size = new System.Drawing.Size(70, 22);
			this.removeSheetButton.TabIndex = 14;
			this.removeSheetButton.Text = StringTable.Get(12646);
			this.toolTip.SetToolTip(this.removeSheetButton, StringTable.Get(12658));
			this.removeSheetButton.UseVisualStyleBackColor = true;
			this.removeSheetButton.Click += new System.EventHandler(this.SortItems);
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
			this.plotStyleComboBox.SelectedIndexChanged += new System.EventHandler(this.OnStampTextChanged);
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
			// rightGroup
			// 
			this.rightGroup.Controls.Add(this.statusPanel);
			this.rightGroup.Controls.Add(this.navigationPanel);
			this.rightGroup.Controls.Add(this.checkPanel);
			this.rightGroup.Controls.Add(this.layoutPanel);
			this.rightGroup.Controls.Add(this.contextPanel);
			this.rightGroup.Controls.Add(this.gridLayoutPanel);
			this.rightGroup.Controls.Add(this.buttonPanel);
			this.rightGroup.Dock = System.Windows.Forms.DockStyle.Left;
			this.rightGroup.Location = new System.Drawing.Point(110, 0);
			this.rightGroup.Name = StringTable.Get(12690);
			this.rightGroup.Padding = new System.Windows.Forms.Padding(4, 0, 4, 4);
			this.rightGroup.Size = new System.Drawing.Size(300, 338);
			this.rightGroup.TabIndex = 1;
			this.rightGroup.TabStop = false;
			// 
			// statusPanel
			// 
			this.statusPanel.Controls.Add(this.bannerPanel);
			this.statusPanel.Controls.Add(this.iconPanel);
			this.statusPanel.Controls.Add(this.containerPanel);
			this.statusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.statusPanel.Location = new System.Drawing.Point(4, 244);
			this.statusPanel.Name = StringTable.Get(12712);
			this.statusPanel.Size = new System.Drawing.Size(292, 90);
			this.statusPanel.TabIndex = 6;
			// 
			// bannerPanel
			// 
			this.bannerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.bannerPanel.Controls.Add(this.rememberLayoutCheckBox);
			this.bannerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bannerPanel.Location = new System.Drawing.Point(202, 0);
			this.bannerPanel.Name = StringTable.Get(12722);
			this.bannerPanel.Size = new System.Drawing.Size(90, 90);
			this.bannerPanel.TabIndex = 1;
			// 
			// iconPanel
			// 
			this.iconPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.iconPanel.Location = new System.Drawing.Point(200, 0);
			this.iconPanel.Name = StringTable.Get(1172);
			this.iconPanel.Size = new System.Drawing.Size(2, 90);
			this.iconPanel.TabIndex = 10;
			// 
			// containerPanel
			// 
			this.containerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.containerPanel.Controls.Add(this.scalePanel);
			this.containerPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.containerPanel.Location = new System.Drawing.Point(0, 0);
			this.containerPanel.Name = StringTable.Get(12736);
			this.containerPanel.Size = new System.Drawing.Size(200, 90);
			this.containerPanel.TabIndex = 0;
			// 
			// scalePanel
			// 
			this.scalePanel.Controls.Add(this.shadePlotComboBox);
			this.scalePanel.Controls.Add(this.statusLabel);
			this.scalePanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.scalePanel.Location = new System.Drawing.Point(0, 0);
			this.scalePanel.Name = StringTable.Get(12750);
			this.scalePanel.Padding = new System.Windows.Forms.Padding(4, 4, 2, 4);
			this.scalePanel.Size = new System.Drawing.Size(198, 28);
			this.scalePanel.TabIndex = 3;
			// 
			// statusLabel
			// 
			this.statusLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.statusLabel.Location = new System.Drawing.Point(4, 4);
			this.statusLabel.Name = StringTable.Get(12768);
			this.statusLabel.Size = new System.Drawing.Size(80, 20);
			this.statusLabel.TabIndex = 4;
			this.statusLabel.Text = StringTable.Get(12784);
			this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// navigationPanel
			// 
			this.navigationPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.navigationPanel.Location = new System.Drawing.Point(4, 242);
			this.navigationPanel.Name = StringTable.Get(12800);
			this.navigationPanel.Size = new System.Drawing.Size(292, 2);
			this.navigationPanel.TabIndex = 11;
			// 
			// checkPanel
			// 
			this.checkPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.checkPanel.Controls.Add(this.stampPanel);
			this.checkPanel.Controls.Add(this.toolbarPanel);
			this.checkPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkPanel.Location = new System.Drawing.Point(4, 182);
			this.checkPanel.Name = StringTable.Get(12810);
			this.checkPanel.Padding = new System.Windows.Forms.Padding(1);
			this.checkPanel.Size = new System.Drawing.Size(292, 60);
			this.checkPanel.TabIndex = 2;
			// 
			// stampPanel
			// 
			this.stampPanel.Controls.Add(this.marginPanel);
			this.stampPanel.Controls.Add(this.refreshButton);
			this.stampPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.stampPanel.Location = new System.Drawing.Point(1, 29);
			this.stampPanel.Name = StringTable.Get(12820);
			this.stampPanel.Padding = new System.Windows.Forms.Padding(2);
			this.stampPanel.Size = new System.Drawing.Size(288, 28);
			this.stampPanel.TabIndex = 1;
			// 
			// marginPanel
			// 
			this.marginPanel.Controls.Add(this.fileNameTextBox);
			this.marginPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.marginPanel.Location = new System.Drawing.Point(2, 2);
			this.marginPanel.Name = StringTable.Get(12834);
			this.marginPanel.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.marginPanel.Size = new System.Drawing.Size(198, 24);
			this.marginPanel.TabIndex = 0;
			// 
			// toolbarPanel
			// 
			this.toolbarPanel.Controls.Add(this.plotStampCheckBox);
			this.toolbarPanel.Controls.Add(this.plotHiddenCheckBox);
			this.toolbarPanel.Controls.Add(this.openAfterPlotCheckBox);
			this.toolbarPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.toolbarPanel.Location = new System.Drawing.Point(1, 1);
			this.toolbarPanel.Name = StringTable.Get(12852);
			this.toolbarPanel.Padding = new System.Windows.Forms.Padding(2, 1, 1, 1);
			this.toolbarPanel.Size = new System.Drawing.Size(288, 28);
			this.toolbarPanel.TabIndex = 0;
			// 
			// layoutPanel
			// 
			this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.layoutPanel.Location = new System.Drawing.Point(4, 180);
			this.layoutPanel.Name = StringTable.Get(12866);
			this.layoutPanel.Size = new System.Drawing.Size(292, 2);
			this.layoutPanel.TabIndex = 10;
			// 
			// contextPanel
			// 
			this.contextPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.contextPanel.Controls.Add(this.sectionPanel);
			this.contextPanel.Controls.Add(this.browseFileButton);
			this.contextPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.contextPanel.Location = new System.Drawing.Point(4, 92);
			this.contextPanel.Name = StringTable.Get(12876);
			this.contextPanel.Padding = new System.Windows.Forms.Padding(1);
			this.contextPanel.Size = new System.Drawing.Size(292, 88);
			this.contextPanel.TabIndex = 1;
			// 
			// sectionPanel
			// 
			this.sectionPanel.Controls.Add(this.fileNamePanel);
			this.sectionPanel.Controls.Add(this.gridPanel);
			this.sectionPanel.Controls.Add(this.devicePanel);
			this.sectionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sectionPanel.Location = new System.Drawing.Point(1, 1);
			this.sectionPanel.Name = StringTable.Get(12886);
			this.sectionPanel.Size = new System.Drawing.Size(264, 84);
			this.sectionPanel.TabIndex = 0;
			// 
			// fileNamePanel
			// 
			this.fileNamePanel.Controls.Add(this.plotStyleComboBox);
			this.fileNamePanel.Controls.Add(this.centerPlotCheckBox);
			this.fileNamePanel.Controls.Add(this.plotStyleLabel);
			this.fileNamePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fileNamePanel.Location = new System.Drawing.Point(0, 56);
			this.fileNamePanel.Name = StringTable.Get(12900);
			this.fileNamePanel.Padding = new System.Windows.Forms.Padding(0, 4, 2, 4);
			this.fileNamePanel.Size = new System.Drawing.Size(264, 28);
			this.fileNamePanel.TabIndex = 2;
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
			// gridPanel
			// 
			this.gridPanel.Controls.Add(this.paperSizeComboBox);
			this.gridPanel.Controls.Add(this.unitsPanel);
			this.gridPanel.Controls.Add(this.scaleModeComboBox);
			this.gridPanel.Controls.Add(this.paperSizeLabel);
			this.gridPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.gridPanel.Location = new System.Drawing.Point(0, 28);
			this.gridPanel.Name = StringTable.Get(12942);
			this.gridPanel.Padding = new System.Windows.Forms.Padding(0, 4, 2, 4);
			this.gridPanel.Size = new System.Drawing.Size(264, 28);
			this.gridPanel.TabIndex = 1;
			// 
			// unitsPanel
			// 
			this.unitsPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.unitsPanel.Location = new System.Drawing.Point(160, 4);
			this.unitsPanel.Name = StringTable.Get(12960);
			this.unitsPanel.Size = new System.Drawing.Size(4, 20);
			this.unitsPanel.TabIndex = 3;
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
			// gridLayoutPanel
			// 
			this.gridLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.gridLayoutPanel.Location = new System.Drawing.Point(4, 90);
			this.gridLayoutPanel.Name = StringTable.Get(13038);
			this.gridLayoutPanel.Size = new System.Drawing.Size(292, 2);
			this.gridLayoutPanel.TabIndex = 9;
			// 
			// buttonPanel
			// 
			this.buttonPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.buttonPanel.Controls.Add(this.headerPanel);
			this.buttonPanel.Controls.Add(this.footerPanel);
			this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.buttonPanel.Location = new System.Drawing.Point(4, 14);
			this.buttonPanel.Name = StringTable.Get(13048);
			this.buttonPanel.Padding = new System.Windows.Forms.Padding(1);
			this.buttonPanel.Size = new System.Drawing.Size(292, 76);
			this.buttonPanel.TabIndex = 0;
			// 
			// headerPanel
			// 
			this.headerPanel.Controls.Add(this.commentTextBox);
			this.headerPanel.Controls.Add(this.toggleLayoutButton);
			this.headerPanel.Controls.Add(this.commentLabel);
			this.headerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.headerPanel.Location = new System.Drawing.Point(161, 1);
			this.headerPanel.Name = StringTable.Get(13058);
			this.headerPanel.Size = new System.Drawing.Size(128, 72);
			this.headerPanel.TabIndex = 1;
			// 
			// commentLabel
			// 
			this.commentLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.commentLabel.Location = new System.Drawing.Point(0, 0);
			this.commentLabel.Name = StringTable.Get(13072);
			this.commentLabel.Size = new System.Drawing.Size(22, 72);
			this.commentLabel.TabIndex = 0;
			this.commentLabel.Text = StringTable.Get(13088);
			this.commentLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// footerPanel
			// 
			this.footerPanel.Controls.Add(this.printerPanel);
			this.footerPanel.Controls.Add(this.viewPanel);
			this.footerPanel.Controls.Add(this.detailPanel);
			this.footerPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.footerPanel.Location = new System.Drawing.Point(1, 1);
			this.footerPanel.Name = StringTable.Get(13102);
			this.footerPanel.Size = new System.Drawing.Size(160, 72);
			this.footerPanel.TabIndex = 0;
			// 
			// printerPanel
			// 
			this.printerPanel.Controls.Add(this.browseDeviceButton);
			this.printerPanel.Controls.Add(this.plotTransparencyCheckBox);
			this.printerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.printerPanel.Location = new System.Drawing.Point(0, 48);
			this.printerPanel.Name = StringTable.Get(13116);
			this.printerPanel.Size = new System.Drawing.Size(160, 24);
			this.printerPanel.TabIndex = 4;
			// 
			// viewPanel
			// 
			this.viewPanel.Controls.Add(this.plotLineweightsCheckBox);
			this.viewPanel.Controls.Add(this.lineweightCheckBox);
			this.viewPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.viewPanel.Location = new System.Drawing.Point(0, 24);
			this.viewPanel.Name = StringTable.Get(13134);
			this.viewPanel.Size = new System.Drawing.Size(160, 24);
			this.viewPanel.TabIndex = 5;
			// 
			// detailPanel
			// 
			this.detailPanel.Controls.Add(this.commentDetailCheckBox);
			this.detailPanel.Controls.Add(this.commentCheckBox);
			this.detailPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.detailPanel.Location = new System.Drawing.Point(0, 0);
			this.detailPanel.Name = StringTable.Get(13152);
			this.detailPanel.Size = new System.Drawing.Size(160, 24);
			this.detailPanel.TabIndex = 6;
			// 
			// primaryPanel
			// 
			this.primaryPanel.Controls.Add(this.portraitRadioButton);
			this.primaryPanel.Controls.Add(this.landscapeRadioButton);
			this.primaryPanel.Location = new System.Drawing.Point(70, 60);
			this.primaryPanel.Name = StringTable.Get(13170);
			this.primaryPanel.Size = new System.Drawing.Size(200, 60);
			this.primaryPanel.TabIndex = 6;
			this.primaryPanel.Visible = false;
			// 
			// portraitRadioButton
			// 
			this.portraitRadioButton.AutoSize = true;
			this.portraitRadioButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.portraitRadioButton.Location = new System.Drawing.Point(0, 30);
			this.portraitRadioButton.Name = StringTable.Get(13188);
			this.portraitRadioButton.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.portraitRadioButton.Size = new System.Drawing.Size(200, 30);
			this.portraitRadioButton.TabIndex = 1;
			this.portraitRadioButton.Text = StringTable.Get(13216);
			this.portraitRadioButton.UseVisualStyleBackColor = true;
			this.portraitRadioButton.CheckedChanged += new System.EventHandler(this.SetModeTwo);
			// 
			// landscapeRadioButton
			// 
			this.landscapeRadioButton.Checked = true;
			this.landscapeRadioButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.landscapeRadioButton.Location = new System.Drawing.Point(0, 0);
			this.landscapeRadioButton.Name = StringTable.Get(13252);
			this.landscapeRadioButton.Padding = new System.Windows.Forms.Padding(2, 0, 0, 0);
			this.landscapeRadioButton.Size = new System.Drawing.Size(200, 30);
			this.landscapeRadioButton.TabIndex = 0;
			this.landscapeRadioButton.TabStop = true;
			this.landscapeRadioButton.Text = StringTable.Get(13280);
			this.landscapeRadioButton.UseVisualStyleBackColor = true;
			this.landscapeRadioButton.CheckedChanged += new System.EventHandler(this.SetModeOne);
			// 
			// secondaryPanel
			// 
			this.secondaryPanel.Controls.Add(this.previewPanel);
			this.secondaryPanel.Controls.Add(this.profilePanel);
			this.secondaryPanel.Location = new System.Drawing.Point(70, 125);
			this.secondaryPanel.Name = StringTable.Get(13316);
			this.secondaryPanel.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.secondaryPanel.Size = new System.Drawing.Size(198, 60);
			this.secondaryPanel.TabIndex = 5;
			this.secondaryPanel.Visible = false;
			// 
			// previewPanel
			// 
			this.previewPanel.Controls.Add(this.selectAllButton);
			this.previewPanel.Controls.Add(this.clearAllButton);
			this.previewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.previewPanel.Location = new System.Drawing.Point(2, 30);
			this.previewPanel.Name = StringTable.Get(13334);
			this.previewPanel.Size = new System.Drawing.Size(194, 30);
			this.previewPanel.TabIndex = 1;
			// 
			// selectAllButton
			// 
			this.selectAllButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.selectAllButton.Location = new System.Drawing.Point(80, 0);
			this.selectAllButton.Name = StringTable.Get(13356);
			this.selectAllButton.Size = new System.Drawing.Size(114, 30);
			this.selectAllButton.TabIndex = 1;
			this.selectAllButton.Text = StringTable.Get(13374);
			this.selectAllButton.UseVisualStyleBackColor = true;
			this.selectAllButton.Click += new System.EventHandler(this.OnOpenFileClick);
			// 
			// clearAllButton
			// 
			this.clearAllButton.Dock = System.Windows.Forms.DockStyle.Left;
			this.clearAllButton.Location = new System.Drawing.Point(0, 0);
			this.clearAllButton.Name = StringTable.Get(13390);
			this.clearAllButton.Size = new System.Drawing.Size(80, 30);
			this.clearAllButton.TabIndex = 0;
			this.clearAllButton.Text = StringTable.Get(13408);
			this.clearAllButton.UseVisualStyleBackColor = true;
			this.clearAllButton.Click += new System.EventHandler(this.OnDeleteProfileClick);
			// 
			// profilePanel
			// 
			this.profilePanel.Controls.Add(this.comboBox6);
			this.profilePanel.Controls.Add(this.scaleLabel);
			this.profilePanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.profilePanel.Location = new System.Drawing.Point(2, 0);
			this.profilePanel.Name = StringTable.Get(13420);
			this.profilePanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.profilePanel.Size = new System.Drawing.Size(194, 30);
			this.profilePanel.TabIndex = 0;
			// 
			// scaleLabel
			// 
			this.scaleLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.scaleLabel.Location = new System.Drawing.Point(0, 5);
			this.scaleLabel.Name = StringTable.Get(13442);
			this.scaleLabel.Size = new System.Drawing.Size(80, 20);
			this.scaleLabel.TabIndex = 0;
			this.scaleLabel.Text = StringTable.Get(13458);
			this.scaleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// openFileDialog
			// 
			this.openFileDialog.RestoreDirectory = true;
			// 
			// folderDialog
			// 
			this.folderDialog.Description = StringTable.Get(13474);
			// 
			// fileDialogTimer
			// 
			this.fileDialogTimer.Tick += new System.EventHandler(this.OnFileSelected);
			// 
			// orientationGroup
			// 
			this.orientationGroup.Controls.Add(this.bottomPanel);
			this.orientationGroup.Controls.Add(this.rotationPanel);
			this.orientationGroup.Dock = System.Windows.Forms.DockStyle.Fill;
			this.orientationGroup.Location = new System.Drawing.Point(410, 0);
			this.orientationGroup.Name = StringTable.Get(13508);
			this.orientationGroup.Padding = new System.Windows.Forms.Padding(4, 0, 4, 4);
			this.orientationGroup.Size = new System.Drawing.Size(470, 338);
			this.orientationGroup.TabIndex = 2;
			this.orientationGroup.TabStop = false;
			// 
			// bottomPanel
			// 
			this.bottomPanel.Controls.Add(this.primaryPanel);
			this.bottomPanel.Controls.Add(this.secondaryPanel);
			this.bottomPanel.Controls.Add(this.fileListView);
			this.bottomPanel.Controls.Add(this.sectionListPanel);
			this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bottomPanel.Location = new System.Drawing.Point(4, 60);
			this.bottomPanel.Name = StringTable.Get(13530);
			this.bottomPanel.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.bottomPanel.Size = new System.Drawing.Size(462, 274);
			this.bottomPanel.TabIndex = 1;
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
            this.moveUpMenuItem,
            this.moveDownMenuItem,
            this.renameMenuItem,
            this.propertiesMenuItem});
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
			// moveUpMenuItem
			// 
			this.moveUpMenuItem.Name = StringTable.Get(13598);
			this.moveUpMenuItem.Size = new System.Drawing.Size(124, 22);
			this.moveUpMenuItem.Text = StringTable.Get(13644);
			this.moveUpMenuItem.Click += new System.EventHandler(this.MoveToTopMenuClick);
			// 
			// moveDownMenuItem
			// 
			this.moveDownMenuItem.Name = StringTable.Get(13656);
			this.moveDownMenuItem.Size = new System.Drawing.Size(124, 22);
			this.moveDownMenuItem.Text = StringTable.Get(13702);
			this.moveDownMenuItem.Click += new System.EventHandler(this.MoveToBottomMenuClick);
			// 
			// renameMenuItem
			// 
			this.renameMenuItem.Name = StringTable.Get(13714);
			this.renameMenuItem.Size = new System.Drawing.Size(124, 22);
			this.renameMenuItem.Text = StringTable.Get(13760);
			this.renameMenuItem.Click += new System.EventHandler(this.MoveDownMenuClick);
			// 
			// propertiesMenuItem
			// 
			this.propertiesMenuItem.Name = StringTable.Get(13772);
			this.propertiesMenuItem.Size = new System.Drawing.Size(124, 22);
			this.propertiesMenuItem.Text = StringTable.Get(13818);
			this.propertiesMenuItem.Click += new System.EventHandler(this.MoveUpMenuClick);
			// 
			// sectionListPanel
			// 
			this.sectionListPanel.Controls.Add(this.removeSheetButton);
			this.sectionListPanel.Controls.Add(this.addSheetButton);
			this.sectionListPanel.Controls.Add(this.importButton);
			this.sectionListPanel.Controls.Add(this.lowerButton);
			this.sectionListPanel.Controls.Add(this.printButton);
			this.sectionListPanel.Controls.Add(this.cancelButton);
			this.sectionListPanel.Controls.Add(this.upButton);
			this.sectionListPanel.Controls.Add(this.resetButton);
			this.sectionListPanel.Controls.Add(this.settingsButton);
			this.sectionListPanel.Controls.Add(this.downButton);
			this.sectionListPanel.Controls.Add(this.exportButton);
			this.sectionListPanel.Controls.Add(this.applyButton);
			this.sectionListPanel.Controls.Add(this.closeButton);
			this.sectionListPanel.Controls.Add(this.saveButton);
			this.sectionListPanel.Controls.Add(this.topSpacerButton);
			this.sectionListPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.sectionListPanel.Location = new System.Drawing.Point(392, 0);
			this.sectionListPanel.Name = StringTable.Get(13830);
			this.sectionListPanel.Size = new System.Drawing.Size(70, 274);
			this.sectionListPanel.TabIndex = 1;
			// 
			// addSheetButton
			// 
			this.addSheetButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.addSheetButton.Enabled = false;
			this.addSheetButton.Location = new System.Drawing.Point(0, 243);
			this.addSheetButton.Name = StringTable.Get(13844);
			this.addSheetButton.Size = new System.Drawing.Size(70, 8);
			this.addSheetButton.TabIndex = 13;
			this.addSheetButton.UseVisualStyleBackColor = true;
			// 
			// importButton
			// 
			this.importButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.importButton.Enabled = false;
			this.importButton.Location = new System.Drawing.Point(0, 221);
			this.importButton.Name = StringTable.Get(13864);
			this.importButton.Size = new System.Drawing.Size(70, 22);
			this.importButton.TabIndex = 9;
			this.importButton.Text = StringTable.Get(13818);
			this.importButton.UseVisualStyleBackColor = true;
			this.importButton.Click += new System.EventHandler(this.MoveSelectedUp);
			// 
			// lowerButton
			// 
			this.lowerButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.lowerButton.Enabled = false;
			this.lowerButton.Location = new System.Drawing.Point(0, 199);
			this.lowerButton.Name = StringTable.Get(13888);
			this.lowerButton.Size = new System.Drawing.Size(70, 22);
			this.lowerButton.TabIndex = 8;
			this.lowerButton.Text = StringTable.Get(13760);
			this.lowerButton.UseVisualStyleBackColor = true;
			this.lowerButton.Click += new System.EventHandler(this.MoveSelectedDown);
			// 
			// printButton
			// 
			this.printButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.printButton.Enabled = false;
			this.printButton.Location = new System.Drawing.Point(0, 177);
			this.printButton.Name = StringTable.Get(13910);
			this.printButton.Size = new System.Drawing.Size(70, 22);
			this.printButton.TabIndex = 7;
			this.printButton.Text = StringTable.Get(13702);
			this.printButton.UseVisualStyleBackColor = true;
			this.printButton.Click += new System.EventHandler(this.MoveSelectedToBottom);
			// 
			// cancelButton
			// 
			this.cancelButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.cancelButton.Enabled = false;
			this.cancelButton.Location = new System.Drawing.Point(0, 155);
			this.cancelButton.Name = StringTable.Get(13932);
			this.cancelButton.Size = new System.Drawing.Size(70, 22);
			this.cancelButton.TabIndex = 6;
			this.cancelButton.Text = StringTable.Get(13644);
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.MoveSelectedToTop);
			// 
			// upButton
			// 
			this.upButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.upButton.Enabled = false;
			this.upButton.Location = new System.Drawing.Point(0, 147);
			this.upButton.Name = StringTable.Get(13954);
			this.upButton.Size = new System.Drawing.Size(70, 8);
			this.upButton.TabIndex = 12;
			this.upButton.UseVisualStyleBackColor = true;
			// 
			// resetButton
			// 
			this.resetButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.resetButton.Enabled = false;
			this.resetButton.Location = new System.Drawing.Point(0, 125);
			this.resetButton.Name = StringTable.Get(13974);
			this.resetButton.Size = new System.Drawing.Size(70, 22);
			this.resetButton.TabIndex = 5;
			this.resetButton.Text = StringTable.Get(13586);
			this.resetButton.UseVisualStyleBackColor = true;
			this.resetButton.Click += new System.EventHandler(this.RemoveSelected);
			// 
			// settingsButton
			// 
			this.settingsButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.settingsButton.Location = new System.Drawing.Point(0, 103);
			this.settingsButton.Name = StringTable.Get(13996);
			this.settingsButton.Size = new System.Drawing.Size(70, 22);
			this.settingsButton.TabIndex = 4;
			this.settingsButton.Text = StringTable.Get(14018);
			this.settingsButton.UseVisualStyleBackColor = true;
			this.settingsButton.Click += new System.EventHandler(this.AddFiles);
			// 
			// downButton
			// 
			this.downButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.downButton.Enabled = false;
			this.downButton.Location = new System.Drawing.Point(0, 95);
			this.downButton.Name = StringTable.Get(14030);
			this.downButton.Size = new System.Drawing.Size(70, 8);
			this.downButton.TabIndex = 11;
			this.downButton.UseVisualStyleBackColor = true;
			// 
			// exportButton
			// 
			this.exportButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.exportButton.Enabled = false;
			this.exportButton.Location = new System.Drawing.Point(0, 73);
			this.exportButton.Name = StringTable.Get(14050);
			this.exportButton.Size = new System.Drawing.Size(70, 22);
			this.exportButton.TabIndex = 3;
			this.exportButton.Text = StringTable.Get(14072);
			this.exportButton.UseVisualStyleBackColor = true;
			this.exportButton.Click += new System.EventHandler(this.ReverseItems);
			// 
			// applyButton
			// 
			this.applyButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.applyButton.Enabled = false;
			this.applyButton.Location = new System.Drawing.Point(0, 51);
			this.applyButton.Name = StringTable.Get(14084);
			this.applyButton.Size = new System.Drawing.Size(70, 22);
			this.applyButton.TabIndex = 2;
			this.applyButton.Text = StringTable.Get(14106);
			this.applyButton.UseVisualStyleBackColor = true;
			this.applyButton.Click += new System.EventHandler(this.ClearItems);
			// 
			// closeButton
			// 
			this.closeButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.closeButton.Enabled = false;
			this.closeButton.Location = new System.Drawing.Point(0, 29);
			this.closeButton.Name = StringTable.Get(14118);
			this.closeButton.Size = new System.Drawing.Size(70, 22);
			this.closeButton.TabIndex = 1;
			this.closeButton.Text = StringTable.Get(14140);
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler(this.SaveListAs);
			// 
			// saveButton
			// 
			this.saveButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.saveButton.Location = new System.Drawing.Point(0, 7);
			this.saveButton.Name = StringTable.Get(14152);
			this.saveButton.Size = new System.Drawing.Size(70, 22);
			this.saveButton.TabIndex = 0;
			this.saveButton.Text = StringTable.Get(14174);
			this.saveButton.UseVisualStyleBackColor = true;
			this.saveButton.Click += new System.EventHandler(this.OpenListFile);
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
			// rotationPanel
			// 
			this.rotationPanel.Controls.Add(this.actionPanel);
			this.rotationPanel.Controls.Add(this.titlePanel);
			this.rotationPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.rotationPanel.Location = new System.Drawing.Point(4, 14);
			this.rotationPanel.Name = StringTable.Get(14206);
			this.rotationPanel.Size = new System.Drawing.Size(462, 46);
			this.rotationPanel.TabIndex = 0;
			// 
			// actionPanel
			// 
			this.actionPanel.Controls.Add(this.containsTextBox);
			this.actionPanel.Controls.Add(this.digitsOnlyRadio);
			this.actionPanel.Controls.Add(this.lettersOnlyRadio);
			this.actionPanel.Controls.Add(this.rotation270RadioButton);
			this.actionPanel.Controls.Add(this.containsFilterRadio);
			this.actionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.actionPanel.Location = new System.Drawing.Point(0, 23);
			this.actionPanel.Name = StringTable.Get(14216);
			this.actionPanel.Padding = new System.Windows.Forms.Padding(4, 1, 1, 1);
			this.actionPanel.Size = new System.Drawing.Size(462, 23);
			this.actionPanel.TabIndex = 1;
			// 
			// titlePanel
			// 
			this.titlePanel.Controls.Add(this.overwriteCheckBox);
			this.titlePanel.Controls.Add(this.showLogCheckBox);
			this.titlePanel.Controls.Add(this.scrollPanel);
			this.titlePanel.Controls.Add(this.listLabel);
			this.titlePanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.titlePanel.Location = new System.Drawing.Point(0, 0);
			this.titlePanel.Name = StringTable.Get(14230);
			this.titlePanel.Padding = new System.Windows.Forms.Padding(4, 0, 1, 0);
			this.titlePanel.Size = new System.Drawing.Size(462, 23);
			this.titlePanel.TabIndex = 0;
			// 
			// scrollPanel
			// 
			this.scrollPanel.Controls.Add(this.excludeTextBox);
			this.scrollPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.scrollPanel.Location = new System.Drawing.Point(88, 0);
			this.scrollPanel.Name = StringTable.Get(14244);
			this.scrollPanel.Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.scrollPanel.Size = new System.Drawing.Size(139, 23);
			this.scrollPanel.TabIndex = 4;
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.RestoreDirectory = true;
			// 
			// processTimer
			// 
			this.processTimer.Tick += new System.EventHandler(this.OnProcessTick);
			// 
			// documentTimer
			// 
			this.documentTimer.Tick += new System.EventHandler(this.OnDocumentTick);
			// 
			// Print
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(880, 338);
			this.Controls.Add(this.orientationGroup);
			this.Controls.Add(this.rightGroup);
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
			this.styleTablePanel.ResumeLayout(false);
			this.styleSheetPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.copiesUpDown)).EndInit();
			this.paperPanel.ResumeLayout(false);
			this.paperPanel.PerformLayout();
			this.paddingPanel.ResumeLayout(false);
			this.spacerPanel.ResumeLayout(false);
			this.settingPanel.ResumeLayout(false);
			this.rowPanel.ResumeLayout(false);
			this.columnPanel.ResumeLayout(false);
			this.rightGroup.ResumeLayout(false);
			this.statusPanel.ResumeLayout(false);
			this.bannerPanel.ResumeLayout(false);
			this.containerPanel.ResumeLayout(false);
			this.scalePanel.ResumeLayout(false);
			this.checkPanel.ResumeLayout(false);
			this.stampPanel.ResumeLayout(false);
			this.marginPanel.ResumeLayout(false);
			this.marginPanel.PerformLayout();
			this.toolbarPanel.ResumeLayout(false);
			this.contextPanel.ResumeLayout(false);
			this.sectionPanel.ResumeLayout(false);
			this.fileNamePanel.ResumeLayout(false);
			this.gridPanel.ResumeLayout(false);
			this.devicePanel.ResumeLayout(false);
			this.buttonPanel.ResumeLayout(false);
			this.headerPanel.ResumeLayout(false);
			this.headerPanel.PerformLayout();
			this.footerPanel.ResumeLayout(false);
			this.printerPanel.ResumeLayout(false);
			this.viewPanel.ResumeLayout(false);
			this.detailPanel.ResumeLayout(false);
			this.primaryPanel.ResumeLayout(false);
			this.primaryPanel.PerformLayout();
			this.secondaryPanel.ResumeLayout(false);
			this.previewPanel.ResumeLayout(false);
			this.profilePanel.ResumeLayout(false);
			this.orientationGroup.ResumeLayout(false);
			this.bottomPanel.ResumeLayout(false);
			this.itemContextMenu.ResumeLayout(false);
			this.sectionListPanel.ResumeLayout(false);
			this.rotationPanel.ResumeLayout(false);
			this.actionPanel.ResumeLayout(false);
			this.actionPanel.PerformLayout();
			this.titlePanel.ResumeLayout(false);
			this.scrollPanel.ResumeLayout(false);
			this.scrollPanel.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
