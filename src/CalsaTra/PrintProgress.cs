/*
 * A progress dialog whose bar maximum comes from the constructor, with the bar, label and timer
 * public so they can be updated from outside. The timer shows it as a modeless AutoCAD dialog,
 * Shown resizes its rows and centres it over the CAD window, and Cancel sets the shared session
 * flag and closes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;

namespace CalsaTra
{
	public class PrintProgress : Form
	{
		private IContainer components;

		private Panel panelMain;

		public ProgressBar progressBar;

		private Panel panelButtons;

		private Button buttonCancel;

		public Label labelStatus;

		public Timer showTimer;

		public PrintProgress(int MaxNum)
		{
			InitializeComponent();
			// This static setting lets other threads update these controls without the debug-time
			// cross-thread exception.
			Control.CheckForIllegalCrossThreadCalls = false;
			progressBar.Maximum = MaxNum;
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			AppState.SessionState.CancelRequested = true;
			Close();
		}

		private void PrintProgress_Shown(object sender, EventArgs e)
		{
			int usableHeight = panelMain.Height - panelMain.Padding.Top - panelMain.Padding.Bottom;
			// With 92 usable pixels (112 minus 10 top and 10 bottom padding), the label gets 21
			// and the buttons 37, and the filled bar keeps the remaining 34.
			labelStatus.Height = (int)(0.235294118 * usableHeight);
			panelButtons.Height = (int)(0.411764706 * usableHeight);
			RECT rect = default(RECT);
			NativeApi.ControlFlags.GetWindowRect(AppState.SessionState.CadWindowHandle, ref rect);
			Left = rect.Left + (rect.Right - rect.Left - Width) / 2;
			Top = rect.Top + (rect.Bottom - rect.Top - Height) / 2;
		}

		private void showTimer_Tick(object sender, EventArgs e)
		{
			// Disabling the timer first means the dialog is shown only once.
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
			components = new Container();
			panelMain = new Panel();
			progressBar = new ProgressBar();
			panelButtons = new Panel();
			buttonCancel = new Button();
			labelStatus = new Label();
			showTimer = new Timer(components);
			panelMain.SuspendLayout();
			panelButtons.SuspendLayout();
			SuspendLayout();
			panelMain.Controls.Add(progressBar);
			panelMain.Controls.Add(panelButtons);
			panelMain.Controls.Add(labelStatus);
			panelMain.Dock = DockStyle.Fill;
			panelMain.Location = new Point(0, 0);
			panelMain.Name = StringTable.Get(820);
			panelMain.Padding = new Padding(22, 10, 22, 10);
			panelMain.Size = new Size(358, 112);
			panelMain.TabIndex = 1;
			progressBar.Dock = DockStyle.Fill;
			progressBar.Location = new Point(22, 35);
			progressBar.Name = StringTable.Get(14310);
			progressBar.Size = new Size(314, 27);
			progressBar.Step = 2;
			progressBar.Style = ProgressBarStyle.Continuous;
			progressBar.TabIndex = 1;
			panelButtons.Controls.Add(buttonCancel);
			panelButtons.Dock = DockStyle.Bottom;
			panelButtons.Location = new Point(22, 62);
			panelButtons.Name = StringTable.Get(1124);
			panelButtons.Padding = new Padding(0, 5, 0, 0);
			panelButtons.Size = new Size(314, 40);
			panelButtons.TabIndex = 2;
			buttonCancel.Dock = DockStyle.Right;
			buttonCancel.Location = new Point(234, 5);
			buttonCancel.Name = StringTable.Get(1078);
			buttonCancel.Size = new Size(80, 35);
			buttonCancel.TabIndex = 0;
			buttonCancel.Text = StringTable.Get(14338);
			buttonCancel.UseVisualStyleBackColor = true;
			buttonCancel.Click += buttonCancel_Click;
			labelStatus.Dock = DockStyle.Top;
			labelStatus.Location = new Point(22, 10);
			labelStatus.Name = StringTable.Get(374);
			labelStatus.Size = new Size(314, 25);
			labelStatus.TabIndex = 0;
			labelStatus.Text = StringTable.Get(14350);
			showTimer.Tick += showTimer_Tick;
			AutoScaleDimensions = new SizeF(96f, 96f);
			AutoScaleMode = AutoScaleMode.Dpi;
			ClientSize = new Size(358, 112);
			ControlBox = false;
			base.Controls.Add(panelMain);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = StringTable.Get(14376);
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = StringTable.Get(14406);
			base.Shown += PrintProgress_Shown;
			panelMain.ResumeLayout(false);
			panelButtons.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
