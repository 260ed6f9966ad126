/*
 * A modeless progress dialog for a plotting run. Outside code sets the maximum through the
 * constructor and drives the public progressBar, labelStatus and showTimer. Once showTimer is
 * enabled, its first tick shows the form through AutoCAD's modeless dialog call. On Shown, the
 * status label and button row are sized to fixed shares of the padded panel height, and the window
 * is centred over the window at PlotState.CadWindowHandle. Cancel only sets the shared
 * PlotState.CancelRequested flag and closes the form; it does not stop any work itself.
 */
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
			// This static switch turns off the WinForms cross-thread check for all controls. The
			// public bar and label can then be set from another thread without the debugger's
			// InvalidOperationException.
			CheckForIllegalCrossThreadCalls = false;
			progressBar.Maximum = MaxNum;
		}

		private void buttonCancel_Click(object sender, EventArgs e)// Event Handle
		{
			// The flag is set before Close, so it is already visible to any code that checks it
			// while the form is closing.
			PlotState.CancelRequested = true;
			Close();
		}

		private void PrintProgress_Shown(object sender, EventArgs e)
		{
			// At the design height of 112 less 20 padding, usableHeight is 92. The label gets 21 and the
			// button panel 37, which leaves 34 for the fill-docked progress bar.
			int usableHeight = panelMain.Height - panelMain.Padding.Top - panelMain.Padding.Bottom;
			labelStatus.Height = (int)(0.235294118 * usableHeight);
			panelButtons.Height = (int)(0.411764706 * usableHeight);
			RECT rect = default(RECT);
			NativeMethods.GetWindowRect(PlotState.CadWindowHandle, ref rect);
			// For a CAD window spanning x 100..900 and a form 360 wide, Left = 100 + (800 - 360) /
			// 2 = 320. Top is worked out the same way.
			Left = rect.Left + (rect.Right - rect.Left - Width) / 2;
			Top = rect.Top + (rect.Bottom - rect.Top - Height) / 2;
		}

		private void showTimer_Tick(object sender, EventArgs e)// Event Handle
		{
			// The timer is switched off before the dialog is shown, so the dialog is shown only
			// once per enabling.
			showTimer.Enabled = false;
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
			progressBar = new System.Windows.Forms.ProgressBar();
			panelButtons = new System.Windows.Forms.Panel();
			buttonCancel = new System.Windows.Forms.Button();
			labelStatus = new System.Windows.Forms.Label();
			showTimer = new System.Windows.Forms.Timer(components);
			panelMain.SuspendLayout();
			panelButtons.SuspendLayout();
			SuspendLayout();
			panelMain.Controls.Add(progressBar);
			panelMain.Controls.Add(panelButtons);
			panelMain.Controls.Add(labelStatus);
			panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			panelMain.Location = new System.Drawing.Point(0, 0);
			panelMain.Name = StringProtection.StringTable.Get(0);
			panelMain.Padding = new System.Windows.Forms.Padding(22, 10, 22, 10);
			panelMain.Size = new System.Drawing.Size(358, 112);
			panelMain.TabIndex = 1;
			progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
			progressBar.Location = new System.Drawing.Point(22, 35);
			progressBar.Name = StringProtection.StringTable.Get(16);
			progressBar.Size = new System.Drawing.Size(314, 27);
			progressBar.Step = 2;
			progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			progressBar.TabIndex = 1;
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
			labelStatus.Dock = System.Windows.Forms.DockStyle.Top;
			labelStatus.Location = new System.Drawing.Point(22, 10);
			labelStatus.Name = StringProtection.StringTable.Get(90);
			labelStatus.Size = new System.Drawing.Size(314, 25);
			labelStatus.TabIndex = 0;
			labelStatus.Text = StringProtection.StringTable.Get(106);
			showTimer.Tick += new System.EventHandler(showTimer_Tick);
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

		public System.Windows.Forms.ProgressBar progressBar;

		private System.Windows.Forms.Panel panelButtons;

		private System.Windows.Forms.Button buttonCancel;

		public System.Windows.Forms.Label labelStatus;

		public System.Windows.Forms.Timer showTimer;
	}
}
