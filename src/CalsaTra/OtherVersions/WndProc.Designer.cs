using System;
using System.Windows.Forms;

namespace CalsaTra
{
    partial class WndProc
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer outPrintTimer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.outPrintTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // outPrintTimer
            // 
            this.outPrintTimer.Interval = 50;
            this.outPrintTimer.Tick += new System.EventHandler(this.outPrintTimer_Tick);
            // 
            // WndProc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(10, 10);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "WndProc";
            this.Text = "WndProc";
            this.ResumeLayout(false);
        }
    }
}
