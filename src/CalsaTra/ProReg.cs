/*
 * A registration dialog: on load it asks native code for a pending registration code and shows it
 * read-only, and when a 104-character code is entered in the second box it passes both codes back
 * to native code, shows a success message and closes with OK. On show it centres itself over the
 * CAD host window. Cancel closes the dialog, and the other button opens a support web page.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using AppState;
using CadInterop;

namespace CalsaTra
{
    public class ProReg : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlProReg;
        private System.Windows.Forms.TextBox txtPubUserReg;
        private System.Windows.Forms.Label lblPubUserReg;
        private System.Windows.Forms.Button btnSafeCode;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pnlPrivUserReg;
        private System.Windows.Forms.TextBox txtPC;
        private System.Windows.Forms.Label lblPrivUserReg;
        private System.Windows.Forms.Panel pnlBtnCancel;
        private System.Windows.Forms.Panel pnlSpacer;

        public ProReg()
        {
            InitializeComponent();
        }

        private void btnSafeCode_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start("http://cadsupport.example");
        }

        private void LoadProReg_Load(object sender, System.EventArgs e)
        {
            txtPC.Text = "请在该客户端向Sete客服索取待注册码！";

            // The command string selects the native operation, and p holds its arguments with
            // p.Length as their count; here one argument is sent.
            StringBuilder sb = new StringBuilder("foഩ");
            object[] p = new object[] { "0" };
            IntPtr ret = AcadNativeMethods.InvokeBelrevelData(sb, ref p, p.Length);
            string retStr = Marshal.PtrToStringUni(ret);
            // A result of any length other than 104 is treated as no registration information, and
            // a message replaces the code.
            if (retStr.Length != 104)
            {
                txtPubUserReg.Text = "该客户端未找到注册信息";
                return;
            }
            txtPubUserReg.Text = retStr;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void txtPC_TextChanged(object sender, System.EventArgs e)
        {
            // Runs on every keystroke or paste, and does nothing until the text is exactly 104
            // characters, the length the pending code must have.
            if (txtPC.Text.Length != 104)
            {
                return;
            }
            // The native call's return value is not read, so the success message follows whatever
            // it does.
            object[] p = new object[] { txtPubUserReg.Text, txtPC.Text };
            AcadNativeMethods.InvokeBelrevelData(new StringBuilder("fo迩"), ref p, p.Length);
            MessageBox.Show("注册信息已成功写入，现在你可以不受限制地使用软件了！", "CalsaTra 提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Lets a caller of ShowDialog see OK, while the Cancel button returns Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Centres on the window from SessionState.CadWindowHandle. Example: host spanning 100 to
        /// 1100, form width 430, gives Left = 100 + (1000 - 430) / 2 = 385.
        /// </summary>
        private void LoadProReg_Shown(object sender, System.EventArgs e)
        {
            RECT rect = new RECT();
            NativeApi.ControlFlags.GetWindowRect(SessionState.CadWindowHandle, ref rect);
            // Runs in Shown, after the CenterParent placement, so these coordinates override it.
            this.Left = rect.Left + (rect.Right - rect.Left - this.Width) / 2;
            this.Top = rect.Top + (rect.Bottom - rect.Top - this.Height) / 2;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls added later dock first, so pnlProReg takes the top row, pnlPrivUserReg the
        /// next, and pnlBtnCancel fills the rest. Enter triggers btnSafeCode and Escape triggers
        /// btnCancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlProReg = new System.Windows.Forms.Panel();
            this.txtPubUserReg = new System.Windows.Forms.TextBox();
            this.lblPubUserReg = new System.Windows.Forms.Label();
            this.btnSafeCode = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlPrivUserReg = new System.Windows.Forms.Panel();
            this.txtPC = new System.Windows.Forms.TextBox();
            this.lblPrivUserReg = new System.Windows.Forms.Label();
            this.pnlBtnCancel = new System.Windows.Forms.Panel();
            this.pnlSpacer = new System.Windows.Forms.Panel();
            this.pnlProReg.SuspendLayout();
            this.pnlPrivUserReg.SuspendLayout();
            this.pnlBtnCancel.SuspendLayout();
            this.SuspendLayout();

            this.pnlProReg.Controls.Add(this.txtPubUserReg);
            this.pnlProReg.Controls.Add(this.lblPubUserReg);
            this.pnlProReg.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlProReg.Location = new System.Drawing.Point(2, 2);
            this.pnlProReg.Name = "pnlProReg";
            this.pnlProReg.Padding = new System.Windows.Forms.Padding(2, 5, 2, 5);
            this.pnlProReg.Size = new System.Drawing.Size(419, 40);
            this.pnlProReg.TabIndex = 0;

            this.txtPubUserReg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPubUserReg.Location = new System.Drawing.Point(57, 5);
            this.txtPubUserReg.Multiline = true;
            this.txtPubUserReg.Name = "txtPubUserReg";
            this.txtPubUserReg.ReadOnly = true;
            this.txtPubUserReg.Size = new System.Drawing.Size(360, 30);
            this.txtPubUserReg.TabIndex = 1;
            this.txtPubUserReg.Text = "";
            this.txtPubUserReg.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

            this.lblPubUserReg.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPubUserReg.Location = new System.Drawing.Point(2, 5);
            this.lblPubUserReg.Name = "lblPubUserReg";
            this.lblPubUserReg.Size = new System.Drawing.Size(55, 30);
            this.lblPubUserReg.TabIndex = 0;
            this.lblPubUserReg.Text = "待注册码：";
            this.lblPubUserReg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.btnSafeCode.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnSafeCode.Location = new System.Drawing.Point(50, 5);
            this.btnSafeCode.Name = "btnSafeCode";
            this.btnSafeCode.Size = new System.Drawing.Size(100, 30);
            this.btnSafeCode.TabIndex = 1;
            this.btnSafeCode.Text = "向Sete客服索取";
            this.btnSafeCode.UseVisualStyleBackColor = true;
            this.btnSafeCode.Click += new System.EventHandler(this.btnSafeCode_Click);

            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(269, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            this.pnlPrivUserReg.Controls.Add(this.txtPC);
            this.pnlPrivUserReg.Controls.Add(this.lblPrivUserReg);
            this.pnlPrivUserReg.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPrivUserReg.Location = new System.Drawing.Point(2, 42);
            this.pnlPrivUserReg.Name = "pnlPrivUserReg";
            this.pnlPrivUserReg.Padding = new System.Windows.Forms.Padding(2, 5, 2, 5);
            this.pnlPrivUserReg.Size = new System.Drawing.Size(419, 40);
            this.pnlPrivUserReg.TabIndex = 3;

            this.txtPC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPC.Location = new System.Drawing.Point(57, 5);
            this.txtPC.Multiline = true;
            this.txtPC.Name = "txtPC";
            this.txtPC.Size = new System.Drawing.Size(360, 30);
            this.txtPC.TabIndex = 1;
            this.txtPC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtPC.TextChanged += new System.EventHandler(this.txtPC_TextChanged);

            this.lblPrivUserReg.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblPrivUserReg.Location = new System.Drawing.Point(2, 5);
            this.lblPrivUserReg.Name = "lblPrivUserReg";
            this.lblPrivUserReg.Size = new System.Drawing.Size(55, 30);
            this.lblPrivUserReg.TabIndex = 0;
            this.lblPrivUserReg.Text = "待注册码：";
            this.lblPrivUserReg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.pnlBtnCancel.Controls.Add(this.pnlSpacer);
            this.pnlBtnCancel.Controls.Add(this.btnCancel);
            this.pnlBtnCancel.Controls.Add(this.btnSafeCode);
            this.pnlBtnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBtnCancel.Location = new System.Drawing.Point(2, 82);
            this.pnlBtnCancel.Name = "pnlBtnCancel";
            this.pnlBtnCancel.Padding = new System.Windows.Forms.Padding(50, 5, 50, 5);
            this.pnlBtnCancel.Size = new System.Drawing.Size(419, 40);
            this.pnlBtnCancel.TabIndex = 4;

            this.pnlSpacer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSpacer.Location = new System.Drawing.Point(150, 5);
            this.pnlSpacer.Name = "tuJwhJ";
            this.pnlSpacer.Size = new System.Drawing.Size(119, 30);
            this.pnlSpacer.TabIndex = 3;

            this.AcceptButton = this.btnSafeCode;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(423, 124);
            this.Controls.Add(this.pnlBtnCancel);
            this.Controls.Add(this.pnlPrivUserReg);
            this.Controls.Add(this.pnlProReg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoadAdmGetSafeCode";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CalsaTra 提示";

            this.Load += new System.EventHandler(this.LoadProReg_Load);
            this.Shown += new System.EventHandler(this.LoadProReg_Shown);

            this.pnlProReg.ResumeLayout(false);
            this.pnlProReg.PerformLayout();
            this.pnlPrivUserReg.ResumeLayout(false);
            this.pnlPrivUserReg.PerformLayout();
            this.pnlBtnCancel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
