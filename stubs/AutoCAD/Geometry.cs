// Part of the CAD host stand-in: the geometry library (points, vectors, matrices, planes, extents).
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Point2d
    {
        public Point2d(double x, double y) { X = x; Y = y; }
        public double X { get; }
        public double Y { get; }
        public static Point2d Origin => new Point2d(0, 0);
        public double GetDistanceTo(Point2d p) => (p - this).Length;
        public Point2d RotateBy(double angle, Point2d center)
        {
            double c = Math.Cos(angle), s = Math.Sin(angle), dx = X - center.X, dy = Y - center.Y;
            return new Point2d(center.X + dx * c - dy * s, center.Y + dx * s + dy * c);
        }
        public static Vector2d operator -(Point2d a, Point2d b) => new Vector2d(a.X - b.X, a.Y - b.Y);
        public static Point2d operator +(Point2d a, Vector2d v) => new Point2d(a.X + v.X, a.Y + v.Y);
    }

    public struct Vector2d
    {
        public Vector2d(double x, double y) { X = x; Y = y; }
        public double X { get; }
        public double Y { get; }
        internal double Length => Math.Sqrt(X * X + Y * Y);
        // Angle from the X axis, counter-clockwise, in [0, 2π).
        public double Angle { get { double a = Math.Atan2(Y, X); return a < 0 ? a + 2 * Math.PI : a; } }
        public bool IsPerpendicularTo(Vector2d v)
        {
            double l = Length * v.Length;
            return l > 0 && Math.Abs((X * v.X + Y * v.Y) / l) <= Tolerance.EqualVector;
        }
        public static Vector2d operator /(Vector2d v, double d) => new Vector2d(v.X / d, v.Y / d);
        public static Vector2d operator *(Vector2d v, double d) => new Vector2d(v.X * d, v.Y * d);
    }

    public struct Point3d
    {
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public static Point3d Origin => new Point3d(0, 0, 0);
        public double DistanceTo(Point3d p) => (p - this).Length;
        public Point2d Convert2d(Plane plane)
        {
            Vector3d d = this - plane.Origin;
            return new Point2d(d.DotProduct(plane.U), d.DotProduct(plane.V));
        }
        public Point3d TransformBy(Matrix3d m) => new Point3d(
            m[0, 0] * X + m[0, 1] * Y + m[0, 2] * Z + m[0, 3],
            m[1, 0] * X + m[1, 1] * Y + m[1, 2] * Z + m[1, 3],
            m[2, 0] * X + m[2, 1] * Y + m[2, 2] * Z + m[2, 3]);
        public static Vector3d operator -(Point3d a, Point3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Point3d operator +(Point3d a, Vector3d v) => new Point3d(a.X + v.X, a.Y + v.Y, a.Z + v.Z);
    }

    public struct Vector3d
    {
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public static Vector3d YAxis => new Vector3d(0, 1, 0);
        public static Vector3d ZAxis => new Vector3d(0, 0, 1);
        internal double Length => Math.Sqrt(DotProduct(this));
        internal double DotProduct(Vector3d v) => X * v.X + Y * v.Y + Z * v.Z;
        internal Vector3d CrossProduct(Vector3d v) => new Vector3d(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);
        internal Vector3d GetNormal() { double l = Length; return new Vector3d(X / l, Y / l, Z / l); }
        public bool IsPerpendicularTo(Vector3d v)
        {
            double l = Length * v.Length;
            return l > 0 && Math.Abs(DotProduct(v) / l) <= Tolerance.EqualVector;
        }
        // Rotation about an axis through the origin (Rodrigues), counter-clockwise looking down the axis.
        public Vector3d RotateBy(double angle, Vector3d axis)
        {
            Vector3d k = axis.GetNormal();
            double c = Math.Cos(angle), s = Math.Sin(angle), d = k.DotProduct(this) * (1 - c);
            Vector3d x = k.CrossProduct(this);
            return new Vector3d(X * c + x.X * s + k.X * d, Y * c + x.Y * s + k.Y * d, Z * c + x.Z * s + k.Z * d);
        }
        public static Vector3d operator *(Vector3d v, double d) => new Vector3d(v.X * d, v.Y * d, v.Z * d);
        public static Vector3d operator +(Vector3d a, Vector3d b) => new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
    }

    // The default value is the identity.
    public struct Matrix3d
    {
        readonly double[] m;
        Matrix3d(double[] values) { m = values; }
        internal double this[int row, int column] => m == null ? (row == column ? 1 : 0) : m[row * 4 + column];

        public static Matrix3d operator *(Matrix3d a, Matrix3d b)
        {
            var r = new double[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++) r[i * 4 + j] += a[i, k] * b[k, j];
            return new Matrix3d(r);
        }

        // Gauss-Jordan elimination with partial pivoting.
        public Matrix3d Inverse()
        {
            var a = new double[4, 8];
            for (int i = 0; i < 4; i++) { for (int j = 0; j < 4; j++) a[i, j] = this[i, j]; a[i, i + 4] = 1; }
            for (int c = 0; c < 4; c++)
            {
                int p = c;
                for (int r = c + 1; r < 4; r++) if (Math.Abs(a[r, c]) > Math.Abs(a[p, c])) p = r;
                if (Math.Abs(a[p, c]) < 1e-300) throw new InvalidOperationException("singular matrix");
                for (int j = 0; j < 8; j++) { double t = a[c, j]; a[c, j] = a[p, j]; a[p, j] = t; }
                double d = a[c, c];
                for (int j = 0; j < 8; j++) a[c, j] /= d;
                for (int r = 0; r < 4; r++)
                {
                    if (r == c) continue;
                    double f = a[r, c];
                    for (int j = 0; j < 8; j++) a[r, j] -= f * a[c, j];
                }
            }
            var res = new double[16];
            for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) res[i * 4 + j] = a[i, j + 4];
            return new Matrix3d(res);
        }

        // Maps each point given in the "from" system to the point with the same coordinates in the "to" system.
        public static Matrix3d AlignCoordinateSystem(Point3d fromOrigin, Vector3d fromXAxis, Vector3d fromYAxis, Vector3d fromZAxis,
            Point3d toOrigin, Vector3d toXAxis, Vector3d toYAxis, Vector3d toZAxis)
        {
            Vector3d o = fromOrigin - Point3d.Origin;
            var from = new Matrix3d(new[] {
                fromXAxis.X, fromXAxis.Y, fromXAxis.Z, -fromXAxis.DotProduct(o),
                fromYAxis.X, fromYAxis.Y, fromYAxis.Z, -fromYAxis.DotProduct(o),
                fromZAxis.X, fromZAxis.Y, fromZAxis.Z, -fromZAxis.DotProduct(o),
                0, 0, 0, 1 });
            var to = new Matrix3d(new[] {
                toXAxis.X, toYAxis.X, toZAxis.X, toOrigin.X,
                toXAxis.Y, toYAxis.Y, toZAxis.Y, toOrigin.Y,
                toXAxis.Z, toYAxis.Z, toZAxis.Z, toOrigin.Z,
                0, 0, 0, 1 });
            return to * from;
        }
    }

    // A plane with in-plane axes U, V chosen by the arbitrary-axis rule of the drawing format.
    public sealed class Plane
    {
        public Plane() : this(Point3d.Origin, Vector3d.ZAxis) { }
        public Plane(Point3d origin, Vector3d normal)
        {
            Origin = origin;
            Vector3d n = normal.GetNormal();
            U = (Math.Abs(n.X) < 1.0 / 64 && Math.Abs(n.Y) < 1.0 / 64 ? Vector3d.YAxis : Vector3d.ZAxis).CrossProduct(n).GetNormal();
            V = n.CrossProduct(U);
        }
        internal Point3d Origin { get; }
        internal Vector3d U { get; }
        internal Vector3d V { get; }
        public Point3d EvaluatePoint(Point2d p) => Origin + U * p.X + V * p.Y;
    }

    public struct Extents3d
    {
        internal Extents3d(Point3d min, Point3d max) { MinPoint = min; MaxPoint = max; }
        public Point3d MinPoint { get; private set; }
        public Point3d MaxPoint { get; private set; }
        public void Set(Point3d min, Point3d max) { MinPoint = min; MaxPoint = max; }
        internal static Extents3d? Of(IEnumerable<Point3d> points)
        {
            Extents3d? e = null;
            foreach (Point3d p in points)
                e = e == null ? new Extents3d(p, p) : new Extents3d(
                    new Point3d(Math.Min(e.Value.MinPoint.X, p.X), Math.Min(e.Value.MinPoint.Y, p.Y), Math.Min(e.Value.MinPoint.Z, p.Z)),
                    new Point3d(Math.Max(e.Value.MaxPoint.X, p.X), Math.Max(e.Value.MaxPoint.Y, p.Y), Math.Max(e.Value.MaxPoint.Z, p.Z)));
            return e;
        }
    }

    public struct Scale3d
    {
        internal Scale3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }

    public class Point2dCollection : List<Point2d> { }
    public class Point3dCollection : List<Point3d> { }

    static class Tolerance
    {
        internal const double EqualPoint = 1e-10, EqualVector = 1e-12;
    }
}
