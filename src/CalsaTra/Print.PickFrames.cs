/*
 * Lets the user pick rectangular frames in the drawing (four-corner polylines, regions bounded by
 * four lines, or block references), checks each pick, and turns each accepted pick into a
 * TkStruct. Each TkStruct holds ordered corners, axis-aligned bounds, height, width and the layout
 * it lies in. The paper size for the chosen device and media is then resolved, and the frames go
 * to CadInterop.AcadNativeMethods.PlotSelection. Picking and frame building are two passes over
 * the same entities: the first pass validates and highlights, and the second rereads the geometry,
 * so both must read polylines and chain region corners the same way. One uncommitted transaction
 * covers all database access, and SessionState supplies the options, holds the per-run block
 * extent caches, and receives the media name and paper sides.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.PlottingServices;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using AppState;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Exception = System.Exception;

namespace CalsaTra
{
    public partial class Print : Form
    {
        /// <summary>
        /// Runs the whole flow for one button click: settings checks, interactive picking, frame
        /// building, media lookup, then PlotSelection. It returns early, with the form still
        /// visible, when a setting is missing or no entity kind is enabled. Once picking starts,
        /// the form is shown again only if no frame results.
        /// </summary>
        private void PickFramesButtonClick(object sender, EventArgs args)
        {
            // Both extent caches are emptied on every click, so a block or xref edited since the
            // last run is measured again. Within one run, each xref path or block name is measured
            // once and reused for every later reference to it.
            SessionState.XrefFrameCache.Clear();
            SessionState.BlockFrameCache.Clear();
            // Reset at the start of each run; nothing in this method reads it afterwards.
            SessionState.CancelRequested = false;
            // PlotDeviceName is used as the plot device when the paper size is read at the end, and
            // MediaName is matched against media names there. Both must be set before picking starts.
            if (SessionState.PlotDeviceName == "" || SessionState.MediaName.Trim() == "" || SessionState.PlotStyleSheet.Trim() == "")
            {
                // Each failed check shows a warning and returns before the form is hidden or a
                // transaction is started, so there is nothing to undo on these paths.
                MessageBox.Show("请指定打印机、纸张、打印比例", "提示", MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
                return;
            }
            // Each flag enables one entity kind: FindBlockFrames for block references, FindPolylineFrames for
            // polylines, FindRegionFrames for regions. At least one must be set.
            if (!SessionState.FindBlockFrames && !SessionState.FindPolylineFrames && !SessionState.FindRegionFrames)
            {
                MessageBox.Show("请选择图纸标的类型", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The form stays hidden while the user picks in the drawing. Among the returns that
            // follow, only the one taken when no frame results shows the form again.
            Hide();
            // 获取当前文档及数据库 
            Document acDoc = Application.DocumentManager.MdiActiveDocument;
            Editor acDocEd = acDoc.Editor;
            // The transaction started next is used for every read and write below. It is disposed
            // without Commit on both return paths after picking, so write opens and polyline type
            // conversions are not kept.
            Database acCurDb = acDoc.Database;
            // 在事务中开始与数据库的“交互” 
            var acTrans = acCurDb.TransactionManager.StartTransaction();


            //实例化&添加元素到选择集合
            List<Entity> selected = new List<Entity>();
            // msg names the enabled entity kinds for the prompt, joined by '、'. TrimEnd removes
            // the trailing separator, so with only polylines enabled it holds just the second
            // label.
            string msg = "";
            if (SessionState.FindBlockFrames) msg += "图幅标号、";
            if (SessionState.FindPolylineFrames) msg += "文字、";
            if (SessionState.FindRegionFrames) msg += "图框、";
            msg = msg.TrimEnd('、');
            // selectedCount is shown in every prompt and moves with selected: it goes up on each
            // add and down on each Shift removal.
            int selectedCount = 0;
            // Each pass asks for one entity. Any status other than OK, such as Escape or an empty
            // Enter, ends picking. Every rejection uses continue, so the user is simply asked
            // again.
            while (true)
            {
                PromptEntityOptions peo = new PromptEntityOptions(
                    string.Format("\n请选择[{0}]中包含水印标记的矩形框(当前已选中{1}个图元):", msg, selectedCount));
                // Entities on locked layers can be picked. The later write opens of 2D and 3D
                // polylines also pass true for locked layers, so these picks can still be read.
                peo.AllowObjectOnLockedLayer = true;
                PromptEntityResult per = acDocEd.GetEntity(peo);
                if (per.Status != PromptStatus.OK) break;
                // Opened read-only. The same wrapper is stored in selected and reread after the
                // loop while acTrans is still alive.
                var acEnt = (Entity)acTrans.GetObject(per.ObjectId, OpenMode.ForRead);

                // A repeat pick with the Shift key flagged removes the entity and clears its highlight.
                // Without it, the repeat pick is only reported and the set is unchanged.
                if (selected.Contains(acEnt))
                {
                    if ((NativeApi.ControlFlags.GetKeyState((int)Keys.ShiftKey) & 32768) != 0)
                    {
                        ObjectId[] removeIds = { acEnt.ObjectId };
                        FullSubentityPath fullSubentityPath = new FullSubentityPath(removeIds, new SubentityId());
                        acEnt.Unhighlight(fullSubentityPath, true);
                        selected.Remove(acEnt);
                        acDocEd.WriteMessage("\n图元已移除. ");
                        acEnt = null;
                        selectedCount--;
                    }
                    else
                    {
                        acDocEd.WriteMessage("\n该图元已指定为打印范围.");
                        acEnt = null;
                    }
                }
                else
                {
                    // Only lightweight, 2D and 3D polylines, regions and block references are
                    // candidates. Anything else, such as a Line or a circle, is reported and the
                    // prompt repeats.
                    if (!(acEnt is BlockReference || acEnt is Polyline || acEnt is Polyline2d || acEnt is Polyline3d || acEnt is Region))
                    {
                        acDocEd.WriteMessage("\n该图元不符合规则.");
                        acEnt = null;
                        continue;
                    }
                    if (acEnt is Polyline || acEnt is Polyline2d || acEnt is Polyline3d)
                    {
                        // A kind whose Find flag is off gets a different message from a shape that
                        // breaks the rules, so the user can tell the two cases apart.
                        if (!SessionState.FindPolylineFrames)
                        {
                            acDocEd.WriteMessage("\n该图元类型未被选中.");
                            acEnt = null;
                            continue;
                        }
                        // points receives X and Y of each vertex in vertex order. Z is dropped, so
                        // a 3D polyline is judged by its plan projection.
                        Point2dCollection points = new Point2dCollection();
                        if (acEnt is Polyline3d)
                        {
                            try
                            {
                                var polyline3d = (Polyline3d)acEnt;
                                var oldType3d = polyline3d.PolyType;
                                // The polyline is opened for write, also on a locked layer, so it can
                                // be read as a simple polyline, then its type is restored. The
                                // transaction is disposed without Commit, so the conversion is rolled
                                // back anyway. A failure skips the pick without any message.
                                polyline3d = (Polyline3d)acTrans.GetObject(acEnt.ObjectId, OpenMode.ForWrite, false, true);
                                polyline3d.ConvertToPolyType(Poly3dType.SimplePoly);
                                // Iterating the polyline yields its vertex ids, and each vertex is
                                // opened read-only to take its position.
                                foreach (ObjectId vertexId in polyline3d)
                                {
                                    PolylineVertex3d polylineVertex3d =
                                        (PolylineVertex3d)acTrans.GetObject(vertexId, OpenMode.ForRead);
                                    points.Add(new Point2d(polylineVertex3d.Position.X, polylineVertex3d.Position.Y));
                                }
                                polyline3d.ConvertToPolyType(oldType3d);
                            }
                            catch
                            {
                                continue;

                            }
                        }
                        else if (acEnt is Polyline2d)
                        {
                            try
                            {
                                var polyline2d = (Polyline2d)acEnt;
                                var oldType2d = polyline2d.PolyType;
                                // 2D polylines follow the same sequence as 3D ones: save the type,
                                // open for write even on a locked layer, convert to simple, read
                                // the vertices, restore the type, and skip the pick silently if
                                // anything throws.
                                polyline2d = (Polyline2d)acTrans.GetObject(acEnt.ObjectId, OpenMode.ForWrite, false, true);
                                polyline2d.ConvertToPolyType(Poly2dType.SimplePoly);
                                foreach (ObjectId vertexId in polyline2d)
                                {
                                    Vertex2d vertex2d = (Vertex2d)acTrans.GetObject(vertexId, OpenMode.ForRead);
                                    points.Add(new Point2d(vertex2d.Position.X, vertex2d.Position.Y));
                                }
                                polyline2d.ConvertToPolyType(oldType2d);
                            }
                            catch
                            {
                                continue;
                            }
                        }
                        else
                        {
                            var polyline = (Polyline)acEnt;
                            // Lightweight polylines are read directly by index, with no type
                            // conversion and no write open.
                            for (int i = 0; i < polyline.NumberOfVertices; i++)
                            {
                                points.Add(polyline.GetPoint2dAt(i));
                            }
                        }
                        // A frame needs four corners, or five vertices where the last repeats the
                        // first within 0.01. Example: (0,0),(10,0),(10,5),(0,5),(0,0) passes,
                        // while six vertices, or a fifth point 0.02 away from the first, fail. The
                        // Closed flag is not read.
                        if (points.Count < 4 || points.Count > 5)
                        {
                            acDocEd.WriteMessage("\n该图元不符合规则.");
                            acEnt = null;
                            continue;
                        }
                        else if (points.Count == 5)
                        {
                            if (points[0].GetDistanceTo(points[4]) > 0.01)
                            {
                                acDocEd.WriteMessage("\n该图元不符合规则.");
                                acEnt = null;
                                continue;
                            }
                        }
                        // Edges join consecutive points, and edge4 closes points[3] back to
                        // points[0] whatever the Closed flag says. Right angles at all four
                        // corners make the shape a rectangle. A fifth point, when present, plays
                        // no further part.
                        var edge1 = points[1] - points[0];
                        var edge2 = points[2] - points[1];
                        var edge3 = points[3] - points[2];
                        var edge4 = points[0] - points[3];
                        // IsPerpendicularTo uses its default tolerance, so corners that are almost
                        // square still pass.
                        if (!edge1.IsPerpendicularTo(edge2))
                        {
                            acDocEd.WriteMessage("\n该图元不符合规则.");
                            acEnt = null;
                            continue;
                        }
                        if (!edge2.IsPerpendicularTo(edge3))
                        {
                            acDocEd.WriteMessage("\n该图元不符合规则.");
                            acEnt = null;
                            continue;
                        }
                        if (!edge3.IsPerpendicularTo(edge4))
                        {
                            acDocEd.WriteMessage("\n该图元不符合规则.");
                            acEnt = null;
                            continue;
                        }
                        if (!edge4.IsPerpendicularTo(edge1))
                        {
                            acDocEd.WriteMessage("\n该图元不符合规则.");
                            acEnt = null;
                            continue;
                        }
                        // BlockId is the record that owns the entity. Its LayoutId leads to the
                        // Layout whose TabOrder decides whether the stricter paper-layout rule
                        // applies.
                        var btr = (BlockTableRecord)acTrans.GetObject(acEnt.BlockId, OpenMode.ForRead);
                        var acLayout = (Layout)acTrans.GetObject(btr.LayoutId, OpenMode.ForRead);
                        var vector1 = new Vector2d(1, 0);
                        var vector2 = new Vector2d(0, 1);
                        // In a layout with TabOrder above 0, the first edge must lie along the X
                        // or Y axis, which holds when it is perpendicular to one of them. Example:
                        // edge (10,0) passes, but edge (7,7) fails there, although it is accepted
                        // in model space.
                        if (acLayout.TabOrder > 0 && (!edge1.IsPerpendicularTo(vector1) && !edge1.IsPerpendicularTo(vector2)))
                        {
                            acDocEd.WriteMessage("\n该图元不符合规则.");
                            acEnt = null;
                            continue;
                        }
                    }
                    // A polyline that passed its checks skips this block and the block-reference
                    // block, since each tests a different type, and goes straight on to the Shift
                    // test and the add.
                    if (acEnt is Region)
                    {
                        if (!SessionState.FindRegionFrames)
                        {
                            acDocEd.WriteMessage("\n该图元类型未被选中.");
                            acEnt = null;
                            continue;
                        }
                        Region region = (Region)acEnt;
                        DBObjectCollection col = new DBObjectCollection();
                        // Explode writes the region's boundary pieces into col as new objects,
                        // which are not added to the database.
                        region.Explode(col);
                        // Only a region whose boundary explodes into exactly four Line objects
                        // qualifies. Arcs, splines or extra segments fail here.
                        if (col.Count != 4)
                        {
                            acDocEd.WriteMessage("\n该图元不符合规则.");
                            acEnt = null;
                            continue;
                        }
                        if (!(col[0] is Line))
                        {
                            acDocEd.WriteMessage("\n该图元不符合规则.");
                            acEnt = null;
                            continue;
                        }
                        if (!(col[1] is Line))
                        {
                            acDocEd.WriteMessage("\n该图元不符合规则.");
                            acEnt = null;
                            continue;
                        }
                        if (!(col[2] is Line))
                        {
                            acDocEd.WriteMessage("\n该图元不符合规则.");
                            acEnt = null;
                            continue;
                        }
                        if (!(col[3] is Line))
                        {
                            acDocEd.WriteMessage("\n该图元不符合规则.");
                            acEnt = null;
                            continue;
                        }
                        // Only three lines are read, because three sides already reach all four
                        // corners, and the fourth side is implied.
                        var line1 = (Line)col[0];
                        var line2 = (Line)col[1];
                        var line3 = (Line)col[2];
                        // Convert2d with a default Plane keeps the X and Y of each endpoint.
                        var corner1 = line1.StartPoint.Convert2d(new Plane());
                        var corner2 = line1.EndPoint.Convert2d(new Plane());
                        var corner3 = line2.StartPoint.Convert2d(new Plane());
                        var corner4 = line2.EndPoint.Convert2d(new Plane());
                        var otherStart = line3.StartPoint.Convert2d(new Plane());
                        var otherEnd = line3.EndPoint.Convert2d(new Plane());
                        // The exploded lines are released as soon as their endpoints have been
                        // copied into Point2d values.
                        foreach (DBObject exploded in col) exploded.Dispose();
                        // The chain below orders the corners so that corner1→corner2→corner3 runs
                        // along two sides that share a corner, and corner4 is the far end of the
                        // third line. Endpoints match within 0.01. Example: line1 (0,0)→(10,0),
                        // line2 (10,0)→(10,5), line3 (10,5)→(0,5). corner2 meets corner3, so
                        // corner3 becomes (10,5), and since line3 starts there, corner4 becomes
                        // (0,5).
                        if (corner1.GetDistanceTo(corner3) < 0.01)
                        {
                            // line1 and line2 share their start points. The order becomes line2's
                            // end, the shared point, line1's end.
                            corner3 = corner2;
                            corner2 = corner1;
                            corner1 = corner4;
                            // line3 touches one of the two outer corners, so its other end is the
                            // corner still missing.
                            if (otherStart.GetDistanceTo(corner1) < 0.01 || otherStart.GetDistanceTo(corner3) < 0.01)
                            {
                                corner4 = otherEnd;
                            }
                            else if (otherEnd.GetDistanceTo(corner1) < 0.01 || otherEnd.GetDistanceTo(corner3) < 0.01)
                            {
                                corner4 = otherStart;
                            }
                        }
                        else if (corner1.GetDistanceTo(corner4) < 0.01)
                        {
                            // line1's start meets line2's end. The order becomes line2's start,
                            // the shared point, line1's end.
                            corner1 = corner3;
                            corner3 = corner2;
                            corner2 = corner4;
                            if (otherStart.GetDistanceTo(corner1) < 0.01 || otherStart.GetDistanceTo(corner3) < 0.01)
                            {
                                corner4 = otherEnd;
                            }
                            else if (otherEnd.GetDistanceTo(corner1) < 0.01 || otherEnd.GetDistanceTo(corner3) < 0.01)
                            {
                                corner4 = otherStart;
                            }
                        }
                        else if (corner2.GetDistanceTo(corner3) < 0.01)
                        {
                            // line1's end meets line2's start. line1 already supplies corner1 and
                            // corner2, and line2's end becomes corner3.
                            corner3 = corner4;
                            if (otherStart.GetDistanceTo(corner1) < 0.01 || otherStart.GetDistanceTo(corner3) < 0.01)
                            {
                                corner4 = otherEnd;
                            }
                            else if (otherEnd.GetDistanceTo(corner1) < 0.01 || otherEnd.GetDistanceTo(corner3) < 0.01)
                            {
                                corner4 = otherStart;
                            }
                        }
                        else if (corner2.GetDistanceTo(corner4) < 0.01)
                        {
                            // line1's end meets line2's end. corner3 is already line2's start as
                            // read, so only corner4 needs finding.
                            if (otherStart.GetDistanceTo(corner1) < 0.01 || otherStart.GetDistanceTo(corner3) < 0.01)
                            {
                                corner4 = otherEnd;
                            }
                            else if (otherEnd.GetDistanceTo(corner1) < 0.01 || otherEnd.GetDistanceTo(corner3) < 0.01)
                            {
                                corner4 = otherStart;
                            }
                        }
                        else if (corner1.GetDistanceTo(otherStart) < 0.01)
                        {
                            // From here on, line1 and line2 share no point, so they are opposite
                            // sides and line3 joins them. When line3 joins line1's start to
                            // line2's start, line2's ends are swapped, so corner3 becomes line2's
                            // end and corner4 its start.
                            if (corner3.GetDistanceTo(otherEnd) < 0.01)
                            {
                                // otherStart is reused as the temporary for the swap; its own
                                // value is not needed after this branch.
                                otherStart = corner3;
                                corner3 = corner4;
                                corner4 = otherStart;
                            }
                        }
                        else if (corner1.GetDistanceTo(otherEnd) < 0.01)
                        {
                            // The same join as the previous branch, with line3 drawn in the other
                            // direction.
                            if (corner3.GetDistanceTo(otherStart) < 0.01)
                            {
                                otherStart = corner3;
                                corner3 = corner4;
                                corner4 = otherStart;
                            }
                        }
                        else if (corner2.GetDistanceTo(otherStart) < 0.01)
                        {
                            // line3 joins line1's end to line2's end. Swapping line2's ends puts
                            // that joined end right after corner2.
                            if (corner4.GetDistanceTo(otherEnd) < 0.01)
                            {
                                otherStart = corner3;
                                corner3 = corner4;
                                corner4 = otherStart;
                            }
                        }
                        else if (corner2.GetDistanceTo(otherEnd) < 0.01 && corner4.GetDistanceTo(otherStart) < 0.01)
                        {
                            // line3 runs the other way between the same two ends. Here both
                            // endpoint tests sit in one condition.
                            otherStart = corner3;
                            corner3 = corner4;
                            corner4 = otherStart;
                        }
                        // Sides follow the chained order. When line3 already joins line1's start
                        // to line2's end, or line1's end to line2's start, no branch ran and the
                        // read order stands. An order that puts a diagonal between consecutive
                        // corners fails one of the right-angle tests below.
                        var side1 = corner2 - corner1;
                        var side2 = corner3 - corner2;
                        var side3 = corner4 - corner3;
                        var side4 = corner1 - corner4;
                        if (!side1.IsPerpendicularTo(side2))
                        {
                            acDocEd.WriteMessage("\n该图元不符合规则.");
                            acEnt = null;
                            continue;
                        }
                        if (!side2.IsPerpendicularTo(side3))
                        {
                            acDocEd.WriteMessage("\n该图元不符合规则.");
                            acEnt = null;
                            continue;
                        }
                        if (!side3.IsPerpendicularTo(side4))
                        {
                            acDocEd.WriteMessage("\n该图元不符合规则.");
                            acEnt = null;
                            continue;
                        }
                        if (!side4.IsPerpendicularTo(side1))
                        {
                            acDocEd.WriteMessage("\n该图元不符合规则.");
                            acEnt = null;
                            continue;
                        }
                        var btr = (BlockTableRecord)acTrans.GetObject(acEnt.BlockId, OpenMode.ForRead);
                        var acLayout = (Layout)acTrans.GetObject(btr.LayoutId, OpenMode.ForRead);
                        var vector1 = new Vector2d(1, 0);
                        var vector2 = new Vector2d(0, 1);
                        // The paper-layout rule is the same as for polylines: side1 must lie along
                        // the X or Y axis when TabOrder is above 0.
                        if (acLayout.TabOrder > 0 && (!side1.IsPerpendicularTo(vector1) && !side1.IsPerpendicularTo(vector2)))
                        {
                            acDocEd.WriteMessage("\n该图元不符合规则.");
                            acEnt = null;
                            continue;
                        }
                    }
                    if (acEnt is BlockReference)
                    {
                        if (!SessionState.FindBlockFrames)
                        {
                            acDocEd.WriteMessage("\n该图元类型未被选中.");
                            acEnt = null;
                            continue;
                        }
                        // Rotation is read in radians and compared with 0.01 and 2π below.
                        BlockReference blockReference = (BlockReference)acEnt;
                        var rotation = blockReference.Rotation;
                        // BlockId is the record that owns the reference, not the definition it
                        // inserts. The definition is opened through BlockTableRecord when frames
                        // are built.
                        var ownerRecord = (BlockTableRecord)acTrans.GetObject(blockReference.BlockId, OpenMode.ForRead);
                        var acLayout = (Layout)acTrans.GetObject(ownerRecord.LayoutId, OpenMode.ForRead);
                        // In paper-space layouts a block reference must be unrotated, within 0.01
                        // rad of 0 or 2π. Model space accepts any rotation. The same rule is
                        // applied again when the block frames are built.
                        if (acLayout.TabOrder > 0 && rotation > 0.01 && rotation < 2 * Math.PI - 0.01)
                        {
                            acDocEd.WriteMessage("\n该图元不符合规则.");
                            acEnt = null;
                            continue;
                        }
                    }

                    // With the Shift key flagged, a new pick that passed every check is still not added,
                    // so the flag can only remove entities.
                    if ((NativeApi.ControlFlags.GetKeyState((int)Keys.ShiftKey) & 32768) != 0)
                    {
                        acEnt = null;
                        continue;
                    }
                    //如果还没有选择过该元素，实例化成功后highlight，并将其放入选择集
                    ObjectId[] ids = { acEnt.ObjectId };
                    // The whole entity is highlighted through a path made of its id and an empty
                    // subentity id. Every unhighlight in this method builds the same path.
                    FullSubentityPath path = new FullSubentityPath(ids, new SubentityId());
                    acEnt.Highlight(path, true);
                    // acEnt stays open in the transaction, and the second pass rebuilds it into a
                    // frame once picking ends.
                    selected.Add(acEnt);
                    selectedCount++;
                }
            }
            // The Escape key flag, read after picking ends, throws away the whole selection. frames
            // then stays empty and the no-frame path below runs.
            if ((NativeApi.ControlFlags.GetKeyState((int)Keys.Escape) & 32768) != 0)
            {
                // Highlights are removed before the list is cleared, so no discarded pick is left
                // highlighted in the drawing.
                foreach (Entity item in selected)
                {
                    ObjectId[] ids = { item.ObjectId };
                    FullSubentityPath path = new FullSubentityPath(ids, new SubentityId());
                    item.Unhighlight(path, true);
                }
                selected.Clear();
            }
            acDocEd.WriteMessage("\n文档标的面积总计:");
            // Any remaining picks are unhighlighted before the frames are built. On the Escape
            // path this loop finds nothing to do.
            foreach (Entity item in selected)
            {
                ObjectId[] ids = { item.ObjectId };
                FullSubentityPath path = new FullSubentityPath(ids, new SubentityId());
                item.Unhighlight(path, true);
            }

            // frames receives one TkStruct per surviving pick, in pick order. A pick is dropped
            // only when its 2D or 3D polyline can no longer be read, its block box is too small,
            // or a rotated block lies in a paper layout.
            var frames = new List<TkStruct>();

            // 获取图元Extents属性的值
            {
                //从选择集中获取图元
                for (var i = 0; i <= selected.Count - 1; i++)
                {
                    // These are the wrappers opened during picking. Their shape rules were checked
                    // there and are not checked again here.
                    var entity = selected[i];
                    //图框处理
                    if (entity is Polyline || entity is Polyline2d || entity is Polyline3d)
                    {
                        // The points are read exactly as during picking, so the same corners come
                        // back. Only points[0] to points[3] are used, and a repeated fifth point
                        // is ignored.
                        Point2dCollection points = new Point2dCollection();
                        if (entity is Polyline3d)
                        {
                            try
                            {
                                var polyline3d = (Polyline3d)entity;
                                var oldType3d = polyline3d.PolyType;
                                polyline3d = (Polyline3d)acTrans.GetObject(entity.ObjectId, OpenMode.ForWrite, false, true);
                                polyline3d.ConvertToPolyType(Poly3dType.SimplePoly);
                                foreach (ObjectId vertexId in polyline3d)
                                {
                                    PolylineVertex3d polylineVertex3d =
                                        (PolylineVertex3d)acTrans.GetObject(vertexId, OpenMode.ForRead);
                                    points.Add(new Point2d(polylineVertex3d.Position.X, polylineVertex3d.Position.Y));
                                }
                                polyline3d.ConvertToPolyType(oldType3d);
                            }
                            catch
                            {
                                // A failure here drops the pick without a frame and without a
                                // message.
                                continue;
                            }
                        }
                        else if (entity is Polyline2d)
                        {
                            try
                            {
                                var polyline2d = (Polyline2d)entity;
                                var oldType2d = polyline2d.PolyType;
                                polyline2d = (Polyline2d)acTrans.GetObject(entity.ObjectId, OpenMode.ForWrite, false, true);
                                polyline2d.ConvertToPolyType(Poly2dType.SimplePoly);
                                foreach (ObjectId vertexId in polyline2d)
                                {
                                    Vertex2d vertex2d = (Vertex2d)acTrans.GetObject(vertexId, OpenMode.ForRead);
                                    points.Add(new Point2d(vertex2d.Position.X, vertex2d.Position.Y));
                                }
                                polyline2d.ConvertToPolyType(oldType2d);
                            }
                            catch
                            {
                                continue;
                            }
                        }
                        else
                        {
                            var polyline = (Polyline)entity;
                            for (int v = 0; v < polyline.NumberOfVertices; v++)
                            {
                                points.Add(polyline.GetPoint2dAt(v));
                            }
                        }
                        var pt1 = points[0];
                        var pt2 = points[1];
                        var pt3 = points[2];
                        var pt4 = points[3];

                        // Example: corners (0,0),(10,0),(10,5),(0,5) give firstEdge (10,0) at
                        // angle 0 and secondEdge (0,5) at angle π/2.
                        var firstEdge = pt2 - pt1;
                        var secondEdge = pt3 - pt2;

                        // For a rectangle, the two tests together pick out a clockwise order,
                        // where secondEdge is firstEdge turned a quarter turn clockwise. This
                        // first test covers firstEdge angles up to π/2. In the example, π/2 − π/2
                        // is not within 0.1 of ... rather, 3π/2 − π/2 = π is not ≤ 0.1, and
                        // firstEdge's angle 0 is below π/2 for the second test, so nothing is
                        // swapped.
                        if (firstEdge.Angle - Math.PI / 2 <= 0.1 && 3 * Math.PI / 2 - secondEdge.Angle <= 0.1)
                        {
                            // The order is reversed by swapping pt1 with pt4 and pt2 with pt3.
                            // Example: (0,5),(10,5),(10,0),(0,0) has firstEdge at angle 0 and
                            // secondEdge at 3π/2, passes this test, and becomes
                            // (0,0),(10,0),(10,5),(0,5).
                            var swap = pt1;
                            pt1 = pt4;
                            pt4 = swap;
                            swap = pt2;
                            pt2 = pt3;
                            pt3 = swap;
                        }
                        else if (firstEdge.Angle >= Math.PI / 2 && secondEdge.Angle <= 3 * Math.PI / 2 && Math.Abs(firstEdge.Angle - secondEdge.Angle - Math.PI / 2) < 0.1)
                        {
                            // The second test covers firstEdge angles from π/2 upward, with
                            // secondEdge about π/2 smaller. Example: (0,0),(0,5),(10,5),(10,0) has
                            // angles π/2 and 0, so it passes here and becomes
                            // (10,0),(10,5),(0,5),(0,0).
                            var swap = pt1;
                            pt1 = pt4;
                            pt4 = swap;
                            swap = pt2;
                            pt2 = pt3;
                            pt3 = swap;
                        }
                        // After this step pt1→pt2 is the longer side (or an equal one), and it
                        // points to the right, with an angle outside [π/2, 3π/2). Both branches
                        // rotate the corner order, by one position or by two, and keep it
                        // counter-clockwise. Continuing the example above, 10 is not less than 5
                        // and (pt2-pt1) has angle 0, so nothing moves: Height 10, Width 5, with
                        // pt1 at the lower left.
                        if (pt1.GetDistanceTo(pt2) < pt1.GetDistanceTo(pt4))
                        {
                            var beta = (pt1 - pt4).Angle;
                            if (beta >= Math.PI / 2 && beta < 3 * Math.PI / 2)
                            {
                                // pt4→pt1 is the long side and points left, so the corners move
                                // forward one place. The new pt1→pt2 is the old pt2→pt3, which
                                // runs the opposite way and so points right.
                                var temp = pt1;
                                pt1 = pt2;
                                pt2 = pt3;
                                pt3 = pt4;
                                pt4 = temp;
                            }
                            else
                            {
                                // pt4→pt1 is the long side and points right, so the corners move
                                // back one place to make it pt1→pt2. Example: the reversed
                                // (10,0),(10,5),(0,5),(0,0) has pt1→pt2 = 5 and pt1→pt4 = 10, and
                                // pt1−pt4 = (10,0) has angle 0, so this branch gives
                                // (0,0),(10,0),(10,5),(0,5).
                                var temp = pt1;
                                pt1 = pt4;
                                pt4 = pt3;
                                pt3 = pt2;
                                pt2 = temp;
                            }
                        }
                        else
                        {
                            var beta = (pt2 - pt1).Angle;
                            if (beta >= Math.PI / 2 && beta < 3 * Math.PI / 2)
                            {
                                // The long side points left, so half a turn of the order (pt1↔pt3,
                                // pt2↔pt4) makes the opposite side, which points right, the new
                                // pt1→pt2.
                                var temp = pt1;
                                pt1 = pt3;
                                pt3 = temp;
                                temp = pt2;
                                pt2 = pt4;
                                pt4 = temp;
                            }
                        }
                        // Bounds are the axis-aligned box of the four corners. Height is pt1→pt2
                        // and Width is pt2→pt3, so for polylines Height ≥ Width.
                        var polylineFrame = new TkStruct
                        {
                            PP1 = pt1,
                            PP2 = pt2,
                            PP3 = pt3,
                            PP4 = pt4,
                            MaxX = Math.Max(Math.Max(pt1.X, pt2.X), Math.Max(pt3.X, pt4.X)),
                            MaxY = Math.Max(Math.Max(pt1.Y, pt2.Y), Math.Max(pt3.Y, pt4.Y)),
                            MinX = Math.Min(Math.Min(pt1.X, pt2.X), Math.Min(pt3.X, pt4.X)),
                            MinY = Math.Min(Math.Min(pt1.Y, pt2.Y), Math.Min(pt3.Y, pt4.Y)),
                            Height = pt1.GetDistanceTo(pt2),
                            Width = pt2.GetDistanceTo(pt3)
                        };
                        // The layout comes from the entity's owner record, as during picking, and
                        // its TabOrder and LayoutName are attached to the frame.
                        var layoutOwner = (BlockTableRecord)acTrans.GetObject(entity.BlockId, OpenMode.ForRead);
                        var acLayout = (Layout)acTrans.GetObject(layoutOwner.LayoutId, OpenMode.ForRead);
                        polylineFrame.TabOrder = acLayout.TabOrder;
                        polylineFrame.TkLayout = acLayout.LayoutName;
                        frames.Add(polylineFrame);
                    }
                    //图框处理
                    else if (entity is Region)
                    {
                        // The four-Line shape was checked during picking, so these casts are not
                        // guarded. The cast of col[3] throws if it is not a Line, and its points
                        // are not read.
                        Region region = (Region)entity;
                        DBObjectCollection col = new DBObjectCollection();
                        region.Explode(col);
                        var line1 = (Line)col[0];
                        var line2 = (Line)col[1];
                        var line3 = (Line)col[2];
                        var _ = (Line)col[3];
                        var corner1 = line1.StartPoint.Convert2d(new Plane());
                        var corner2 = line1.EndPoint.Convert2d(new Plane());
                        var corner3 = line2.StartPoint.Convert2d(new Plane());
                        var corner4 = line2.EndPoint.Convert2d(new Plane());
                        var otherStart = line3.StartPoint.Convert2d(new Plane());
                        var otherEnd = line3.EndPoint.Convert2d(new Plane());
                        foreach (DBObject exploded in col) exploded.Dispose();
                        // This chain is a copy of the one run during picking. The two copies must
                        // stay identical, or the frame corners could differ from the corners that
                        // passed the right-angle checks.
                        if (corner1.GetDistanceTo(corner3) < 0.01)
                        {
                            corner3 = corner2;
                            corner2 = corner1;
                            corner1 = corner4;
                            if (otherStart.GetDistanceTo(corner1) < 0.01 || otherStart.GetDistanceTo(corner3) < 0.01)
                            {
                                corner4 = otherEnd;
                            }
                            else if (otherEnd.GetDistanceTo(corner1) < 0.01 || otherEnd.GetDistanceTo(corner3) < 0.01)
                            {
                                corner4 = otherStart;
                            }
                        }
                        else if (corner1.GetDistanceTo(corner4) < 0.01)
                        {
                            corner1 = corner3;
                            corner3 = corner2;
                            corner2 = corner4;
                            if (otherStart.GetDistanceTo(corner1) < 0.01 || otherStart.GetDistanceTo(corner3) < 0.01)
                            {
                                corner4 = otherEnd;
                            }
                            else if (otherEnd.GetDistanceTo(corner1) < 0.01 || otherEnd.GetDistanceTo(corner3) < 0.01)
                            {
                                corner4 = otherStart;
                            }
                        }
                        else if (corner2.GetDistanceTo(corner3) < 0.01)
                        {
                            corner3 = corner4;
                            if (otherStart.GetDistanceTo(corner1) < 0.01 || otherStart.GetDistanceTo(corner3) < 0.01)
                            {
                                corner4 = otherEnd;
                            }
                            else if (otherEnd.GetDistanceTo(corner1) < 0.01 || otherEnd.GetDistanceTo(corner3) < 0.01)
                            {
                                corner4 = otherStart;
                            }
                        }
                        else if (corner2.GetDistanceTo(corner4) < 0.01)
                        {
                            if (otherStart.GetDistanceTo(corner1) < 0.01 || otherStart.GetDistanceTo(corner3) < 0.01)
                            {
                                corner4 = otherEnd;
                            }
                            else if (otherEnd.GetDistanceTo(corner1) < 0.01 || otherEnd.GetDistanceTo(corner3) < 0.01)
                            {
                                corner4 = otherStart;
                            }
                        }
                        else if (corner1.GetDistanceTo(otherStart) < 0.01)
                        {
                            if (corner3.GetDistanceTo(otherEnd) < 0.01)
                            {
                                otherStart = corner3;
                                corner3 = corner4;
                                corner4 = otherStart;
                            }
                        }
                        else if (corner1.GetDistanceTo(otherEnd) < 0.01)
                        {
                            if (corner3.GetDistanceTo(otherStart) < 0.01)
                            {
                                otherStart = corner3;
                                corner3 = corner4;
                                corner4 = otherStart;
                            }
                        }
                        else if (corner2.GetDistanceTo(otherStart) < 0.01)
                        {
                            if (corner4.GetDistanceTo(otherEnd) < 0.01)
                            {
                                otherStart = corner3;
                                corner3 = corner4;
                                corner4 = otherStart;
                            }
                        }
                        else if (corner2.GetDistanceTo(otherEnd) < 0.01 && corner4.GetDistanceTo(otherStart) < 0.01)
                        {
                            otherStart = corner3;
                            corner3 = corner4;
                            corner4 = otherStart;
                        }
                        // Region frames keep the chained order from above without the orientation
                        // step used for polylines. Height is corner1→corner2 and Width is
                        // corner2→corner3.
                        var regionFrame = new TkStruct
                        {
                            PP1 = corner1,
                            PP2 = corner2,
                            PP3 = corner3,
                            PP4 = corner4,
                            MaxX = Math.Max(Math.Max(corner1.X, corner2.X), Math.Max(corner3.X, corner4.X)),
                            MaxY = Math.Max(Math.Max(corner1.Y, corner2.Y), Math.Max(corner3.Y, corner4.Y)),
                            MinX = Math.Min(Math.Min(corner1.X, corner2.X), Math.Min(corner3.X, corner4.X)),
                            MinY = Math.Min(Math.Min(corner1.Y, corner2.Y), Math.Min(corner3.Y, corner4.Y)),
                            Height = corner1.GetDistanceTo(corner2),
                            Width = corner2.GetDistanceTo(corner3)
                        };
                        // region.BlockId is the owner record here, just as entity.BlockId is for
                        // polylines.
                        var layoutOwner = (BlockTableRecord)acTrans.GetObject(region.BlockId, OpenMode.ForRead);
                        var acLayout = (Layout)acTrans.GetObject(layoutOwner.LayoutId, OpenMode.ForRead);
                        regionFrame.TabOrder = acLayout.TabOrder;
                        regionFrame.TkLayout = acLayout.LayoutName;
                        frames.Add(regionFrame);
                    }
                    else if (entity is BlockReference)
                    {
                        // Both stay at (0,0) until a cache hit or the measurement below sets them.
                        Point2d point2dMin = default(Point2d);
                        Point2d point2dMax = default(Point2d);

                        var blockReference = (BlockReference)entity;
                        // BlockTableRecord is the inserted definition. Its PathName is non-empty
                        // for xrefs, and that decides which cache is read and written.
                        var blockRecord = (BlockTableRecord)acTrans.GetObject(blockReference.BlockTableRecord, OpenMode.ForRead);
                        var refAttr =
                            SessionState.XrefFrameCache.Find(r => r.FileName == blockRecord.PathName);
                        // A cache miss shows up as a null FileName. Entries are only added with a
                        // non-empty PathName, so a plain block, whose PathName is empty, matches
                        // none and falls through to the block-name cache.
                        if (refAttr.FileName != null)
                        {
                            point2dMin = refAttr.MinPt;
                            point2dMax = refAttr.MaxPt;
                        }
                        else
                        {
                            var blockAttr =
                                SessionState.BlockFrameCache.Find(r => r.BlockName == blockRecord.Name);
                            if (blockAttr.BlockName != null)
                            {
                                point2dMin = blockAttr.MinPt;
                                point2dMax = blockAttr.MaxPt;
                            }
                            else
                            {
                                // boundsUnset stays true until the first visible Polyline, Line or
                                // Region, or the first usable nested box, seeds the bounds. That
                                // keeps the default (0,0) out of the union. If nothing qualifies,
                                // the area test below is zero and the pick is dropped.
                                bool boundsUnset = true;
                                // The box is the union of the extents of visible Polyline, Line
                                // and Region members, plus nested references when enabled. Text,
                                // arcs, circles and every other member type are ignored.
                                foreach (ObjectId objectId in blockRecord)
                                {
                                    DBObject member = acTrans.GetObject(objectId, OpenMode.ForRead);
                                    if (member is BlockReference)
                                    {
                                        // Nested references are measured one level deep only.
                                        // Members of the nested definition that are themselves
                                        // references are never examined.
                                        if (SessionState.ScanNestedReferences)
                                        {
                                            BlockReference nestedRef = (BlockReference)member;
                                            // Nested references count only when their rotation is
                                            // within 0.01 of 0, π/2, π, 3π/2 or 2π. Any other
                                            // rotation is ignored.
                                            if (Math.Abs(nestedRef.Rotation) < 0.01 || Math.Abs(nestedRef.Rotation - Math.PI / 2) < 0.01 || Math.Abs(nestedRef.Rotation - Math.PI) < 0.01 || Math.Abs(nestedRef.Rotation - 3 * Math.PI / 2) < 0.01 || Math.Abs(nestedRef.Rotation - 2 * Math.PI) < 0.01)
                                            {
                                                try
                                                {
                                                    // This only probes whether the extents property can
                                                    // be read. The value is discarded, and a nested
                                                    // reference that throws is skipped. HostVersion picks
                                                    // the property name in the same three ranges (≤162,
                                                    // ≤172, above) at every reflection site in this
                                                    // method. Keep them identical.
                                                    if (SessionState.HostVersion <= 162)
                                                    {
                                                        PropertyInfo extentsProperty = member.GetType().GetProperty("GeometricExtents");
                                                        extentsProperty.GetValue(member, null);
                                                    }
                                                    else if (SessionState.HostVersion <= 172)
                                                    {
                                                        PropertyInfo extentsProperty = member.GetType().GetProperty("Bounds");
                                                        extentsProperty.GetValue(member, null);
                                                    }
                                                    else
                                                    {
                                                        PropertyInfo extentsProperty = member.GetType().GetProperty("GeometricExtents");
                                                        extentsProperty.GetValue(member, null);
                                                    }
                                                }
                                                catch
                                                {
                                                    continue;
                                                }
                                                // The nested definition is opened through the nested
                                                // reference's BlockTableRecord, not its owner.
                                                BlockTableRecord nestedRecord = (BlockTableRecord)acTrans.GetObject(nestedRef.BlockTableRecord, OpenMode.ForRead);
                                                // Only resolved xrefs and plain blocks are measured.
                                                // Any other xref status adds nothing to the box.
                                                if (nestedRecord.XrefStatus == XrefStatus.Resolved || nestedRecord.XrefStatus == XrefStatus.NotAnXref)
                                                {
                                                    bool nestedBoundsUnset = true;
                                                    Point2d nestedMin = default(Point2d);
                                                    Point2d nestedMax = default(Point2d);
                                                    // The nested box follows the same seed-then-widen
                                                    // rule as the outer box, with nestedBoundsUnset as
                                                    // its flag.
                                                    foreach (ObjectId nestedId in nestedRecord)
                                                    {
                                                        DBObject nestedMember = acTrans.GetObject(nestedId, OpenMode.ForRead);
                                                        if (nestedMember is Polyline || nestedMember is Line || nestedMember is Region)
                                                        {
                                                            // Members on layers that are off or frozen do not
                                                            // count toward the box.
                                                            LayerTableRecord layer = (LayerTableRecord)acTrans.GetObject(((Entity)nestedMember).LayerId, OpenMode.ForRead);
                                                            if (!layer.IsOff && !layer.IsFrozen)
                                                            {
                                                                Extents3d entityExtents;
                                                                if (SessionState.HostVersion <= 162)
                                                                {
                                                                    PropertyInfo extentsProperty = nestedMember.GetType().GetProperty("GeometricExtents");
                                                                    entityExtents = (Extents3d)extentsProperty.GetValue(nestedMember, null);
                                                                }
                                                                else if (SessionState.HostVersion <= 172)
                                                                {
                                                                    PropertyInfo extentsProperty = nestedMember.GetType().GetProperty("Bounds");
                                                                    entityExtents = (Extents3d)extentsProperty.GetValue(nestedMember, null);
                                                                }
                                                                else
                                                                {
                                                                    PropertyInfo extentsProperty = nestedMember.GetType().GetProperty("GeometricExtents");
                                                                    entityExtents = ((Extents3d?)extentsProperty.GetValue(nestedMember, null)).Value;
                                                                }
                                                                if (nestedBoundsUnset)
                                                                {
                                                                    nestedBoundsUnset = false;
                                                                    nestedMin = entityExtents.MinPoint.Convert2d(new Plane());
                                                                    nestedMax = entityExtents.MaxPoint.Convert2d(new Plane());
                                                                }
                                                                else
                                                                {
                                                                    nestedMin = new Point2d(Math.Min(nestedMin.X, entityExtents.MinPoint.X), Math.Min(nestedMin.Y, entityExtents.MinPoint.Y));
                                                                    nestedMax = new Point2d(Math.Max(nestedMax.X, entityExtents.MaxPoint.X), Math.Max(nestedMax.Y, entityExtents.MaxPoint.Y));
                                                                }
                                                            }
                                                        }
                                                    }
                                                    // A nested box with an area below 0.01 is dropped.
                                                    // This covers a nested definition with no visible
                                                    // qualifying member, whose box stays (0,0)-(0,0).
                                                    if (Math.Abs((nestedMax.X - nestedMin.X) * (nestedMax.Y - nestedMin.Y)) >= 0.01)
                                                    {
                                                        // The nested block's local box is mapped into the
                                                        // outer block's space the same way as the outer
                                                        // reference further below. Subtract the definition origin,
                                                        // scale each axis, rotate the four corners about the
                                                        // insertion point, and then take their axis-aligned
                                                        // bounds. Example: box (0,0)-(10,5), origin (0,0),
                                                        // insertion (100,50), scale 1, rotation π/2 turns
                                                        // the corners into
                                                        // (100,50),(100,60),(95,60),(95,50), giving bounds
                                                        // (95,50)-(100,60).
                                                        nestedMin = new Point2d(nestedMin.X - nestedRecord.Origin.X, nestedMin.Y - nestedRecord.Origin.Y);
                                                        nestedMax = new Point2d(nestedMax.X - nestedRecord.Origin.X, nestedMax.Y - nestedRecord.Origin.Y);
                                                        double rotation = nestedRef.Rotation;
                                                        Point2d nestedInsert = nestedRef.Position.Convert2d(new Plane());
                                                        Point2d nestedCorner1 = new Point2d(nestedInsert.X + nestedMin.X * nestedRef.ScaleFactors.X, nestedInsert.Y + nestedMin.Y * nestedRef.ScaleFactors.Y).RotateBy(rotation, nestedInsert);
                                                        Point2d nestedCorner2 = new Point2d(nestedInsert.X + nestedMax.X * nestedRef.ScaleFactors.X, nestedInsert.Y + nestedMin.Y * nestedRef.ScaleFactors.Y).RotateBy(rotation, nestedInsert);
                                                        Point2d nestedCorner3 = new Point2d(nestedInsert.X + nestedMax.X * nestedRef.ScaleFactors.X, nestedInsert.Y + nestedMax.Y * nestedRef.ScaleFactors.Y).RotateBy(rotation, nestedInsert);
                                                        Point2d nestedCorner4 = new Point2d(nestedInsert.X + nestedMin.X * nestedRef.ScaleFactors.X, nestedInsert.Y + nestedMax.Y * nestedRef.ScaleFactors.Y).RotateBy(rotation, nestedInsert);
                                                        nestedMin = new Point2d(Math.Min(Math.Min(nestedCorner1.X, nestedCorner2.X), Math.Min(nestedCorner3.X, nestedCorner4.X)), Math.Min(Math.Min(nestedCorner1.Y, nestedCorner2.Y), Math.Min(nestedCorner3.Y, nestedCorner4.Y)));
                                                        nestedMax = new Point2d(Math.Max(Math.Max(nestedCorner1.X, nestedCorner2.X), Math.Max(nestedCorner3.X, nestedCorner4.X)), Math.Max(Math.Max(nestedCorner1.Y, nestedCorner2.Y), Math.Max(nestedCorner3.Y, nestedCorner4.Y)));
                                                        // The mapped nested box joins the outer box the same
                                                        // way as a direct member's extents.
                                                        if (boundsUnset)
                                                        {
                                                            boundsUnset = false;
                                                            point2dMin = nestedMin;
                                                            point2dMax = nestedMax;
                                                        }
                                                        else
                                                        {
                                                            point2dMin = new Point2d(Math.Min(point2dMin.X, nestedMin.X), Math.Min(point2dMin.Y, nestedMin.Y));
                                                            point2dMax = new Point2d(Math.Max(point2dMax.X, nestedMax.X), Math.Max(point2dMax.Y, nestedMax.Y));
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (member is Polyline || member is Line || member is Region)
                                    {
                                        // Direct members are measured in definition coordinates,
                                        // which is also how the caches store boxes, before any
                                        // reference's scale, rotation or insertion point is
                                        // applied.
                                        LayerTableRecord layer = (LayerTableRecord)acTrans.GetObject(((Entity)member).LayerId, OpenMode.ForRead);
                                        if (!layer.IsOff && !layer.IsFrozen)
                                        {
                                            Extents3d entityExtents;
                                            if (SessionState.HostVersion <= 162)
                                            {
                                                PropertyInfo extentsProperty = member.GetType().GetProperty("GeometricExtents");
                                                entityExtents = (Extents3d)extentsProperty.GetValue(member, null);
                                            }
                                            else if (SessionState.HostVersion <= 172)
                                            {
                                                PropertyInfo extentsProperty = member.GetType().GetProperty("Bounds");
                                                entityExtents = (Extents3d)extentsProperty.GetValue(member, null);
                                            }
                                            else
                                            {
                                                PropertyInfo extentsProperty = member.GetType().GetProperty("GeometricExtents");
                                                entityExtents = ((Extents3d?)extentsProperty.GetValue(member, null)).Value;
                                            }
                                            if (boundsUnset)
                                            {
                                                boundsUnset = false;
                                                point2dMin = entityExtents.MinPoint.Convert2d(new Plane());
                                                point2dMax = entityExtents.MaxPoint.Convert2d(new Plane());
                                            }
                                            else
                                            {
                                                // Later members widen the box: min takes the smaller
                                                // coordinate and max the larger. Example:
                                                // (0,0)-(10,5) joined with (−2,1)-(4,8) gives
                                                // (−2,0)-(10,8).
                                                point2dMin = new Point2d(Math.Min(point2dMin.X, entityExtents.MinPoint.X), Math.Min(point2dMin.Y, entityExtents.MinPoint.Y));
                                                point2dMax = new Point2d(Math.Max(point2dMax.X, entityExtents.MaxPoint.X), Math.Max(point2dMax.Y, entityExtents.MaxPoint.Y));
                                            }
                                        }
                                    }
                                }

                                //如果数值过小，放弃写入字典
                                if (Math.Abs((point2dMax.X - point2dMin.X) * (point2dMax.Y - point2dMin.Y)) < 0.0001)
                                {
                                    // Nothing is cached for a dropped definition, so another
                                    // reference to it in this run is measured again and dropped
                                    // again.
                                    continue;
                                }

                                // Xrefs are cached by file path and other blocks by name, matching
                                // the two lookups above.
                                if (blockRecord.PathName != "")
                                {
                                    var newRefAttr = new RefAttr
                                    {
                                        FileName = blockRecord.PathName,
                                        MinPt = point2dMin,
                                        MaxPt = point2dMax
                                    };
                                    SessionState.XrefFrameCache.Add(newRefAttr);
                                }
                                else
                                {
                                    var newBlockAttr = new BlockAttr
                                    {
                                        BlockName = blockRecord.Name,
                                        MinPt = point2dMin,
                                        MaxPt = point2dMax
                                    };
                                    SessionState.BlockFrameCache.Add(newBlockAttr);
                                }
                            }
                        }

                        // The cached box is in block-definition coordinates. Subtracting the block
                        // origin, scaling per axis and rotating about the insertion point maps it
                        // into the owning space. Example: box (0,0)-(400,300), origin (0,0),
                        // insertion (1000,0), scale 1, rotation 0 gives PP1 (1000,0), PP2
                        // (1400,0), PP3 (1400,300), PP4 (1000,300), Height 400, Width 300. Height
                        // here always runs along the block's own X axis, so it is not forced to be
                        // the longer side.
                        point2dMin = new Point2d(point2dMin.X - blockRecord.Origin.X,
                                                   point2dMin.Y - blockRecord.Origin.Y);
                        point2dMax = new Point2d(point2dMax.X - blockRecord.Origin.X,
                                                   point2dMax.Y - blockRecord.Origin.Y);

                        var beta = blockReference.Rotation;
                        var insertPoint = blockReference.Position.Convert2d(new Plane());
                        // The corners go min-min, max-min, max-max, min-max, so Height is the
                        // scaled X extent and Width the scaled Y extent. Each corner is scaled
                        // first and then rotated about the insertion point.
                        var corner1 = new Point2d(insertPoint.X + point2dMin.X * blockReference.ScaleFactors.X, insertPoint.Y + point2dMin.Y * blockReference.ScaleFactors.Y)
                            .RotateBy(beta, insertPoint);
                        var corner2 = new Point2d(insertPoint.X + point2dMax.X * blockReference.ScaleFactors.X, insertPoint.Y + point2dMin.Y * blockReference.ScaleFactors.Y)
                            .RotateBy(beta, insertPoint);
                        var corner3 = new Point2d(insertPoint.X + point2dMax.X * blockReference.ScaleFactors.X, insertPoint.Y + point2dMax.Y * blockReference.ScaleFactors.Y)
                            .RotateBy(beta, insertPoint);
                        var corner4 = new Point2d(insertPoint.X + point2dMin.X * blockReference.ScaleFactors.X, insertPoint.Y + point2dMax.Y * blockReference.ScaleFactors.Y)
                            .RotateBy(beta, insertPoint);

                        // The owner record of the reference gives its layout, as during picking.
                        var btr = (BlockTableRecord)acTrans.GetObject(blockReference.BlockId, OpenMode.ForRead);
                        var acLayout = (Layout)acTrans.GetObject(btr.LayoutId, OpenMode.ForRead);
                        // This is the picking rotation test inverted. The frame is kept when
                        // TabOrder is 0 or below, or when rotation lies within 0.01 of 0 or 2π.
                        // Otherwise the pick is dropped without a message.
                        if (acLayout.TabOrder <= 0 || !(beta > 0.01) || !(beta < 2 * Math.PI - 0.01))
                        {

                            var blockFrame = new TkStruct
                            {
                                PP1 = corner1,
                                PP2 = corner2,
                                PP3 = corner3,
                                PP4 = corner4,
                                MaxX = Math.Max(Math.Max(corner1.X, corner2.X), Math.Max(corner3.X, corner4.X)),
                                MaxY = Math.Max(Math.Max(corner1.Y, corner2.Y), Math.Max(corner3.Y, corner4.Y)),
                                MinX = Math.Min(Math.Min(corner1.X, corner2.X), Math.Min(corner3.X, corner4.X)),
                                MinY = Math.Min(Math.Min(corner1.Y, corner2.Y), Math.Min(corner3.Y, corner4.Y)),
                                Height = corner1.GetDistanceTo(corner2),
                                Width = corner2.GetDistanceTo(corner3),
                                TabOrder = acLayout.TabOrder,
                                TkLayout = acLayout.LayoutName
                            };
                            frames.Add(blockFrame);
                        }
                    }
                }

                // Reached when every pick was dropped, when none was made, or after the Escape
                // flag cleared the selection.
                if (frames.Count == 0)
                {
                    Show();
                    // The transaction ends without Commit before the warning, and the form is
                    // visible again for the next attempt.
                    acTrans.Dispose();
                    MessageBox.Show("未发现可打印图元。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                //声明实物DBDictionary
                DBDictionary acLyDict = (DBDictionary)acTrans.GetObject(Application.DocumentManager.MdiActiveDocument.Database.LayoutDictionaryId, OpenMode.ForRead);

                //和指定的布局名称获取布局
                var acLayout1 = (Layout)acTrans.GetObject(acLyDict.GetAt(LayoutManager.Current.CurrentLayout), OpenMode.ForRead);

                // The validator works on plSetting, a separate PlotSettings object filled from the
                // current layout, so the layout itself is not changed.
                var plSvr = PlotSettingsValidator.Current;

                //配置打印机和布局配置，比如页面大小，以使用它们配置页面
                var plSetting = new PlotSettings(acLayout1.ModelType);
                // CopyFrom runs before the device is set, so the device chosen next is not
                // replaced by the layout's own device.
                plSetting.CopyFrom(acLayout1);
                // Only the device is set here, with a null media name; the media is matched and
                // set further down.
                plSvr.SetPlotConfigurationName(plSetting, SessionState.PlotDeviceName, null);
                // RefreshLists reloads the lists for the new device, so the canonical media names
                // read next belong to PlotDeviceName.
                plSvr.RefreshLists(plSetting);

                //设置详细内容以及如何有效替代“绘图设置”，根据该布局相匹配一个可得到的媒介名称
                foreach (string canonicalName in plSvr.GetCanonicalMediaNameList(plSetting))
                {
                    // MediaName is compared with these display names, not with the canonical
                    // names.
                    string localeName = plSvr.GetLocaleMediaName(plSetting, canonicalName);
                    // A MediaName containing the "(自定义)" marker matches the entry whose display
                    // name is exactly that marker. Any other MediaName must equal a display name
                    // in full, ignoring case. The first match wins, and when nothing matches,
                    // CanonicalMediaName keeps the value it held before.
                    if (SessionState.MediaName.Contains(@"(自定义)"))
                    {
                        if (localeName.ToLower() == @"(自定义)")
                        {
                            SessionState.CanonicalMediaName = canonicalName;
                            break;
                        }
                    }
                    else
                    {
                        if (localeName.ToLower() == SessionState.MediaName.ToLower())
                        {
                            SessionState.CanonicalMediaName = canonicalName;
                            break;
                        }
                    }
                }

                if (SessionState.MediaName.Contains(@"(自定义)"))
                {
                    // For the custom case, the text between the first '(' and the next ')' must be
                    // an integer, or Convert.ToInt32 throws. Example: "W(600)(自定义)" gives
                    // PaperShortSide 600 and PaperLongSide 0.
                    var str1 = SessionState.MediaName.Split('(')[1];
                    SessionState.PaperShortSide = Convert.ToInt32(str1.Split(')')[0]);
                    SessionState.PaperLongSide = 0;
                }
                else
                {
                    // The matched media is applied and the lists refreshed before PlotPaperSize is
                    // read, so the size belongs to that media.
                    plSvr.SetCanonicalMediaName(plSetting, SessionState.CanonicalMediaName);
                    plSvr.RefreshLists(plSetting);
                    // Paper sides are rounded, with PaperShortSide taking the shorter and PaperLongSide the
                    // longer. Example: a 297.0 × 210.0 paper size gives PaperShortSide 210 and PaperLongSide
                    // 297.
                    SessionState.PaperShortSide = Math.Min((int)Math.Round(plSetting.PlotPaperSize.X), (int)Math.Round(plSetting.PlotPaperSize.Y));
                    SessionState.PaperLongSide = Math.Max((int)Math.Round(plSetting.PlotPaperSize.X), (int)Math.Round(plSetting.PlotPaperSize.Y));
                }
                // The settings copy, the validator and the transaction are released before
                // plotting. frames holds only points, lengths, tab orders and layout names, so it
                // does not depend on them.
                plSvr.Dispose();
                plSetting.Dispose();
                acTrans.Dispose();
                // Called only after CanonicalMediaName lookup and both paper sides have been
                // stored in SessionState.
                CadInterop.AcadNativeMethods.PlotSelection(frames, true);
            }
        }
    }
}
