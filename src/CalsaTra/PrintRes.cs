/*
 * A batch print results window with one row per file. The constructor lists the given file names,
 * marks the first row as in progress in bold and starts timerResult. Every 200 ms, timerResult
 * takes the oldest status from the static PrintResLst queue (which this class only reads and
 * removes from). It writes that status into the current row and moves the bold marker down. When
 * the last row is filled, the list is enabled. It then shows a cancel message, a final page count,
 * or, for sorted output in mode 1, starts timerQueue. timerQueue reports position from
 * SessionState.AllFileTkList until that list is empty.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AppState;

namespace CalsaTra
{
	public class PrintRes : System.Windows.Forms.Form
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
			components = new System.ComponentModel.Container();
			string[] items = new string[]
			{
				StringTable.Get(444)
			};
			System.Windows.Forms.ListViewItem listViewItem = new System.Windows.Forms.ListViewItem(items);
			string[] items2 = new string[]
			{
				StringTable.Get(460)
			};
			System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(items2);
			listViewResult = new System.Windows.Forms.ListView();
			columnStatus = new System.Windows.Forms.ColumnHeader();
			columnFile = new System.Windows.Forms.ColumnHeader();
			timerResult = new System.Windows.Forms.Timer(components);
			labelStatus = new System.Windows.Forms.Label();
			timerQueue = new System.Windows.Forms.Timer(components);
			SuspendLayout();
			listViewResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]
			{
				columnStatus,
				columnFile
			});
			listViewResult.Dock = System.Windows.Forms.DockStyle.Fill;
			listViewResult.Enabled = false;
			listViewResult.FullRowSelect = true;
			listViewResult.GridLines = true;
			listViewResult.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			listViewResult.Items.AddRange(new System.Windows.Forms.ListViewItem[]
			{
				listViewItem,
				listViewItem2
			});
			listViewResult.Location = new System.Drawing.Point(0, 0);
			listViewResult.MultiSelect = false;
			listViewResult.Name = StringTable.Get(482);
			listViewResult.Size = new System.Drawing.Size(490, 374);
			listViewResult.TabIndex = 0;
			listViewResult.UseCompatibleStateImageBehavior = false;
			listViewResult.View = System.Windows.Forms.View.Details;
			listViewResult.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(listViewResult_ColumnWidthChanging);
			columnStatus.Text = StringTable.Get(504);
			columnStatus.Width = 96;
			columnFile.Text = StringTable.Get(520);
			columnFile.Width = 365;
			timerResult.Interval = 200;
			timerResult.Tick += new System.EventHandler(timerResult_Tick);
			labelStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
			labelStatus.Enabled = false;
			labelStatus.Font = new System.Drawing.Font(StringTable.Get(532), 10.5f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
			labelStatus.ForeColor = System.Drawing.Color.Navy;
			labelStatus.Location = new System.Drawing.Point(0, 374);
			labelStatus.Name = StringTable.Get(90);
			labelStatus.Size = new System.Drawing.Size(490, 30);
			labelStatus.TabIndex = 0;
			labelStatus.Text = StringTable.Get(540);
			labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			timerQueue.Interval = 200;
			timerQueue.Tick += new System.EventHandler(timerQueue_Tick);
			AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new System.Drawing.Size(490, 404);
			base.Controls.Add(listViewResult);
			base.Controls.Add(labelStatus);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = StringTable.Get(588);
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			Text = StringTable.Get(608);
			ResumeLayout(false);
		}

		public PrintRes(StringCollection Items)
		{
			InitializeComponent();
			// At the design width of 490, the two columns get 98 and 362 pixels.
			listViewResult.Columns[0].Width = (int)(0.2 * listViewResult.Width);
			listViewResult.Columns[1].Width = (int)(0.74 * listViewResult.Width);
			// This removes the two placeholder items added by InitializeComponent, so rows match
			// Items one to one.
			listViewResult.Items.Clear();
			for (int i = 0; i < Items.Count; i++)
			{
				listViewResult.Items.Add(StringTable.Get(620));
				listViewResult.Items[i].SubItems.Add(Items[i]);
			}
			normalFont = listViewResult.Font;
			if (SessionState.FileSort && SessionState.OutputMode == 1)
			{
				// Items must hold at least one entry, because row 0 is used straight after the
				// loop.
				listViewResult.Items[0].Text = StringTable.Get(632);
				labelStatus.Text = StringTable.Get(644) + listViewResult.Items.Count.ToString() + StringTable.Get(676);
			}
			else
			{
				listViewResult.Items[0].Text = StringTable.Get(686);
				labelStatus.Text = StringTable.Get(698) + listViewResult.Items.Count.ToString() + StringTable.Get(676);
			}
			// Each in-progress row gets its own bold Font, which the tick handler disposes when it
			// puts the row back to normalFont.
			listViewResult.Items[0].Font = new System.Drawing.Font(normalFont, System.Drawing.FontStyle.Bold);
			currentIndex = 0;
			timerResult.Enabled = true;
		}

		private void timerResult_Tick(object sender, System.EventArgs e)// Event Handle
		{
			if (PrintResLst.Count > 0)
			{
				// Results are matched to rows only by arrival order: the first queued string fills
				// the row at currentIndex.
				listViewResult.Items[currentIndex].Text = PrintResLst[0];
				PrintResLst.RemoveAt(0);
				// The row's own bold font is released once the row goes back to the normal one.
				Font boldFont = listViewResult.Items[currentIndex].Font;
				listViewResult.Items[currentIndex].Font = normalFont;
				if (boldFont != normalFont) boldFont.Dispose();
				currentIndex++;
				if (currentIndex < listViewResult.Items.Count)
				{
					// After a cancel, the next row is no longer marked, but the timer keeps
					// running. Results still queued go on filling rows in order.
					if (!SessionState.CancelRequested)
					{
						listViewResult.Items[currentIndex].EnsureVisible();
						if (SessionState.FileSort && SessionState.OutputMode == 1)
						{
							listViewResult.Items[currentIndex].Text = StringTable.Get(632);
							labelStatus.Text = StringTable.Get(730) + (currentIndex + 1).ToString() + StringTable.Get(748) + listViewResult.Items.Count.ToString() + StringTable.Get(676);
						}
						else
						{
							listViewResult.Items[currentIndex].Text = StringTable.Get(686);
							labelStatus.Text = StringTable.Get(764) + (currentIndex + 1).ToString() + StringTable.Get(748) + listViewResult.Items.Count.ToString() + StringTable.Get(676);
						}
						listViewResult.Items[currentIndex].Font = new System.Drawing.Font(normalFont, System.Drawing.FontStyle.Bold);
					}
				}
				else
				{
					timerResult.Enabled = false;
					listViewResult.Enabled = true;
					if (SessionState.CancelRequested)
					{
						labelStatus.Text = StringTable.Get(782);
					}
					else if (SessionState.FileSort && SessionState.OutputMode == 1)
					{
						// For sorted output in mode 1, the list being full does not end the run.
						// timerQueue then keeps the status line updated.
						timerQueue.Enabled = true;
					}
					else
					{
						labelStatus.Text = StringTable.Get(796) + SessionState.TotalPageCount + StringTable.Get(816);
					}
				}
			}
			// This is checked on every tick, even when no new result has arrived, so a cancel
			// stops the polling once the run has let go of its files and every result it sent is
			// shown, without waiting for another result.
			if (SessionState.CancelRequested && PrintResLst.Count == 0 && SessionState.BatchFiles.Count == 0)
			{
				timerResult.Enabled = false;
				if (currentIndex < listViewResult.Items.Count)
				{
					// The row that was waiting for a result when the run stopped gets its own
					// cancelled text. If every row is already filled, there is no row to mark.
					listViewResult.Items[currentIndex].Text = StringTable.Get(842);
				}
				labelStatus.Text = StringTable.Get(782);
				listViewResult.Enabled = true;
			}
		}

		private void listViewResult_ColumnWidthChanging(object sender, System.Windows.Forms.ColumnWidthChangingEventArgs e)// Event Handle
		{
			// Only the status column is locked to its width. The file column can still be resized.
			if (e.ColumnIndex == 0)
			{
				e.Cancel = true;
				e.NewWidth = listViewResult.Columns[e.ColumnIndex].Width;
			}
		}

		private void timerQueue_Tick(object sender, System.EventArgs e)// Event Handle
		{
			if (SessionState.AllFileTkList.Count > 0)
			{
				// With TotalPageCount 10 and 3 still pending, the shown position is 10 - 3 + 1 = 8.
				labelStatus.Text = StringTable.Get(854) + (SessionState.TotalPageCount - SessionState.AllFileTkList.Count + 1).ToString() + StringTable.Get(882) + SessionState.TotalPageCount + StringTable.Get(892);
				return;
			}
			timerQueue.Enabled = false;
			labelStatus.Text = StringTable.Get(796) + SessionState.TotalPageCount + StringTable.Get(816);
		}

		/// <summary>
		/// The queue is created once for the type, so all PrintRes forms share it, and it exists
		/// before any form is built.
		/// </summary>
		static PrintRes()
		{
			PrintResLst = new StringCollection();
		}

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ListView listViewResult;

		private System.Windows.Forms.ColumnHeader columnStatus;

		private System.Windows.Forms.Label labelStatus;

		private System.Windows.Forms.ColumnHeader columnFile;

		private System.Windows.Forms.Timer timerResult;

		private System.Windows.Forms.Timer timerQueue;

		public static StringCollection PrintResLst;

		/// <summary>
		/// This is the row that the next queued result will fill. It reaches Items.Count when every
		/// row is done.
		/// </summary>
		private int currentIndex;

		/// <summary>
		/// This is the list's own font, which every finished row goes back to. It is never disposed
		/// here, unlike the per-row bold fonts.
		/// </summary>
		private Font normalFont;
	}
}
