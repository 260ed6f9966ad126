/*
 * Lets a user define a test kit. It opens a drawing read-only in the CAD host, collects up to five
 * rectangles picked in that drawing, and writes them with a segment-to-input mapping into a
 * section of an INI store. The constructor opens the drawing and labels the grid's five rows.
 * Clicking a row's Input button hides the form, prompts for two corners and stores the rectangle
 * as min and max coordinates relative to an origin taken from Input 1, so Input 1 must be picked
 * before any other row. The four segment boxes keep letters from repeating, and Save checks the
 * name, the regions the chosen letters need and that some letter is chosen before writing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Specialized;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;

namespace CalsaTra
{
    /// <summary>
    /// A fixed-size dialog whose grid has five rows (Input 1 to 4 and NO Load) and five columns: an
    /// Input button column, then MinX, MinY, MaxX and MaxY cells holding doubles measured from
    /// origin.
    /// </summary>
    public class TkSet : Form
    {
        private IContainer components;
        private Panel panelTop;
        private Panel panelNameBox;
        private Label labelSegmentName;
        private TextBox textBoxSegmentName;
        /// <summary>
        /// Each of the four segment boxes offers A, B, C, D or None; the index of the chosen item
        /// is what Save stores.
        /// </summary>
        private ComboBox comboBoxSeg1;
        private ComboBox comboBoxSeg2;
        private ComboBox comboBoxSeg3;
        private ComboBox comboBoxSeg4;
        private Panel panelButtons;
        private Panel panelButtonSpacer;
        private Button buttonCancel;
        private Button buttonSave;
        /// <summary>
        /// Row index in this grid is the region (0 is Input 1, 4 is NO Load) and column index 1 to
        /// 4 is the coordinate, an addressing that the click handler and Save both rely on.
        /// </summary>
        private DataGridView gridRegions;
        private Panel panelSegments;
        private Panel panelSeg4;
        private Panel panelSeg3;
        private Panel panelSeg2;
        private Panel panelSeg1;
        private Label labelSegNo;
        /// <summary>
        /// Button column at index 0; only clicks here start a pick.
        /// </summary>
        private DataGridViewButtonColumn columnInput;
        private DataGridViewTextBoxColumn columnMinX;
        private DataGridViewTextBoxColumn columnMinY;
        /// <summary>
        /// Headed "Depth (mm)", yet the cell holds the rectangle's larger X measured from origin.
        /// </summary>
        private DataGridViewTextBoxColumn columnMaxX;
        /// <summary>
        /// Headed "Height (mm)", yet the cell holds the rectangle's larger Y measured from origin.
        /// </summary>
        private DataGridViewTextBoxColumn columnMaxY;

        /// <summary>
        /// Drawing opened by the constructor; its editor serves every point prompt, and it stays
        /// null when opening fails.
        /// </summary>
        private Document document;
        /// <summary>
        /// Trimmed text of the name box, used as the INI section name on save; an empty value
        /// blocks saving.
        /// </summary>
        private string testKitName;
        /// <summary>
        /// Drawing point treated as (0,0) for every row; it is the lower-left corner of the Input 1
        /// rectangle, so that row's MinX and MinY are always 0.
        /// </summary>
        private Point2d origin;
        /// <summary>
        /// False until Input 1 is picked; rows 1 to 4 refuse to prompt while it is false, and once
        /// it is true a new Input 1 pick shifts the other rows.
        /// </summary>
        private bool originSet;

        /// <summary>
        /// Releases the designer container's components when disposing, then lets Form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls. Docked controls are placed in reverse order of
        /// addition, so panelTop, added last, takes the top, panelButtons the bottom, panelSegments
        /// sits just above it and gridRegions fills what remains; reordering the Controls.Add calls
        /// changes that stacking. Coordinate cells use format F3, so they show three decimals while
        /// holding full doubles. The row and header heights set here are recomputed by the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelTop = new Panel();
            this.panelNameBox = new Panel();
            this.textBoxSegmentName = new TextBox();
            this.labelSegmentName = new Label();
            this.comboBoxSeg1 = new ComboBox();
            this.comboBoxSeg2 = new ComboBox();
            this.comboBoxSeg3 = new ComboBox();
            this.comboBoxSeg4 = new ComboBox();
            this.panelButtons = new Panel();
            this.panelButtonSpacer = new Panel();
            this.buttonCancel = new Button();
            this.buttonSave = new Button();
            this.gridRegions = new DataGridView();
            this.panelSegments = new Panel();
            this.panelSeg4 = new Panel();
            this.panelSeg3 = new Panel();
            this.panelSeg2 = new Panel();
            this.panelSeg1 = new Panel();
            this.labelSegNo = new Label();
            this.columnInput = new DataGridViewButtonColumn();
            this.columnMinX = new DataGridViewTextBoxColumn();
            this.columnMinY = new DataGridViewTextBoxColumn();
            this.columnMaxX = new DataGridViewTextBoxColumn();
            this.columnMaxY = new DataGridViewTextBoxColumn();
            this.panelTop.SuspendLayout();
            this.panelNameBox.SuspendLayout();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridRegions)).BeginInit();
            this.panelSegments.SuspendLayout();
            this.panelSeg4.SuspendLayout();
            this.panelSeg3.SuspendLayout();
            this.panelSeg2.SuspendLayout();
            this.panelSeg1.SuspendLayout();
            this.SuspendLayout();
            //
            // panelTop
            //
            this.panelTop.Controls.Add(this.panelNameBox);
            this.panelTop.Controls.Add(this.labelSegmentName);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(2, 2);
            this.panelTop.Name = "";
            this.panelTop.Padding = new Padding(1, 2, 1, 2);
            this.panelTop.Size = new System.Drawing.Size(310, 29);
            this.panelTop.TabIndex = 0;
            //
            // panelNameBox
            //
            this.panelNameBox.Controls.Add(this.textBoxSegmentName);
            this.panelNameBox.Dock = DockStyle.Fill;
            this.panelNameBox.Location = new System.Drawing.Point(91, 2);
            this.panelNameBox.Name = "";
            this.panelNameBox.Padding = new Padding(0, 2, 0, 2);
            this.panelNameBox.Size = new System.Drawing.Size(218, 25);
            this.panelNameBox.TabIndex = 1;
            //
            // textBoxSegmentName
            //
            this.textBoxSegmentName.Dock = DockStyle.Fill;
            this.textBoxSegmentName.Location = new System.Drawing.Point(0, 2);
            this.textBoxSegmentName.Name = "";
            this.textBoxSegmentName.Size = new System.Drawing.Size(218, 21);
            this.textBoxSegmentName.TabIndex = 0;
            this.textBoxSegmentName.TextChanged += new EventHandler(this.TextBoxSegmentName_TextChanged);
            //
            // labelSegmentName
            //
            this.labelSegmentName.Dock = DockStyle.Left;
            this.labelSegmentName.Location = new System.Drawing.Point(1, 2);
            this.labelSegmentName.Name = "";
            this.labelSegmentName.Size = new System.Drawing.Size(90, 25);
            this.labelSegmentName.TabIndex = 0;
            this.labelSegmentName.Text = "Segment Name(s):";
            this.labelSegmentName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // comboBoxSeg1
            //
            this.comboBoxSeg1.Dock = DockStyle.Fill;
            this.comboBoxSeg1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSeg1.Items.AddRange(new object[] {"A",
                                                        "B",
                                                        "C",
                                                        "D",
                                                        "None"});
            this.comboBoxSeg1.Location = new System.Drawing.Point(3, 0);
            this.comboBoxSeg1.Name = "";
            this.comboBoxSeg1.Size = new System.Drawing.Size(56, 20);
            this.comboBoxSeg1.TabIndex = 0;
            this.comboBoxSeg1.SelectedIndexChanged += new EventHandler(this.ComboBoxSeg1_SelectedIndexChanged);
            //
            // comboBoxSeg2
            //
            this.comboBoxSeg2.Dock = DockStyle.Fill;
            this.comboBoxSeg2.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSeg2.Items.AddRange(new object[] {"A",
                                                        "B",
                                                        "C",
                                                        "D",
                                                        "None"});
            this.comboBoxSeg2.Location = new System.Drawing.Point(3, 0);
            this.comboBoxSeg2.Name = "";
            this.comboBoxSeg2.Size = new System.Drawing.Size(56, 20);
            this.comboBoxSeg2.TabIndex = 0;
            this.comboBoxSeg2.SelectedIndexChanged += new EventHandler(this.ComboBoxSeg2_SelectedIndexChanged);
            //
            // comboBoxSeg3
            //
            this.comboBoxSeg3.Dock = DockStyle.Fill;
            this.comboBoxSeg3.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSeg3.Items.AddRange(new object[] {"A",
                                                        "B",
                                                        "C",
                                                        "D",
                                                        "None"});
            this.comboBoxSeg3.Location = new System.Drawing.Point(3, 0);
            this.comboBoxSeg3.Name = "";
            this.comboBoxSeg3.Size = new System.Drawing.Size(56, 20);
            this.comboBoxSeg3.TabIndex = 0;
            this.comboBoxSeg3.SelectedIndexChanged += new EventHandler(this.ComboBoxSeg3_SelectedIndexChanged);
            //
            // comboBoxSeg4
            //
            this.comboBoxSeg4.Dock = DockStyle.Fill;
            this.comboBoxSeg4.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSeg4.Items.AddRange(new object[] {"A",
                                                        "B",
                                                        "C",
                                                        "D",
                                                        "None"});
            this.comboBoxSeg4.Location = new System.Drawing.Point(3, 0);
            this.comboBoxSeg4.Name = "";
            this.comboBoxSeg4.Size = new System.Drawing.Size(56, 20);
            this.comboBoxSeg4.TabIndex = 0;
            this.comboBoxSeg4.SelectedIndexChanged += new EventHandler(this.ComboBoxSeg4_SelectedIndexChanged);
            //
            // panelButtons
            //
            this.panelButtons.Controls.Add(this.panelButtonSpacer);
            this.panelButtons.Controls.Add(this.buttonCancel);
            this.panelButtons.Controls.Add(this.buttonSave);
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.Location = new System.Drawing.Point(2, 217);
            this.panelButtons.Name = "";
            this.panelButtons.Padding = new Padding(20, 2, 20, 2);
            this.panelButtons.Size = new System.Drawing.Size(310, 34);
            this.panelButtons.TabIndex = 3;
            //
            // panelButtonSpacer
            //
            this.panelButtonSpacer.Dock = DockStyle.Fill;
            this.panelButtonSpacer.Location = new System.Drawing.Point(140, 2);
            this.panelButtonSpacer.Name = "";
            this.panelButtonSpacer.Size = new System.Drawing.Size(60, 30);
            this.panelButtonSpacer.TabIndex = 1;
            //
            // buttonCancel
            //
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Dock = DockStyle.Right;
            this.buttonCancel.Location = new System.Drawing.Point(200, 2);
            this.buttonCancel.Name = "";
            this.buttonCancel.Size = new System.Drawing.Size(90, 30);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.ButtonCancel_Click);
            //
            // buttonSave
            //
            this.buttonSave.Dock = DockStyle.Left;
            this.buttonSave.Location = new System.Drawing.Point(20, 2);
            this.buttonSave.Name = "";
            this.buttonSave.Size = new System.Drawing.Size(120, 30);
            this.buttonSave.TabIndex = 0;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new EventHandler(this.ButtonSave_Click);
            //
            // gridRegions
            //
            this.gridRegions.AllowUserToAddRows = false;
            this.gridRegions.AllowUserToDeleteRows = false;
            this.gridRegions.AllowUserToResizeColumns = false;
            this.gridRegions.AllowUserToResizeRows = false;
            this.gridRegions.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.gridRegions.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gridRegions.BorderStyle = BorderStyle.None;
            this.gridRegions.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.gridRegions.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridRegions.ColumnHeadersHeight = 25;
            this.gridRegions.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gridRegions.Columns.AddRange(new DataGridViewColumn[] {
            this.columnInput,
            this.columnMinX,
            this.columnMinY,
            this.columnMaxX,
            this.columnMaxY});
            this.gridRegions.Dock = DockStyle.Fill;
            this.gridRegions.Location = new System.Drawing.Point(2, 31);
            this.gridRegions.MultiSelect = false;
            this.gridRegions.Name = "";
            this.gridRegions.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.gridRegions.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.gridRegions.RowHeadersVisible = false;
            this.gridRegions.RowTemplate.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.gridRegions.RowTemplate.DefaultCellStyle.Format = "F3";
            this.gridRegions.RowTemplate.DefaultCellStyle.NullValue = "";
            this.gridRegions.RowTemplate.Height = 25;
            this.gridRegions.RowTemplate.Resizable = DataGridViewTriState.False;
            this.gridRegions.ScrollBars = ScrollBars.None;
            this.gridRegions.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.gridRegions.Size = new System.Drawing.Size(310, 156);
            this.gridRegions.TabIndex = 1;
            this.gridRegions.CellClick += new DataGridViewCellEventHandler(this.GridRegions_CellClick);
            //
            // panelSegments
            //
            this.panelSegments.Controls.Add(this.panelSeg4);
            this.panelSegments.Controls.Add(this.panelSeg3);
            this.panelSegments.Controls.Add(this.panelSeg2);
            this.panelSegments.Controls.Add(this.panelSeg1);
            this.panelSegments.Controls.Add(this.labelSegNo);
            this.panelSegments.Dock = DockStyle.Bottom;
            this.panelSegments.Location = new System.Drawing.Point(2, 187);
            this.panelSegments.Name = "";
            this.panelSegments.Padding = new Padding(1, 5, 1, 5);
            this.panelSegments.Size = new System.Drawing.Size(310, 30);
            this.panelSegments.TabIndex = 2;
            //
            // panelSeg4
            //
            this.panelSeg4.Controls.Add(this.comboBoxSeg4);
            this.panelSeg4.Dock = DockStyle.Fill;
            this.panelSeg4.Location = new System.Drawing.Point(247, 5);
            this.panelSeg4.Name = "";
            this.panelSeg4.Padding = new Padding(3, 0, 3, 0);
            this.panelSeg4.Size = new System.Drawing.Size(62, 20);
            this.panelSeg4.TabIndex = 4;
            //
            // panelSeg3
            //
            this.panelSeg3.Controls.Add(this.comboBoxSeg3);
            this.panelSeg3.Dock = DockStyle.Left;
            this.panelSeg3.Location = new System.Drawing.Point(185, 5);
            this.panelSeg3.Name = "";
            this.panelSeg3.Padding = new Padding(3, 0, 3, 0);
            this.panelSeg3.Size = new System.Drawing.Size(62, 20);
            this.panelSeg3.TabIndex = 3;
            //
            // panelSeg2
            //
            this.panelSeg2.Controls.Add(this.comboBoxSeg2);
            this.panelSeg2.Dock = DockStyle.Left;
            this.panelSeg2.Location = new System.Drawing.Point(123, 5);
            this.panelSeg2.Name = "";
            this.panelSeg2.Padding = new Padding(3, 0, 3, 0);
            this.panelSeg2.Size = new System.Drawing.Size(62, 20);
            this.panelSeg2.TabIndex = 2;
            //
            // panelSeg1
            //
            this.panelSeg1.Controls.Add(this.comboBoxSeg1);
            this.panelSeg1.Dock = DockStyle.Left;
            this.panelSeg1.Location = new System.Drawing.Point(61, 5);
            this.panelSeg1.Name = "";
            this.panelSeg1.Padding = new Padding(3, 0, 3, 0);
            this.panelSeg1.Size = new System.Drawing.Size(62, 20);
            this.panelSeg1.TabIndex = 1;
            //
            // labelSegNo
            //
            this.labelSegNo.Dock = DockStyle.Left;
            this.labelSegNo.Location = new System.Drawing.Point(1, 5);
            this.labelSegNo.Name = "";
            this.labelSegNo.Size = new System.Drawing.Size(60, 20);
            this.labelSegNo.TabIndex = 0;
            this.labelSegNo.Text = "SEG. No.";
            this.labelSegNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // columnInput
            //
            this.columnInput.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.columnInput.FillWeight = 152.2843F;
            this.columnInput.HeaderText = "Input";
            this.columnInput.Name = "Input";
            this.columnInput.ReadOnly = true;
            this.columnInput.Resizable = DataGridViewTriState.False;
            this.columnInput.Width = 60;
            //
            // columnMinX
            //
            this.columnMinX.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Format = "F3";
            dataGridViewCellStyle3.NullValue = "";
            this.columnMinX.DefaultCellStyle = dataGridViewCellStyle3;
            this.columnMinX.FillWeight = 116.9086F;
            this.columnMinX.HeaderText = "X (mm)";
            this.columnMinX.Name = "MinX";
            this.columnMinX.Resizable = DataGridViewTriState.False;
            this.columnMinX.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.columnMinX.Width = 62;
            //
            // columnMinY
            //
            this.columnMinY.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "F3";
            dataGridViewCellStyle4.NullValue = "";
            this.columnMinY.DefaultCellStyle = dataGridViewCellStyle4;
            this.columnMinY.FillWeight = 63.30097F;
            this.columnMinY.HeaderText = "Y (mm)";
            this.columnMinY.Name = "MinY";
            this.columnMinY.Resizable = DataGridViewTriState.False;
            this.columnMinY.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.columnMinY.Width = 62;
            //
            // columnMaxX
            //
            this.columnMaxX.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Format = "F3";
            dataGridViewCellStyle5.NullValue = "";
            this.columnMaxX.DefaultCellStyle = dataGridViewCellStyle5;
            this.columnMaxX.FillWeight = 75.19878F;
            this.columnMaxX.HeaderText = "Depth (mm)";
            this.columnMaxX.Name = "MaxX";
            this.columnMaxX.Resizable = DataGridViewTriState.False;
            this.columnMaxX.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.columnMaxX.Width = 62;
            //
            // columnMaxY
            //
            this.columnMaxY.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Format = "F3";
            dataGridViewCellStyle6.NullValue = "";
            this.columnMaxY.DefaultCellStyle = dataGridViewCellStyle6;
            this.columnMaxY.FillWeight = 92.30732F;
            this.columnMaxY.HeaderText = "Height (mm)";
            this.columnMaxY.Name = "MaxY";
            this.columnMaxY.Resizable = DataGridViewTriState.False;
            this.columnMaxY.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.columnMaxY.Width = 62;
            //
            // TkSet
            //
            this.AcceptButton = this.buttonSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(314, 253);
            this.Controls.Add(this.gridRegions);
            this.Controls.Add(this.panelSegments);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelTop);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TkSet";
            this.Padding = new Padding(2, 2, 2, 2);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Test Kit Setting";
            this.Shown += new EventHandler(this.TkSet_Shown);
            this.panelTop.ResumeLayout(false);
            this.panelNameBox.ResumeLayout(false);
            this.panelNameBox.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(gridRegions)).EndInit();
            this.panelSegments.ResumeLayout(false);
            this.panelSeg4.ResumeLayout(false);
            this.panelSeg3.ResumeLayout(false);
            this.panelSeg2.ResumeLayout(false);
            this.panelSeg1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Opens TkFileName as a read-only CAD document and records in AppState whether that
        /// worked. On failure it returns at once, so the name box, grid rows and combo defaults
        /// stay unset and document stays null.
        /// </summary>
        public TkSet(string TkFileName)
        {
            this.testKitName = "";
            this.origin = default(Point2d);
            // Controls must exist before the code below writes to them or their handlers fire.
            this.InitializeComponent();
            try
            {
                this.document = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Open(TkFileName, true);
                AppState.SessionState.TkSetDrawingOpen = true;
            }
            catch
            {
                AppState.SessionState.TkSetDrawingOpen = false;
                return;
            }
            // Runs only after a successful open, with a factor of 1.05.
            CadInterop.AcadNativeMethods.ZoomToExtentsScaled(1.05);

            // The default name is the drawing's file name without extension; setting Text raises
            // TextChanged, which already fills testKitName, and the next line sets the same value
            // again.
            this.textBoxSegmentName.Text = System.IO.Path.GetFileNameWithoutExtension(this.document.Name);
            this.testKitName = this.textBoxSegmentName.Text.Trim();
            // Splits the grid's client height into six parts, five data rows and a header that
            // takes the remainder. With a client height of 156, each row gets 26 by integer
            // division and the header 156 − 130 = 26.
            this.gridRegions.RowTemplate.Height = this.gridRegions.ClientSize.Height / 6;
            this.gridRegions.ColumnHeadersHeight = this.gridRegions.ClientSize.Height - 5 * this.gridRegions.RowTemplate.Height;
            // Exactly five rows, matching the row indices 0 to 4 used by the click handler and
            // Save.
            this.gridRegions.RowCount = 5;
            this.gridRegions[0, 0].Value = "Input 1";
            this.gridRegions[0, 1].Value = "Input 2";
            this.gridRegions[0, 2].Value = "Input 3";
            this.gridRegions[0, 3].Value = "Input 4";
            this.gridRegions[0, 4].Value = "NO Load";
            // Setting Text on a DropDownList box selects the matching item and raises
            // SelectedIndexChanged; the defaults A, B, C and None are distinct, so no handler
            // resets another box.
            this.comboBoxSeg1.Text = "A";
            this.comboBoxSeg2.Text = "B";
            this.comboBoxSeg3.Text = "C";
            this.comboBoxSeg4.Text = "None";
        }

        /// <summary>
        /// Keeps testKitName in step with every edit, trimmed, so a name of only spaces counts as
        /// empty on save.
        /// </summary>
        private void TextBoxSegmentName_TextChanged(object sender, EventArgs e)
        {
            this.testKitName = this.textBoxSegmentName.Text.Trim();
        }

        /// <summary>
        /// Acts only on the Input button column; a header click has RowIndex −1 and matches no
        /// case. Each case hides the form so the user can pick in the drawing, asks for a first
        /// point and then an opposite corner, and shows the form again on every exit after hiding.
        /// A cancelled prompt leaves that row's cells as they were.
        /// </summary>
        private void GridRegions_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                PromptPointResult pick;
                Point3d corner;
                Point3d oppositeCorner;
                switch (e.RowIndex)
                {
                    case 0:
                        this.Hide();
                        pick = this.document.Editor.GetPoint("Pick Vertices for Input 1: ");
                        if (pick.Status != PromptStatus.OK)
                        {
                            this.Show();
                            System.Windows.Forms.MessageBox.Show("Input 1 not define!", "MicroEII", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            return;
                        }
                        corner = pick.Value;
                        pick = this.document.Editor.GetCorner("Opposite Corner : ", corner);
                        if (pick.Status != PromptStatus.OK)
                        {
                            this.Show();
                            System.Windows.Forms.MessageBox.Show("Input 1 not define!", "MicroEII", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            return;
                        }
                        oppositeCorner = pick.Value;
                        // The two picks may be in any corner order; Min and Max normalise them.
                        // Picking Input 1 again moves the origin, and the rows already picked are
                        // shifted by as much, so they keep their places in the drawing.
                        Point2d oldOrigin = this.origin;
                        // The origin is the rectangle's lower-left corner: picks (30,40) and
                        // (10,15) give origin (10,15), and row 0 becomes 0, 0, 20, 25.
                        this.origin = new Point2d(Math.Min(corner.X, oppositeCorner.X), Math.Min(corner.Y, oppositeCorner.Y));
                        if (this.originSet)
                        {
                            // Odd columns (MinX, MaxX) take the X shift and even ones (MinY, MaxY)
                            // the Y shift; Convert.ToString turns null into "", so blank cells are
                            // skipped. With old origin (10,15) and new (12,11), a stored MinX of 5
                            // becomes 3 and a MinY of 4 becomes 8, keeping each point at 15 and 19
                            // in the drawing.
                            for (int row = 1; row < 5; row++)
                                for (int col = 1; col < 5; col++)
                                    if (Convert.ToString(this.gridRegions[col, row].Value) != "")
                                        this.gridRegions[col, row].Value = Convert.ToDouble(this.gridRegions[col, row].Value) + (col % 2 == 1 ? oldOrigin.X - this.origin.X : oldOrigin.Y - this.origin.Y);
                        }
                        this.originSet = true;
                        this.gridRegions[1, 0].Value = Math.Min(corner.X, oppositeCorner.X) - this.origin.X;
                        this.gridRegions[2, 0].Value = Math.Min(corner.Y, oppositeCorner.Y) - this.origin.Y;
                        this.gridRegions[3, 0].Value = Math.Max(corner.X, oppositeCorner.X) - this.origin.X;
                        this.gridRegions[4, 0].Value = Math.Max(corner.Y, oppositeCorner.Y) - this.origin.Y;
                        // Moves the current cell to the next row's Input button; it does not start
                        // the next pick.
                        this.gridRegions.CurrentCell = this.gridRegions[0, 1];
                        this.Show();
                        break;
                    case 1:
                        // Rows 1 to 4 share one pattern: refuse until Input 1 has set the origin,
                        // then store the rectangle relative to it. Values are negative when a
                        // region lies left of or below Input 1's corner.
                        if (!this.originSet)
                        {
                            System.Windows.Forms.MessageBox.Show("Must set Input 1 first!", "MicroEII", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            return;
                        }
                        this.Hide();
                        // The form is hidden only after the origin check passes, so the early
                        // return above needs no Show.
                        pick = this.document.Editor.GetPoint("Pick Vertices for Input 2: ");
                        if (pick.Status != PromptStatus.OK)
                        {
                            this.Show();
                            System.Windows.Forms.MessageBox.Show("Input 1 not define!", "MicroEII", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            return;
                        }
                        corner = pick.Value;
                        pick = this.document.Editor.GetCorner("Opposite Corner : ", corner);
                        if (pick.Status != PromptStatus.OK)
                        {
                            this.Show();
                            System.Windows.Forms.MessageBox.Show("Input 1 not define!", "MicroEII", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            return;
                        }
                        oppositeCorner = pick.Value;
                        // Min and Max order the two picks, so MinX ≤ MaxX and MinY ≤ MaxY
                        // whichever corner came first.
                        this.gridRegions[1, 1].Value = Math.Min(corner.X, oppositeCorner.X) - this.origin.X;
                        this.gridRegions[2, 1].Value = Math.Min(corner.Y, oppositeCorner.Y) - this.origin.Y;
                        this.gridRegions[3, 1].Value = Math.Max(corner.X, oppositeCorner.X) - this.origin.X;
                        this.gridRegions[4, 1].Value = Math.Max(corner.Y, oppositeCorner.Y) - this.origin.Y;
                        this.gridRegions.CurrentCell = this.gridRegions[0, 2];
                        this.Show();
                        break;
                    case 2:
                        if (!this.originSet)
                        {
                            System.Windows.Forms.MessageBox.Show("Must set Input 1 first!", "MicroEII", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            return;
                        }
                        this.Hide();
                        pick = this.document.Editor.GetPoint("Pick Vertices for Input 3: ");
                        if (pick.Status != PromptStatus.OK)
                        {
                            this.Show();
                            System.Windows.Forms.MessageBox.Show("Input 1 not define!", "MicroEII", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            return;
                        }
                        corner = pick.Value;
                        pick = this.document.Editor.GetCorner("Opposite Corner : ", corner);
                        if (pick.Status != PromptStatus.OK)
                        {
                            this.Show();
                            System.Windows.Forms.MessageBox.Show("Input 1 not define!", "MicroEII", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            return;
                        }
                        oppositeCorner = pick.Value;
                        this.gridRegions[1, 2].Value = Math.Min(corner.X, oppositeCorner.X) - this.origin.X;
                        this.gridRegions[2, 2].Value = Math.Min(corner.Y, oppositeCorner.Y) - this.origin.Y;
                        this.gridRegions[3, 2].Value = Math.Max(corner.X, oppositeCorner.X) - this.origin.X;
                        this.gridRegions[4, 2].Value = Math.Max(corner.Y, oppositeCorner.Y) - this.origin.Y;
                        this.gridRegions.CurrentCell = this.gridRegions[0, 3];
                        this.Show();
                        break;
                    case 3:
                        if (!this.originSet)
                        {
                            System.Windows.Forms.MessageBox.Show("Must set Input 1 first!", "MicroEII", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            return;
                        }
                        this.Hide();
                        pick = this.document.Editor.GetPoint("Pick Vertices for Input 4: ");
                        if (pick.Status != PromptStatus.OK)
                        {
                            this.Show();
                            System.Windows.Forms.MessageBox.Show("Input 1 not define!", "MicroEII", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            return;
                        }
                        corner = pick.Value;
                        pick = this.document.Editor.GetCorner("Opposite Corner : ", corner);
                        if (pick.Status != PromptStatus.OK)
                        {
                            this.Show();
                            System.Windows.Forms.MessageBox.Show("Input 1 not define!", "MicroEII", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            return;
                        }
                        oppositeCorner = pick.Value;
                        this.gridRegions[1, 3].Value = Math.Min(corner.X, oppositeCorner.X) - this.origin.X;
                        this.gridRegions[2, 3].Value = Math.Min(corner.Y, oppositeCorner.Y) - this.origin.Y;
                        this.gridRegions[3, 3].Value = Math.Max(corner.X, oppositeCorner.X) - this.origin.X;
                        this.gridRegions[4, 3].Value = Math.Max(corner.Y, oppositeCorner.Y) - this.origin.Y;
                        this.gridRegions.CurrentCell = this.gridRegions[0, 4];
                        this.Show();
                        break;
                    case 4:
                        if (!this.originSet)
                        {
                            System.Windows.Forms.MessageBox.Show("Must set Input 1 first!", "MicroEII", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            return;
                        }
                        this.Hide();
                        pick = this.document.Editor.GetPoint("Pick Vertices for NO Load: ");
                        if (pick.Status != PromptStatus.OK)
                        {
                            this.Show();
                            System.Windows.Forms.MessageBox.Show("Input 1 not define!", "MicroEII", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            return;
                        }
                        corner = pick.Value;
                        pick = this.document.Editor.GetCorner("Opposite Corner : ", corner);
                        if (pick.Status != PromptStatus.OK)
                        {
                            this.Show();
                            System.Windows.Forms.MessageBox.Show("Input 1 not define!", "MicroEII", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            return;
                        }
                        oppositeCorner = pick.Value;
                        // NO Load is the last row, so the current cell is not moved on.
                        this.gridRegions[1, 4].Value = Math.Min(corner.X, oppositeCorner.X) - this.origin.X;
                        this.gridRegions[2, 4].Value = Math.Min(corner.Y, oppositeCorner.Y) - this.origin.Y;
                        this.gridRegions[3, 4].Value = Math.Max(corner.X, oppositeCorner.X) - this.origin.X;
                        this.gridRegions[4, 4].Value = Math.Max(corner.Y, oppositeCorner.Y) - this.origin.Y;
                        this.Show();
                        break;
                }
            }
        }

        /// <summary>
        /// When box 1 takes a letter, any other box holding the same letter is set to None. Each
        /// such change raises that box's own handler, which meets no clash except boxes already at
        /// None, and setting those to None again changes no index. An empty selection becomes None
        /// and the clash check is skipped.
        /// </summary>
        private void ComboBoxSeg1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBoxSeg1.Text == "")
            {
                this.comboBoxSeg1.Text = "None";
                return;
            }
            if (this.comboBoxSeg2.Text == this.comboBoxSeg1.Text)
            {
                this.comboBoxSeg2.Text = "None";
            }
            if (this.comboBoxSeg3.Text == this.comboBoxSeg1.Text)
            {
                this.comboBoxSeg3.Text = "None";
            }
            if (this.comboBoxSeg4.Text == this.comboBoxSeg1.Text)
            {
                this.comboBoxSeg4.Text = "None";
            }
        }

        /// <summary>
        /// Same rule as box 1's handler, applied from box 2's side.
        /// </summary>
        private void ComboBoxSeg2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBoxSeg2.Text == "")
            {
                this.comboBoxSeg2.Text = "None";
                return;
            }
            if (this.comboBoxSeg1.Text == this.comboBoxSeg2.Text)
            {
                this.comboBoxSeg1.Text = "None";
            }
            if (this.comboBoxSeg3.Text == this.comboBoxSeg2.Text)
            {
                this.comboBoxSeg3.Text = "None";
            }
            if (this.comboBoxSeg4.Text == this.comboBoxSeg2.Text)
            {
                this.comboBoxSeg4.Text = "None";
            }
        }

        /// <summary>
        /// Same rule, applied from box 3's side.
        /// </summary>
        private void ComboBoxSeg3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBoxSeg3.Text == "")
            {
                this.comboBoxSeg3.Text = "None";
                return;
            }
            if (this.comboBoxSeg1.Text == this.comboBoxSeg3.Text)
            {
                this.comboBoxSeg1.Text = "None";
            }
            if (this.comboBoxSeg2.Text == this.comboBoxSeg3.Text)
            {
                this.comboBoxSeg2.Text = "None";
            }
            if (this.comboBoxSeg4.Text == this.comboBoxSeg3.Text)
            {
                this.comboBoxSeg4.Text = "None";
            }
        }

        /// <summary>
        /// Same rule, applied from box 4's side.
        /// </summary>
        private void ComboBoxSeg4_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.comboBoxSeg4.Text == "")
            {
                this.comboBoxSeg4.Text = "None";
                return;
            }
            if (this.comboBoxSeg1.Text == this.comboBoxSeg4.Text)
            {
                this.comboBoxSeg1.Text = "None";
            }
            if (this.comboBoxSeg2.Text == this.comboBoxSeg4.Text)
            {
                this.comboBoxSeg2.Text = "None";
            }
            if (this.comboBoxSeg3.Text == this.comboBoxSeg4.Text)
            {
                this.comboBoxSeg3.Text = "None";
            }
        }

        /// <summary>
        /// Checks in order and stops at the first failure, focusing the control to fix: the name,
        /// Input 1, the row each chosen letter needs, then that some letter is chosen. The checks
        /// test only for null, so any value in a cell passes. After the checks it writes the
        /// section, either directly or after an overwrite prompt.
        /// </summary>
        private void ButtonSave_Click(object sender, EventArgs e)
        {
            if (this.testKitName == "")
            {
                System.Windows.Forms.MessageBox.Show("Please specific a home segment for this test kit.", "MicroEII", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                this.textBoxSegmentName.Focus();
                return;
            }
            // Input 1 is required in every case because it defines the origin.
            if ((this.gridRegions[1, 0].Value == null)
                || (this.gridRegions[2, 0].Value == null)
                || (this.gridRegions[3, 0].Value == null)
                || (this.gridRegions[4, 0].Value == null))
            {
                System.Windows.Forms.MessageBox.Show("Please specific scanning region for Input 1", "MicroEII", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                this.gridRegions.Focus();
                this.gridRegions.CurrentCell = this.gridRegions[0, 0];
                return;
            }
            // Letter A needs row 1 (Input 2), B row 2 (Input 3), C row 3 (Input 4) and D row 4 (NO
            // Load).
            if ((this.comboBoxSeg1.Text == "A") || (this.comboBoxSeg2.Text == "A") || (this.comboBoxSeg3.Text == "A") || (this.comboBoxSeg4.Text == "A"))
            {
                if ((this.gridRegions[1, 1].Value == null)
                    || (this.gridRegions[2, 1].Value == null)
                    || (this.gridRegions[3, 1].Value == null)
                    || (this.gridRegions[4, 1].Value == null))
                {
                    System.Windows.Forms.MessageBox.Show("Please specific scanning region for Input 2", "MicroEII", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    this.gridRegions.Focus();
                    this.gridRegions.CurrentCell = this.gridRegions[0, 1];
                    return;
                }
            }
            if ((this.comboBoxSeg1.Text == "B") || (this.comboBoxSeg2.Text == "B") || (this.comboBoxSeg3.Text == "B") || (this.comboBoxSeg4.Text == "B"))
            {
                if ((this.gridRegions[1, 2].Value == null)
                    || (this.gridRegions[2, 2].Value == null)
                    || (this.gridRegions[3, 2].Value == null)
                    || (this.gridRegions[4, 2].Value == null))
                {
                    System.Windows.Forms.MessageBox.Show("Please specific scanning region for Input 3", "MicroEII", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    this.gridRegions.Focus();
                    this.gridRegions.CurrentCell = this.gridRegions[0, 2];
                    return;
                }
            }
            if ((this.comboBoxSeg1.Text == "C") || (this.comboBoxSeg2.Text == "C") || (this.comboBoxSeg3.Text == "C") || (this.comboBoxSeg4.Text == "C"))
            {
                if ((this.gridRegions[1, 3].Value == null)
                    || (this.gridRegions[2, 3].Value == null)
                    || (this.gridRegions[3, 3].Value == null)
                    || (this.gridRegions[4, 3].Value == null))
                {
                    System.Windows.Forms.MessageBox.Show("Please specific scanning region for Input 4", "MicroEII", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    this.gridRegions.Focus();
                    this.gridRegions.CurrentCell = this.gridRegions[0, 3];
                    return;
                }
            }
            if ((this.comboBoxSeg1.Text == "D") || (this.comboBoxSeg2.Text == "D") || (this.comboBoxSeg3.Text == "D") || (this.comboBoxSeg4.Text == "D"))
            {
                if ((this.gridRegions[1, 4].Value == null)
                    || (this.gridRegions[2, 4].Value == null)
                    || (this.gridRegions[3, 4].Value == null)
                    || (this.gridRegions[4, 4].Value == null))
                {
                    System.Windows.Forms.MessageBox.Show("Please specific scanning region for NO Load", "MicroEII", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    this.gridRegions.Focus();
                    this.gridRegions.CurrentCell = this.gridRegions[0, 4];
                    return;
                }
            }
            // Runs after the region checks, so with all boxes at None the Input 1 message still
            // comes first when that row is blank.
            if ((this.comboBoxSeg1.Text == "None") && (this.comboBoxSeg2.Text == "None") && (this.comboBoxSeg3.Text == "None") && (this.comboBoxSeg4.Text == "None"))
            {
                System.Windows.Forms.MessageBox.Show("Must specific an input.", "MicroEII", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                this.comboBoxSeg1.Focus();
                return;
            }
            // The section names already in the INI store decide between the overwrite prompt and a
            // direct write.
            StringCollection sections = new StringCollection();
            AppState.SessionState.TkSetIni.ReadSections(sections);
            if (sections.IndexOf(this.testKitName) > -1)
            {
                // Cancel on this prompt leaves the dialog open with focus in the name box, so
                // another name can be typed.
                if (System.Windows.Forms.MessageBox.Show("Test Kit name exit, Do you want to overwrite it ?",
                                                        "MicroEII", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Exclamation) == DialogResult.OK)
                {
                    // Writes four keys per row, 20 in all. RowNCol1X/Y come from MinX/MinY and
                    // RowNCol2X/Y from MaxX/MaxY, since column 2·col−1 is the X cell and 2·col the
                    // Y cell. Empty cells are written as empty strings; others use the double's
                    // ToString, which follows the current culture.
                    for (int row = 0; row <= 4; row++)
                    {
                        for (int col = 1; col <= 2; col++)
                        {
                            if (this.gridRegions[2 * col - 1, row].Value == null)
                            {
                                AppState.SessionState.TkSetIni.WriteString(this.testKitName, "Row" + row.ToString() + "Col" + col.ToString() + "X", "");
                            }
                            else
                            {
                                AppState.SessionState.TkSetIni.WriteString(this.testKitName, "Row" + row.ToString() + "Col" + col.ToString() + "X", this.gridRegions[2 * col - 1, row].Value.ToString());
                            }
                            if (this.gridRegions[2 * col, row].Value == null)
                            {
                                AppState.SessionState.TkSetIni.WriteString(this.testKitName, "Row" + row.ToString() + "Col" + col.ToString() + "Y", "");
                            }
                            else
                            {
                                AppState.SessionState.TkSetIni.WriteString(this.testKitName, "Row" + row.ToString() + "Col" + col.ToString() + "Y", this.gridRegions[2 * col, row].Value.ToString());
                            }
                        }
                    }
                    // Stores the four combo indices as one string, from A=0 to None=4, so A, B, C,
                    // None gives "0124".
                    AppState.SessionState.TkSetIni.WriteString(this.testKitName, StringTable.Get(2056), this.comboBoxSeg1.SelectedIndex.ToString()
                                                                                                    + this.comboBoxSeg2.SelectedIndex.ToString()
                                                                                                    + this.comboBoxSeg3.SelectedIndex.ToString()
                                                                                                    + this.comboBoxSeg4.SelectedIndex.ToString());
                    // Shares the chosen name through AppState and closes the dialog with OK.
                    AppState.SessionState.TkSetName = this.testKitName;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    return;
                }
                else
                {
                    this.textBoxSegmentName.Focus();
                }
            }
            else
            {
                // Same 20 keys and layout as the overwrite branch.
                for (int row = 0; row <= 4; row++)
                {
                    for (int col = 1; col <= 2; col++)
                    {
                        if (this.gridRegions[2 * col - 1, row].Value == null)
                        {
                            AppState.SessionState.TkSetIni.WriteString(this.testKitName, "Row" + row.ToString() + "Col" + col.ToString() + "X", "");
                        }
                        else
                        {
                            AppState.SessionState.TkSetIni.WriteString(this.testKitName, "Row" + row.ToString() + "Col" + col.ToString() + "X", this.gridRegions[2 * col - 1, row].Value.ToString());
                        }
                        if (this.gridRegions[2 * col, row].Value == null)
                        {
                            AppState.SessionState.TkSetIni.WriteString(this.testKitName, "Row" + row.ToString() + "Col" + col.ToString() + "Y", "");
                        }
                        else
                        {
                            AppState.SessionState.TkSetIni.WriteString(this.testKitName, "Row" + row.ToString() + "Col" + col.ToString() + "Y", this.gridRegions[2 * col, row].Value.ToString());
                        }
                    }
                }
                // This branch also writes Row4Col4Z from the NO Load row's MaxY cell; an empty
                // cell becomes an empty string.
                AppState.SessionState.TkSetIni.WriteString(this.testKitName, "Row4Col4Z", Convert.ToString(this.gridRegions[4, 4].Value));
                AppState.SessionState.TkSetIni.WriteString(this.testKitName, StringTable.Get(2056), this.comboBoxSeg1.SelectedIndex.ToString()
                                                                                                + this.comboBoxSeg2.SelectedIndex.ToString()
                                                                                                + this.comboBoxSeg3.SelectedIndex.ToString()
                                                                                                + this.comboBoxSeg4.SelectedIndex.ToString());
                AppState.SessionState.TkSetName = this.testKitName;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// The button's DialogResult already yields Cancel; Close ends the form the same way when
        /// it is shown modeless.
        /// </summary>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Centres the dialog over the CAD main window when it first appears. A window spanning x
        /// 100 to 1100 and a dialog 320 wide give Left = 100 + (1000 − 320) / 2 = 440; Top is found
        /// the same way.
        /// </summary>
        private void TkSet_Shown(object sender, EventArgs e)
        {
            RECT rect = new RECT();
            NativeApi.ControlFlags.GetWindowRect(AppState.SessionState.CadWindowHandle, ref rect);
            this.Left = rect.Left + (rect.Right - rect.Left - this.Width) / 2;
            this.Top = rect.Top + (rect.Bottom - rect.Top - this.Height) / 2;
        }
    }
}
