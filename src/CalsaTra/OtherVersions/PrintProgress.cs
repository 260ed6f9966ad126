using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NativeInterop;
using PlotCommon;

namespace CalsaTra
{
	public class PrintProgress : Form
	{

		public PrintProgress(int MaxNum)
		{
			RuntimeProtection.Loader.Initialize();
			InitializeComponent();
			CheckForIllegalCrossThreadCalls = false;
			progressBar1.Maximum = MaxNum;
		}

		private void buttonCancel_Click(object i, EventArgs o)// Event Handle
		{
			PlotState.CancelRequested = true;
			Close();
		}

		private void PrintProgress_Shown(object i, EventArgs o)
		{
			// At the design height of 112 less 20 padding, p is 92. The label gets 21 and the
			// button panel 37, which leaves 34 for the fill-docked progress bar.
			int p = panelMain.Height - panelMain.Padding.Top - panelMain.Padding.Bottom;
			label1.Height = (int)(0.235294118 * (double)p);
			panelButtons.Height = (int)(0.411764706 * (double)p);
			RECT x = default(RECT);
			// This centres the dialog on the CAD main window's rectangle rather than the screen,
			// replacing the CenterParent placement.
			NativeMethods.GetWindowRect(PlotState.CadWindowHandle, ref x);
			Left = x.Left + (x.Right - x.Left - Width) / 2;
			Top = x.Top + (x.Bottom - x.Top - Height) / 2;
		}

		private void timer1_Tick(object i, EventArgs o)// Event Handle
		{
			// The timer is disabled first so that a single tick shows the dialog only once.
			timer1.Enabled = false;
			Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(this);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			panelMain = new System.Windows.Forms.Panel();
			progressBar1 = new System.Windows.Forms.ProgressBar();
			panelButtons = new System.Windows.Forms.Panel();
			buttonCancel = new System.Windows.Forms.Button();
			label1 = new System.Windows.Forms.Label();
			timer1 = new System.Windows.Forms.Timer(components);
			panelMain.SuspendLayout();
			panelButtons.SuspendLayout();
			SuspendLayout();
			panelMain.Controls.Add(progressBar1);
			panelMain.Controls.Add(panelButtons);
			panelMain.Controls.Add(label1);
			panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			panelMain.Location = new System.Drawing.Point(0, 0);
			panelMain.Name = StringProtection.StringTable.Get(0);
			panelMain.Padding = new System.Windows.Forms.Padding(22, 10, 22, 10);
			panelMain.Size = new System.Drawing.Size(358, 112);
			panelMain.TabIndex = 1;
			progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
			progressBar1.Location = new System.Drawing.Point(22, 35);
			progressBar1.Name = StringProtection.StringTable.Get(16);
			progressBar1.Size = new System.Drawing.Size(314, 27);
			progressBar1.Step = 2;
			progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			progressBar1.TabIndex = 1;
			panelButtons.Controls.Add(buttonCancel);
			panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			panelButtons.Location = new System.Drawing.Point(22, 62);
			panelButtons.Name = StringProtection.StringTable.Get(44);
			panelButtons.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
			panelButtons.Size = new System.Drawing.Size(314, 40);
			panelButtons.TabIndex = 2;
			buttonCancel.Dock = System.Windows.Forms.DockStyle.Right;
			buttonCancel.Location = new System.Drawing.Point(234, 5);
			buttonCancel.Name = StringProtection.StringTable.Get(60);
			buttonCancel.Size = new System.Drawing.Size(80, 35);
			buttonCancel.TabIndex = 0;
			buttonCancel.Text = StringProtection.StringTable.Get(78);
			buttonCancel.UseVisualStyleBackColor = true;
			buttonCancel.Click += new System.EventHandler(buttonCancel_Click);
			label1.Dock = System.Windows.Forms.DockStyle.Top;
			label1.Location = new System.Drawing.Point(22, 10);
			label1.Name = StringProtection.StringTable.Get(90);
			label1.Size = new System.Drawing.Size(314, 25);
			label1.TabIndex = 0;
			label1.Text = StringProtection.StringTable.Get(106);
			timer1.Tick += new System.EventHandler(timer1_Tick);
			AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			ClientSize = new System.Drawing.Size(358, 112);
			base.ControlBox = false;
			base.Controls.Add(panelMain);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = StringProtection.StringTable.Get(132);
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = StringProtection.StringTable.Get(162);
			Shown += new System.EventHandler(PrintProgress_Shown);
			panelMain.ResumeLayout(false);
			panelButtons.ResumeLayout(false);
			ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel panelMain;

		public System.Windows.Forms.ProgressBar progressBar1;

		private System.Windows.Forms.Panel panelButtons;

		private System.Windows.Forms.Button buttonCancel;

		public System.Windows.Forms.Label label1;

		public System.Windows.Forms.Timer timer1;
	}
}
