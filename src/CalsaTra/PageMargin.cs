using System;

using AcAp = Autodesk.AutoCAD.ApplicationServices.Application;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using AppState;

namespace CalsaTra
{
    /// <summary>
    /// Edits the window and paper margins held in SessionState. The values are loaded when the form
    /// is built and written back, along with the INI file, whenever it closes.
    /// </summary>
    public class PageMargin : Form
    {
        private IContainer components;
        private GroupBox windowMarginGroupBox;
        private Panel windowMarginRightPanel;
        private Label windowMarginRightUnitLabel;
        private Label windowMarginRightCaptionLabel;
        private Panel windowMarginLeftPanel;
        private Label windowMarginLeftUnitLabel;
        private Label windowMarginLeftCaptionLabel;
        private Panel windowMarginBottomPanel;
        private Label windowMarginBottomUnitLabel;
        private Label windowMarginBottomCaptionLabel;
        private Panel windowMarginTopPanel;
        private Label windowMarginTopUnitLabel;
        private Label windowMarginTopCaptionLabel;
        private GroupBox paperMarginGroupBox;
        private Panel paperMarginRightPanel;
        private Label paperMarginRightUnitLabel;
        private Label paperMarginRightCaptionLabel;
        private Panel paperMarginLeftPanel;
        private Label paperMarginLeftUnitLabel;
        private Label paperMarginLeftCaptionLabel;
        private Panel paperMarginBottomPanel;
        private Label paperMarginBottomUnitLabel;
        private Label paperMarginBottomCaptionLabel;
        private Panel paperMarginTopPanel;
        private Label paperMarginTopUnitLabel;
        private Label paperMarginTopCaptionLabel;
        private NumericUpDown windowMarginRightNumeric;
        private NumericUpDown windowMarginLeftNumeric;
        private NumericUpDown windowMarginBottomNumeric;
        private NumericUpDown windowMarginTopNumeric;
        private NumericUpDown paperMarginRightNumeric;
        private NumericUpDown paperMarginLeftNumeric;
        private NumericUpDown paperMarginBottomNumeric;
        private NumericUpDown paperMarginTopNumeric;
        private Label noteLabel;

        public PageMargin()
        {
            InitializeComponent();
            // Each stored margin must lie between -999 and 999, the limits set on every box. A
            // value outside that range makes the assignment throw ArgumentOutOfRangeException.
            windowMarginTopNumeric.Value = Convert.ToDecimal(SessionState.WindowMarginTop);
            windowMarginBottomNumeric.Value = Convert.ToDecimal(SessionState.WindowMarginBottom);
            windowMarginLeftNumeric.Value = Convert.ToDecimal(SessionState.WindowMarginLeft);
            windowMarginRightNumeric.Value = Convert.ToDecimal(SessionState.WindowMarginRight);
            paperMarginTopNumeric.Value = Convert.ToDecimal(SessionState.PaperMarginTop);
            paperMarginBottomNumeric.Value = Convert.ToDecimal(SessionState.PaperMarginBottom);
            paperMarginLeftNumeric.Value = Convert.ToDecimal(SessionState.PaperMarginLeft);
            paperMarginRightNumeric.Value = Convert.ToDecimal(SessionState.PaperMarginRight);
        }

        /// <summary>
        /// The form has no OK or Cancel button, so every close, including the title-bar button,
        /// saves the values.
        /// </summary>
        private void PageMargin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Rounded to whole numbers because the INI stores integers. Decimal rounding defaults
            // to half-to-even, so 2.5 gives 2 and 3.5 gives 4.
            SessionState.WindowMarginTop = (double)Math.Round(windowMarginTopNumeric.Value, 0);
            SessionState.WindowMarginBottom = (double)Math.Round(windowMarginBottomNumeric.Value, 0);
            SessionState.WindowMarginLeft = (double)Math.Round(windowMarginLeftNumeric.Value, 0);
            SessionState.WindowMarginRight = (double)Math.Round(windowMarginRightNumeric.Value, 0);
            SessionState.PaperMarginTop = (double)Math.Round(paperMarginTopNumeric.Value, 0);
            SessionState.PaperMarginBottom = (double)Math.Round(paperMarginBottomNumeric.Value, 0);
            SessionState.PaperMarginLeft = (double)Math.Round(paperMarginLeftNumeric.Value, 0);
            SessionState.PaperMarginRight = (double)Math.Round(paperMarginRightNumeric.Value, 0);
            // After rounding, the int casts lose nothing. Each margin is written under its own key
            // in SessionState.SettingsSection.
            SessionState.IniSettings.WriteInteger(SessionState.SettingsSection, StringTable.Get(14826), (int)SessionState.WindowMarginTop);
            SessionState.IniSettings.WriteInteger(SessionState.SettingsSection, StringTable.Get(14882), (int)SessionState.WindowMarginBottom);
            SessionState.IniSettings.WriteInteger(SessionState.SettingsSection, StringTable.Get(14938), (int)SessionState.WindowMarginLeft);
            SessionState.IniSettings.WriteInteger(SessionState.SettingsSection, StringTable.Get(14994), (int)SessionState.WindowMarginRight);
            SessionState.IniSettings.WriteInteger(SessionState.SettingsSection, StringTable.Get(14854), (int)SessionState.PaperMarginTop);
            SessionState.IniSettings.WriteInteger(SessionState.SettingsSection, StringTable.Get(14910), (int)SessionState.PaperMarginBottom);
            SessionState.IniSettings.WriteInteger(SessionState.SettingsSection, StringTable.Get(14966), (int)SessionState.PaperMarginLeft);
            SessionState.IniSettings.WriteInteger(SessionState.SettingsSection, StringTable.Get(15022), (int)SessionState.PaperMarginRight);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            windowMarginGroupBox = new System.Windows.Forms.GroupBox();
            windowMarginRightPanel = new System.Windows.Forms.Panel();
            windowMarginRightNumeric = new System.Windows.Forms.NumericUpDown();
            windowMarginRightUnitLabel = new System.Windows.Forms.Label();
            windowMarginRightCaptionLabel = new System.Windows.Forms.Label();
            windowMarginLeftPanel = new System.Windows.Forms.Panel();
            windowMarginLeftNumeric = new System.Windows.Forms.NumericUpDown();
            windowMarginLeftUnitLabel = new System.Windows.Forms.Label();
            windowMarginLeftCaptionLabel = new System.Windows.Forms.Label();
            windowMarginBottomPanel = new System.Windows.Forms.Panel();
            windowMarginBottomNumeric = new System.Windows.Forms.NumericUpDown();
            windowMarginBottomUnitLabel = new System.Windows.Forms.Label();
            windowMarginBottomCaptionLabel = new System.Windows.Forms.Label();
            windowMarginTopPanel = new System.Windows.Forms.Panel();
            windowMarginTopNumeric = new System.Windows.Forms.NumericUpDown();
            windowMarginTopUnitLabel = new System.Windows.Forms.Label();
            windowMarginTopCaptionLabel = new System.Windows.Forms.Label();
            paperMarginGroupBox = new System.Windows.Forms.GroupBox();
            paperMarginRightPanel = new System.Windows.Forms.Panel();
            paperMarginRightNumeric = new System.Windows.Forms.NumericUpDown();
            paperMarginRightUnitLabel = new System.Windows.Forms.Label();
            paperMarginRightCaptionLabel = new System.Windows.Forms.Label();
            paperMarginLeftPanel = new System.Windows.Forms.Panel();
            paperMarginLeftNumeric = new System.Windows.Forms.NumericUpDown();
            paperMarginLeftUnitLabel = new System.Windows.Forms.Label();
            paperMarginLeftCaptionLabel = new System.Windows.Forms.Label();
            paperMarginBottomPanel = new System.Windows.Forms.Panel();
            paperMarginBottomNumeric = new System.Windows.Forms.NumericUpDown();
            paperMarginBottomUnitLabel = new System.Windows.Forms.Label();
            paperMarginBottomCaptionLabel = new System.Windows.Forms.Label();
            paperMarginTopPanel = new System.Windows.Forms.Panel();
            paperMarginTopNumeric = new System.Windows.Forms.NumericUpDown();
            paperMarginTopUnitLabel = new System.Windows.Forms.Label();
            paperMarginTopCaptionLabel = new System.Windows.Forms.Label();
            noteLabel = new System.Windows.Forms.Label();
            windowMarginGroupBox.SuspendLayout();
            windowMarginRightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(windowMarginRightNumeric)).BeginInit();
            windowMarginLeftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(windowMarginLeftNumeric)).BeginInit();
            windowMarginBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(windowMarginBottomNumeric)).BeginInit();
            windowMarginTopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(windowMarginTopNumeric)).BeginInit();
            paperMarginGroupBox.SuspendLayout();
            paperMarginRightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(paperMarginRightNumeric)).BeginInit();
            paperMarginLeftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(paperMarginLeftNumeric)).BeginInit();
            paperMarginBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(paperMarginBottomNumeric)).BeginInit();
            paperMarginTopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(paperMarginTopNumeric)).BeginInit();
            SuspendLayout();
            // 
            // windowMarginGroupBox
            // 
            windowMarginGroupBox.Controls.Add(windowMarginRightPanel);
            windowMarginGroupBox.Controls.Add(windowMarginLeftPanel);
            windowMarginGroupBox.Controls.Add(windowMarginBottomPanel);
            windowMarginGroupBox.Controls.Add(windowMarginTopPanel);
            windowMarginGroupBox.Dock = System.Windows.Forms.DockStyle.Left;
            windowMarginGroupBox.Location = new System.Drawing.Point(4, 4);
            windowMarginGroupBox.Name = StringTable.Get(9258);
            windowMarginGroupBox.Size = new System.Drawing.Size(140, 128);
            windowMarginGroupBox.TabIndex = 0;
            windowMarginGroupBox.TabStop = false;
            windowMarginGroupBox.Text = StringTable.Get(16786);
            // 
            // windowMarginRightPanel
            // 
            windowMarginRightPanel.Controls.Add(windowMarginRightNumeric);
            windowMarginRightPanel.Controls.Add(windowMarginRightUnitLabel);
            windowMarginRightPanel.Controls.Add(windowMarginRightCaptionLabel);
            windowMarginRightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            windowMarginRightPanel.Location = new System.Drawing.Point(3, 98);
            windowMarginRightPanel.Name = StringTable.Get(1172);
            windowMarginRightPanel.Padding = new System.Windows.Forms.Padding(3);
            windowMarginRightPanel.Size = new System.Drawing.Size(134, 27);
            windowMarginRightPanel.TabIndex = 3;
            // 
            // windowMarginRightNumeric
            // 
            windowMarginRightNumeric.Dock = System.Windows.Forms.DockStyle.Fill;
            windowMarginRightNumeric.Location = new System.Drawing.Point(33, 3);
            windowMarginRightNumeric.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            windowMarginRightNumeric.Minimum = new decimal(new int[] { 999, 0, 0, -2147483648 });
            windowMarginRightNumeric.Name = StringTable.Get(16798);
            windowMarginRightNumeric.Size = new System.Drawing.Size(58, 21);
            windowMarginRightNumeric.TabIndex = 4;
            windowMarginRightNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // windowMarginRightUnitLabel
            // 
            windowMarginRightUnitLabel.Dock = System.Windows.Forms.DockStyle.Right;
            windowMarginRightUnitLabel.Location = new System.Drawing.Point(91, 3);
            windowMarginRightUnitLabel.Name = StringTable.Get(12768);
            windowMarginRightUnitLabel.Size = new System.Drawing.Size(40, 21);
            windowMarginRightUnitLabel.TabIndex = 2;
            windowMarginRightUnitLabel.Text = StringTable.Get(16830);
            windowMarginRightUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // windowMarginRightCaptionLabel
            // 
            windowMarginRightCaptionLabel.Dock = System.Windows.Forms.DockStyle.Left;
            windowMarginRightCaptionLabel.Location = new System.Drawing.Point(3, 3);
            windowMarginRightCaptionLabel.Name = StringTable.Get(13442);
            windowMarginRightCaptionLabel.Size = new System.Drawing.Size(30, 21);
            windowMarginRightCaptionLabel.TabIndex = 0;
            windowMarginRightCaptionLabel.Text = StringTable.Get(16844);
            windowMarginRightCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // windowMarginLeftPanel
            // 
            windowMarginLeftPanel.Controls.Add(windowMarginLeftNumeric);
            windowMarginLeftPanel.Controls.Add(windowMarginLeftUnitLabel);
            windowMarginLeftPanel.Controls.Add(windowMarginLeftCaptionLabel);
            windowMarginLeftPanel.Dock = System.Windows.Forms.DockStyle.Top;
            windowMarginLeftPanel.Location = new System.Drawing.Point(3, 71);
            windowMarginLeftPanel.Name = StringTable.Get(1188);
            windowMarginLeftPanel.Padding = new System.Windows.Forms.Padding(3);
            windowMarginLeftPanel.Size = new System.Drawing.Size(134, 27);
            windowMarginLeftPanel.TabIndex = 2;
            // 
            // windowMarginLeftNumeric
            // 
            windowMarginLeftNumeric.Dock = System.Windows.Forms.DockStyle.Fill;
            windowMarginLeftNumeric.Location = new System.Drawing.Point(33, 3);
            windowMarginLeftNumeric.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            windowMarginLeftNumeric.Minimum = new decimal(new int[] { 999, 0, 0, -2147483648 });
            windowMarginLeftNumeric.Name = StringTable.Get(16852);
            windowMarginLeftNumeric.Size = new System.Drawing.Size(58, 21);
            windowMarginLeftNumeric.TabIndex = 4;
            windowMarginLeftNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // windowMarginLeftUnitLabel
            // 
            windowMarginLeftUnitLabel.Dock = System.Windows.Forms.DockStyle.Right;
            windowMarginLeftUnitLabel.Location = new System.Drawing.Point(91, 3);
            windowMarginLeftUnitLabel.Name = StringTable.Get(13012);
            windowMarginLeftUnitLabel.Size = new System.Drawing.Size(40, 21);
            windowMarginLeftUnitLabel.TabIndex = 2;
            windowMarginLeftUnitLabel.Text = StringTable.Get(16830);
            windowMarginLeftUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // windowMarginLeftCaptionLabel
            // 
            windowMarginLeftCaptionLabel.Dock = System.Windows.Forms.DockStyle.Left;
            windowMarginLeftCaptionLabel.Location = new System.Drawing.Point(3, 3);
            windowMarginLeftCaptionLabel.Name = StringTable.Get(12918);
            windowMarginLeftCaptionLabel.Size = new System.Drawing.Size(30, 21);
            windowMarginLeftCaptionLabel.TabIndex = 0;
            windowMarginLeftCaptionLabel.Text = StringTable.Get(16884);
            windowMarginLeftCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // windowMarginBottomPanel
            // 
            windowMarginBottomPanel.Controls.Add(windowMarginBottomNumeric);
            windowMarginBottomPanel.Controls.Add(windowMarginBottomUnitLabel);
            windowMarginBottomPanel.Controls.Add(windowMarginBottomCaptionLabel);
            windowMarginBottomPanel.Dock = System.Windows.Forms.DockStyle.Top;
            windowMarginBottomPanel.Location = new System.Drawing.Point(3, 44);
            windowMarginBottomPanel.Name = StringTable.Get(1124);
            windowMarginBottomPanel.Padding = new System.Windows.Forms.Padding(3);
            windowMarginBottomPanel.Size = new System.Drawing.Size(134, 27);
            windowMarginBottomPanel.TabIndex = 1;
            // 
            // windowMarginBottomNumeric
            // 
            windowMarginBottomNumeric.Dock = System.Windows.Forms.DockStyle.Fill;
            windowMarginBottomNumeric.Location = new System.Drawing.Point(33, 3);
            windowMarginBottomNumeric.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            windowMarginBottomNumeric.Minimum = new decimal(new int[] { 999, 0, 0, -2147483648 });
            windowMarginBottomNumeric.Name = StringTable.Get(16892);
            windowMarginBottomNumeric.Size = new System.Drawing.Size(58, 21);
            windowMarginBottomNumeric.TabIndex = 4;
            windowMarginBottomNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // windowMarginBottomUnitLabel
            // 
            windowMarginBottomUnitLabel.Dock = System.Windows.Forms.DockStyle.Right;
            windowMarginBottomUnitLabel.Location = new System.Drawing.Point(91, 3);
            windowMarginBottomUnitLabel.Name = StringTable.Get(1204);
            windowMarginBottomUnitLabel.Size = new System.Drawing.Size(40, 21);
            windowMarginBottomUnitLabel.TabIndex = 2;
            windowMarginBottomUnitLabel.Text = StringTable.Get(16830);
            windowMarginBottomUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // windowMarginBottomCaptionLabel
            // 
            windowMarginBottomCaptionLabel.Dock = System.Windows.Forms.DockStyle.Left;
            windowMarginBottomCaptionLabel.Location = new System.Drawing.Point(3, 3);
            windowMarginBottomCaptionLabel.Name = StringTable.Get(13072);
            windowMarginBottomCaptionLabel.Size = new System.Drawing.Size(30, 21);
            windowMarginBottomCaptionLabel.TabIndex = 0;
            windowMarginBottomCaptionLabel.Text = StringTable.Get(16924);
            windowMarginBottomCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // windowMarginTopPanel
            // 
            windowMarginTopPanel.Controls.Add(windowMarginTopNumeric);
            windowMarginTopPanel.Controls.Add(windowMarginTopUnitLabel);
            windowMarginTopPanel.Controls.Add(windowMarginTopCaptionLabel);
            windowMarginTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            windowMarginTopPanel.Location = new System.Drawing.Point(3, 17);
            windowMarginTopPanel.Name = StringTable.Get(820);
            windowMarginTopPanel.Padding = new System.Windows.Forms.Padding(3);
            windowMarginTopPanel.Size = new System.Drawing.Size(134, 27);
            windowMarginTopPanel.TabIndex = 0;
            // 
            // windowMarginTopNumeric
            // 
            windowMarginTopNumeric.Dock = System.Windows.Forms.DockStyle.Fill;
            windowMarginTopNumeric.Location = new System.Drawing.Point(33, 3);
            windowMarginTopNumeric.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            windowMarginTopNumeric.Minimum = new decimal(new int[] { 999, 0, 0, -2147483648 });
            windowMarginTopNumeric.Name = StringTable.Get(9392);
            windowMarginTopNumeric.Size = new System.Drawing.Size(58, 21);
            windowMarginTopNumeric.TabIndex = 3;
            windowMarginTopNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // windowMarginTopUnitLabel
            // 
            windowMarginTopUnitLabel.Dock = System.Windows.Forms.DockStyle.Right;
            windowMarginTopUnitLabel.Location = new System.Drawing.Point(91, 3);
            windowMarginTopUnitLabel.Name = StringTable.Get(12970);
            windowMarginTopUnitLabel.Size = new System.Drawing.Size(40, 21);
            windowMarginTopUnitLabel.TabIndex = 2;
            windowMarginTopUnitLabel.Text = StringTable.Get(16830);
            windowMarginTopUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // windowMarginTopCaptionLabel
            // 
            windowMarginTopCaptionLabel.Dock = System.Windows.Forms.DockStyle.Left;
            windowMarginTopCaptionLabel.Location = new System.Drawing.Point(3, 3);
            windowMarginTopCaptionLabel.Name = StringTable.Get(374);
            windowMarginTopCaptionLabel.Size = new System.Drawing.Size(30, 21);
            windowMarginTopCaptionLabel.TabIndex = 0;
            windowMarginTopCaptionLabel.Text = StringTable.Get(16932);
            windowMarginTopCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // paperMarginGroupBox
            // 
            paperMarginGroupBox.Controls.Add(paperMarginRightPanel);
            paperMarginGroupBox.Controls.Add(paperMarginLeftPanel);
            paperMarginGroupBox.Controls.Add(paperMarginBottomPanel);
            paperMarginGroupBox.Controls.Add(paperMarginTopPanel);
            paperMarginGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            paperMarginGroupBox.Location = new System.Drawing.Point(144, 4);
            paperMarginGroupBox.Name = StringTable.Get(12690);
            paperMarginGroupBox.Size = new System.Drawing.Size(140, 128);
            paperMarginGroupBox.TabIndex = 1;
            paperMarginGroupBox.TabStop = false;
            paperMarginGroupBox.Text = StringTable.Get(16940);
            // 
            // paperMarginRightPanel
            // 
            paperMarginRightPanel.Controls.Add(paperMarginRightNumeric);
            paperMarginRightPanel.Controls.Add(paperMarginRightUnitLabel);
            paperMarginRightPanel.Controls.Add(paperMarginRightCaptionLabel);
            paperMarginRightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            paperMarginRightPanel.Location = new System.Drawing.Point(3, 98);
            paperMarginRightPanel.Name = StringTable.Get(16952);
            paperMarginRightPanel.Padding = new System.Windows.Forms.Padding(3);
            paperMarginRightPanel.Size = new System.Drawing.Size(134, 27);
            paperMarginRightPanel.TabIndex = 4;
            // 
            // paperMarginRightNumeric
            // 
            paperMarginRightNumeric.Dock = System.Windows.Forms.DockStyle.Fill;
            paperMarginRightNumeric.Location = new System.Drawing.Point(33, 3);
            paperMarginRightNumeric.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            paperMarginRightNumeric.Minimum = new decimal(new int[] { 999, 0, 0, -2147483648 });
            paperMarginRightNumeric.Name = StringTable.Get(16968);
            paperMarginRightNumeric.Size = new System.Drawing.Size(58, 21);
            paperMarginRightNumeric.TabIndex = 5;
            paperMarginRightNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            paperMarginRightNumeric.Value = new decimal(new int[] { 11, 0, 0, 65536 });
            // 
            // paperMarginRightUnitLabel
            // 
            paperMarginRightUnitLabel.Dock = System.Windows.Forms.DockStyle.Right;
            paperMarginRightUnitLabel.Location = new System.Drawing.Point(91, 3);
            paperMarginRightUnitLabel.Name = StringTable.Get(17000);
            paperMarginRightUnitLabel.Size = new System.Drawing.Size(40, 21);
            paperMarginRightUnitLabel.TabIndex = 2;
            paperMarginRightUnitLabel.Text = StringTable.Get(16830);
            paperMarginRightUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // paperMarginRightCaptionLabel
            // 
            paperMarginRightCaptionLabel.Dock = System.Windows.Forms.DockStyle.Left;
            paperMarginRightCaptionLabel.Location = new System.Drawing.Point(3, 3);
            paperMarginRightCaptionLabel.Name = StringTable.Get(17018);
            paperMarginRightCaptionLabel.Size = new System.Drawing.Size(30, 21);
            paperMarginRightCaptionLabel.TabIndex = 0;
            paperMarginRightCaptionLabel.Text = StringTable.Get(16844);
            paperMarginRightCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // paperMarginLeftPanel
            // 
            paperMarginLeftPanel.Controls.Add(paperMarginLeftNumeric);
            paperMarginLeftPanel.Controls.Add(paperMarginLeftUnitLabel);
            paperMarginLeftPanel.Controls.Add(paperMarginLeftCaptionLabel);
            paperMarginLeftPanel.Dock = System.Windows.Forms.DockStyle.Top;
            paperMarginLeftPanel.Location = new System.Drawing.Point(3, 71);
            paperMarginLeftPanel.Name = StringTable.Get(836);
            paperMarginLeftPanel.Padding = new System.Windows.Forms.Padding(3);
            paperMarginLeftPanel.Size = new System.Drawing.Size(134, 27);
            paperMarginLeftPanel.TabIndex = 3;
            // 
            // paperMarginLeftNumeric
            // 
            paperMarginLeftNumeric.Dock = System.Windows.Forms.DockStyle.Fill;
            paperMarginLeftNumeric.Location = new System.Drawing.Point(33, 3);
            paperMarginLeftNumeric.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            paperMarginLeftNumeric.Minimum = new decimal(new int[] { 999, 0, 0, -2147483648 });
            paperMarginLeftNumeric.Name = StringTable.Get(17036);
            paperMarginLeftNumeric.Size = new System.Drawing.Size(58, 21);
            paperMarginLeftNumeric.TabIndex = 5;
            paperMarginLeftNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // paperMarginLeftUnitLabel
            // 
            paperMarginLeftUnitLabel.Dock = System.Windows.Forms.DockStyle.Right;
            paperMarginLeftUnitLabel.Location = new System.Drawing.Point(91, 3);
            paperMarginLeftUnitLabel.Name = StringTable.Get(17068);
            paperMarginLeftUnitLabel.Size = new System.Drawing.Size(40, 21);
            paperMarginLeftUnitLabel.TabIndex = 2;
            paperMarginLeftUnitLabel.Text = StringTable.Get(16830);
            paperMarginLeftUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // paperMarginLeftCaptionLabel
            // 
            paperMarginLeftCaptionLabel.Dock = System.Windows.Forms.DockStyle.Left;
            paperMarginLeftCaptionLabel.Location = new System.Drawing.Point(3, 3);
            paperMarginLeftCaptionLabel.Name = StringTable.Get(17086);
            paperMarginLeftCaptionLabel.Size = new System.Drawing.Size(30, 21);
            paperMarginLeftCaptionLabel.TabIndex = 0;
            paperMarginLeftCaptionLabel.Text = StringTable.Get(16884);
            paperMarginLeftCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // paperMarginBottomPanel
            // 
            paperMarginBottomPanel.Controls.Add(paperMarginBottomNumeric);
            paperMarginBottomPanel.Controls.Add(paperMarginBottomUnitLabel);
            paperMarginBottomPanel.Controls.Add(paperMarginBottomCaptionLabel);
            paperMarginBottomPanel.Dock = System.Windows.Forms.DockStyle.Top;
            paperMarginBottomPanel.Location = new System.Drawing.Point(3, 44);
            paperMarginBottomPanel.Name = StringTable.Get(1140);
            paperMarginBottomPanel.Padding = new System.Windows.Forms.Padding(3);
            paperMarginBottomPanel.Size = new System.Drawing.Size(134, 27);
            paperMarginBottomPanel.TabIndex = 2;
            // 
            // paperMarginBottomNumeric
            // 
            paperMarginBottomNumeric.Dock = System.Windows.Forms.DockStyle.Fill;
            paperMarginBottomNumeric.Location = new System.Drawing.Point(33, 3);
            paperMarginBottomNumeric.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            paperMarginBottomNumeric.Minimum = new decimal(new int[] { 999, 0, 0, -2147483648 });
            paperMarginBottomNumeric.Name = StringTable.Get(17104);
            paperMarginBottomNumeric.Size = new System.Drawing.Size(58, 21);
            paperMarginBottomNumeric.TabIndex = 5;
            paperMarginBottomNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // paperMarginBottomUnitLabel
            // 
            paperMarginBottomUnitLabel.Dock = System.Windows.Forms.DockStyle.Right;
            paperMarginBottomUnitLabel.Location = new System.Drawing.Point(91, 3);
            paperMarginBottomUnitLabel.Name = StringTable.Get(17136);
            paperMarginBottomUnitLabel.Size = new System.Drawing.Size(40, 21);
            paperMarginBottomUnitLabel.TabIndex = 2;
            paperMarginBottomUnitLabel.Text = StringTable.Get(16830);
            paperMarginBottomUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // paperMarginBottomCaptionLabel
            // 
            paperMarginBottomCaptionLabel.Dock = System.Windows.Forms.DockStyle.Left;
            paperMarginBottomCaptionLabel.Location = new System.Drawing.Point(3, 3);
            paperMarginBottomCaptionLabel.Name = StringTable.Get(17154);
            paperMarginBottomCaptionLabel.Size = new System.Drawing.Size(30, 21);
            paperMarginBottomCaptionLabel.TabIndex = 0;
            paperMarginBottomCaptionLabel.Text = StringTable.Get(16924);
            paperMarginBottomCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // paperMarginTopPanel
            // 
            paperMarginTopPanel.Controls.Add(paperMarginTopNumeric);
            paperMarginTopPanel.Controls.Add(paperMarginTopUnitLabel);
            paperMarginTopPanel.Controls.Add(paperMarginTopCaptionLabel);
            paperMarginTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            paperMarginTopPanel.Location = new System.Drawing.Point(3, 17);
            paperMarginTopPanel.Name = StringTable.Get(1156);
            paperMarginTopPanel.Padding = new System.Windows.Forms.Padding(3);
            paperMarginTopPanel.Size = new System.Drawing.Size(134, 27);
            paperMarginTopPanel.TabIndex = 1;
            // 
            // paperMarginTopNumeric
            // 
            paperMarginTopNumeric.Dock = System.Windows.Forms.DockStyle.Fill;
            paperMarginTopNumeric.Location = new System.Drawing.Point(33, 3);
            paperMarginTopNumeric.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            paperMarginTopNumeric.Minimum = new decimal(new int[] { 999, 0, 0, -2147483648 });
            paperMarginTopNumeric.Name = StringTable.Get(17172);
            paperMarginTopNumeric.Size = new System.Drawing.Size(58, 21);
            paperMarginTopNumeric.TabIndex = 4;
            paperMarginTopNumeric.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // paperMarginTopUnitLabel
            // 
            paperMarginTopUnitLabel.Dock = System.Windows.Forms.DockStyle.Right;
            paperMarginTopUnitLabel.Location = new System.Drawing.Point(91, 3);
            paperMarginTopUnitLabel.Name = StringTable.Get(11948);
            paperMarginTopUnitLabel.Size = new System.Drawing.Size(40, 21);
            paperMarginTopUnitLabel.TabIndex = 2;
            paperMarginTopUnitLabel.Text = StringTable.Get(16830);
            paperMarginTopUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // paperMarginTopCaptionLabel
            // 
            paperMarginTopCaptionLabel.Dock = System.Windows.Forms.DockStyle.Left;
            paperMarginTopCaptionLabel.Location = new System.Drawing.Point(3, 3);
            paperMarginTopCaptionLabel.Name = StringTable.Get(17204);
            paperMarginTopCaptionLabel.Size = new System.Drawing.Size(30, 21);
            paperMarginTopCaptionLabel.TabIndex = 0;
            paperMarginTopCaptionLabel.Text = StringTable.Get(16932);
            paperMarginTopCaptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // noteLabel
            // 
            noteLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            noteLabel.Location = new System.Drawing.Point(4, 132);
            noteLabel.Name = StringTable.Get(17222);
            noteLabel.Size = new System.Drawing.Size(280, 130);
            noteLabel.TabIndex = 5;
            noteLabel.Text = StringTable.Get(17240);
            noteLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // PageMargin
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(288, 266);
            Controls.Add(paperMarginGroupBox);
            Controls.Add(windowMarginGroupBox);
            Controls.Add(noteLabel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = StringTable.Get(17488);
            Padding = new System.Windows.Forms.Padding(4);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = StringTable.Get(17512);
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(PageMargin_FormClosing);
            windowMarginGroupBox.ResumeLayout(false);
            windowMarginRightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(windowMarginRightNumeric)).EndInit();
            windowMarginLeftPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(windowMarginLeftNumeric)).EndInit();
            windowMarginBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(windowMarginBottomNumeric)).EndInit();
            windowMarginTopPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(windowMarginTopNumeric)).EndInit();
            paperMarginGroupBox.ResumeLayout(false);
            paperMarginRightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(paperMarginRightNumeric)).EndInit();
            paperMarginLeftPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(paperMarginLeftNumeric)).EndInit();
            paperMarginBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(paperMarginBottomNumeric)).EndInit();
            paperMarginTopPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(paperMarginTopNumeric)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
