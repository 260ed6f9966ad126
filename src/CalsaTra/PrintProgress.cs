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

		private Panel panel1;

		public ProgressBar progressBar1;

		private Panel panel2;

		private Button button1;

		public Label label1;

		public Timer timer1;

		public PrintProgress(int MaxNum)
		{
			InitializeComponent();
			Control.CheckForIllegalCrossThreadCalls = false;
			progressBar1.Maximum = MaxNum;
		}

		private void button1_Click(object sender, EventArgs e)
		{
			AppState.SessionState.CancelRequested = true;
			Close();
		}

		private void PrintProgress_Shown(object sender, EventArgs e)
		{
			// Usable height inside the padding: with the designer size, 112 - 10 - 10 = 92, giving
			// the label 21 and the button panel 37, while the progress bar fills the rest.
			int num = panel1.Height - panel1.Padding.Top - panel1.Padding.Bottom;
			label1.Height = (int)(0.235294118 * num);
			panel2.Height = (int)(0.411764706 * num);
			RECT rECT = default(RECT);
			NativeApi.ControlFlags.GetWindowRect(AppState.SessionState.CadWindowHandle, ref rECT);
			// Centres on the host window's rectangle rather than the screen.
			Left = rECT.Left + (rECT.Right - rECT.Left - Width) / 2;
			Top = rECT.Top + (rECT.Bottom - rECT.Top - Height) / 2;
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// The timer is stopped before showing the dialog, so it is opened only once.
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
			components = new Container();
			panel1 = new Panel();
			progressBar1 = new ProgressBar();
			panel2 = new Panel();
			button1 = new Button();
			label1 = new Label();
			timer1 = new Timer(components);
			panel1.SuspendLayout();
			panel2.SuspendLayout();
			SuspendLayout();
			panel1.Controls.Add(progressBar1);
			panel1.Controls.Add(panel2);
			panel1.Controls.Add(label1);
			panel1.Dock = DockStyle.Fill;
			panel1.Location = new Point(0, 0);
			panel1.Name = StringTable.Get(820);
			panel1.Padding = new Padding(22, 10, 22, 10);
			panel1.Size = new Size(358, 112);
			panel1.TabIndex = 1;
			progressBar1.Dock = DockStyle.Fill;
			progressBar1.Location = new Point(22, 35);
			progressBar1.Name = StringTable.Get(14310);
			progressBar1.Size = new Size(314, 27);
			progressBar1.Step = 2;
			progressBar1.Style = ProgressBarStyle.Continuous;
			progressBar1.TabIndex = 1;
			panel2.Controls.Add(button1);
			panel2.Dock = DockStyle.Bottom;
			panel2.Location = new Point(22, 62);
			panel2.Name = StringTable.Get(1124);
			panel2.Padding = new Padding(0, 5, 0, 0);
			panel2.Size = new Size(314, 40);
			panel2.TabIndex = 2;
			button1.Dock = DockStyle.Right;
			button1.Location = new Point(234, 5);
			button1.Name = StringTable.Get(1078);
			button1.Size = new Size(80, 35);
			button1.TabIndex = 0;
			button1.Text = StringTable.Get(14338);
			button1.UseVisualStyleBackColor = true;
			button1.Click += button1_Click;
			label1.Dock = DockStyle.Top;
			label1.Location = new Point(22, 10);
			label1.Name = StringTable.Get(374);
			label1.Size = new Size(314, 25);
			label1.TabIndex = 0;
			label1.Text = StringTable.Get(14350);
			timer1.Tick += timer1_Tick;
			AutoScaleDimensions = new SizeF(96f, 96f);
			AutoScaleMode = AutoScaleMode.Dpi;
			ClientSize = new Size(358, 112);
			ControlBox = false;
			base.Controls.Add(panel1);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = StringTable.Get(14376);
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = StringTable.Get(14406);
			base.Shown += PrintProgress_Shown;
			panel1.ResumeLayout(false);
			panel2.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
