/*
 * Provides AutoCAD helper routines: zooming the active view to the drawing extents with a scale
 * factor, measuring a text entity's trimmed bounding box in the current UCS, and comparers and
 * predicate holders over the bounds and tab order of TkStruct items. SessionState.HostVersion
 * decides, in both geometry routines, whether a native call or a reflected member is used, and the
 * reflected names come from StringTable. A separate endless loop draws SessionState.CursorText at
 * the mouse pointer on the drawing window.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CalsaTra;
using AppState;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace CadInterop
{
    internal partial class AcadNativeMethods
    {
        /// <summary>
        /// Static state shared across the partial class; the static constructor sets all four to
        /// zero.
        /// </summary>
        private static int savedBackgroundPlot, ReservedTwo, ReservedThree, ReservedFour;

        static AcadNativeMethods()
        {
            savedBackgroundPlot = 0;
            ReservedTwo = 0;
            ReservedThree = 0;
            ReservedFour = 0;
        }

        /// <summary>
        /// Uses the model-space extents when TileMode is set and the paper-space extents otherwise.
        /// Only X and Y are used. Needs an active document, because the editor and database are
        /// taken from MdiActiveDocument.
        /// </summary>
        public static void ZoomToExtentsScaled(double scale)
        {
            Document document = Application.DocumentManager.MdiActiveDocument;
            var editor  = document.Editor;
            Database db = document.Database;
            Point3d extMin, extMax;

            if (db.TileMode)
            {
                extMin = db.Extmin;
                extMax = db.Extmax;
            }
            else
            {
                extMin = db.Pextmin;
                extMax = db.Pextmax;
            }

            Point2d lowerLeft = new Point2d(extMin.X, extMin.Y);
            Point2d upperRight = new Point2d(extMax.X, extMax.Y);

            ViewTableRecord view= new ViewTableRecord();
            // The SessionState.HostVersion threshold picks between a native call and a reflection
            // call. Both branches leave view in a usable state before its properties are set.
            if (SessionState.HostVersion <=  162)
                GetCurrentView(view.UnmanagedObject, IntPtr.Zero);
            else
            {
                MethodInfo getView = editor.GetType().GetMethod(StringTable.Get(15072));
                view = (ViewTableRecord)getView.Invoke(editor, null);
            }
            // Centre is the midpoint of the extents, and each side is scaled by scale. For extents
            // (0,0)-(100,50) and scale = 1.1 the centre is (50,25), the height 55 and the width 110,
            // so a value above 1 leaves a margin around the drawing.
            view.CenterPoint = lowerLeft + (upperRight - lowerLeft) / 2.0;
            view.Height = (upperRight.Y - lowerLeft.Y) * scale;
            view.Width = (upperRight.X - lowerLeft.X) * scale;
            view.Target = new Point3d(0, 0, 0);

            // The same version threshold used for the read picks how the modified view is written
            // back, so the read and the write always go through the same mechanism.
            if (SessionState.HostVersion <= 162)
                SetCurrentView(view.UnmanagedObject, IntPtr.Zero);
            else
            {
                MethodInfo setView = editor.GetType().GetMethod(StringTable.Get(15104));
                setView.Invoke(editor, new object[] { view });
            }

        }
        /// <summary>
        /// Measures a fresh DBText placed at the origin with a Z-axis normal and carrying the
        /// source's style-related properties. Its extents come out unrotated and untranslated, and
        /// are then mapped onto the source text's plane and rotation and finally into the current
        /// UCS.
        /// </summary>
        public static Extents3d GetTrimmedTextExtents(DBText text)
        {
            DBText copy = new DBText();
            copy.Normal = Vector3d.ZAxis;
            copy.Position = Point3d.Origin;
            // Trimming both ends makes the first measurement cover only the visible characters.
            copy.TextString = text.TextString.Trim();

            // One property, whose reflected name depends on the host version, is copied from the
            // original text to the copy.
            if (SessionState.HostVersion <= 172)
            {
                PropertyInfo property = copy.GetType().GetProperty(StringTable.Get(16204));
                property.SetValue(copy, property.GetValue(text, null), null);
            }
            else
            {
                PropertyInfo property = copy.GetType().GetProperty(StringTable.Get(16226));
                property.SetValue(copy, property.GetValue(text, null), null);
            }

            copy.LineWeight = text.LineWeight;
            copy.Thickness = text.Thickness;
            copy.HorizontalMode = text.HorizontalMode;
            copy.VerticalMode = text.VerticalMode;
            copy.Height = text.Height;
            copy.WidthFactor = text.WidthFactor;
            copy.IsMirroredInX = text.IsMirroredInX;
            copy.IsMirroredInY = text.IsMirroredInY;
            copy.Oblique = text.Oblique;
            // The extents property is chosen over three HostVersion ranges. Only the newest range
            // reads it as a nullable and takes Value, which throws if the property returned null.
            Extents3d box = new Extents3d();
            if (SessionState.HostVersion <= 162)
            {
                PropertyInfo property = copy.GetType().GetProperty(StringTable.Get(8894));
                box = (Extents3d)(property.GetValue(copy, null));
            }
            else if (SessionState.HostVersion <= 172)
            {
                PropertyInfo property = copy.GetType().GetProperty(StringTable.Get(8920));
                box = (Extents3d)(property.GetValue(copy, null));
            }
            else
            {

                PropertyInfo property = copy.GetType().GetProperty(StringTable.Get(8956));
                box = ((Extents3d?)(property.GetValue(copy, null))).Value;

            }
            Point3d minPoint = box.MinPoint;
            Point3d maxPoint = box.MaxPoint;

            // Runs only when the string has leading whitespace. The copy is remeasured with only
            // the trailing whitespace removed, so the leading spaces add to its width.
            if (text.TextString != text.TextString.TrimStart())
            {

                copy.TextString = text.TextString.TrimEnd();


                Extents3d paddedBox = new Extents3d();
                if (SessionState.HostVersion <= 162)
                {
                    PropertyInfo property = copy.GetType().GetProperty(StringTable.Get(8894));
                    paddedBox = (Extents3d)(property.GetValue(copy, null));

                }
                else if (SessionState.HostVersion <= 172)
                {
                    PropertyInfo property = copy.GetType().GetProperty(StringTable.Get(8920));
                    paddedBox = (Extents3d)(property.GetValue(copy, null));
                }
                else
                {

                    PropertyInfo property = copy.GetType().GetProperty(StringTable.Get(8956));
                    paddedBox = ((Extents3d?)(property.GetValue(copy, null))).Value;


                }

                // The extra width from the leading spaces shifts the trimmed box to the right. If
                // the trimmed width is 10 and the width with leading spaces is 14, shift is 4 and
                // both corners move 4 units in X.
                double shift = paddedBox.MaxPoint.X - paddedBox.MinPoint.X - (box.MaxPoint.X - box.MinPoint.X);
                minPoint = new Point3d(shift + box.MinPoint.X, box.MinPoint.Y, 0);
                maxPoint = new Point3d(shift + box.MaxPoint.X, box.MaxPoint.Y, 0);
            }

            // Each corner is rotated about the origin by the text's rotation and then placed on
            // the plane through text.Position with text.Normal. This moves the origin-based
            // measurement to where the text actually sits.
            Plane plane = new Plane(text.Position, text.Normal);
            minPoint = plane.EvaluatePoint(minPoint.Convert2d(new Plane()).RotateBy(text.Rotation, Point2d.Origin));
            maxPoint = plane.EvaluatePoint(maxPoint.Convert2d(new Plane()).RotateBy(text.Rotation, Point2d.Origin));
            // Both corners are taken from world coordinates into the current UCS by the inverse of
            // its matrix.
            var ucs = Application.DocumentManager.MdiActiveDocument.Editor.CurrentUserCoordinateSystem;
            minPoint = minPoint.TransformBy(ucs.Inverse());    
            maxPoint = maxPoint.TransformBy(ucs.Inverse());
            // Keeps the old minPoint, because minPoint is overwritten before the max corner is built.
            Point3d oldMin = minPoint;
            // Rotation can swap which corner is smaller, so per-axis min and max rebuild an
            // ordered box with Z set to 0. For corners (5,2) and (1,8), the result is (1,2) to
            // (5,8).
            minPoint = new Point3d(Math.Min(minPoint.X, maxPoint.X), Math.Min(oldMin.Y, maxPoint.Y), 0);
            maxPoint = new Point3d(Math.Max(oldMin.X, maxPoint.X), Math.Max(oldMin.Y, maxPoint.Y), 0);
            box = new Extents3d();
            box.Set(minPoint, maxPoint);
            return box;


        }

        /// <summary>
        /// Orders TkStruct items ascending by TabOrder.
        /// </summary>
        class TabOrderComparer : IComparer<TkStruct>
     {
      public int Compare(TkStruct x, TkStruct y)
            {
                return x.TabOrder.CompareTo(y.TabOrder);
            }

         }


        /// <summary>
        /// These four comparers each order TkStruct items ascending by one bound: MinX, MinY, MaxX
        /// or MaxY.
        /// </summary>
        public class MinXComparer : IComparer<TkStruct>
        {
            public int Compare(TkStruct x, TkStruct y)
            {
                return x.MinX.CompareTo(y.MinX);
            }


        }
        public class MinYComparer : IComparer<TkStruct>
        {
            public int Compare(TkStruct x, TkStruct y)
            {
                return x.MinY.CompareTo(y.MinY);
            }


        }
        public class MaxXComparer : IComparer<TkStruct>
        {
            public int Compare(TkStruct x, TkStruct y)
            {
                return x.MaxX.CompareTo(y.MaxX);
            }


        }
        public class MaxYComparer : IComparer<TkStruct>
        {
            public int Compare(TkStruct x, TkStruct y)
            {
                return x.MaxY.CompareTo(y.MaxY);
            }


        }

        /// <summary>
        /// Compares items against one BlockTableRecord, ignoring case by lowering both sides.
        /// acBTableRecord must be set before either method is called.
        /// </summary>
        private sealed class BlockNameFilter
        {
            public BlockTableRecord acBTableRecord;

            public bool MatchesPathName(RefAttr p)
            {
                return p.FileName.ToLower() == acBTableRecord.PathName.ToLower();
            }

            public bool MatchesBlockName(BlockAttr p)
            {
                return p.BlockName.ToLower() == acBTableRecord.Name.ToLower();
            }
        }

        /// <summary>
        /// Matches frames whose TabOrder equals TabOrderValue exactly.
        /// </summary>
        private sealed class TabOrderFilter
        {
            public int TabOrderValue;

            public bool HasTabOrder(TkStruct frame)
            {
                return frame.TabOrder == TabOrderValue;
            }
        }

        private sealed class RowFilter
        {
            public TabOrderFilter TabFilter;
            public TkStruct Target;

            /// <summary>
            /// Compares the sum of MinY and MaxY, which is twice the vertical centre, against 0.98
            /// times the sum of both heights. This means the frames must overlap vertically by more
            /// than a small margin. For a target spanning 0 to 10, a frame spanning 8 to 18 passes
            /// (16 &lt; 19.6) and one spanning 15 to 25 fails (30).
            /// </summary>
            public bool MatchesRowCenter(TkStruct frame)
            {
                return Math.Abs(frame.MinY + frame.MaxY - (Target.MaxY + Target.MinY)) < 0.98 * (frame.MaxY - frame.MinY + (Target.MaxY - Target.MinY));
            }

            public bool MatchesRowCenterAlt(TkStruct frame)
            {
                return Math.Abs(frame.MinY + frame.MaxY - (Target.MaxY + Target.MinY)) < 0.98 * (frame.MaxY - frame.MinY + (Target.MaxY - Target.MinY));
            }

            /// <summary>
            /// Scales the frame's MaxY itself by 0.98, so the margin grows with distance from zero.
            /// For Target.MinY = 100, MaxY 103 passes (100.94) and MaxY 102 fails (99.96).
            /// </summary>
            public bool ExtendsPastTargetBottom(TkStruct frame)
            {
                return 0.98 * frame.MaxY > Target.MinY;
            }

            public bool ExtendsPastTargetBottomAlt(TkStruct frame)
            {
                return 0.98 * frame.MaxY > Target.MinY;
            }

            public bool ExtendsPastTargetBottomSecond(TkStruct frame)
            {
                return 0.98 * frame.MaxY > Target.MinY;
            }

            public bool ExtendsPastTargetBottomThird(TkStruct frame)
            {
                return 0.98 * frame.MaxY > Target.MinY;
            }
        }

        private sealed class ColumnFilter
        {
            public TabOrderFilter TabFilter;
            public TkStruct Target;

            /// <summary>
            /// Applies the row centre test on the X axis. For a target spanning X 0 to 10, a frame
            /// spanning 9 to 19 passes (18 &lt; 19.6).
            /// </summary>
            public bool MatchesColumnCenter(TkStruct frame)
            {
                return Math.Abs(frame.MinX + frame.MaxX - (Target.MaxX + Target.MinX)) < 0.98 * (frame.MaxX - frame.MinX + (Target.MaxX - Target.MinX));
            }

            public bool MatchesColumnCenterAlt(TkStruct frame)
            {
                return Math.Abs(frame.MinX + frame.MaxX - (Target.MaxX + Target.MinX)) < 0.98 * (frame.MaxX - frame.MinX + (Target.MaxX - Target.MinX));
            }

            /// <summary>
            /// Scales the target's MaxX by 0.98. With Target.MaxX = 50, a frame with MinX 48 passes
            /// and one with MinX 49.5 fails, since the limit is 49.
            /// </summary>
            public bool StartsBeforeTargetEnd(TkStruct frame)
            {
                return frame.MinX < 0.98 * Target.MaxX;
            }

            public bool StartsBeforeTargetEndAlt(TkStruct frame)
            {
                return frame.MinX < 0.98 * Target.MaxX;
            }

            public bool StartsBeforeTargetEndSecond(TkStruct frame)
            {
                return frame.MinX < 0.98 * Target.MaxX;
            }

            public bool StartsBeforeTargetEndThird(TkStruct frame)
            {
                return frame.MinX < 0.98 * Target.MaxX;
            }
        }


        /// <summary>
        /// Never returns, so the thread that calls it is given over to the loop. Each pass where
        /// ShowCursorText is set draws CursorText in gray at the pointer, with a transparent
        /// background.
        /// </summary>
        public static void RunCursorTracker()
        {

            // Created once before the loop, so every pass reuses the same font.
            int font = NativeApi.ControlFlags.CreateFont(10, 10, 0, 0, 8, 0, 0, 0, 1, 4, 32, 2, 0, new StringBuilder(StringTable.Get(16252)));
         while(true)
            {
                if (SessionState.ShowCursorText)
                {
                // The drawing window's handle is read at a fixed offset from the pointer returned
                // by GetAcadDrawingView.
                IntPtr hWnd = Marshal.ReadIntPtr(GetAcadDrawingView(), 32);

                // A device context is obtained on each pass and released after drawing, so none is
                // held during the sleep.
                IntPtr hdc = NativeApi.ControlFlags.GetDC(hWnd);
                NativeApi.ControlFlags.SelectObject(hdc, font);
                NativeApi.ControlFlags.SetTextColor(hdc, 0x888888);
                // Mode 1 is the GDI transparent background mode, so the text is drawn without
                // filling a rectangle behind it.
                NativeApi.ControlFlags.SetBkMode(hdc, 1);
                System.Drawing.Point point = Cursor.Position;

                // Cursor.Position is in screen coordinates. Converting it to the window's client
                // area places the text at the pointer.
                NativeApi.ControlFlags.ScreenToClient(hWnd, ref point);
                // The length passed is the byte count of CursorText in the system default
                // encoding, not its character count.
                NativeApi.ControlFlags.TextOut(hdc, point.X, point.Y, new StringBuilder(SessionState.CursorText), Encoding.Default.GetByteCount(SessionState.CursorText));
                NativeApi.ControlFlags.ReleaseDC(hWnd, hdc);
                }

                // Polls every 500 ms, also while SessionState.ShowCursorText is false.
                Thread.Sleep(500);
            }

        }

    }
}
