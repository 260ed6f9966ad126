/*
 * A fixed-size form holding a single grid with seven columns: three text columns, then three
 * combo-box columns, then one more text column. InitializeComponent creates the grid and the form,
 * and the constructor calls it. Nothing in this class adds grid rows or combo-box items.
 */
using System.ComponentModel;
using System.Drawing;

namespace CalsaTra
{
	public class LayReatorSet : System.Windows.Forms.Form
	{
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
			gridLayers = new System.Windows.Forms.DataGridView();
			column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			column4 = new System.Windows.Forms.DataGridViewComboBoxColumn();
			column5 = new System.Windows.Forms.DataGridViewComboBoxColumn();
			column6 = new System.Windows.Forms.DataGridViewComboBoxColumn();
			column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)gridLayers).BeginInit();
			SuspendLayout();
			gridLayers.BackgroundColor = System.Drawing.SystemColors.HighlightText;
			gridLayers.BorderStyle = System.Windows.Forms.BorderStyle.None;
			gridLayers.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			gridLayers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
			{
				column1,
				column2,
				column3,
				column4,
				column5,
				column6,
				column7
			});
			gridLayers.Location = new System.Drawing.Point(53, 12);
			gridLayers.Name = StringTable.Get(178);
			gridLayers.RowTemplate.Height = 23;
			gridLayers.Size = new System.Drawing.Size(796, 160);
			gridLayers.TabIndex = 1;
			column1.HeaderText = StringTable.Get(208);
			column1.Name = StringTable.Get(208);
			column2.HeaderText = StringTable.Get(226);
			column2.Name = StringTable.Get(238);
			column3.HeaderText = StringTable.Get(256);
			column3.Name = StringTable.Get(268);
			column4.HeaderText = StringTable.Get(286);
			column4.Name = StringTable.Get(298);
			column4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			column5.HeaderText = StringTable.Get(316);
			column5.Name = StringTable.Get(328);
			column5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			column6.HeaderText = StringTable.Get(346);
			column6.Name = StringTable.Get(358);
			column6.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			column7.HeaderText = StringTable.Get(376);
			column7.Name = StringTable.Get(384);
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(882, 262);
			base.Controls.Add(gridLayers);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = StringTable.Get(402);
			Text = StringTable.Get(430);
			((System.ComponentModel.ISupportInitialize)gridLayers).EndInit();
			ResumeLayout(false);
		}

		public LayReatorSet()
		{
			// InitializeComponent creates every control, so gridLayers and the column fields stay
			// null until this call returns.
			InitializeComponent();
		}

		private void gridLayers_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
		}

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.DataGridView gridLayers;

		private System.Windows.Forms.DataGridViewTextBoxColumn column1;

		private System.Windows.Forms.DataGridViewTextBoxColumn column2;

		private System.Windows.Forms.DataGridViewTextBoxColumn column3;

		private System.Windows.Forms.DataGridViewComboBoxColumn column4;

		private System.Windows.Forms.DataGridViewComboBoxColumn column5;

		private System.Windows.Forms.DataGridViewComboBoxColumn column6;

		private System.Windows.Forms.DataGridViewTextBoxColumn column7;
	}
}
