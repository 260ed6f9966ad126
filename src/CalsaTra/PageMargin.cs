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
    public class PageMargin : Form
    {
        private IContainer components;
        private GroupBox leftGroupBox;
        private Panel leftRowPanel4;
        private Label leftUnitLabel4;
        private Label leftCaptionLabel4;
        private Panel leftRowPanel3;
        private Label leftUnitLabel3;
        private Label leftCaptionLabel3;
        private Panel leftRowPanel2;
        private Label leftUnitLabel2;
        private Label leftCaptionLabel2;
        private Panel leftRowPanel1;
        private Label leftUnitLabel1;
        private Label leftCaptionLabel1;
        private GroupBox rightGroupBox;
        private Panel rightRowPanel4;
        private Label rightUnitLabel4;
        private Label rightCaptionLabel4;
        private Panel rightRowPanel3;
        private Label rightUnitLabel3;
        private Label rightCaptionLabel3;
        private Panel rightRowPanel2;
        private Label rightUnitLabel2;
        private Label rightCaptionLabel2;
        private Panel rightRowPanel1;
        private Label rightUnitLabel1;
        private Label rightCaptionLabel1;
        private NumericUpDown leftNumeric4;
        private NumericUpDown leftNumeric3;
        private NumericUpDown leftNumeric2;
        private NumericUpDown leftNumeric1;
        private NumericUpDown rightNumeric4;
        private NumericUpDown rightNumeric3;
        private NumericUpDown rightNumeric2;
        private NumericUpDown rightNumeric1;
        private Label noteLabel;

        public PageMargin()
        {
            InitializeComponent();
            leftNumeric1.Value = Convert.ToDecimal(SessionState.WindowMarginTop);
            leftNumeric2.Value = Convert.ToDecimal(SessionState.WindowMarginBottom);
            leftNumeric3.Value = Convert.ToDecimal(SessionState.WindowMarginLeft);
            leftNumeric4.Value = Convert.ToDecimal(SessionState.WindowMarginRight);
            rightNumeric1.Value = Convert.ToDecimal(SessionState.PaperMarginTop);
            rightNumeric2.Value = Convert.ToDecimal(SessionState.PaperMarginBottom);
            rightNumeric3.Value = Convert.ToDecimal(SessionState.PaperMarginLeft);
            rightNumeric4.Value = Convert.ToDecimal(SessionState.PaperMarginRight);
        }

        private void PageMargin_FormClosing(object sender, FormClosingEventArgs e)
        {
            SessionState.WindowMarginTop = (double)Math.Round(leftNumeric1.Value, 0);
            SessionState.WindowMarginBottom = (double)Math.Round(leftNumeric2.Value, 0);
            SessionState.WindowMarginLeft = (double)Math.Round(leftNumeric3.Value, 0);
            SessionState.WindowMarginRight = (double)Math.Round(leftNumeric4.Value, 0);
            SessionState.PaperMarginTop = (double)Math.Round(rightNumeric1.Value, 0);
            SessionState.PaperMarginBottom = (double)Math.Round(rightNumeric2.Value, 0);
            SessionState.PaperMarginLeft = (double)Math.Round(rightNumeric3.Value, 0);
            SessionState.PaperMarginRight = (double)Math.Round(rightNumeric4.Value, 0);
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
            leftGroupBox = new System.Windows.Forms.GroupBox();
            leftRowPanel4 = new System.Windows.Forms.Panel();
            leftNumeric4 = new System.Windows.Forms.NumericUpDown();
            leftUnitLabel4 = new System.Windows.Forms.Label();
            leftCaptionLabel4 = new System.Windows.Forms.Label();
            leftRowPanel3 = new System.Windows.Forms.Panel();
            leftNumeric3 = new System.Windows.Forms.NumericUpDown();
            leftUnitLabel3 = new System.Windows.Forms.Label();
            leftCaptionLabel3 = new System.Windows.Forms.Label();
            leftRowPanel2 = new System.Windows.Forms.Panel();
            leftNumeric2 = new System.Windows.Forms.NumericUpDown();
            leftUnitLabel2 = new System.Windows.Forms.Label();
            leftCaptionLabel2 = new System.Windows.Forms.Label();
            leftRowPanel1 = new System.Windows.Forms.Panel();
            leftNumeric1 = new System.Windows.Forms.NumericUpDown();
            leftUnitLabel1 = new System.Windows.Forms.Label();
            leftCaptionLabel1 = new System.Windows.Forms.Label();
            rightGroupBox = new System.Windows.Forms.GroupBox();
            rightRowPanel4 = new System.Windows.Forms.Panel();
            rightNumeric4 = new System.Windows.Forms.NumericUpDown();
            rightUnitLabel4 = new System.Windows.Forms.Label();
            rightCaptionLabel4 = new System.Windows.Forms.Label();
            rightRowPanel3 = new System.Windows.Forms.Panel();
            rightNumeric3 = new System.Windows.Forms.NumericUpDown();
            rightUnitLabel3 = new System.Windows.Forms.Label();
            rightCaptionLabel3 = new System.Windows.Forms.Label();
            rightRowPanel2 = new System.Windows.Forms.Panel();
            rightNumeric2 = new System.Windows.Forms.NumericUpDown();
            rightUnitLabel2 = new System.Windows.Forms.Label();
            rightCaptionLabel2 = new System.Windows.Forms.Label();
            rightRowPanel1 = new System.Windows.Forms.Panel();
            rightNumeric1 = new System.Windows.Forms.NumericUpDown();
            rightUnitLabel1 = new System.Windows.Forms.Label();
            rightCaptionLabel1 = new System.Windows.Forms.Label();
            noteLabel = new System.Windows.Forms.Label();
            leftGroupBox.SuspendLayout();
            leftRowPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(leftNumeric4)).BeginInit();
            leftRowPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(leftNumeric3)).BeginInit();
            leftRowPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(leftNumeric2)).BeginInit();
            leftRowPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(leftNumeric1)).BeginInit();
            rightGroupBox.SuspendLayout();
            rightRowPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(rightNumeric4)).BeginInit();
            rightRowPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(rightNumeric3)).BeginInit();
            rightRowPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(rightNumeric2)).BeginInit();
            rightRowPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(rightNumeric1)).BeginInit();
            SuspendLayout();
            // 
            // leftGroupBox
            // 
            leftGroupBox.Controls.Add(leftRowPanel4);
            leftGroupBox.Controls.Add(leftRowPanel3);
            leftGroupBox.Controls.Add(leftRowPanel2);
            leftGroupBox.Controls.Add(leftRowPanel1);
            leftGroupBox.Dock = System.Windows.Forms.DockStyle.Left;
            leftGroupBox.Location = new System.Drawing.Point(4, 4);
            leftGroupBox.Name = StringTable.Get(9258);
            leftGroupBox.Size = new System.Drawing.Size(140, 128);
            leftGroupBox.TabIndex = 0;
            leftGroupBox.TabStop = false;
            leftGroupBox.Text = StringTable.Get(16786);
            // 
            // leftRowPanel4
            // 
            leftRowPanel4.Controls.Add(leftNumeric4);
            leftRowPanel4.Controls.Add(leftUnitLabel4);
            leftRowPanel4.Controls.Add(leftCaptionLabel4);
            leftRowPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            leftRowPanel4.Location = new System.Drawing.Point(3, 98);
            leftRowPanel4.Name = StringTable.Get(1172);
            leftRowPanel4.Padding = new System.Windows.Forms.Padding(3);
            leftRowPanel4.Size = new System.Drawing.Size(134, 27);
            leftRowPanel4.TabIndex = 3;
            // 
            // leftNumeric4
            // 
            leftNumeric4.Dock = System.Windows.Forms.DockStyle.Fill;
            leftNumeric4.Location = new System.Drawing.Point(33, 3);
            leftNumeric4.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            leftNumeric4.Minimum = new decimal(new int[] { 999, 0, 0, -2147483648 });
            leftNumeric4.Name = StringTable.Get(16798);
            leftNumeric4.Size = new System.Drawing.Size(58, 21);
            leftNumeric4.TabIndex = 4;
            leftNumeric4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // leftUnitLabel4
            // 
            leftUnitLabel4.Dock = System.Windows.Forms.DockStyle.Right;
            leftUnitLabel4.Location = new System.Drawing.Point(91, 3);
            leftUnitLabel4.Name = StringTable.Get(12768);
            leftUnitLabel4.Size = new System.Drawing.Size(40, 21);
            leftUnitLabel4.TabIndex = 2;
            leftUnitLabel4.Text = StringTable.Get(16830);
            leftUnitLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // leftCaptionLabel4
            // 
            leftCaptionLabel4.Dock = System.Windows.Forms.DockStyle.Left;
            leftCaptionLabel4.Location = new System.Drawing.Point(3, 3);
            leftCaptionLabel4.Name = StringTable.Get(13442);
            leftCaptionLabel4.Size = new System.Drawing.Size(30, 21);
            leftCaptionLabel4.TabIndex = 0;
            leftCaptionLabel4.Text = StringTable.Get(16844);
            leftCaptionLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // leftRowPanel3
            // 
            leftRowPanel3.Controls.Add(leftNumeric3);
            leftRowPanel3.Controls.Add(leftUnitLabel3);
            leftRowPanel3.Controls.Add(leftCaptionLabel3);
            leftRowPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            leftRowPanel3.Location = new System.Drawing.Point(3, 71);
            leftRowPanel3.Name = StringTable.Get(1188);
            leftRowPanel3.Padding = new System.Windows.Forms.Padding(3);
            leftRowPanel3.Size = new System.Drawing.Size(134, 27);
            leftRowPanel3.TabIndex = 2;
            // 
            // leftNumeric3
            // 
            leftNumeric3.Dock = System.Windows.Forms.DockStyle.Fill;
            leftNumeric3.Location = new System.Drawing.Point(33, 3);
            leftNumeric3.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            leftNumeric3.Minimum = new decimal(new int[] { 999, 0, 0, -2147483648 });
            leftNumeric3.Name = StringTable.Get(16852);
            leftNumeric3.Size = new System.Drawing.Size(58, 21);
            leftNumeric3.TabIndex = 4;
            leftNumeric3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // leftUnitLabel3
            // 
            leftUnitLabel3.Dock = System.Windows.Forms.DockStyle.Right;
            leftUnitLabel3.Location = new System.Drawing.Point(91, 3);
            leftUnitLabel3.Name = StringTable.Get(13012);
            leftUnitLabel3.Size = new System.Drawing.Size(40, 21);
            leftUnitLabel3.TabIndex = 2;
            leftUnitLabel3.Text = StringTable.Get(16830);
            leftUnitLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // leftCaptionLabel3
            // 
            leftCaptionLabel3.Dock = System.Windows.Forms.DockStyle.Left;
            leftCaptionLabel3.Location = new System.Drawing.Point(3, 3);
            leftCaptionLabel3.Name = StringTable.Get(12918);
            leftCaptionLabel3.Size = new System.Drawing.Size(30, 21);
            leftCaptionLabel3.TabIndex = 0;
            leftCaptionLabel3.Text = StringTable.Get(16884);
            leftCaptionLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // leftRowPanel2
            // 
            leftRowPanel2.Controls.Add(leftNumeric2);
            leftRowPanel2.Controls.Add(leftUnitLabel2);
            leftRowPanel2.Controls.Add(leftCaptionLabel2);
            leftRowPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            leftRowPanel2.Location = new System.Drawing.Point(3, 44);
            leftRowPanel2.Name = StringTable.Get(1124);
            leftRowPanel2.Padding = new System.Windows.Forms.Padding(3);
            leftRowPanel2.Size = new System.Drawing.Size(134, 27);
            leftRowPanel2.TabIndex = 1;
            // 
            // leftNumeric2
            // 
            leftNumeric2.Dock = System.Windows.Forms.DockStyle.Fill;
            leftNumeric2.Location = new System.Drawing.Point(33, 3);
            leftNumeric2.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            leftNumeric2.Minimum = new decimal(new int[] { 999, 0, 0, -2147483648 });
            leftNumeric2.Name = StringTable.Get(16892);
            leftNumeric2.Size = new System.Drawing.Size(58, 21);
            leftNumeric2.TabIndex = 4;
            leftNumeric2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // leftUnitLabel2
            // 
            leftUnitLabel2.Dock = System.Windows.Forms.DockStyle.Right;
            leftUnitLabel2.Location = new System.Drawing.Point(91, 3);
            leftUnitLabel2.Name = StringTable.Get(1204);
            leftUnitLabel2.Size = new System.Drawing.Size(40, 21);
            leftUnitLabel2.TabIndex = 2;
            leftUnitLabel2.Text = StringTable.Get(16830);
            leftUnitLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // leftCaptionLabel2
            // 
            leftCaptionLabel2.Dock = System.Windows.Forms.DockStyle.Left;
            leftCaptionLabel2.Location = new System.Drawing.Point(3, 3);
            leftCaptionLabel2.Name = StringTable.Get(13072);
            leftCaptionLabel2.Size = new System.Drawing.Size(30, 21);
            leftCaptionLabel2.TabIndex = 0;
            leftCaptionLabel2.Text = StringTable.Get(16924);
            leftCaptionLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // leftRowPanel1
            // 
            leftRowPanel1.Controls.Add(leftNumeric1);
            leftRowPanel1.Controls.Add(leftUnitLabel1);
            leftRowPanel1.Controls.Add(leftCaptionLabel1);
            leftRowPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            leftRowPanel1.Location = new System.Drawing.Point(3, 17);
            leftRowPanel1.Name = StringTable.Get(820);
            leftRowPanel1.Padding = new System.Windows.Forms.Padding(3);
            leftRowPanel1.Size = new System.Drawing.Size(134, 27);
            leftRowPanel1.TabIndex = 0;
            // 
            // leftNumeric1
            // 
            leftNumeric1.Dock = System.Windows.Forms.DockStyle.Fill;
            leftNumeric1.Location = new System.Drawing.Point(33, 3);
            leftNumeric1.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            leftNumeric1.Minimum = new decimal(new int[] { 999, 0, 0, -2147483648 });
            leftNumeric1.Name = StringTable.Get(9392);
            leftNumeric1.Size = new System.Drawing.Size(58, 21);
            leftNumeric1.TabIndex = 3;
            leftNumeric1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // leftUnitLabel1
            // 
            leftUnitLabel1.Dock = System.Windows.Forms.DockStyle.Right;
            leftUnitLabel1.Location = new System.Drawing.Point(91, 3);
            leftUnitLabel1.Name = StringTable.Get(12970);
            leftUnitLabel1.Size = new System.Drawing.Size(40, 21);
            leftUnitLabel1.TabIndex = 2;
            leftUnitLabel1.Text = StringTable.Get(16830);
            leftUnitLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // leftCaptionLabel1
            // 
            leftCaptionLabel1.Dock = System.Windows.Forms.DockStyle.Left;
            leftCaptionLabel1.Location = new System.Drawing.Point(3, 3);
            leftCaptionLabel1.Name = StringTable.Get(374);
            leftCaptionLabel1.Size = new System.Drawing.Size(30, 21);
            leftCaptionLabel1.TabIndex = 0;
            leftCaptionLabel1.Text = StringTable.Get(16932);
            leftCaptionLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rightGroupBox
            // 
            rightGroupBox.Controls.Add(rightRowPanel4);
            rightGroupBox.Controls.Add(rightRowPanel3);
            rightGroupBox.Controls.Add(rightRowPanel2);
            rightGroupBox.Controls.Add(rightRowPanel1);
            rightGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            rightGroupBox.Location = new System.Drawing.Point(144, 4);
            rightGroupBox.Name = StringTable.Get(12690);
            rightGroupBox.Size = new System.Drawing.Size(140, 128);
            rightGroupBox.TabIndex = 1;
            rightGroupBox.TabStop = false;
            rightGroupBox.Text = StringTable.Get(16940);
            // 
            // rightRowPanel4
            // 
            rightRowPanel4.Controls.Add(rightNumeric4);
            rightRowPanel4.Controls.Add(rightUnitLabel4);
            rightRowPanel4.Controls.Add(rightCaptionLabel4);
            rightRowPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            rightRowPanel4.Location = new System.Drawing.Point(3, 98);
            rightRowPanel4.Name = StringTable.Get(16952);
            rightRowPanel4.Padding = new System.Windows.Forms.Padding(3);
            rightRowPanel4.Size = new System.Drawing.Size(134, 27);
            rightRowPanel4.TabIndex = 4;
            // 
            // rightNumeric4
            // 
            rightNumeric4.Dock = System.Windows.Forms.DockStyle.Fill;
            rightNumeric4.Location = new System.Drawing.Point(33, 3);
            rightNumeric4.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            rightNumeric4.Minimum = new decimal(new int[] { 999, 0, 0, -2147483648 });
            rightNumeric4.Name = StringTable.Get(16968);
            rightNumeric4.Size = new System.Drawing.Size(58, 21);
            rightNumeric4.TabIndex = 5;
            rightNumeric4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            rightNumeric4.Value = new decimal(new int[] { 11, 0, 0, 65536 });
            // 
            // rightUnitLabel4
            // 
            rightUnitLabel4.Dock = System.Windows.Forms.DockStyle.Right;
            rightUnitLabel4.Location = new System.Drawing.Point(91, 3);
            rightUnitLabel4.Name = StringTable.Get(17000);
            rightUnitLabel4.Size = new System.Drawing.Size(40, 21);
            rightUnitLabel4.TabIndex = 2;
            rightUnitLabel4.Text = StringTable.Get(16830);
            rightUnitLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rightCaptionLabel4
            // 
            rightCaptionLabel4.Dock = System.Windows.Forms.DockStyle.Left;
            rightCaptionLabel4.Location = new System.Drawing.Point(3, 3);
            rightCaptionLabel4.Name = StringTable.Get(17018);
            rightCaptionLabel4.Size = new System.Drawing.Size(30, 21);
            rightCaptionLabel4.TabIndex = 0;
            rightCaptionLabel4.Text = StringTable.Get(16844);
            rightCaptionLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rightRowPanel3
            // 
            rightRowPanel3.Controls.Add(rightNumeric3);
            rightRowPanel3.Controls.Add(rightUnitLabel3);
            rightRowPanel3.Controls.Add(rightCaptionLabel3);
            rightRowPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            rightRowPanel3.Location = new System.Drawing.Point(3, 71);
            rightRowPanel3.Name = StringTable.Get(836);
            rightRowPanel3.Padding = new System.Windows.Forms.Padding(3);
            rightRowPanel3.Size = new System.Drawing.Size(134, 27);
            rightRowPanel3.TabIndex = 3;
            // 
            // rightNumeric3
            // 
            rightNumeric3.Dock = System.Windows.Forms.DockStyle.Fill;
            rightNumeric3.Location = new System.Drawing.Point(33, 3);
            rightNumeric3.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            rightNumeric3.Minimum = new decimal(new int[] { 999, 0, 0, -2147483648 });
            rightNumeric3.Name = StringTable.Get(17036);
            rightNumeric3.Size = new System.Drawing.Size(58, 21);
            rightNumeric3.TabIndex = 5;
            rightNumeric3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // rightUnitLabel3
            // 
            rightUnitLabel3.Dock = System.Windows.Forms.DockStyle.Right;
            rightUnitLabel3.Location = new System.Drawing.Point(91, 3);
            rightUnitLabel3.Name = StringTable.Get(17068);
            rightUnitLabel3.Size = new System.Drawing.Size(40, 21);
            rightUnitLabel3.TabIndex = 2;
            rightUnitLabel3.Text = StringTable.Get(16830);
            rightUnitLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rightCaptionLabel3
            // 
            rightCaptionLabel3.Dock = System.Windows.Forms.DockStyle.Left;
            rightCaptionLabel3.Location = new System.Drawing.Point(3, 3);
            rightCaptionLabel3.Name = StringTable.Get(17086);
            rightCaptionLabel3.Size = new System.Drawing.Size(30, 21);
            rightCaptionLabel3.TabIndex = 0;
            rightCaptionLabel3.Text = StringTable.Get(16884);
            rightCaptionLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rightRowPanel2
            // 
            rightRowPanel2.Controls.Add(rightNumeric2);
            rightRowPanel2.Controls.Add(rightUnitLabel2);
            rightRowPanel2.Controls.Add(rightCaptionLabel2);
            rightRowPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            rightRowPanel2.Location = new System.Drawing.Point(3, 44);
            rightRowPanel2.Name = StringTable.Get(1140);
            rightRowPanel2.Padding = new System.Windows.Forms.Padding(3);
            rightRowPanel2.Size = new System.Drawing.Size(134, 27);
            rightRowPanel2.TabIndex = 2;
            // 
            // rightNumeric2
            // 
            rightNumeric2.Dock = System.Windows.Forms.DockStyle.Fill;
            rightNumeric2.Location = new System.Drawing.Point(33, 3);
            rightNumeric2.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            rightNumeric2.Minimum = new decimal(new int[] { 999, 0, 0, -2147483648 });
            rightNumeric2.Name = StringTable.Get(17104);
            rightNumeric2.Size = new System.Drawing.Size(58, 21);
            rightNumeric2.TabIndex = 5;
            rightNumeric2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // rightUnitLabel2
            // 
            rightUnitLabel2.Dock = System.Windows.Forms.DockStyle.Right;
            rightUnitLabel2.Location = new System.Drawing.Point(91, 3);
            rightUnitLabel2.Name = StringTable.Get(17136);
            rightUnitLabel2.Size = new System.Drawing.Size(40, 21);
            rightUnitLabel2.TabIndex = 2;
            rightUnitLabel2.Text = StringTable.Get(16830);
            rightUnitLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rightCaptionLabel2
            // 
            rightCaptionLabel2.Dock = System.Windows.Forms.DockStyle.Left;
            rightCaptionLabel2.Location = new System.Drawing.Point(3, 3);
            rightCaptionLabel2.Name = StringTable.Get(17154);
            rightCaptionLabel2.Size = new System.Drawing.Size(30, 21);
            rightCaptionLabel2.TabIndex = 0;
            rightCaptionLabel2.Text = StringTable.Get(16924);
            rightCaptionLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // rightRowPanel1
            // 
            rightRowPanel1.Controls.Add(rightNumeric1);
            rightRowPanel1.Controls.Add(rightUnitLabel1);
            rightRowPanel1.Controls.Add(rightCaptionLabel1);
            rightRowPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            rightRowPanel1.Location = new System.Drawing.Point(3, 17);
            rightRowPanel1.Name = StringTable.Get(1156);
            rightRowPanel1.Padding = new System.Windows.Forms.Padding(3);
            rightRowPanel1.Size = new System.Drawing.Size(134, 27);
            rightRowPanel1.TabIndex = 1;
            // 
            // rightNumeric1
            // 
            rightNumeric1.Dock = System.Windows.Forms.DockStyle.Fill;
            rightNumeric1.Location = new System.Drawing.Point(33, 3);
            rightNumeric1.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            rightNumeric1.Minimum = new decimal(new int[] { 999, 0, 0, -2147483648 });
            rightNumeric1.Name = StringTable.Get(17172);
            rightNumeric1.Size = new System.Drawing.Size(58, 21);
            rightNumeric1.TabIndex = 4;
            rightNumeric1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // rightUnitLabel1
            // 
            rightUnitLabel1.Dock = System.Windows.Forms.DockStyle.Right;
            rightUnitLabel1.Location = new System.Drawing.Point(91, 3);
            rightUnitLabel1.Name = StringTable.Get(11948);
            rightUnitLabel1.Size = new System.Drawing.Size(40, 21);
            rightUnitLabel1.TabIndex = 2;
            rightUnitLabel1.Text = StringTable.Get(16830);
            rightUnitLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // rightCaptionLabel1
            // 
            rightCaptionLabel1.Dock = System.Windows.Forms.DockStyle.Left;
            rightCaptionLabel1.Location = new System.Drawing.Point(3, 3);
            rightCaptionLabel1.Name = StringTable.Get(17204);
            rightCaptionLabel1.Size = new System.Drawing.Size(30, 21);
            rightCaptionLabel1.TabIndex = 0;
            rightCaptionLabel1.Text = StringTable.Get(16932);
            rightCaptionLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            Controls.Add(rightGroupBox);
            Controls.Add(leftGroupBox);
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
            leftGroupBox.ResumeLayout(false);
            leftRowPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(leftNumeric4)).EndInit();
            leftRowPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(leftNumeric3)).EndInit();
            leftRowPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(leftNumeric2)).EndInit();
            leftRowPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(leftNumeric1)).EndInit();
            rightGroupBox.ResumeLayout(false);
            rightRowPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(rightNumeric4)).EndInit();
            rightRowPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(rightNumeric3)).EndInit();
            rightRowPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(rightNumeric2)).EndInit();
            rightRowPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(rightNumeric1)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
