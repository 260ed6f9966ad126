/*
 * Shows a borderless bar, sized to the width of the CAD window's client area, with a command
 * toolbar on top and below it a strip of tabs, one per open drawing. The tab strip follows the
 * AutoCAD document manager through its events: a created document gets a tab, a destroyed one
 * loses it, activation recolours the tabs, and a completed save renames a tab. DwgList and
 * tabStrip.Items share indices, so every handler turns a tab into its drawing by position. The
 * right-click menu works on the tab under the pointer, which tabMenu_Opening records in
 * MenuButton. The fold state is kept in SessionState and its ini file, and a background thread
 * refreshes locationLabel from a web request.
 */
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using System;
using System.IO;
using System.Drawing;
using System.Text;
using System.Net;
using System.Diagnostics;
using System.Threading;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using AppState;
using CadInterop;

namespace CalsaTra
{
	/// <summary>
	/// Has no border and no taskbar button. Its height comes from its two strips: toolStrip alone
	/// when folded, both strips when unfolded.
	/// </summary>
	public class BelrevelBar : Form
	{
		/// <summary>
		/// Owns tabMenu and both timers, so Dispose releases them together with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private ToolStrip tabStrip;
		private ContextMenuStrip tabMenu;
		/// <summary>
		/// Restarts the location lookup on each tick. It is enabled only at the end of the
		/// constructor, after the first lookup has already started.
		/// </summary>
		private System.Windows.Forms.Timer locationTimer;
		private ToolStripMenuItem textEditorMenuItem;
		private ToolStripMenuItem blockEditorMenuItem;
		private ToolStripMenuItem lanTianMenuItem;
		private ToolStripMenuItem transBlockMenuItem;
		private ToolStripMenuItem moldBlockMenuItem;
		private ToolStripMenuItem divideBlockMenuItem;
		private ToolStripMenuItem newMenuItem;
		private ToolStripMenuItem imeReatorSetMenuItem;
		private ToolStripMenuItem closeMenuItem;
		private ToolStripMenuItem openMenuItem;
		private ToolStripMenuItem saveMenuItem;
		private ToolStripMenuItem saveAndCloseMenuItem;
		private ToolStripMenuItem closeWithoutSavingMenuItem;
		private ToolStripMenuItem saveAllMenuItem;
		private ToolStripMenuItem versionMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.Timer timer2;
		private ToolStrip toolStrip;
		private ToolStripButton foldButton;
		private ToolStripButton exBarButton;
		private ToolStripButton exCadPropButton;
		private ToolStripMenuItem quitMenuItem;
		private ToolStripMenuItem saveAsMenuItem;
		private ToolStripMenuItem menuBarMenuItem;
		private ToolStripMenuItem saveAllAndCloseMenuItem;
		private ToolStripMenuItem opCenterMenuItem;
		private ToolStripLabel locationLabel;
		/// <summary>
		/// Open documents, in the same order as the tab buttons in tabStrip, so index i here is the
		/// document of tabStrip.Items[i]. Every add or remove must change both lists at the same
		/// position, or clicks and menu commands act on the wrong drawing.
		/// </summary>
		private ArrayList DwgList;
		/// <summary>
		/// The tab under the mouse pointer when the context menu opened, or null; the menu's items
		/// act on its drawing.
		/// </summary>
		private ToolStripButton MenuButton;
		private ToolStripMenuItem optionsMenuItem;
		private ToolStripMenuItem shortcutsMenuItem;
		private ToolStripMenuItem manualMenuItem;
		private ToolStripMenuItem helpSiteMenuItem;
		private ToolStripSplitButton linksSplitButton;
		private ToolStripSplitButton editorSplitButton;
		private ToolStripMenuItem workFolderMenuItem;
		private ToolStripMenuItem saveFolderDefaultMenuItem;
		private ToolStripMenuItem layReatorSetMenuItem;
		private ToolStripMenuItem openFolderMenuItem;
		private ToolStripMenuItem closeAllMenuItem;
		private ToolStripMenuItem workFolderDefaultMenuItem;
		private ToolStripMenuItem workFolderOwnMenuItem;
		/// <summary>
		/// Public, unlike the other items. The constructor hides it when SessionState.IsInitialized
		/// is true, and PollButton_Click hides it after its dialog returns OK.
		/// </summary>
		public ToolStripButton PollButton;
		private ToolStripSplitButton blockToolsSplitButton;
		private ToolStripSplitButton setupSplitButton;

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds both strips and the tab menu. toolStrip has AutoSize off and a fixed height of
		/// 25. tabStrip sits directly below it at y 25, uses flow layout, has a minimum height of
		/// 25 and carries tabMenu as its context menu. Items with Right alignment are packed from
		/// the right end of toolStrip.
		/// </summary>
		private void InitializeComponent()
		{
			this.components     = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources
			                    = new System.ComponentModel.ComponentResourceManager(typeof( BelrevelBar ));
			this.toolStrip    = new System.Windows.Forms.ToolStrip();
			this.foldButton = new System.Windows.Forms.ToolStripButton();
			this.exBarButton = new System.Windows.Forms.ToolStripButton();
			this.exCadPropButton = new System.Windows.Forms.ToolStripButton();
			this.PollButton = new System.Windows.Forms.ToolStripButton();
			this.linksSplitButton = new System.Windows.Forms.ToolStripSplitButton();
			this.opCenterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.shortcutsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.manualMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpSiteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.versionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.locationLabel = new System.Windows.Forms.ToolStripLabel();
			this.editorSplitButton = new System.Windows.Forms.ToolStripSplitButton();
			this.textEditorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.blockEditorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lanTianMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.blockToolsSplitButton = new System.Windows.Forms.ToolStripSplitButton();
			this.transBlockMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.moldBlockMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.divideBlockMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setupSplitButton = new System.Windows.Forms.ToolStripSplitButton();
			this.workFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.workFolderDefaultMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.workFolderOwnMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.imeReatorSetMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveFolderDefaultMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.layReatorSetMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tabStrip = new System.Windows.Forms.ToolStrip();
			this.tabMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.closeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openFolderMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.saveAndCloseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.closeWithoutSavingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.menuBarMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAllAndCloseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.closeAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.quitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.locationTimer = new System.Windows.Forms.Timer(this.components);
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.toolStrip.SuspendLayout();
			this.tabMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip
			// 
			this.toolStrip.AutoSize = false;
			this.toolStrip.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.toolStrip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.foldButton,
            this.exBarButton,
            this.exCadPropButton,
            this.PollButton,
            this.linksSplitButton,
            this.toolStripSeparator3,
            this.locationLabel,
            this.editorSplitButton,
            this.blockToolsSplitButton,
            this.setupSplitButton});
			this.toolStrip.Location = new System.Drawing.Point(0, 0);
			this.toolStrip.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
			this.toolStrip.Name = "toolStrip";
			this.toolStrip.Padding = new System.Windows.Forms.Padding(0);
			this.toolStrip.Size = new System.Drawing.Size(923, 25);
			this.toolStrip.TabIndex = 0;
			this.toolStrip.Text = "Tool2";
			// 
			// foldButton
			// 
			this.foldButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.foldButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.foldButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.foldButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.foldButton.Name = "foldButton";
			this.foldButton.Size = new System.Drawing.Size(23, 22);
			this.foldButton.Text = "◀";
			this.foldButton.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical90;
			this.foldButton.ToolTipText = "伸缩图纸标签栏";
			this.foldButton.Click += new System.EventHandler(this.foldButton_Click);
			// 
			// exBarButton
			// 
			this.exBarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.exBarButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.exBarButton.Name = "exBarButton";
			this.exBarButton.Size = new System.Drawing.Size(57, 22);
			this.exBarButton.Text = "O&P &Bar";
			this.exBarButton.Click += new System.EventHandler(this.exBarButton_Click);
			// 
			// exCadPropButton
			// 
			this.exCadPropButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.exCadPropButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.exCadPropButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.exCadPropButton.Name = "exCadPropButton";
			this.exCadPropButton.Size = new System.Drawing.Size(69, 22);
			this.exCadPropButton.Text = "全系统运行";
			this.exCadPropButton.ToolTipText = "全系统运行";
			this.exCadPropButton.Click += new System.EventHandler(this.exCadPropButton_Click);
			// 
			// PollButton
			// 
			this.PollButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.PollButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.PollButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.PollButton.Name = "PollButton";
			this.PollButton.Size = new System.Drawing.Size(33, 22);
			this.PollButton.Text = "肥";
			this.PollButton.Click += new System.EventHandler(this.PollButton_Click);
			// 
			// linksSplitButton
			// 
			this.linksSplitButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.linksSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.linksSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.opCenterMenuItem,
            this.optionsMenuItem,
            this.shortcutsMenuItem,
            this.manualMenuItem,
            this.helpSiteMenuItem,
            this.versionMenuItem});
			this.linksSplitButton.Image = ((System.Drawing.Image)(resources.GetObject("splitButton1.Image")));
			this.linksSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.linksSplitButton.Name = "linksSplitButton";
			this.linksSplitButton.Size = new System.Drawing.Size(45, 22);
			this.linksSplitButton.Text = "快捷";
			this.linksSplitButton.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
			this.linksSplitButton.ButtonClick += new System.EventHandler(this.linksSplitButton_ButtonClick);
			// 
			// opCenterMenuItem
			// 
			this.opCenterMenuItem.Name = "opCenterMenuItem";
			this.opCenterMenuItem.Size = new System.Drawing.Size(166, 22);
			this.opCenterMenuItem.Text = "O.P.中心(&C)";
			this.opCenterMenuItem.Click += new System.EventHandler(this.opCenterMenuItem_Click);
			// 
			// optionsMenuItem
			// 
			this.optionsMenuItem.Name = "optionsMenuItem";
			this.optionsMenuItem.Size = new System.Drawing.Size(166, 22);
			this.optionsMenuItem.Text = "选项(&O)";
			this.optionsMenuItem.Click += new System.EventHandler(this.optionsMenuItem_Click);
			// 
			// shortcutsMenuItem
			// 
			this.shortcutsMenuItem.Name = "shortcutsMenuItem";
			this.shortcutsMenuItem.Size = new System.Drawing.Size(166, 22);
			this.shortcutsMenuItem.Text = "自定义快捷键(&Z)...";
			this.shortcutsMenuItem.Click += new System.EventHandler(this.shortcutsMenuItem_Click);
			// 
			// manualMenuItem
			// 
			this.manualMenuItem.Name = "manualMenuItem";
			this.manualMenuItem.Size = new System.Drawing.Size(166, 22);
			this.manualMenuItem.Text = "阅读帮助手册(&H)";
			this.manualMenuItem.Click += new System.EventHandler(this.manualMenuItem_Click);
			// 
			// helpSiteMenuItem
			// 
			this.helpSiteMenuItem.Name = "helpSiteMenuItem";
			this.helpSiteMenuItem.Size = new System.Drawing.Size(166, 22);
			this.helpSiteMenuItem.Text = "插入块(&I)...";
			this.helpSiteMenuItem.Click += new System.EventHandler(this.helpSiteMenuItem_Click);
			// 
			// versionMenuItem
			// 
			this.versionMenuItem.Name = "versionMenuItem";
			this.versionMenuItem.Size = new System.Drawing.Size(166, 22);
			this.versionMenuItem.Text = "插入外部参照(&E)...";
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// locationLabel
			// 
			this.locationLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.locationLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.locationLabel.Name = "locationLabel";
			this.locationLabel.Size = new System.Drawing.Size(0, 22);
			// 
			// editorSplitButton
			// 
			this.editorSplitButton.AutoSize = false;
			this.editorSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.editorSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.textEditorMenuItem,
            this.blockEditorMenuItem,
            this.lanTianMenuItem});
			this.editorSplitButton.Image = global::CalsaTra.Properties.Resources.GetTextEditorBitmap();
			this.editorSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.editorSplitButton.Name = "editorSplitButton";
			this.editorSplitButton.Size = new System.Drawing.Size(32, 22);
			this.editorSplitButton.ToolTipText = "文本增强编辑器";
			this.editorSplitButton.ButtonClick += new System.EventHandler(this.editorSplitButton_ButtonClick);
			// 
			// textEditorMenuItem
			// 
			this.textEditorMenuItem.Image = global::CalsaTra.Properties.Resources.GetTextEditorBitmap();
			this.textEditorMenuItem.Name = "textEditorMenuItem";
			this.textEditorMenuItem.Size = new System.Drawing.Size(118, 22);
			this.textEditorMenuItem.Text = "文本增强编辑器";
			this.textEditorMenuItem.Click += new System.EventHandler(this.textEditorMenuItem_Click);
			// 
			// blockEditorMenuItem
			// 
			this.blockEditorMenuItem.Image = global::CalsaTra.Properties.Resources.GetBlockEditorBitmap();
			this.blockEditorMenuItem.Name = "blockEditorMenuItem";
			this.blockEditorMenuItem.Size = new System.Drawing.Size(118, 22);
			this.blockEditorMenuItem.Text = "图块编辑器";
			this.blockEditorMenuItem.Click += new System.EventHandler(this.blockEditorMenuItem_Click);
			// 
			// lanTianMenuItem
			// 
			this.lanTianMenuItem.Image = global::CalsaTra.Properties.Resources.GetLanTianBitmap();
			this.lanTianMenuItem.Name = "lanTianMenuItem";
			this.lanTianMenuItem.Size = new System.Drawing.Size(118, 22);
			this.lanTianMenuItem.Text = "揽天监视器";
			this.lanTianMenuItem.Click += new System.EventHandler(this.lanTianMenuItem_Click);
			// 
			// blockToolsSplitButton
			// 
			this.blockToolsSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.blockToolsSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.transBlockMenuItem,
            this.moldBlockMenuItem,
            this.divideBlockMenuItem});
			this.blockToolsSplitButton.Image = ((System.Drawing.Image)(resources.GetObject("splitButton3.Image")));
			this.blockToolsSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.blockToolsSplitButton.Name = "blockToolsSplitButton";
			this.blockToolsSplitButton.Size = new System.Drawing.Size(32, 22);
			this.blockToolsSplitButton.Text = "超级图块增强编辑器";
			this.blockToolsSplitButton.ToolTipText = "译码&分割";
			this.blockToolsSplitButton.ButtonClick += new System.EventHandler(this.blockToolsSplitButton_ButtonClick);
			// 
			// transBlockMenuItem
			// 
			this.transBlockMenuItem.Image = global::CalsaTra.Properties.Resources.GetTransBlockBitmap();
			this.transBlockMenuItem.Name = "transBlockMenuItem";
			this.transBlockMenuItem.Size = new System.Drawing.Size(118, 22);
			this.transBlockMenuItem.Text = "译码&分割";
			this.transBlockMenuItem.Click += new System.EventHandler(this.transBlockMenuItem_Click);
			// 
			// moldBlockMenuItem
			// 
			this.moldBlockMenuItem.Image = global::CalsaTra.Properties.Resources.GetMoldBlockBitmap();
			this.moldBlockMenuItem.Name = "moldBlockMenuItem";
			this.moldBlockMenuItem.Size = new System.Drawing.Size(118, 22);
			this.moldBlockMenuItem.Text = "万全模具";
			this.moldBlockMenuItem.Click += new System.EventHandler(this.moldBlockMenuItem_Click);
			// 
			// divideBlockMenuItem
			// 
			this.divideBlockMenuItem.Image = global::CalsaTra.Properties.Resources.GetDivideBlockBitmap();
			this.divideBlockMenuItem.Name = "divideBlockMenuItem";
			this.divideBlockMenuItem.Size = new System.Drawing.Size(118, 22);
			this.divideBlockMenuItem.Text = "仕组等分";
			this.divideBlockMenuItem.Click += new System.EventHandler(this.divideBlockMenuItem_Click);
			// 
			// setupSplitButton
			// 
			this.setupSplitButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.setupSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.setupSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.workFolderMenuItem,
            this.imeReatorSetMenuItem});
			this.setupSplitButton.Image = ((System.Drawing.Image)(resources.GetObject("splitButton4.Image")));
			this.setupSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.setupSplitButton.Name = "setupSplitButton";
			this.setupSplitButton.Size = new System.Drawing.Size(57, 22);
			this.setupSplitButton.Text = "设置";
			this.setupSplitButton.Visible = false;
			this.setupSplitButton.ButtonClick += new System.EventHandler(this.setupSplitButton_ButtonClick);
			// 
			// workFolderMenuItem
			// 
			this.workFolderMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.workFolderDefaultMenuItem,
            this.workFolderOwnMenuItem});
			this.workFolderMenuItem.Name = "workFolderMenuItem";
			this.workFolderMenuItem.Size = new System.Drawing.Size(142, 22);
			this.workFolderMenuItem.Text = "工作目录设置";
			// 
			// workFolderDefaultMenuItem
			// 
			this.workFolderDefaultMenuItem.Checked = true;
			this.workFolderDefaultMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.workFolderDefaultMenuItem.Name = "workFolderDefaultMenuItem";
			this.workFolderDefaultMenuItem.Size = new System.Drawing.Size(118, 22);
			this.workFolderDefaultMenuItem.Text = "选项默认目录";
			// 
			// workFolderOwnMenuItem
			// 
			this.workFolderOwnMenuItem.Name = "workFolderOwnMenuItem";
			this.workFolderOwnMenuItem.Size = new System.Drawing.Size(118, 22);
			this.workFolderOwnMenuItem.Text = "图纸原有目录";
			// 
			// imeReatorSetMenuItem
			// 
			this.imeReatorSetMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveFolderDefaultMenuItem,
            this.layReatorSetMenuItem});
			this.imeReatorSetMenuItem.Name = "imeReatorSetMenuItem";
			this.imeReatorSetMenuItem.Size = new System.Drawing.Size(142, 22);
			this.imeReatorSetMenuItem.Text = "图纸保存设置";
			this.imeReatorSetMenuItem.Click += new System.EventHandler(this.imeReatorSetMenuItem_Click);
			// 
			// saveFolderDefaultMenuItem
			// 
			this.saveFolderDefaultMenuItem.Checked = true;
			this.saveFolderDefaultMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.saveFolderDefaultMenuItem.Name = "saveFolderDefaultMenuItem";
			this.saveFolderDefaultMenuItem.Size = new System.Drawing.Size(118, 22);
			this.saveFolderDefaultMenuItem.Text = "选项默认目录";
			// 
			// layReatorSetMenuItem
			// 
			this.layReatorSetMenuItem.Name = "layReatorSetMenuItem";
			this.layReatorSetMenuItem.Size = new System.Drawing.Size(118, 22);
			this.layReatorSetMenuItem.Text = "图纸原有目录";
			this.layReatorSetMenuItem.Click += new System.EventHandler(this.layReatorSetMenuItem_Click);
			// 
			// tabStrip
			// 
			this.tabStrip.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.tabStrip.ContextMenuStrip = this.tabMenu;
			this.tabStrip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.tabStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tabStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.tabStrip.Location = new System.Drawing.Point(0, 25);
			this.tabStrip.MinimumSize = new System.Drawing.Size(0, 25);
			this.tabStrip.Name = "tabStrip";
			this.tabStrip.Padding = new System.Windows.Forms.Padding(0);
			this.tabStrip.Size = new System.Drawing.Size(923, 25);
			this.tabStrip.TabIndex = 1;
			this.tabStrip.Text = "Tool1";
			this.tabStrip.Resize += new System.EventHandler(this.tabStrip_Resize);
			// 
			// tabMenu
			// 
			this.tabMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.closeMenuItem,
            this.openFolderMenuItem,
            this.newMenuItem,
            this.openMenuItem,
            this.toolStripSeparator1,
            this.saveMenuItem,
            this.saveAsMenuItem,
            this.toolStripSeparator2,
            this.saveAndCloseMenuItem,
            this.closeWithoutSavingMenuItem,
            this.toolStripSeparator4,
            this.menuBarMenuItem,
            this.saveAllMenuItem,
            this.saveAllAndCloseMenuItem,
            this.closeAllMenuItem,
            this.quitMenuItem});
			this.tabMenu.Name = "tabMenu";
			this.tabMenu.Size = new System.Drawing.Size(161, 308);
			this.tabMenu.Opening += new System.ComponentModel.CancelEventHandler(this.tabMenu_Opening);
			// 
			// closeMenuItem
			// 
			this.closeMenuItem.Name = "closeMenuItem";
			this.closeMenuItem.Size = new System.Drawing.Size(160, 22);
			this.closeMenuItem.Text = "关闭图纸(&C)";
			this.closeMenuItem.Click += new System.EventHandler(this.closeMenuItem_Click);
			// 
			// openFolderMenuItem
			// 
			this.openFolderMenuItem.Name = "openFolderMenuItem";
			this.openFolderMenuItem.Size = new System.Drawing.Size(160, 22);
			this.openFolderMenuItem.Text = "打开图纸目录";
			this.openFolderMenuItem.Click += new System.EventHandler(this.openFolderMenuItem_Click);
			// 
			// newMenuItem
			// 
			this.newMenuItem.Name = "newMenuItem";
			this.newMenuItem.Size = new System.Drawing.Size(160, 22);
			this.newMenuItem.Text = "新建图纸(&N)";
			this.newMenuItem.Click += new System.EventHandler(this.newMenuItem_Click);
			// 
			// openMenuItem
			// 
			this.openMenuItem.Name = "openMenuItem";
			this.openMenuItem.Size = new System.Drawing.Size(160, 22);
			this.openMenuItem.Text = "打开图纸目录...";
			this.openMenuItem.Click += new System.EventHandler(this.openMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(157, 6);
			// 
			// saveMenuItem
			// 
			this.saveMenuItem.Name = "saveMenuItem";
			this.saveMenuItem.Size = new System.Drawing.Size(160, 22);
			this.saveMenuItem.Text = "保存当前图纸(&S)";
			this.saveMenuItem.Click += new System.EventHandler(this.saveMenuItem_Click);
			// 
			// saveAsMenuItem
			// 
			this.saveAsMenuItem.Name = "saveAsMenuItem";
			this.saveAsMenuItem.Size = new System.Drawing.Size(160, 22);
			this.saveAsMenuItem.Text = "另存为...(&Q)";
			this.saveAsMenuItem.Click += new System.EventHandler(this.saveAsMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(157, 6);
			// 
			// saveAndCloseMenuItem
			// 
			this.saveAndCloseMenuItem.Name = "saveAndCloseMenuItem";
			this.saveAndCloseMenuItem.Size = new System.Drawing.Size(160, 22);
			this.saveAndCloseMenuItem.Text = "保存并关闭";
			this.saveAndCloseMenuItem.Click += new System.EventHandler(this.saveAndCloseMenuItem_Click);
			// 
			// closeWithoutSavingMenuItem
			// 
			this.closeWithoutSavingMenuItem.Name = "closeWithoutSavingMenuItem";
			this.closeWithoutSavingMenuItem.Size = new System.Drawing.Size(160, 22);
			this.closeWithoutSavingMenuItem.Text = "关闭不保存";
			this.closeWithoutSavingMenuItem.Click += new System.EventHandler(this.closeWithoutSavingMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(157, 6);
			// 
			// menuBarMenuItem
			// 
			this.menuBarMenuItem.Name = "menuBarMenuItem";
			this.menuBarMenuItem.Size = new System.Drawing.Size(160, 22);
			this.menuBarMenuItem.Text = "菜单栏在此打开/关闭(&D)";
			this.menuBarMenuItem.Click += new System.EventHandler(this.menuBarMenuItem_Click);
			// 
			// saveAllMenuItem
			// 
			this.saveAllMenuItem.Name = "saveAllMenuItem";
			this.saveAllMenuItem.Size = new System.Drawing.Size(160, 22);
			this.saveAllMenuItem.Text = "全部保存";
			this.saveAllMenuItem.Click += new System.EventHandler(this.saveAllMenuItem_Click);
			// 
			// saveAllAndCloseMenuItem
			// 
			this.saveAllAndCloseMenuItem.Name = "saveAllAndCloseMenuItem";
			this.saveAllAndCloseMenuItem.Size = new System.Drawing.Size(160, 22);
			this.saveAllAndCloseMenuItem.Text = "全部保存并关闭";
			this.saveAllAndCloseMenuItem.Click += new System.EventHandler(this.saveAllAndCloseMenuItem_Click);
			// 
			// closeAllMenuItem
			// 
			this.closeAllMenuItem.Name = "closeAllMenuItem";
			this.closeAllMenuItem.Size = new System.Drawing.Size(160, 22);
			this.closeAllMenuItem.Text = "全部关闭";
			this.closeAllMenuItem.Click += new System.EventHandler(this.closeAllMenuItem_Click);
			// 
			// quitMenuItem
			// 
			this.quitMenuItem.Name = "quitMenuItem";
			this.quitMenuItem.Size = new System.Drawing.Size(160, 22);
			this.quitMenuItem.Text = "全部保存并退出AutoCAD";
			this.quitMenuItem.Click += new System.EventHandler(this.quitMenuItem_Click);
			// 
			// locationTimer
			// 
			this.locationTimer.Interval = 300000;
			this.locationTimer.Tick += new System.EventHandler(this.locationTimer_Tick);
			// 
			// timer2
			// 
			this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
			// 
			// BelrevelBar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(923, 210);
			this.Controls.Add(this.tabStrip);
			this.Controls.Add(this.toolStrip);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "BelrevelBar";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "BelrevelBar";
			this.Activated += new System.EventHandler(this.BelrevelBar_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BelrevelBar_FormClosing);
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.tabMenu.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		public BelrevelBar()
		{
			// DwgList must exist before AddDrawingTabs runs, because that method fills it.
			DwgList    = new ArrayList();
			InitializeComponent();

			if(SessionState.IsInitialized == true)
			{
				this.PollButton.Visible = false;
			}
			// A HostVersion of 172 or more selects a dark grey form background, and anything lower
			// selects a light beige one.
			if(SessionState.HostVersion >= 172)
			{
				this.BackColor = System.Drawing.Color.FromArgb(104, 104, 104);
			}
			else
			{
				this.BackColor = System.Drawing.Color.FromArgb(236, 233, 216);
			}

			// These colours replace the ones set in InitializeComponent. The tabStrip colour
			// 98,160,190 is also the colour DwgButton_Activated gives inactive tabs, so those tabs
			// blend into the strip.
			this.toolStrip.BackColor   = System.Drawing.Color.FromArgb( 57, 121, 185);
			this.toolStrip.ForeColor   = System.Drawing.Color.FromArgb(  0,  32,  96);

			this.tabStrip.BackColor   = System.Drawing.Color.FromArgb( 98, 160, 190);
			this.tabStrip.ForeColor   = System.Drawing.Color.FromArgb(  0,  32,  96);

			// Reads section Tool, key BarUnfold, and defaults to true when the key is missing. It
			// is read before AddDrawingTabs so that tabStrip_Resize, which checks BarUnfolded,
			// already sees the stored state if adding tabs resizes the strip.
			SessionState.BarUnfolded = SessionState.IniSettings.ReadBool("Tool","BarUnfold",true);
			AddDrawingTabs();

			// The width is taken once, from the client rectangle of the CAD window.
			RECT R = new RECT();
			NativeApi.ControlFlags.GetClientRect(SessionState.CadWindowHandle, ref R);
			this.Width = R.Right - R.Left;

			// foldButton_Click works out the current state from foldButton's text, so the text set
			// here must match BarUnfolded.
			if(SessionState.BarUnfolded == true)
			{
				this.Height                 = this.toolStrip.Height + this.tabStrip.Height;
				this.foldButton.Text = "◀";
				this.foldButton.ToolTipText
							                = "缩闭图纸标签栏";
			}
			else
			{
				this.Height                 = this.toolStrip.Height;
				this.foldButton.Text = ">>";
				this.foldButton.ToolTipText
							                = "伸开图纸标签栏";
			}

			string[] ProductVersionNumber = this.ProductVersion.Split(new char[] {'.'});
			versionMenuItem.Text = "插入块(&I)... " + ProductVersionNumber[0] + ".."
				                     + ProductVersionNumber[1] + " Build" + ProductVersionNumber[2]
									 + ProductVersionNumber[3].PadLeft(4,'0');

			// The location lookup runs on its own thread so the network request does not hold up
			// construction. locationTimer repeats it every 300000 ms, that is 5 minutes.
			Thread thread = new Thread(LookUpLocation);
			thread.Start();
			locationTimer.Enabled = true;

			if(this.linksSplitButton.Text.Contains("C#") == true)
			{
				SessionState.IsDirty = true;
			}
		}

		/// <summary>
		/// Fills locationLabel with a location text. Any failure, network or parsing, is swallowed and the
		/// label keeps its previous text.
		/// </summary>
		private void LookUpLocation()
		{
			try
			{
				// A single "0" argument goes to InvokeBelrevelData together with a marker string.
				// The returned pointer is read as a UTF-16 string and appended to the query.
				object[]    args = new object[] {"0"};
				
				IntPtr        iP = AcadNativeMethods.InvokeBelrevelData(new StringBuilder("/#@#/"),ref args,args.Length);
				String     s_ByIp = Marshal.PtrToStringUni(iP);

				// The request is synchronous, so this worker thread blocks until the response
				// arrives or an exception ends the attempt.
				WebRequest wReq  = WebRequest.Create("http://tech.napion.com/history/ip/?action=query&ip=" + s_ByIp);
				using(WebResponse wRes = wReq.GetResponse())
				using(StreamReader sR  = new StreamReader(wRes.GetResponseStream(),UTF8Encoding.GetEncoding("utf-8")))
				{
					// A fixed prefix is removed, and everything from the first '#' onward is
					// dropped. Example: a response "X#Y" leaves "X" for the label.
					String   Address = sR.ReadToEnd().Replace("纯真IP库数据: ","").Split(new char[]{'#'})[0];

					// The label belongs to the form's thread, not to this one.
					this.BeginInvoke(new MethodInvoker(delegate { locationLabel.Text = Address; }));
				}
			}
			catch
			{
			}
		}

		private void locationTimer_Tick(object sender, System.EventArgs e)
		{
			// As in the constructor, the lookup runs on its own thread so the host does not wait
			// on the network.
			new Thread(LookUpLocation).Start();
		}

		/// <summary>
		/// Shortens a tab caption, measuring length in bytes of Encoding.Default (the system ANSI
		/// code page) rather than in characters. Text of 32 bytes or less is returned unchanged.
		/// </summary>
		private string ShortenTabText(string text)
		{
			int        Length = System.Text.Encoding.Default.GetBytes(text).Length;
			string    NewText = text;

			if(Length > 32)
			{
				// Tries the first 4 characters, then "...", then the last c characters, growing c
				// from 11. Example: a 60-character ASCII name stops at c = 25, because 4 + 3 + 25
				// = 32 bytes. A 40-character ASCII name never reaches 32 bytes before c hits its
				// bound of 20, so the last candidate is kept, at 27 bytes.
				for(int c=11; c<=text.Length/2; c++)
				{
					NewText = text.Substring(0,4) + "..." + text.Substring(text.Length-c);
					if(System.Text.Encoding.Default.GetBytes(NewText).Length == 32)
					{
						break;
					}
					else
					{
						// When the kept tail ends in a 2-byte character, the length can jump from
						// 31 to 33 and skip 32. Dropping one dot brings it back to 32.
						if(System.Text.Encoding.Default.GetBytes(NewText).Length == 33)
						{
							NewText = text.Substring(0,4) + ".." + text.Substring(text.Length-c);
							break;
						}
					}
				}
			}
			// The text comes back unshortened when it is 32 bytes or less, or when the loop never
			// runs (text.Length / 2 is below 11). Otherwise it is the break result or the last
			// candidate tried.
			return NewText;
		}

		/// <summary>
		/// Called once, from the constructor. It makes one tab per open document in the document
		/// manager's order and highlights the active drawing. It then subscribes to the manager's
		/// create, activate and destroy events, which BelrevelBar_FormClosing removes again.
		/// </summary>
		private void AddDrawingTabs()
		{
			DocumentCollection _Documents = Application.DocumentManager;
			foreach(Document doc in _Documents)
			{
				ToolStripButton DwgButton = new ToolStripButton();
				DwgButton.DisplayStyle    = ToolStripItemDisplayStyle.Text;
				DwgButton.Margin          = new Padding(0,2,0,1);
				DwgButton.Padding         = new Padding(0,3,0,3);
				DwgButton.Text            = ShortenTabText(Path.GetFileNameWithoutExtension(doc.Name));
				DwgButton.ToolTipText     = doc.Name;
				// The tab and the DwgList entry for the same document are appended in the same
				// iteration, which keeps the two lists index-aligned.
				tabStrip.Items.Add(DwgButton);
				DwgButton.Click          += new EventHandler(this.DwgButton_Click);
				DwgButton.Paint          += new PaintEventHandler(this.DwgButton_Paint);
				DwgList.Add(doc);

				if(doc.IsActive == true)
				{
					DwgButton.BackColor  = System.Drawing.Color.FromArgb(194, 224, 255);
				}
			    // A SaveComplete subscription on each database lets a later rename reach its tab.
			    doc.Database.SaveComplete+= new DatabaseIOEventHandler(this.SaveComplete);
			}
			_Documents.DocumentToBeDestroyed+= new DocumentCollectionEventHandler(this.DocManager_DocumentToBeDestroyed);
			_Documents.DocumentCreated  += new DocumentCollectionEventHandler(this.DwgButton_Create);
			_Documents.DocumentActivated+= new DocumentCollectionEventHandler(this.DwgButton_Activated);
		}

		/// <summary>
		/// Draws a one-pixel vertical line at each tab's right edge, in the active-tab colour, as a
		/// divider between neighbouring tabs.
		/// </summary>
		private void DwgButton_Paint(object sender, PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			
			using(Pen pen = new Pen(System.Drawing.Color.FromArgb(194, 224, 255)))
			{
				g.DrawLine(pen,
						   new Point(((ToolStripButton)sender).Width-1,0),
						   new Point(((ToolStripButton)sender).Width-1,((ToolStripButton)sender).Height));
			}
		}

		/// <summary>
		/// Clicking the tab of the drawing that is already active does nothing. The recolouring
		/// after a switch happens in DwgButton_Activated once the document manager reports the
		/// activation.
		/// </summary>
		private void DwgButton_Click(object sender, EventArgs e)
		{
			ToolStripButton tsb = (ToolStripButton)sender;
			// The tab's position in tabStrip doubles as its index into DwgList.
			int     ItemIndex   = tabStrip.Items.IndexOf(tsb);

			if(((Document)DwgList[ItemIndex]).IsActive == false)
			{
				Application.DocumentManager.MdiActiveDocument 
				  = (Document)DwgList[ItemIndex];
			}            
		}

		private void SaveComplete(object sender, DatabaseIOEventArgs e)
		{
			// The sender is the Database that was saved. GetDocument maps it back to the Document
			// that DwgList holds.
			DocumentCollection _Documents = Application.DocumentManager;
			Database _Database = (Database)sender;
			Document _Document = _Documents.GetDocument(_Database);

			// Save events arrive for every tracked database, and the tab is renamed from the
			// document name, so a save under a new name shows up on the tab. A save to the
			// automatic save file named by the SAVEFILE system variable changes nothing.
			if(_Database.Filename == (string)Application.GetSystemVariable("SAVEFILE"))
			{
				return;
			}

			int ItemIndex = DwgList.IndexOf(_Document);
			// Skips databases that have no tab.
			if(ItemIndex < 0)
			{
				return;
			}
			tabStrip.Items[ItemIndex].Text      = ShortenTabText(Path.GetFileNameWithoutExtension(_Document.Name));
			tabStrip.Items[ItemIndex].ToolTipText
				                             = _Document.Name;
		}

		/// <summary>
		/// Runs when a document is really going away, so a close that the user cancels at the
		/// question whether to save leaves its tab in place.
		/// </summary>
		private void DocManager_DocumentToBeDestroyed(object sender, DocumentCollectionEventArgs e)
		{
			Document _Document = e.Document;
			int ItemIndex = DwgList.IndexOf(_Document);

			if(ItemIndex < 0)
			{
				return;
			}
			// Both lists drop the same index to stay in step. The save handler is then detached
			// so the closing document no longer calls back.
			DwgList.RemoveAt(ItemIndex);
			tabStrip.Items.RemoveAt(ItemIndex);
			_Document.Database.SaveComplete      -= new Autodesk.AutoCAD.DatabaseServices.DatabaseIOEventHandler(this.SaveComplete);
		}

		private void DwgButton_Create(object sender, DocumentCollectionEventArgs e)
		{
			// The new tab is built for the document the event names, active or not, and it starts
			// with the active-tab colour.
			Document doc = e.Document;

			ToolStripButton DwgButton= new ToolStripButton();
			DwgButton.DisplayStyle   = ToolStripItemDisplayStyle.Text;
			DwgButton.Margin         = new Padding(0,2,0,1);
			DwgButton.Padding        = new Padding(0,3,0,3);
			DwgButton.Text           = ShortenTabText(Path.GetFileNameWithoutExtension(doc.Name));
			DwgButton.ToolTipText    = doc.Name;
			DwgButton.BackColor      = System.Drawing.Color.FromArgb(194, 224, 255);
			// Appended at the end, matching DwgList.Add below, so the new tab and its document
			// share the last index.
			tabStrip.Items.Add(DwgButton);
			DwgButton.Click         += new EventHandler(this.DwgButton_Click);
			DwgButton.Paint         += new PaintEventHandler(this.DwgButton_Paint);
			doc.Database.SaveComplete+= new DatabaseIOEventHandler(this.SaveComplete);
			DwgList.Add(doc);
		}

		private void DwgButton_Activated(object sender, DocumentCollectionEventArgs e)
		{
			// Reads MdiActiveDocument rather than e.Document. Example: with three tabs and index 1
			// active, tab 1 gets 194,224,255 and tabs 0 and 2 get 98,160,190.
			Document doc = Application.DocumentManager.MdiActiveDocument;

			int ItemIndex = DwgList.IndexOf(doc);
			if(ItemIndex < 0)
			{
				return;
			}

			// Inactive tabs take tabStrip's own background so only the active one stands out. This
			// foreach cast also relies on tabStrip holding only ToolStripButtons.
			foreach(ToolStripButton DwgButton in tabStrip.Items)
			{
				if(DwgButton == tabStrip.Items[ItemIndex])
				{
					DwgButton.BackColor = System.Drawing.Color.FromArgb(194, 224, 255);
				}
				else
				{
					DwgButton.BackColor = System.Drawing.Color.FromArgb( 98, 160, 190);
				}
			}
		}

		/// <summary>
		/// tabStrip uses flow layout, so many tabs wrap onto extra rows and the strip grows. The form
		/// height follows it when unfolded and stays at toolStrip's height when folded.
		/// </summary>
		private void tabStrip_Resize(object sender, System.EventArgs e)
		{
			if(SessionState.BarUnfolded == false)
			{
				this.Height = this.toolStrip.Height;
			}
			else
			{
				this.Height = this.toolStrip.Height + this.tabStrip.Height;
			}
		}

		/// <summary>
		/// Reads the current state from foldButton's text, not from BarUnfolded. Both branches
		/// resize the form, persist the new state to the ini file and SessionState, and then call
		/// SetWindowPos on the CAD window, with BarUnfolded already updated.
		/// </summary>
		private void foldButton_Click(object sender, System.EventArgs e)
		{
			if(this.foldButton.Text == "◀")
			{
				this.Height                 = this.toolStrip.Height;
				this.foldButton.Text = ">>";
				this.foldButton.ToolTipText
					                        = "伸开图纸标签栏";
				SessionState.IniSettings.WriteBool("Tool","BarUnfold",false);
				SessionState.BarUnfolded      = false;
				NativeApi.ControlFlags.SetWindowPos(SessionState.CadWindowHandle,0,0,0,0,0,35);
			}
			else
			{
				this.Height                 = this.toolStrip.Height + this.tabStrip.Height;
				this.foldButton.Text = "◀";
				this.foldButton.ToolTipText
					                        = "缩闭图纸标签栏";
				SessionState.IniSettings.WriteBool("Tool","BarUnfold",true);
				SessionState.BarUnfolded      = true;
				NativeApi.ControlFlags.SetWindowPos(SessionState.CadWindowHandle,0,0,0,0,0,35);
			}
		}
		
		/// <summary>
		/// Hands keyboard focus back to the main CAD window whenever the bar becomes active, so
		/// clicking the bar does not keep typed input here.
		/// </summary>
		private void BelrevelBar_Activated(object sender, System.EventArgs e)
		{
			NativeApi.ControlFlags.SetFocus(Application.MainWindow.Handle);
		}

		/// <summary>
		/// Does nothing when no drawing is open. The trailing space ends the command name the way
		/// Enter would, and the command is echoed on the command line.
		/// </summary>
		private void exBarButton_Click(object sender, System.EventArgs e)
		{
			Document doc = Application.DocumentManager.MdiActiveDocument;
			if(doc !=null)
			{
				doc.SendStringToExecute("ExBar ",true,false,true);
			}
		}
		
		/// <summary>
		/// The document manager and its documents outlive this form, so every handler added in
		/// AddDrawingTabs and DwgButton_Create is removed here.
		/// </summary>
		private void BelrevelBar_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			DocumentCollection _Documents = Application.DocumentManager;
			foreach(Document doc in _Documents)
			{
			    doc.Database.SaveComplete-= new DatabaseIOEventHandler(this.SaveComplete);
			}
			_Documents.DocumentToBeDestroyed-= new DocumentCollectionEventHandler(this.DocManager_DocumentToBeDestroyed);
			_Documents.DocumentCreated  -= new DocumentCollectionEventHandler(this.DwgButton_Create);
			_Documents.DocumentActivated-= new DocumentCollectionEventHandler(this.DwgButton_Activated);
		}
		
		/// <summary>
		/// Same pattern as exBarButton_Click, with a different command name.
		/// </summary>
		private void exCadPropButton_Click(object sender, System.EventArgs e)
		{
			Document doc = Application.DocumentManager.MdiActiveDocument;
			if(doc !=null)
			{
				doc.SendStringToExecute("ExCADProp ",true,false,true);
			}
		}
		
		/// <summary>
		/// Chooses one of three menu layouts. Over a tab, every item is shown. Over empty strip
		/// space with tabs open, only items that do not need a particular drawing are shown. With
		/// no tabs at all, only new, open and quit remain.
		/// </summary>
		private void tabMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The mouse pointer, converted to tabStrip coordinates, marks where the right click
			// happened, and the item there is the tab the menu refers to; the menu itself may open
			// elsewhere, shifted near a screen edge. The cast holds only because tabStrip contains
			// nothing but ToolStripButtons.
			ToolStripButton curButton = (ToolStripButton)tabStrip.GetItemAt(tabStrip.PointToClient(Cursor.Position));
			MenuButton = curButton;

			if(curButton == null)
			{
				if(tabStrip.Items.Count > 0)
				{
					// Items that act on the clicked tab's drawing are hidden, since MenuButton is
					// null here.
					closeMenuItem.Visible = false;
					openFolderMenuItem.Visible = false;
					newMenuItem.Visible = true;
					openMenuItem.Visible = true;
					toolStripSeparator1.Visible = true;
					saveMenuItem.Visible = false;
					saveAsMenuItem.Visible = false;
					toolStripSeparator2.Visible = false;
					saveAndCloseMenuItem.Visible = false;
					closeWithoutSavingMenuItem.Visible = false;
					toolStripSeparator4.Visible = false;
					menuBarMenuItem.Visible = true;
					saveAllMenuItem.Visible = true;
					saveAllAndCloseMenuItem.Visible = true;
					closeAllMenuItem.Visible = true;
					quitMenuItem.Visible  = true;
				}
				else
				{
					// With no drawings open, the all-drawing items and the menu-bar item are
					// hidden as well, leaving new, open and quit.
					closeMenuItem.Visible = false;
					openFolderMenuItem.Visible = false;
					newMenuItem.Visible = true;
					openMenuItem.Visible = true;
					toolStripSeparator1.Visible = true;
					saveMenuItem.Visible = false;
					saveAsMenuItem.Visible = false;
					toolStripSeparator2.Visible = false;
					saveAndCloseMenuItem.Visible = false;
					closeWithoutSavingMenuItem.Visible = false;
					toolStripSeparator4.Visible = false;
					menuBarMenuItem.Visible = false;
					saveAllMenuItem.Visible = false;
					saveAllAndCloseMenuItem.Visible = false;
					closeAllMenuItem.Visible = false;
					quitMenuItem.Visible  = true;
				}
			}
			else
			{
					closeMenuItem.Visible = true;
					openFolderMenuItem.Visible = true;
					newMenuItem.Visible = true;
					openMenuItem.Visible = true;
					toolStripSeparator1.Visible = true;
					saveMenuItem.Visible = true;
					saveAsMenuItem.Visible = true;
					toolStripSeparator2.Visible = true;
					saveAndCloseMenuItem.Visible = true;
					closeWithoutSavingMenuItem.Visible = true;
					toolStripSeparator4.Visible = true;
					menuBarMenuItem.Visible = true;
					saveAllMenuItem.Visible = true;
					saveAllAndCloseMenuItem.Visible = true;
					closeAllMenuItem.Visible = true;
					quitMenuItem.Visible  = true;
			}
		}
		
		private void closeMenuItem_Click(object sender, System.EventArgs e)
		{
			// The tab the menu was opened on is the one kept by tabMenu_Opening. That
			// tab's drawing is made active first because the posted command works on the active
			// document.
			if(MenuButton != null)
			{
				// MenuButton is still in tabStrip unless its drawing was destroyed between opening
				// the menu and clicking. Its index selects the matching DwgList entry.
				int tItemIndex         = tabStrip.Items.IndexOf(MenuButton);
				if(((Document)DwgList[tItemIndex]).IsActive == false)
				{
					Application.DocumentManager.MdiActiveDocument 
						= (Document)DwgList[tItemIndex];
				}
				AcadNativeMethods.PostAcadCommand("_CLOSE ");
			}
		}
		
		private void openFolderMenuItem_Click(object sender, System.EventArgs e)
		{
			if(MenuButton != null)
			{
				int tItemIndex         = tabStrip.Items.IndexOf(MenuButton);
				Document doc = (Document)DwgList[tItemIndex];
				// A drawing that was never saved has no file, so nothing opens for it. The path is
				// quoted so folders with spaces reach explorer as one argument.
				if(File.Exists(doc.Name) == true)
				{
					Process.Start("explorer","\"" + System.IO.Path.GetDirectoryName(doc.Name) + "\"");
				}
			}
		}
		
		private void newMenuItem_Click(object sender, System.EventArgs e)
		{
			// The document manager raises DocumentCreated for the new drawing, and
			// DwgButton_Create gives it a tab.
			Application.DocumentManager.Add("");
		}
		
		private void openMenuItem_Click(object sender, System.EventArgs e)
		{
			// Needs no tab, because the command runs in whichever drawing is active.
			AcadNativeMethods.PostAcadCommand("_OPEN ");
		}
		
		private void saveMenuItem_Click(object sender, System.EventArgs e)
		{
			if(MenuButton != null)
			{
				int tItemIndex         = tabStrip.Items.IndexOf(MenuButton);
				if(((Document)DwgList[tItemIndex]).IsActive == false)
				{
					Application.DocumentManager.MdiActiveDocument 
						= (Document)DwgList[tItemIndex];
				}
				// QSAVE is posted only after the clicked tab's drawing has been made active.
				AcadNativeMethods.PostAcadCommand("QSAVE ");
			}
		}

		private void saveAsMenuItem_Click(object sender, System.EventArgs e)
		{
			if(MenuButton != null)
			{
				int tItemIndex         = tabStrip.Items.IndexOf(MenuButton);
				if(((Document)DwgList[tItemIndex]).IsActive == false)
				{
					Application.DocumentManager.MdiActiveDocument 
						= (Document)DwgList[tItemIndex];
				}
				// A save under a new name reaches the tab text through SaveComplete.
				AcadNativeMethods.PostAcadCommand("_SAVEAS ");
			}
		}
		
		private void saveAndCloseMenuItem_Click(object sender, System.EventArgs e)
		{
			if(MenuButton != null)
			{
				int tItemIndex         = tabStrip.Items.IndexOf(MenuButton);
				Document doc = (Document)DwgList[tItemIndex];
				// A drawing with a file on disk is saved to that same path while closing. One
				// without a file is made active and closed by the posted CLOSE, which asks whether
				// to save its changes and under which name; a QSAVE posted before discarding it
				// straight away would be dropped with the drawing.
				if(File.Exists(doc.Name) == true)
				{
					doc.CloseAndSave(doc.Name);
				}
				else
				{
					if(doc.IsActive == false)
					{
						Application.DocumentManager.MdiActiveDocument 
							= doc;
					}
					AcadNativeMethods.PostAcadCommand("_CLOSE ");
				}
			}
		}
		
		private void closeWithoutSavingMenuItem_Click(object sender, System.EventArgs e)
		{
			if(MenuButton != null)
			{
				int tItemIndex         = tabStrip.Items.IndexOf(MenuButton);
				Document doc = (Document)DwgList[tItemIndex];
				// The tab disappears when DocManager_DocumentToBeDestroyed handles the closing
				// document.
				doc.CloseAndDiscard();
			}
		}

		private void menuBarMenuItem_Click(object sender, System.EventArgs e)
		{
			// MdiActiveDocument is used directly. tabMenu_Opening shows this item only when at
			// least one tab exists.
			Application.DocumentManager.MdiActiveDocument.SendStringToExecute("ExCADF ",
				true,false,false);
		}
		
		private void saveAllMenuItem_Click(object sender, System.EventArgs e)
		{
			// Each drawing is made active and QSAVE is queued to that drawing itself, since a
			// posted command would run later on whichever drawing is active then.
			foreach(Document doc in Application.DocumentManager)
			{
				if(doc.IsActive == false)
				{
					Application.DocumentManager.MdiActiveDocument 
						= doc;
				}
				doc.SendStringToExecute("QSAVE ",true,false,false);
			}
		}
		
		private void saveAllAndCloseMenuItem_Click(object sender, System.EventArgs e)
		{
			// Each drawing is made active in turn, because DWGTITLED and the posted command
			// apply to the active document.
			foreach(Document doc in Application.DocumentManager)
			{
				if(doc.IsActive == false)
				{
					Application.DocumentManager.MdiActiveDocument 
						= doc;
				}
				// With DWGTITLED at 1 the drawing has a name and is saved to it while closing.
				// Otherwise CLOSE is posted, which asks whether to save and under which name.
				if((short)Application.GetSystemVariable("DWGTITLED") == 1)
				{
					// CloseAndSave writes to the drawing's current name.
					doc.CloseAndSave(doc.Name);
				}
				else
				{
					AcadNativeMethods.PostAcadCommand("_CLOSE ");
				}
			}
		}
		
		private void closeAllMenuItem_Click(object sender, System.EventArgs e)
		{
			// Each closing drawing removes its own tab through DocManager_DocumentToBeDestroyed.
			Application.DocumentManager.CloseAll();
		}
		
		private void quitMenuItem_Click(object sender, System.EventArgs e)
		{
			Application.Quit();
		}
		
		private void opCenterMenuItem_Click(object sender, System.EventArgs e)
		{
			// Process.Start given a URL opens it with the shell's default handler. The four link
			// items below work the same way.
			System.Diagnostics.Process.Start ("http://wenku.baidu.com/view/cc962d66f18583d049645901.html");
		}
		
		private void optionsMenuItem_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start ("http://space.example/user/infocenter");
		}
		
		private void shortcutsMenuItem_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start ("http://blog.example/cad-toolbar/shortcuts");
		}
		
		private void manualMenuItem_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start ("https://wiki.example/cad-toolbar/guide");
		}
		
		private void helpSiteMenuItem_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start ("http://help.example/cad-toolbar");
		}
		
		private void linksSplitButton_ButtonClick(object sender, EventArgs e)
		{
			// The main part of this split button only opens its own drop-down, so both halves of
			// the button behave alike.
			linksSplitButton.ShowDropDown();
		}
		
		private void editorSplitButton_ButtonClick(object sender, EventArgs e)
		{
			// The tooltip records which tool was picked last from the drop-down. These strings
			// must match, character for character, the ones the menu item handlers set, and any
			// other tooltip makes the click do nothing.
			if(editorSplitButton.ToolTipText == "文本增强编辑器")
			{
				ViewModeService.TextEditor();
			}
			else
			{
				if(editorSplitButton.ToolTipText == "图块编辑器")
				{
					ViewModeService.BlockEditor();
				}
				else
				{
					if(editorSplitButton.ToolTipText == "揽天监视器")
					{
						ViewModeService.LanTian();
					}
				}
			}
		}
		
		private void blockToolsSplitButton_ButtonClick(object sender, EventArgs e)
		{
			// Uses the same tooltip scheme as editorSplitButton.
			if(blockToolsSplitButton.ToolTipText == "译码&分割")
			{
				ViewModeService.TransBlock();
			}
			else
			{
				if(blockToolsSplitButton.ToolTipText == "万全模具")
				{
					ViewModeService.MoldBlock();
				}
				else
				{
					if(blockToolsSplitButton.ToolTipText == "仕组等分")
					{
						ViewModeService.DivideBlock();
					}
				}
			}
		}
		
		private void textEditorMenuItem_Click(object sender, EventArgs e)
		{
			// The image and tooltip are set before the tool runs, so later clicks on the main part
			// of the button repeat this tool.
			this.editorSplitButton.Image               = global::CalsaTra.Properties.Resources.GetTextEditorBitmap();
			this.editorSplitButton.ToolTipText         = "文本增强编辑器";
			ViewModeService.TextEditor();
		}
		
		private void blockEditorMenuItem_Click(object sender, EventArgs e)
		{
			// Same pattern as textEditorMenuItem_Click, for the block editor.
			this.editorSplitButton.Image               = global::CalsaTra.Properties.Resources.GetBlockEditorBitmap();
			this.editorSplitButton.ToolTipText         = "图块编辑器";
			ViewModeService.BlockEditor();
		}

		private void lanTianMenuItem_Click(object sender, EventArgs e)
		{
			// Same pattern as textEditorMenuItem_Click, for the LanTian tool.
			this.editorSplitButton.Image               = global::CalsaTra.Properties.Resources.GetLanTianBitmap();
			this.editorSplitButton.ToolTipText         = "揽天监视器";
			ViewModeService.LanTian();
		}

		private void transBlockMenuItem_Click(object sender, EventArgs e)
		{
			// Same pattern for blockToolsSplitButton. This tooltip equals the one set in
			// InitializeComponent, so it is also the default choice.
			this.blockToolsSplitButton.Image               = global::CalsaTra.Properties.Resources.GetTransBlockBitmap();
			this.blockToolsSplitButton.ToolTipText         = "译码&分割";
			ViewModeService.TransBlock();
		}

		private void moldBlockMenuItem_Click(object sender, EventArgs e)
		{
			this.blockToolsSplitButton.Image               = global::CalsaTra.Properties.Resources.GetMoldBlockBitmap();
			this.blockToolsSplitButton.ToolTipText         = "万全模具";
			ViewModeService.MoldBlock();
		}

		private void divideBlockMenuItem_Click(object sender, EventArgs e)
		{
			this.blockToolsSplitButton.Image               = global::CalsaTra.Properties.Resources.GetDivideBlockBitmap();
			this.blockToolsSplitButton.ToolTipText         = "仕组等分";
			ViewModeService.DivideBlock();
		}
		
		private void PollButton_Click(object sender, EventArgs e)
		{
			// ShowModalDialog shows the dialog modally inside AutoCAD. Only an OK result hides the
			// button.
			if(Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new ProReg()) == DialogResult.OK)
			{
				PollButton.Visible = false;
			}
		}
		
		private void imeReatorSetMenuItem_Click(object sender, EventArgs e)
		{
			// Opens the ImeReatorSet dialog modally inside AutoCAD and ignores its result.
			Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new ImeReatorSet());
		}
		
		private void timer2_Tick(object sender, EventArgs e)
		{
		}
		
		private void layReatorSetMenuItem_Click(object sender, EventArgs e)
		{
			// Opens the LayReatorSet dialog modally inside AutoCAD and ignores its result.
			Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(new LayReatorSet());
		}

		private void setupSplitButton_ButtonClick(object sender, EventArgs e)
		{
			// Passes three arguments and a marker string to InvokeBelrevelData. The returned
			// pointer is converted to an int and the value is discarded.
			object[] args = new object[] { true, "CalsaTra Setup", 8 };
			AcadNativeMethods.InvokeBelrevelData(new StringBuilder("/#$#/"), ref args, args.Length).ToInt32();
		}
	}
}
