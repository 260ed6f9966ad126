// Part of the CAD host stand-in: the drawing's entities. Every entity is made of straight edges, which give
// its extents, its picking, its intersections and its picture in the document window.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum Intersect { OnBothOperands }
    public enum BooleanOperationType { BoolIntersect }
    public enum Poly2dType { SimplePoly }
    public enum Poly3dType { SimplePoly }
    public enum TextHorizontalMode { TextLeft }
    public enum TextVerticalMode { TextBase }
    public enum LineWeight { ByLayer = -1 }

    public abstract class Entity : DBObject
    {
        internal BlockTableRecord Owner;
        internal bool Highlighted;
        internal string Layer = "0";
        public ObjectId LayerId => Db?.Layer(Layer).ObjectId ?? ObjectId.Null;
        public ObjectId BlockId => Owner?.ObjectId ?? ObjectId.Null;
        /// <summary>
        /// Sets only the layer, always to 0, in this stub; AutoCAD takes the database's current
        /// layer, colour, linetype and other defaults.
        /// </summary>
        public void SetDatabaseDefaults() => Layer = "0";
        internal bool Shown { get { LayerTableRecord l = Db?.Layer(Layer); return l == null || !l.IsOff && !l.IsFrozen; } }

        // The CAD system refuses the extents of an entity that has no geometry.
        public Extents3d GeometricExtents => Extents3d.Of(Points()) ?? throw new InvalidOperationException("eInvalidExtents");

        public void Highlight(FullSubentityPath path, bool highlightAll) { Highlighted = true; Redraw(); }
        public void Unhighlight(FullSubentityPath path, bool highlightAll) { Highlighted = false; Redraw(); }

        // Points where the edges of the two entities cross (in plan).
        public void IntersectWith(Entity entityPointer, Intersect intersectType, Point3dCollection points, int thisGraphicSystemMarker, int otherGraphicSystemMarker)
        {
            foreach (var a in Edges())
                foreach (var b in entityPointer.Edges())
                {
                    Vector3d r = a.Item2 - a.Item1, s = b.Item2 - b.Item1, q = b.Item1 - a.Item1;
                    double d = r.X * s.Y - r.Y * s.X;
                    if (Math.Abs(d) <= 1e-12 * r.Length * s.Length) continue;
                    double t = (q.X * s.Y - q.Y * s.X) / d, u = (q.X * r.Y - q.Y * r.X) / d;
                    const double e = 1e-10;
                    if (t >= -e && t <= 1 + e && u >= -e && u <= 1 + e)
                        points.Add(a.Item1 + r * t);
                }
        }

        internal abstract string DxfName { get; }
        internal abstract IEnumerable<Tuple<Point3d, Point3d>> Edges();
        internal IEnumerable<Point3d> Points() => Edges().SelectMany(e => new[] { e.Item1, e.Item2 });

        // The value of a DXF group code used by selection filters, or null when the entity has no such group.
        internal virtual object Dxf(int code)
        {
            switch (code)
            {
                case 0: return DxfName;
                case 8: return Layer;
                case 67: return Owner?.Layout == null ? null : (object)(short)(Owner.Layout.ModelType ? 0 : 1);
                case 410: return Owner?.Layout?.LayoutName;
                default: return null;
            }
        }

        void Redraw() { if (Db != null) ApplicationServices.Application.DocumentManager.GetDocument(Db)?.Redraw(); }

        internal static IEnumerable<Tuple<Point3d, Point3d>> Chain(IList<Point3d> p, bool closed)
        {
            for (int i = 0; i + 1 < p.Count; i++) yield return Tuple.Create(p[i], p[i + 1]);
            if (closed && p.Count > 2) yield return Tuple.Create(p[p.Count - 1], p[0]);
        }
    }

    public class Line : Entity
    {
        public Line(Point3d pointer1, Point3d pointer2) { StartPoint = pointer1; EndPoint = pointer2; }
        public Point3d StartPoint { get; }
        public Point3d EndPoint { get; }
        internal override string DxfName => "LINE";
        internal override IEnumerable<Tuple<Point3d, Point3d>> Edges() { yield return Tuple.Create(StartPoint, EndPoint); }
    }

    // The lightweight polyline, of straight segments only.
    public class Polyline : Entity
    {
        internal readonly List<Point2d> Vertices = new List<Point2d>();
        public bool Closed { get; set; }
        public int NumberOfVertices => Vertices.Count;
        public Point2d GetPoint2dAt(int index) => Vertices[index];
        public void AddVertexAt(int index, Point2d pt, double bulge, double startWidth, double endWidth)
        {
            // A non-zero bulge throws and the widths are ignored in this stub; AutoCAD keeps arc
            // segments and widths.
            if (bulge != 0) throw new NotSupportedException("arc segments are not supported");
            Vertices.Insert(index, pt);
        }
        internal override string DxfName => "LWPOLYLINE";
        internal override IEnumerable<Tuple<Point3d, Point3d>> Edges() => Chain(Vertices.Select(v => new Point3d(v.X, v.Y, 0)).ToList(), Closed);
        internal override object Dxf(int code) =>
            code == 90 ? NumberOfVertices : code == 70 ? (object)(short)(Closed ? 1 : 0) : base.Dxf(code);
    }

    // The old-style polylines keep their vertices as objects of their own; here they are all simple
    // (straight-segment) polylines.
    public abstract class VertexPolyline : Entity, IEnumerable
    {
        internal readonly List<DBObject> Vertices = new List<DBObject>();
        internal bool Closed;
        public IEnumerator GetEnumerator() => Vertices.Select(v => v.ObjectId).ToList().GetEnumerator();
        internal abstract Point3d PositionOf(DBObject vertex);
        internal override string DxfName => "POLYLINE";
        internal override IEnumerable<Tuple<Point3d, Point3d>> Edges() => Chain(Vertices.Select(PositionOf).ToList(), Closed);
    }

    public sealed class Polyline2d : VertexPolyline
    {
        public Poly2dType PolyType { get; private set; }
        public void ConvertToPolyType(Poly2dType newVal) => PolyType = newVal;
        internal override Point3d PositionOf(DBObject vertex) => ((Vertex2d)vertex).Position;
        internal override object Dxf(int code) => code == 70 ? (short)(Closed ? 1 : 0) : base.Dxf(code);
    }

    public sealed class Vertex2d : DBObject
    {
        internal Vertex2d(Point3d position) { Position = position; }
        public Point3d Position { get; }
    }

    public sealed class Polyline3d : VertexPolyline
    {
        public Poly3dType PolyType { get; private set; }
        public void ConvertToPolyType(Poly3dType newVal) => PolyType = newVal;
        internal override Point3d PositionOf(DBObject vertex) => ((PolylineVertex3d)vertex).Position;
        internal override object Dxf(int code) => code == 70 ? (short)(8 | (Closed ? 1 : 0)) : base.Dxf(code);
    }

    public sealed class PolylineVertex3d : DBObject
    {
        internal PolylineVertex3d(Point3d position) { Position = position; }
        public Point3d Position { get; }
    }

    // Multilines are only recognised by type; drawing files cannot hold them.
    public sealed class Mline : Entity
    {
        internal override string DxfName => "MLINE";
        internal override IEnumerable<Tuple<Point3d, Point3d>> Edges() => Enumerable.Empty<Tuple<Point3d, Point3d>>();
    }

    // A region bounded by one simple polygon in the XY plane; no polygon means an empty region.
    public sealed class Region : Entity
    {
        internal List<Point2d> Outline = new List<Point2d>();
        public bool IsNull => Area <= Tolerance.EqualPoint;
        public double Area => Math.Abs(SignedArea(Outline));
        internal override string DxfName => "REGION";
        internal override IEnumerable<Tuple<Point3d, Point3d>> Edges() => Chain(Outline.Select(v => new Point3d(v.X, v.Y, 0)).ToList(), true);

        // One region for each closed polyline among the curves.
        public static DBObjectCollection CreateFromCurves(DBObjectCollection curveSegments)
        {
            // Curves other than closed lightweight polylines are skipped in this stub; AutoCAD
            // also builds regions from lines, arcs and other curves that join into closed loops.
            var regions = new DBObjectCollection();
            foreach (DBObject c in curveSegments)
                if (c is Polyline p && p.Closed)
                    regions.Add(new Region { Outline = p.Vertices.ToList(), Layer = p.Layer });
            return regions;
        }

        // The intersection clips this region by the other, which must be convex, and leaves the other region
        // empty, as the CAD system does.
        public void BooleanOperation(BooleanOperationType operation, Region otherRegion)
        {
            List<Point2d> clip = otherRegion.Outline.ToList();
            if (SignedArea(clip) < 0) clip.Reverse();
            List<Point2d> result = Outline;
            for (int i = 0; i < clip.Count && result.Count > 0; i++)
            {
                Point2d a = clip[i], b = clip[(i + 1) % clip.Count];
                Func<Point2d, double> side = p => (b.X - a.X) * (p.Y - a.Y) - (b.Y - a.Y) * (p.X - a.X);
                var next = new List<Point2d>();
                for (int j = 0; j < result.Count; j++)
                {
                    Point2d p = result[j], q = result[(j + 1) % result.Count];
                    double sp = side(p), sq = side(q);
                    if (sp >= 0) next.Add(p);
                    if (sp >= 0 != sq >= 0) next.Add(p + (q - p) * (sp / (sp - sq)));
                }
                result = next;
            }
            Outline = result;
            otherRegion.Outline = new List<Point2d>();
        }

        // The boundary as one line per edge.
        public void Explode(DBObjectCollection entitySet)
        {
            foreach (var e in Edges()) entitySet.Add(new Line(e.Item1, e.Item2) { Layer = Layer });
        }

        static double SignedArea(IList<Point2d> p)
        {
            double a = 0;
            for (int i = 0; i < p.Count; i++) a += p[i].X * p[(i + 1) % p.Count].Y - p[(i + 1) % p.Count].X * p[i].Y;
            return a / 2;
        }
    }

    // Single-line text; its box is measured with a fixed-pitch font whose characters are as wide as high.
    public sealed class DBText : Entity
    {
        public Point3d Position { get; set; }
        public Vector3d Normal { get; set; } = Vector3d.ZAxis;
        public string TextString { get; set; } = "";
        public double Height { get; set; } = 2.5;
        public double Rotation { get; set; }
        public double WidthFactor { get; set; } = 1;
        public double Oblique { get; set; }
        public double Thickness { get; set; }
        public LineWeight LineWeight { get; set; } = LineWeight.ByLayer;
        public TextHorizontalMode HorizontalMode { get; set; }
        public TextVerticalMode VerticalMode { get; set; }
        public bool IsMirroredInX { get; set; }
        public bool IsMirroredInY { get; set; }
        internal override string DxfName => "TEXT";

        internal override IEnumerable<Tuple<Point3d, Point3d>> Edges()
        {
            if (TextString.Length == 0) return Enumerable.Empty<Tuple<Point3d, Point3d>>();
            var plane = new Plane(Position, Normal);
            double w = TextString.Length * Height * WidthFactor;
            var box = new[] { new Point2d(0, 0), new Point2d(w, 0), new Point2d(w, Height), new Point2d(0, Height) };
            return Chain(box.Select(p => plane.EvaluatePoint(p.RotateBy(Rotation, Point2d.Origin))).ToList(), true);
        }
    }

    public sealed class BlockReference : Entity
    {
        internal BlockTableRecord Definition;
        public Point3d Position { get; internal set; }
        public double Rotation { get; internal set; }
        public Scale3d ScaleFactors { get; internal set; } = new Scale3d(1, 1, 1);
        public ObjectId BlockTableRecord => Definition?.ObjectId ?? ObjectId.Null;
        internal override string DxfName => "INSERT";
        internal override object Dxf(int code) => code == 2 ? Definition?.Name : base.Dxf(code);

        // The definition's edges, moved from its base point, scaled, rotated and placed at the position.
        internal override IEnumerable<Tuple<Point3d, Point3d>> Edges()
        {
            if (Definition == null) yield break;
            double c = Math.Cos(Rotation), s = Math.Sin(Rotation);
            Func<Point3d, Point3d> map = p =>
            {
                double x = (p.X - Definition.Origin.X) * ScaleFactors.X, y = (p.Y - Definition.Origin.Y) * ScaleFactors.Y;
                return new Point3d(Position.X + x * c - y * s, Position.Y + x * s + y * c, Position.Z + (p.Z - Definition.Origin.Z) * ScaleFactors.Z);
            };
            foreach (Entity e in Definition.Entities)
                foreach (var edge in e.Edges()) yield return Tuple.Create(map(edge.Item1), map(edge.Item2));
        }
    }
}
