/*
 * Builds a borderless WinForms bar for AutoCAD with a fixed top strip of command buttons and a
 * flow-layout strip holding one tab per open drawing. The constructor sizes the bar to the width
 * of the window at Common.acClientHwnd and builds tabs from the document manager. It also
 * subscribes to document create, activate and destroy events and to each database's SaveComplete,
 * and these handlers keep a private document list and the tab strip in step by index. A context
 * menu on the tab strip records the tab under the pointer when it opens, and most of its handlers
 * act on that tab's document, usually by activating it and posting an AutoCAD command. A worker
 * thread fetches a line of text from a web service at start and on each timer tick and shows it in
 * the top strip, and FormClosing removes the AutoCAD event handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Data;
using System.Resources;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Windows;

namespace CalsaTra
{
    /// <summary>
    /// Reads shared settings and window handles from Common, and writes its own window handle and
    /// class name back there.
    /// </summary>
    public class BelrevelBar : Form
    {
        /// <summary>
        /// Owns the context menu and the timer, which are created with it as their container, so
        /// Dispose releases both.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton ShowTab;
        private System.Windows.Forms.ToolStrip tabStrip;
        private System.Windows.Forms.ToolStripButton printButton;
        private System.Windows.Forms.ToolStripButton HideBelrevelBar;
        private System.Windows.Forms.ContextMenuStrip tabMenu;
        private System.Windows.Forms.ToolStripMenuItem 关闭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 保存ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 另存ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem 保存关闭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 不保存关闭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem 全部关闭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 全部保存ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 全部保存关闭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 全部不保存关闭ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 激活ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 新建ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打开ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem 关闭AutoCADToolStripMenuItem;
        private System.Windows.Forms.ToolStripSplitButton AboutButton;
        private System.Windows.Forms.ToolStripMenuItem SiteMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TutorialMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PollMenuItem;
        private System.Windows.Forms.ToolStripMenuItem VerMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripLabel UsersInfoLabel;
        /// <summary>
        /// Drives the repeated user-info fetch and is enabled only at the end of the constructor.
        /// </summary>
        private System.Windows.Forms.Timer usersInfoTimer;

        /// <summary>
        /// Disposes components only on an explicit Dispose, not from a finalizer, then lets Form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control and wires each event handler. The top strip has AutoSize off so it
        /// stays 25 pixels tall. The tab strip uses flow layout with a 25-pixel minimum height, so
        /// it grows a row at a time as tabs wrap. Items with right alignment are packed from the
        /// right edge. The timer gets a 300000 ms interval, five minutes, but is left disabled. The
        /// form has no border and no taskbar entry, and code sets its position.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BelrevelBar));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.ShowTab = new System.Windows.Forms.ToolStripButton();
            this.printButton = new System.Windows.Forms.ToolStripButton();
            this.HideBelrevelBar = new System.Windows.Forms.ToolStripButton();
            this.AboutButton = new System.Windows.Forms.ToolStripSplitButton();
            this.SiteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TutorialMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PollMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.VerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.UsersInfoLabel = new System.Windows.Forms.ToolStripLabel();
            this.tabStrip = new System.Windows.Forms.ToolStrip();
            this.tabMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新建ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打开ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.激活ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.另存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.保存关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.不保存关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.全部关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全部保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全部保存关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全部不保存关闭ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.关闭AutoCADToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.usersInfoTimer = new System.Windows.Forms.Timer(this.components);
            this.toolStrip.SuspendLayout();
            this.tabMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.AutoSize = false;
            this.toolStrip.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.toolStrip.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ShowTab,
            this.printButton,
            this.HideBelrevelBar,
            this.AboutButton,
            this.toolStripSeparator4,
            this.UsersInfoLabel});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip.Size = new System.Drawing.Size(923, 25);
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = "toolStrip1";
            // 
            // ShowTab
            // 
            this.ShowTab.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ShowTab.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ShowTab.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ShowTab.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ShowTab.Name = "ShowTab";
            this.ShowTab.Size = new System.Drawing.Size(23, 22);
            this.ShowTab.Text = "<<";
            this.ShowTab.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical90;
            this.ShowTab.ToolTipText = "关闭文档Tab";
            this.ShowTab.Click += new System.EventHandler(this.ShowTab_Click);
            // 
            // printButton
            // 
            this.printButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.printButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(57, 22);
            this.printButton.Text = "打印图纸";
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // HideBelrevelBar
            // 
            this.HideBelrevelBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.HideBelrevelBar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.HideBelrevelBar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.HideBelrevelBar.Name = "HideBelrevelBar";
            this.HideBelrevelBar.Size = new System.Drawing.Size(69, 22);
            this.HideBelrevelBar.Text = "关闭工具条";
            this.HideBelrevelBar.ToolTipText = "关闭工具条";
            this.HideBelrevelBar.Click += new System.EventHandler(this.HideBelrevelBar_Click);
            // 
            // AboutButton
            // 
            this.AboutButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.AboutButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.AboutButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SiteMenuItem,
            this.TutorialMenuItem,
            this.PollMenuItem,
            this.VerMenuItem});
            this.AboutButton.Image = ((System.Drawing.Image)(resources.GetObject("AboutButton.Image")));
            this.AboutButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.AboutButton.Name = "AboutButton";
            this.AboutButton.Size = new System.Drawing.Size(45, 22);
            this.AboutButton.Text = "关于";
            this.AboutButton.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.AboutButton.ButtonClick += new System.EventHandler(this.AboutButton_ButtonClick);
            // 
            // SiteMenuItem
            // 
            this.SiteMenuItem.Name = "SiteMenuItem";
            this.SiteMenuItem.Size = new System.Drawing.Size(166, 22);
            this.SiteMenuItem.Text = "访问网站";
            this.SiteMenuItem.Click += new System.EventHandler(this.SiteMenuItem_Click);
            // 
            // TutorialMenuItem
            // 
            this.TutorialMenuItem.Name = "TutorialMenuItem";
            this.TutorialMenuItem.Size = new System.Drawing.Size(166, 22);
            this.TutorialMenuItem.Text = "软件教程";
            this.TutorialMenuItem.Click += new System.EventHandler(this.TutorialMenuItem_Click);
            // 
            // PollMenuItem
            // 
            this.PollMenuItem.Name = "PollMenuItem";
            this.PollMenuItem.Size = new System.Drawing.Size(166, 22);
            this.PollMenuItem.Text = "未注册，点此注册";
            this.PollMenuItem.Click += new System.EventHandler(this.PollMenuItem_Click);
            // 
            // VerMenuItem
            // 
            this.VerMenuItem.Name = "VerMenuItem";
            this.VerMenuItem.Size = new System.Drawing.Size(166, 22);
            this.VerMenuItem.Text = "V3.5 Build130718";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // UsersInfoLabel
            // 
            this.UsersInfoLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.UsersInfoLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.UsersInfoLabel.Name = "UsersInfoLabel";
            this.UsersInfoLabel.Size = new System.Drawing.Size(0, 22);
            // 
            // tabStrip
            // 
            this.tabStrip.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.tabStrip.ContextMenuStrip = this.tabMenu;
            this.tabStrip.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tabStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.tabStrip.Location = new System.Drawing.Point(0, 25);
            this.tabStrip.MinimumSize = new System.Drawing.Size(0, 25);
            this.tabStrip.Name = "tabStrip";
            this.tabStrip.Padding = new System.Windows.Forms.Padding(0);
            this.tabStrip.Size = new System.Drawing.Size(923, 25);
            this.tabStrip.TabIndex = 1;
            this.tabStrip.Text = "toolStrip2";
            this.tabStrip.Resize += new System.EventHandler(this.tabStrip_Resize);
            // 
            // tabMenu
            // 
            this.tabMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新建ToolStripMenuItem,
            this.打开ToolStripMenuItem,
            this.toolStripSeparator1,
            this.激活ToolStripMenuItem,
            this.关闭ToolStripMenuItem,
            this.保存ToolStripMenuItem,
            this.另存ToolStripMenuItem,
            this.toolStripSeparator2,
            this.保存关闭ToolStripMenuItem,
            this.不保存关闭ToolStripMenuItem,
            this.toolStripSeparator3,
            this.全部关闭ToolStripMenuItem,
            this.全部保存ToolStripMenuItem,
            this.全部保存关闭ToolStripMenuItem,
            this.全部不保存关闭ToolStripMenuItem,
            this.关闭AutoCADToolStripMenuItem});
            this.tabMenu.Name = "tabMenu";
            this.tabMenu.Size = new System.Drawing.Size(161, 308);
            this.tabMenu.Opening += new System.ComponentModel.CancelEventHandler(this.tabMenu_Opening);
            // 
            // 新建ToolStripMenuItem
            // 
            this.新建ToolStripMenuItem.Name = "新建ToolStripMenuItem";
            this.新建ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.新建ToolStripMenuItem.Text = "新建(&N)";
            this.新建ToolStripMenuItem.Click += new System.EventHandler(this.新建ToolStripMenuItem_Click);
            // 
            // 打开ToolStripMenuItem
            // 
            this.打开ToolStripMenuItem.Name = "打开ToolStripMenuItem";
            this.打开ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.打开ToolStripMenuItem.Text = "打开(&O)";
            this.打开ToolStripMenuItem.Click += new System.EventHandler(this.打开ToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(157, 6);
            // 
            // 激活ToolStripMenuItem
            // 
            this.激活ToolStripMenuItem.Name = "激活ToolStripMenuItem";
            this.激活ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.激活ToolStripMenuItem.Text = "激活(&A)";
            this.激活ToolStripMenuItem.Click += new System.EventHandler(this.激活toolStripMenuItem_Click);
            // 
            // 关闭ToolStripMenuItem
            // 
            this.关闭ToolStripMenuItem.Name = "关闭ToolStripMenuItem";
            this.关闭ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.关闭ToolStripMenuItem.Text = "关闭(&C)";
            this.关闭ToolStripMenuItem.Click += new System.EventHandler(this.关闭ToolStripMenuItem_Click);
            // 
            // 保存ToolStripMenuItem
            // 
            this.保存ToolStripMenuItem.Name = "保存ToolStripMenuItem";
            this.保存ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.保存ToolStripMenuItem.Text = "保存(&S)";
            this.保存ToolStripMenuItem.Click += new System.EventHandler(this.保存ToolStripMenuItem_Click);
            // 
            // 另存ToolStripMenuItem
            // 
            this.另存ToolStripMenuItem.Name = "另存ToolStripMenuItem";
            this.另存ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.另存ToolStripMenuItem.Text = "另存(&B)";
            this.另存ToolStripMenuItem.Click += new System.EventHandler(this.另存ToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(157, 6);
            // 
            // 保存关闭ToolStripMenuItem
            // 
            this.保存关闭ToolStripMenuItem.Name = "保存关闭ToolStripMenuItem";
            this.保存关闭ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.保存关闭ToolStripMenuItem.Text = "保存关闭";
            this.保存关闭ToolStripMenuItem.Click += new System.EventHandler(this.保存关闭ToolStripMenuItem_Click);
            // 
            // 不保存关闭ToolStripMenuItem
            // 
            this.不保存关闭ToolStripMenuItem.Name = "不保存关闭ToolStripMenuItem";
            this.不保存关闭ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.不保存关闭ToolStripMenuItem.Text = "不保存关闭";
            this.不保存关闭ToolStripMenuItem.Click += new System.EventHandler(this.不保存关闭ToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(157, 6);
            // 
            // 全部关闭ToolStripMenuItem
            // 
            this.全部关闭ToolStripMenuItem.Name = "全部关闭ToolStripMenuItem";
            this.全部关闭ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.全部关闭ToolStripMenuItem.Text = "全部关闭";
            this.全部关闭ToolStripMenuItem.Click += new System.EventHandler(this.全部关闭ToolStripMenuItem_Click);
            // 
            // 全部保存ToolStripMenuItem
            // 
            this.全部保存ToolStripMenuItem.Name = "全部保存ToolStripMenuItem";
            this.全部保存ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.全部保存ToolStripMenuItem.Text = "全部保存";
            this.全部保存ToolStripMenuItem.Click += new System.EventHandler(this.全部保存ToolStripMenuItem_Click);
            // 
            // 全部保存关闭ToolStripMenuItem
            // 
            this.全部保存关闭ToolStripMenuItem.Name = "全部保存关闭ToolStripMenuItem";
            this.全部保存关闭ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.全部保存关闭ToolStripMenuItem.Text = "全部保存关闭";
            this.全部保存关闭ToolStripMenuItem.Click += new System.EventHandler(this.全部保存关闭ToolStripMenuItem_Click);
            // 
            // 全部不保存关闭ToolStripMenuItem
            // 
            this.全部不保存关闭ToolStripMenuItem.Name = "全部不保存关闭ToolStripMenuItem";
            this.全部不保存关闭ToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.全部不保存关闭ToolStripMenuItem.Text = "全部不保存关闭";
            this.全部不保存关闭ToolStripMenuItem.Click += new System.EventHandler(this.全部不保存关闭ToolStripMenuItem_Click);
            // 
            // 关闭AutoCADToolStripMenuItem
            // 
            this.关闭AutoCADToolStripMenuItem.Name = "关闭AutoCADToolStripMenuItem";
            this.关闭AutoCADToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.关闭AutoCADToolStripMenuItem.Text = "关闭AutoCAD";
            this.关闭AutoCADToolStripMenuItem.Click += new System.EventHandler(this.关闭AutoCADToolStripMenuItem_Click);
            // 
            // usersInfoTimer
            // 
            this.usersInfoTimer.Interval = 300000;
            this.usersInfoTimer.Tick += new System.EventHandler(this.usersInfoTimer_Tick);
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

        /// <summary>
        /// Sets up the bar in a fixed order: controls first, then shared state, colours, tabs,
        /// size, registration text, version text and the first user-info fetch.
        /// </summary>
        public BelrevelBar()
        {
            InitializeComponent();

            // Reading Handle forces the window handle to be created now, so it can be published
            // through Common before the rest of the set-up.
            Common.MyWinHwnd = this.Handle;
            // Copies this window's class name into Common.MyClassName, asking for at most 255
            // characters.
            WinAPI.GetClassName(this.Handle, Common.MyClassName, 255);
            //窗口初始化
            Common.SysDataInit();
            // A Common.acVersion of 172 or more selects a dark grey background, and lower values a
            // light beige one.
            if (Common.acVersion >= 172)
                this.BackColor = Color.FromArgb(0x68, 0x68, 0x68);
            else
                this.BackColor = Color.FromArgb(0xEC, 0xE9, 0xD8);
            // These colours replace the GradientActiveCaption backgrounds the designer gave both
            // strips.
            toolStrip.BackColor = Color.FromArgb(0x39, 0x79, 0xB9);
            toolStrip.ForeColor = Color.FromArgb(0x00, 0x20, 0x60);
            tabStrip.BackColor = Color.FromArgb(0x62, 0xA0, 0xBE);
            tabStrip.ForeColor = Color.FromArgb(0x00, 0x20, 0x60);

            // The tab-row setting comes from the config file and defaults to shown when absent.
            Common.acShowTab = Common.ConfigFileST.ReadBool("Main", "acShowTab", true);
            AddBelrevelTab();

            RECT ClientRect = new RECT();
            // GetWindowRect fills screen coordinates, so the width is right minus left. Only the
            // width is taken from that window, and the height comes from the strips below.
            WinAPI.GetWindowRect(Common.acClientHwnd, ref ClientRect);
            this.Width = ClientRect.Right - ClientRect.Left;
            if (Common.acShowTab)
            {
                this.Height = toolStrip.Height + tabStrip.Height;
                ShowTab.Text = "<<";
                ShowTab.ToolTipText = "关闭文档标签";
            }
            else
            {
                this.Height = toolStrip.Height;
                ShowTab.Text = ">>";
                ShowTab.ToolTipText = "打开文档标签";
            }
            // Registered only when BelrevelReg equals BelrevelRnd² × 13 mod 9999 + 237. Example:
            // BelrevelRnd = 10 gives 1300 % 9999 + 237 = 1537.
            if (Common.BelrevelReg != (Common.BelrevelRnd * Common.BelrevelRnd * 13 % 9999 + 237))
                this.PollMenuItem.Text = "未注册，点此注册";
            else
                this.PollMenuItem.Text = "已注册，感谢使用";
            string[] vers = this.ProductVersion.Split('.');
            this.VerMenuItem.Text = "V" + vers[0] + "." + vers[1] + " Build" + vers[2] + vers[3].PadLeft(4, '0');
            // The first fetch runs on a new thread so the constructor does not wait on the
            // network.
            new System.Threading.Thread(GetUsersInfo).Start();

            // From here on, the timer repeats the fetch every five minutes.
            usersInfoTimer.Enabled = true;
        }

        //显示文档Tab
        private ArrayList acDocList = new ArrayList();
        // The tab under the mouse pointer when the tab menu opened, or null for empty strip space.
        private ToolStripItem menuTab;
        /// <summary>
        /// Shortens a file name so that its byte count in the system default encoding comes to 32.
        /// It keeps the first four characters and a tail that grows one character per step, joined
        /// by two dots. The first try of exactly 32 bytes wins. Example: a 60-character ASCII name
        /// stops at a 26-character tail, 4 + 2 + 26 = 32.
        /// </summary>
        private string GetNameStr(string FileName)
        {
            int i = System.Text.Encoding.Default.GetBytes(FileName).Length;
            string RetStr = FileName;
            if (i > 32)
            {
                // The tail runs from 11 characters up to half the name's length. A name under 22
                // characters never enters the loop and is returned whole even above 32 bytes. If
                // no try reaches 32, the last try is kept: a 40-character ASCII name ends with a
                // 20-character tail, 26 bytes.
                for (int j = 11; j <= FileName.Length / 2; j++)
                {
                    RetStr = FileName.Substring(0, 4) + ".." + FileName.Substring(FileName.Length - j);
                    if (System.Text.Encoding.Default.GetBytes(RetStr).Length == 32)
                        break;
                    else
                        if (System.Text.Encoding.Default.GetBytes(RetStr).Length == 33)
                    {
                        // A double-byte character can lift the count from 31 straight to 33.
                        // Dropping one dot then lands on exactly 32 bytes.
                        RetStr = FileName.Substring(0, 4) + "." + FileName.Substring(FileName.Length - j);
                        break;
                    }
                }
            }
            return RetStr;
        }
        //添加文档tab
        private void AddBelrevelTab()
        {
            DocumentCollection acDocMgr = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager;

            // Makes one tab per document already open, in collection order, and appends the
            // document to acDocList at the same time. A tab's strip index is therefore its
            // document's list index, which every handler below relies on. Only the active
            // document's tab gets the highlight colour.
            foreach (Document acDoc in acDocMgr)
            {
                ToolStripButton NewDocTab = new ToolStripButton();
                NewDocTab.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
                NewDocTab.Margin = new System.Windows.Forms.Padding(0, 2, 0, 1);
                NewDocTab.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
                // The tab shows the shortened file name without folder or extension, and the
                // tooltip keeps the full name.
                NewDocTab.Text = GetNameStr(System.IO.Path.GetFileNameWithoutExtension(acDoc.Name));
                NewDocTab.ToolTipText = acDoc.Name;
                this.tabStrip.Items.Add(NewDocTab);
                NewDocTab.Click += new System.EventHandler(this.toolTab_Click);
                NewDocTab.Paint += new System.Windows.Forms.PaintEventHandler(this.toolTab_Paint);
                acDocList.Add(acDoc);
                if (acDoc.IsActive)
                    NewDocTab.BackColor = Color.FromArgb(0xC2, 0xE0, 0xFF);
                // Each database reports its saves to Database_SaveComplete, so the tab follows a
                // rename made by save-as.
                acDoc.Database.SaveComplete += new DatabaseIOEventHandler(this.Database_SaveComplete);
            }
            // These three handlers stay attached until the form closes, where FormClosing removes
            // them.
            acDocMgr.DocumentToBeDestroyed += new DocumentCollectionEventHandler(this.acDocs_DocumentToBeDestroyed);
            acDocMgr.DocumentCreated += new DocumentCollectionEventHandler(this.acDocs_DocumentCreated);
            acDocMgr.DocumentActivated += new DocumentCollectionEventHandler(this.acDocs_DocumentActivated);
        }

        //绘制tab
        private void toolTab_Paint(object sender, PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            // Draws a one-pixel line in the highlight colour down the tab's right edge, as a
            // divider between neighbouring tabs.
            using (Pen DividerPen = new Pen(Color.FromArgb(0xC2, 0xE0, 0xFF)))
                g.DrawLine(DividerPen, new System.Drawing.Point(((ToolStripButton)sender).Width - 1, 0), new System.Drawing.Point(((ToolStripButton)sender).Width - 1, ((ToolStripButton)sender).Height));
        }

        //切换文档
        private void toolTab_Click(object sender, EventArgs e)
        {
            ToolStripButton tab = (ToolStripButton)sender;
            // The clicked tab's strip index selects its document in acDocList. Activation is
            // skipped when that document is already active.
            int i = this.tabStrip.Items.IndexOf(tab);
            if (!((Document)(acDocList[i])).IsActive)
                Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument = ((Document)acDocList[i]);
        }

        private void Database_SaveComplete(object sender, DatabaseIOEventArgs e)
        {
            // Retitles the saved document's tab, since a save-as changes acDoc.Name.
            DocumentCollection acDocMgr = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager;
            Database acDB = (Database)sender;
            Document acDoc = acDocMgr.GetDocument(acDB);
            // SAVEFILE holds the automatic save file name, so an automatic save leaves the tab
            // alone.
            if (acDB.Filename == (string)Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable("SAVEFILE"))
                return;
            // A document with no entry in the list gives index -1 and is ignored.
            int i = acDocList.IndexOf(acDoc);
            if (i < 0)
                return;
            this.tabStrip.Items[i].Text = GetNameStr(System.IO.Path.GetFileNameWithoutExtension(acDoc.Name));
            this.tabStrip.Items[i].ToolTipText = acDoc.Name;
        }

        private void acDocs_DocumentToBeDestroyed(object sender, DocumentCollectionEventArgs e)
        {
            DocumentCollection acDocMgr = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager;
            Document acDoc = e.Document;
            int i = acDocList.IndexOf(acDoc);
            if (i < 0)
                return;
            // Runs only when the document is really going away, so a close cancelled at the
            // question whether to save keeps its tab. Removes the list entry and the tab at the
            // same index to keep the two aligned. It then detaches the save handler so a closed
            // document holds no reference to this form.
            acDocList.RemoveAt(i);
            this.tabStrip.Items.RemoveAt(i);
            acDoc.Database.SaveComplete -= new DatabaseIOEventHandler(this.Database_SaveComplete);
        }

        private void acDocs_DocumentCreated(object sender, DocumentCollectionEventArgs e)
        {
            // Takes the document the event names as the new one, active or not. The tab is added
            // already highlighted, and list and strip are both appended so their indexes stay equal.
            Document acDoc = e.Document;
            ToolStripButton NewDocTab = new ToolStripButton();
            NewDocTab.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            NewDocTab.Margin = new System.Windows.Forms.Padding(0, 2, 0, 1);
            NewDocTab.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            NewDocTab.Text = GetNameStr(System.IO.Path.GetFileNameWithoutExtension(acDoc.Name));
            NewDocTab.ToolTipText = acDoc.Name;
            NewDocTab.BackColor = Color.FromArgb(0xC2, 0xE0, 0xFF);
            this.tabStrip.Items.Add(NewDocTab);
            NewDocTab.Click += new System.EventHandler(this.toolTab_Click);
            NewDocTab.Paint += new System.Windows.Forms.PaintEventHandler(this.toolTab_Paint);
            // The save handler is attached here as well, so drawings opened after the bar was
            // built are also retitled on save.
            acDoc.Database.SaveComplete += new DatabaseIOEventHandler(this.Database_SaveComplete);
            acDocList.Add(acDoc);
        }

        private void acDocs_DocumentActivated(object sender, DocumentCollectionEventArgs e)
        {
            DocumentCollection acDocMgr = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager;
            // The active document is read from the manager rather than from the event arguments.
            // Every tab is then recoloured: the one at its index gets the highlight, and the
            // others get the strip colour.
            Document acDoc = acDocMgr.MdiActiveDocument;
            int i = acDocList.IndexOf(acDoc);
            if (i < 0)
                return;
            // The loop casts each item to ToolStripButton, so the strip must hold nothing but
            // document tabs.
            foreach (ToolStripButton acTab in this.tabStrip.Items)
                if (acTab == this.tabStrip.Items[i])
                    acTab.BackColor = Color.FromArgb(0xC2, 0xE0, 0xFF);
                else
                    acTab.BackColor = Color.FromArgb(0x62, 0xA0, 0xBE);
        }

        //显示文档Tab
        private void tabStrip_Resize(object sender, EventArgs e)
        {
            // tabStrip uses flow layout, so extra tabs wrap onto new rows and grow its height;
            // the form follows. With tabs hidden, only the top strip shows.
            if (Common.acShowTab)
                this.Height = toolStrip.Height + tabStrip.Height;
            else
                this.Height = toolStrip.Height;
        }
        /// <summary>
        /// The button text doubles as the state, with &lt;&lt; meaning the tabs are shown. Each
        /// toggle resizes the bar, stores the choice in the config file and updates
        /// Common.acShowTab, which tabStrip_Resize also reads.
        /// </summary>
        private void ShowTab_Click(object sender, EventArgs e)
        {
            if (ShowTab.Text == "<<")
            {
                this.Height = toolStrip.Height;
                ShowTab.Text = ">>";
                ShowTab.ToolTipText = "打开文档标签";
                Common.ConfigFileST.WriteBool("Main", "acShowTab", false);
                Common.acShowTab = false;
                // SWP_NOSIZE | SWP_NOMOVE | SWP_FRAMECHANGED
                WinAPI.SetWindowPos(Common.acClientHwnd, 0, 0, 0, 0, 0, 35);
            }
            else
            {
                this.Height = toolStrip.Height + tabStrip.Height;
                ShowTab.Text = "<<";
                ShowTab.ToolTipText = "关闭文档标签";
                Common.ConfigFileST.WriteBool("Main", "acShowTab", true);
                Common.acShowTab = true;
                // SWP_NOSIZE | SWP_NOMOVE | SWP_FRAMECHANGED
                WinAPI.SetWindowPos(Common.acClientHwnd, 0, 0, 0, 0, 0, 35);
            }
        }
        private void BelrevelBar_Activated(object sender, EventArgs e)
        {
            // Whenever the bar is activated, it hands the foreground back to AutoCAD's main
            // window, so keyboard input keeps going to AutoCAD.
            IntPtr acadHwnd = Autodesk.AutoCAD.ApplicationServices.Application.MainWindow.Handle;
            WinAPI.SetForegroundWindow(acadHwnd);
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;

            // The trailing space ends the command as Enter would. The arguments activate the
            // document, leave other documents alone and echo the command.
            acDoc.SendStringToExecute("Belrevel_InPrint ", true, false, true);
        }

        private void BelrevelBar_FormClosing(object sender, FormClosingEventArgs e)
        {
            DocumentCollection acDocMgr = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager;

            // Detaches every handler attached in AddBelrevelTab and acDocs_DocumentCreated, so no
            // events reach a closed form.
            foreach (Document acDoc in acDocMgr)
            {
                acDoc.Database.SaveComplete -= new DatabaseIOEventHandler(this.Database_SaveComplete);
            }
            acDocMgr.DocumentToBeDestroyed -= new DocumentCollectionEventHandler(this.acDocs_DocumentToBeDestroyed);
            acDocMgr.DocumentCreated -= new DocumentCollectionEventHandler(this.acDocs_DocumentCreated);
            acDocMgr.DocumentActivated -= new DocumentCollectionEventHandler(this.acDocs_DocumentActivated);
        }

        private void HideBelrevelBar_Click(object sender, EventArgs e)
        {
            Document acDoc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;

            // Runs the CalsaTraBar command in the active document through its command line, in the
            // same way as the print button.
            acDoc.SendStringToExecute("CalsaTraBar ", true, false, true);
        }

        private void tabMenu_Opening(object sender, CancelEventArgs e)
        {
            // The tab under the mouse pointer is kept in menuTab for the item handlers. No tab there
            // means per-document items are hidden; with no tabs at all, only New and Quit remain.
            menuTab = tabStrip.GetItemAt(tabStrip.PointToClient(System.Windows.Forms.Cursor.Position));
            if (menuTab == null)
            {
                if (tabStrip.Items.Count > 0)
                {
                    this.新建ToolStripMenuItem.Visible = true;
                    this.打开ToolStripMenuItem.Visible = true;
                    this.toolStripSeparator1.Visible = true;
                    this.激活ToolStripMenuItem.Visible = false;
                    this.关闭ToolStripMenuItem.Visible = false;
                    this.保存ToolStripMenuItem.Visible = false;
                    this.另存ToolStripMenuItem.Visible = false;
                    this.toolStripSeparator2.Visible = false;
                    this.保存关闭ToolStripMenuItem.Visible = false;
                    this.不保存关闭ToolStripMenuItem.Visible = false;
                    this.toolStripSeparator3.Visible = false;
                    this.全部关闭ToolStripMenuItem.Visible = true;
                    this.全部保存ToolStripMenuItem.Visible = true;
                    this.全部保存关闭ToolStripMenuItem.Visible = true;
                    this.全部不保存关闭ToolStripMenuItem.Visible = true;
                    this.关闭AutoCADToolStripMenuItem.Visible = true;
                }
                else
                {
                    this.新建ToolStripMenuItem.Visible = true;
                    this.打开ToolStripMenuItem.Visible = false;
                    this.toolStripSeparator1.Visible = true;
                    this.激活ToolStripMenuItem.Visible = false;
                    this.关闭ToolStripMenuItem.Visible = false;
                    this.保存ToolStripMenuItem.Visible = false;
                    this.另存ToolStripMenuItem.Visible = false;
                    this.toolStripSeparator2.Visible = false;
                    this.保存关闭ToolStripMenuItem.Visible = false;
                    this.不保存关闭ToolStripMenuItem.Visible = false;
                    this.toolStripSeparator3.Visible = false;
                    this.全部关闭ToolStripMenuItem.Visible = false;
                    this.全部保存ToolStripMenuItem.Visible = false;
                    this.全部保存关闭ToolStripMenuItem.Visible = false;
                    this.全部不保存关闭ToolStripMenuItem.Visible = false;
                    this.关闭AutoCADToolStripMenuItem.Visible = true;
                }
            }
            else
            {
                this.新建ToolStripMenuItem.Visible = true;
                this.打开ToolStripMenuItem.Visible = true;
                this.toolStripSeparator1.Visible = true;
                this.激活ToolStripMenuItem.Visible = true;
                this.关闭ToolStripMenuItem.Visible = true;
                this.保存ToolStripMenuItem.Visible = true;
                this.另存ToolStripMenuItem.Visible = true;
                this.toolStripSeparator2.Visible = true;
                this.保存关闭ToolStripMenuItem.Visible = true;
                this.不保存关闭ToolStripMenuItem.Visible = true;
                this.toolStripSeparator3.Visible = true;
                this.全部关闭ToolStripMenuItem.Visible = true;
                this.全部保存ToolStripMenuItem.Visible = true;
                this.全部保存关闭ToolStripMenuItem.Visible = true;
                this.全部不保存关闭ToolStripMenuItem.Visible = true;
                this.关闭AutoCADToolStripMenuItem.Visible = true;
            }
        }

        private void 新建ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Adds a drawing directly through the document manager, and DocumentCreated then gives
            // it a tab.
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Add("");
        }

        private void 打开ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Posted as the underscore-prefixed, language-independent command name, so it runs as
            // if _OPEN were typed in the active document.
            Common.acedPostCommand("_OPEN ");
        }

        private void 激活toolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Takes the tab the Opening handler found under the mouse pointer; null means the menu
            // opened on empty strip space.
            ToolStripButton tab = (ToolStripButton)menuTab;
            if (tab != null)
            {
                // The same index lookup as a tab click, which the per-document items below repeat
                // before acting.
                int i = this.tabStrip.Items.IndexOf(tab);
                if (!((Document)(acDocList[i])).IsActive)
                    Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument = ((Document)acDocList[i]);
            }
        }

        private void 关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripButton tab = (ToolStripButton)menuTab;
            if (tab != null)
            {
                int i = this.tabStrip.Items.IndexOf(tab);
                if (!((Document)(acDocList[i])).IsActive)
                    Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument = ((Document)acDocList[i]);
                // A posted _CLOSE runs on whichever document is active, which is why the tab's
                // document was activated first.
                Common.acedPostCommand("_CLOSE ");
            }
        }

        private void 保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripButton tab = (ToolStripButton)menuTab;
            if (tab != null)
            {
                int i = this.tabStrip.Items.IndexOf(tab);
                if (!((Document)(acDocList[i])).IsActive)
                    Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument = ((Document)acDocList[i]);
                // Saving goes through the _SAVE command, so it also relies on the activation
                // above.
                Common.acedPostCommand("_SAVE ");
            }
        }

        private void 另存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripButton tab = (ToolStripButton)menuTab;
            if (tab != null)
            {
                int i = this.tabStrip.Items.IndexOf(tab);
                if (!((Document)(acDocList[i])).IsActive)
                    Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument = ((Document)acDocList[i]);
                // Save-as is left to the _SAVEAS command on the just-activated document.
                Common.acedPostCommand("_SAVEAS ");
            }
        }

        private void 保存关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripButton tab = (ToolStripButton)menuTab;
            if (tab != null)
            {
                int i = this.tabStrip.Items.IndexOf(tab);
                Document acDoc = (Document)(acDocList[i]);
                // A drawing with a file on disk is saved in place under its own name. One never
                // saved is activated and closed by the posted _CLOSE, which asks whether to save it
                // and under which name.
                if (System.IO.File.Exists(acDoc.Name))
                    acDoc.CloseAndSave(acDoc.Name);
                else
                {
                    if (!acDoc.IsActive)
                        Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument = acDoc;

                    Common.acedPostCommand("_CLOSE ");
                }
            }
        }

        private void 不保存关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripButton tab = (ToolStripButton)menuTab;
            if (tab != null)
            {
                // CloseAndDiscard closes this document without asking and drops its changes, and
                // DocumentToBeDestroyed then removes the tab.
                int i = this.tabStrip.Items.IndexOf(tab);
                ((Document)(acDocList[i])).CloseAndDiscard();
            }
        }

        private void 全部关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // _CLOSEALL goes to the active document's command line without echo and works through
            // the documents itself.
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.SendStringToExecute("_CLOSEALL ", true, false, false);
        }

        private void 全部保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each document is made active in turn and _SAVE is queued to that document itself,
            // since a posted command would run later on whichever document is active then.
            foreach (Document acDoc in Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager)
            {
                if (!acDoc.IsActive)
                    Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument = acDoc;
                acDoc.SendStringToExecute("_SAVE ", true, false, false);
            }
        }

        private void 全部保存关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each document is made active in turn, because DWGTITLED and the posted command
            // apply to the active one.
            foreach (Document acDoc in Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager)
            {
                if (!acDoc.IsActive)
                    Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument = acDoc;
                // DWGTITLED is 1 when the drawing has been given a name, so it can be saved under
                // acDoc.Name. Otherwise _CLOSE is posted, which asks whether to save and under
                // which name.
                if ((short)Autodesk.AutoCAD.ApplicationServices.Application.GetSystemVariable("DWGTITLED") == 1)
                    acDoc.CloseAndSave(acDoc.Name);
                else
                {
                    Common.acedPostCommand("_CLOSE ");
                }
            }
        }

        private void 全部不保存关闭ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closes every open document at once and discards their changes.
            Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.CloseAll();
        }

        private void 关闭AutoCADToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Ends the whole AutoCAD session.
            Autodesk.AutoCAD.ApplicationServices.Application.Quit();
        }

        private void SiteMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the address with the system's default handler for web links.
            System.Diagnostics.Process.Start("http://www.cadtoolbar.example");
        }

        private void TutorialMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.cadtoolbar.example/GetTutorial.htm");
        }

        private void PollMenuItem_Click(object sender, EventArgs e)
        {
            // Acts only while the text reads unregistered. After an OK from ProReg, which is shown
            // as an AutoCAD modal dialog, only the label text changes here. On the next start, the
            // constructor's check decides the text again.
            if (PollMenuItem.Text == "未注册，点此注册")
            {
                ProReg frmProReg = new ProReg();
                if (Autodesk.AutoCAD.ApplicationServices.Application.ShowModalDialog(frmProReg) == System.Windows.Forms.DialogResult.OK)
                    PollMenuItem.Text = "已注册，感谢使用";
            }
        }

        private void AboutButton_ButtonClick(object sender, EventArgs e)
        {
            // Clicking the button face opens the same drop-down as its arrow does.
            this.AboutButton.ShowDropDown();
        }

        private void GetUsersInfo()
        {
            // Any failure here is swallowed, whether network or parsing, and the label keeps its
            // previous text.
            try
            {
                // The request carries Common.BelrevelRequestCode as a query value. GetResponse
                // blocks until the server answers, which is why both callers start this method on
                // a new thread.
                System.Net.WebRequest WebReq = System.Net.WebRequest.Create("http://www.cadtoolbar.example/UsersInfo.asp?RqCode=" + Common.BelrevelRequestCode);
                string result;
                // The response is read as GB2312; response and reader are closed once read.
                using (System.Net.WebResponse WebResp = WebReq.GetResponse())
                using (System.IO.StreamReader sr = new System.IO.StreamReader(WebResp.GetResponseStream(), System.Text.Encoding.GetEncoding("GB2312")))
                    result = sr.ReadToEnd();
                // Removes every em dash and keeps only the text before the first '#': abc—de#x
                // becomes abcde.
                result = result.Replace("—", "").Split('#')[0];
                // This runs on a worker thread, so the label is set on the form's own thread.
                this.BeginInvoke(new MethodInvoker(delegate { UsersInfoLabel.Text = result; }));
            }
            catch { }
        }

        private void usersInfoTimer_Tick(object sender, EventArgs e)
        {
            // Fetched on its own thread, as in the constructor, so a slow server does not hold up
            // AutoCAD.
            new System.Threading.Thread(GetUsersInfo).Start();
        }
    }
}
