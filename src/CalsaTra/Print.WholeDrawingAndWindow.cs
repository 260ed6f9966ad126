/*
 * Two click handlers on the Print form that start plotting of drawing frames. Each handler clears
 * the shared frame caches and the cancel flag in SessionState, then checks the plot settings and
 * frame-detection flags. It then either queues files through PrepareQueue or collects frame
 * outlines with AcadNativeMethods.CollectSheetOutlines, depending on the button caption. Collected
 * outlines go to PlotInOrder or PlotOrQueueInOrder, depending on OutputMode. The whole-drawing
 * handler collects without user picks. The window handler prompts for two corner points and limits
 * the selection to the current layout.
 */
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
        private void WholeDrawingButtonClick(object sender, EventArgs e)
        {
            // The frame caches and the cancel flag are reset before any check, so even a
            // rejected click leaves no results from an earlier run.
            SessionState.XrefFrameCache.Clear();
            SessionState.BlockFrameCache.Clear();
            SessionState.CancelRequested = false;

            // Media name and style sheet are trimmed, so whitespace-only values count as missing;
            // the plot device name must only be non-empty.
            if (SessionState.PlotDeviceName == "" || SessionState.MediaName.Trim() == "" || SessionState.PlotStyleSheet.Trim() == "")
            {
                MessageBox.Show("请选择需要提取构件属性的构件类型!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // At least one of the four frame detectors must be set.
            if (!SessionState.FindBlockFrames && !SessionState.FindPolylineFrames && !SessionState.FindRegionFrames && !SessionState.FindLineFrames)
            {
                MessageBox.Show("请选择需要提取构件属性的构件类型!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // When FindBlockFrames is the only flag set, a non-empty FrameBlockNames is also required.
            if (SessionState.FrameBlockNames == "" && SessionState.FindBlockFrames == true && SessionState.FindPolylineFrames == false && SessionState.FindRegionFrames == false && SessionState.FindLineFrames == false)
            {
                MessageBox.Show("请选择需要提取构件属性的构件类型!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The button's caption chooses the mode: when it matches this text, the click queues
            // files for batch work; any other caption collects frames from the active drawing at
            // once.
            if (wholeDrawingButton.Text == "添加图片")
            {
                // The list is used only when it is enabled and has items; a disabled list with
                // items falls to the else branch like an empty one.
                if (fileListView.Enabled && fileListView.Items.Count > 0)
                {
                    // The whole-drawing path queues with BatchSpace 3; the window path uses 1.
                    SessionState.BatchSpace = 3;
                    // BatchFiles is rebuilt from the list view in display order, replacing any
                    // earlier contents.
                    SessionState.BatchFiles.Clear();
                    // The bound i <= Count - 1 visits each item once, and Count is above zero
                    // here.
                    for (int i = 0; i <= fileListView.Items.Count - 1; i++)
                    {
                        SessionState.BatchFiles.Add(fileListView.Items[i].Text);
                    }
                    // PrepareQueue is called only after both BatchSpace and BatchFiles have been
                    // set above.
                    PrepareQueue();
                }
                else
                {
                    // With no listed files, queueing happens only while PlotOpenDrawings is set;
                    // otherwise the click does nothing further.
                    if (SessionState.PlotOpenDrawings)
                    {
                        SessionState.BatchSpace = 3;
                        PrepareQueue();
                    }
                }
            }
            else
            {
                // FileSortMode is set to 1 before collecting, as on the window path.
                SessionState.FileSortMode = 1;
                TypedValue[] filterList = new TypedValue[] { };
                // Passing true with two default points, which are the origin, and an empty filter
                // differs from the window path, which passes false, the picked corners and a
                // layout filter.
                List<TkStruct> bComItemInfos = AcadNativeMethods.CollectSheetOutlines(true, new Point3d(), new Point3d(), filterList);

                // When nothing is found, a warning is shown and the form stays visible, because it
                // has not been hidden yet on this path.
                if (bComItemInfos.Count == 0)
                {
                    MessageBox.Show("没有选择任何构件，请选择构件!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // The form is hidden only once outlines exist, and this handler never calls
                    // Show again.
                    Hide();
                    // An OutputMode of 0 fills the table through PlotInOrder; any other
                    // value goes to PlotOrQueueInOrder.
                    if (SessionState.OutputMode == 0)
                    {
                        // PlotInOrder and PlotOrQueueInOrder receive the same outline list; only
                        // OutputMode decides between them.
                        AcadNativeMethods.PlotInOrder(bComItemInfos);
                    }
                    else
                    {
                        AcadNativeMethods.PlotOrQueueInOrder(bComItemInfos);
                    }
                }
            }
        }

        /// <summary>
        /// This handler repeats the reset and the three checks of WholeDrawingButtonClick. Only the
        /// text of the first warning differs.
        /// </summary>
        private void WindowButtonClick(object sender, EventArgs e)
        {
            SessionState.XrefFrameCache.Clear();
            SessionState.BlockFrameCache.Clear();
            SessionState.CancelRequested = false;

            if (SessionState.PlotDeviceName == "" || SessionState.MediaName.Trim() == "" || SessionState.PlotStyleSheet.Trim() == "")
            {
                MessageBox.Show("模板设置不完整!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!SessionState.FindBlockFrames && !SessionState.FindPolylineFrames && !SessionState.FindRegionFrames && !SessionState.FindLineFrames)
            {
                MessageBox.Show("请选择需要提取构件属性的构件类型!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (SessionState.FrameBlockNames == "" && SessionState.FindBlockFrames == true && SessionState.FindPolylineFrames == false && SessionState.FindRegionFrames == false && SessionState.FindLineFrames == false)
            {
                MessageBox.Show("请选择需要提取构件属性的构件类型!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (windowButton.Text == "添加图片")
            {
                // As in the whole-drawing handler, listed files take priority over
                // PlotOpenDrawings, and BatchSpace here is 1.
                if (fileListView.Enabled && fileListView.Items.Count > 0)
                {
                    SessionState.BatchSpace = 1;
                    SessionState.BatchFiles.Clear();
                    for (int i = 0; i <= fileListView.Items.Count - 1; i++)
                    {
                        SessionState.BatchFiles.Add(fileListView.Items[i].Text);
                    }
                    PrepareQueue();
                }
                else
                {
                    if (SessionState.PlotOpenDrawings)
                    {
                        SessionState.BatchSpace = 1;
                        PrepareQueue();
                    }
                }

            }
            else
            {
                // Here the form is hidden before the prompts. Each failure branch below calls Show
                // before its warning, while a successful run leaves the form hidden.
                Hide();
                SessionState.FileSortMode = 1;
                Autodesk.AutoCAD.EditorInput.Editor ed = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.Editor;
                PromptPointResult pr = ed.GetPoint("\n选择框选的第一个点：");
                // Any status other than OK, such as a cancelled prompt, ends the click after the
                // form is shown again.
                if (pr.Status != PromptStatus.OK)
                {
                    Show();
                    MessageBox.Show("选择构件错误，请检查是否在当前布局中选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Point3d ptStart = pr.Value;
                // GetCorner takes ptStart as its base point, so the second pick is dragged as a
                // rectangle from the first corner.
                pr = ed.GetCorner("\n选择框选的第二个点：", ptStart);
                if (pr.Status != PromptStatus.OK)
                {
                    Show();
                    MessageBox.Show("选择构件错误，请检查是否在当前布局中选择！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Point3d ptEnd = pr.Value;
                ed.WriteMessage("\n请选择构件：");
                // The filter keeps only entities whose layout name equals the current layout, so
                // frames on other layouts are left out of the window.
                TypedValue[] filterList = new TypedValue[] { new TypedValue((int)DxfCode.LayoutName, LayoutManager.Current.CurrentLayout) };
                // Passing false with the two picked corners makes this a windowed collection,
                // unlike the whole-drawing call, which passes true.
                List<TkStruct> bComItemInfos = AcadNativeMethods.CollectSheetOutlines(false, ptStart, ptEnd, filterList);
                // An empty result restores the form before warning, matching the prompt-failure
                // branches.
                if (bComItemInfos.Count == 0)
                {
                    Show();
                    MessageBox.Show("没有选择任何构件，请选择构件!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // Dispatch follows the same OutputMode rule as the whole-drawing handler: 0
                    // uses PlotInOrder, and any other value uses PlotOrQueueInOrder.
                    if (SessionState.OutputMode == 0)
                    {
                        AcadNativeMethods.PlotInOrder(bComItemInfos);
                    }
                    else
                    {
                        AcadNativeMethods.PlotOrQueueInOrder(bComItemInfos);
                    }
                }
            }
        }
    }
}
