using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using AppState;
using CadInterop;

namespace CalsaTra
{
    public partial class Print : Form
    {
        private void AllButtonClick(object i, EventArgs o)
        {
            // Shared attribute lists and the ready flag are reset before any check, so even a
            // rejected click leaves no results from an earlier run.
            SessionState.ReferenceAttributes.Clear();
            SessionState.BlockAttributes.Clear();
            SessionState.IsReady = false;

            // User name and output folder are trimmed, so whitespace-only values count as missing;
            // the layer name must only be non-empty.
            if (SessionState.LayerName == "" || SessionState.UserName.Trim() == "" || SessionState.OutputFolder.Trim() == "")
            {
                MessageBox.Show("请选择需要提取构件属性的构件类型!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // At least one of the four component-type flags must be set.
            if (!SessionState.SnapToGrid && !SessionState.ShowLabels && !SessionState.AutoSave && !SessionState.IsSelecting)
            {
                MessageBox.Show("请选择需要提取构件属性的构件类型!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // When SnapToGrid is the only flag set, a non-empty DefaultFont is also required.
            if (SessionState.DefaultFont == "" && SessionState.SnapToGrid == true && SessionState.ShowLabels == false && SessionState.AutoSave == false && SessionState.IsSelecting == false)
            {
                MessageBox.Show("请选择需要提取构件属性的构件类型!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (addButton.Text == "添加图片")
            {
                if (fileListView.Enabled && fileListView.Items.Count > 0)
                {
                    // The whole-drawing path queues with LayerCount 3; the window path uses 1.
                    SessionState.LayerCount = 3;
                    // RecentFiles is rebuilt from the list view in display order, replacing any
                    // earlier contents.
                    SessionState.RecentFiles.Clear();
                    for (int i_ = 0; i_ <= fileListView.Items.Count - 1; i_++)
                    {
                        SessionState.RecentFiles.Add(fileListView.Items[i_].Text);
                    }
                    PrepareQueue();
                }
                else
                {
                    // With no listed files, queueing happens only while IsPlotting is set;
                    // otherwise the click does nothing further.
                    if (SessionState.IsPlotting)
                    {
                        SessionState.LayerCount = 3;
                        PrepareQueue();
                    }
                }
            }
            else
            {
                SessionState.PendingCount = 1;
                List<TkStruct> bComItemInfos = new List<TkStruct>();
                // The empty filter and default points with true make the collection cover the
                // whole drawing.
                TypedValue[] filterList = new TypedValue[] { };
                bComItemInfos = AcadNativeMethods.CollectSheetOutlines(true, new Point3d(), new Point3d(), filterList);

                if (bComItemInfos.Count == 0)
                {
                    MessageBox.Show("没有选择任何构件，请选择构件!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // The dialog is hidden only once components were found; on an empty result it
                    // stays open.
                    Hide();
                    // A ColumnCount of 0 fills the table through BuildSortedTokenString; any other
                    // value goes to PDFOutOneFileRune.
                    if (SessionState.ColumnCount == 0)
                    {
                        AcadNativeMethods.BuildSortedTokenString(bComItemInfos);
                    }
                    else
                    {
                        AcadNativeMethods.PDFOutOneFileRune(bComItemInfos);
                    }
                }
            }
        }

        private void WindowButtonClick(object i, EventArgs o)
        {
            SessionState.ReferenceAttributes.Clear();
            SessionState.BlockAttributes.Clear();
            SessionState.IsReady = false;

            if (SessionState.LayerName == "" || SessionState.UserName.Trim() == "" || SessionState.OutputFolder.Trim() == "")
            {
                MessageBox.Show("模板设置不完整!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!SessionState.SnapToGrid && !SessionState.ShowLabels && !SessionState.AutoSave && !SessionState.IsSelecting)
            {
                MessageBox.Show("请选择需要提取构件属性的构件类型!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (SessionState.DefaultFont == "" && SessionState.SnapToGrid == true && SessionState.ShowLabels == false && SessionState.AutoSave == false && SessionState.IsSelecting == false)
            {
                MessageBox.Show("请选择需要提取构件属性的构件类型!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (helpButton.Text == "添加图片")
            {
                if (fileListView.Enabled && fileListView.Items.Count > 0)
                {
                    SessionState.LayerCount = 1;
                    SessionState.RecentFiles.Clear();
                    for (int i_ = 0; i_ <= fileListView.Items.Count - 1; i_++)
                    {
                        SessionState.RecentFiles.Add(fileListView.Items[i_].Text);
                    }
                    PrepareQueue();
                }
                else
                {
                    if (SessionState.IsPlotting)
                    {
                        SessionState.LayerCount = 1;
                        PrepareQueue();
                    }
                }

            }
            else
            {
                // The dialog is hidden before prompting so points can be picked in the drawing;
                // each failure path calls Show to bring it back.
                Hide();
                SessionState.PendingCount = 1;
                Autodesk.AutoCAD.ApplicationServices.Document dm;
                Autodesk.AutoCAD.DatabaseServices.Database db;
                Autodesk.AutoCAD.EditorInput.Editor ed;
                dm = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
                db = dm.Database;
                ed = dm.Editor;
                PromptPointResult pr = ed.GetPoint("\n选择框选的第一个点：");
                if (pr.Status != PromptStatus.OK)
                {
                    Show();
                    MessageBox.Show("选择构件错误，请检查是否在当前布局中选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Point3d ptStart = pr.Value;
                // GetCorner takes ptStart as the base point, so the second pick spans a rectangle
                // from the first.
                pr = ed.GetCorner("\n选择框选的第二个点：", ptStart);
                if (pr.Status != PromptStatus.OK)
                {
                    Show();
                    MessageBox.Show("选择构件错误，请检查是否在当前布局中选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Point3d ptEnd = pr.Value;
                ed.WriteMessage("\n请选择构件：");
                List<TkStruct> bComItemInfos = new List<TkStruct>();
                // The filter keeps only entities on the current layout.
                TypedValue[] filterList = new TypedValue[] { new TypedValue((int)DxfCode.LayoutName, LayoutManager.Current.CurrentLayout) };
                bComItemInfos = AcadNativeMethods.CollectSheetOutlines(false, ptStart, ptEnd, filterList);
                if (bComItemInfos.Count == 0)
                {
                    Show();
                    MessageBox.Show("没有选择任何构件，请选择构件!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    if (SessionState.ColumnCount == 0)
                    {
                        AcadNativeMethods.BuildSortedTokenString(bComItemInfos);
                    }
                    else
                    {
                        AcadNativeMethods.PDFOutOneFileRune(bComItemInfos);
                    }
                }
            }
        }
    }
}
