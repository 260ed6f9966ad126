// Part of the CAD host stand-in: the editor of a document (messages, prompts answered on the command line,
// selection with filters, the user coordinate system and the current view).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus { OK, Cancel, Error }

    public class PromptResult
    {
        internal PromptResult(PromptStatus status) { Status = status; }
        public PromptStatus Status { get; }
    }

    public sealed class PromptPointResult : PromptResult
    {
        internal PromptPointResult(PromptStatus status, Point3d value) : base(status) { Value = value; }
        public Point3d Value { get; }
    }

    public sealed class PromptEntityResult : PromptResult
    {
        internal PromptEntityResult(PromptStatus status, ObjectId id) : base(status) { ObjectId = id; }
        public ObjectId ObjectId { get; }
    }

    public sealed class PromptSelectionResult : PromptResult
    {
        internal PromptSelectionResult(ObjectId[] ids) : base(ids.Length > 0 ? PromptStatus.OK : PromptStatus.Error)
        {
            if (ids.Length > 0) Value = new SelectionSet(ids);
        }
        public SelectionSet Value { get; }
    }

    // Layers cannot be locked in this host, so AllowObjectOnLockedLayer changes nothing.
    public sealed class PromptEntityOptions
    {
        internal readonly string Message;
        public PromptEntityOptions(string message) { Message = message; }
        public bool AllowObjectOnLockedLayer { get; set; }
    }

    public sealed class SelectionFilter
    {
        internal readonly TypedValue[] Values;
        public SelectionFilter(TypedValue[] value) { Values = value; }
    }

    public sealed class SelectionSet
    {
        readonly ObjectId[] ids;
        internal SelectionSet(ObjectId[] ids) { this.ids = ids; }
        public ObjectId[] GetObjectIds() => (ObjectId[])ids.Clone();
    }

    public sealed class Editor
    {
        readonly Document doc;
        internal Editor(Document doc) { this.doc = doc; }

        public Matrix3d CurrentUserCoordinateSystem { get; set; }

        public void WriteMessage(string message, params object[] parameter) =>
            Host.Write(parameter.Length == 0 ? message : string.Format(message, parameter));

        // Points are typed as x,y or x,y,z in the current UCS; an empty line cancels.
        public PromptPointResult GetPoint(string message)
        {
            while (true)
            {
                string a = Host.Ask(message);
                if (a == null) return new PromptPointResult(PromptStatus.Cancel, default);
                double[] c = a.Split(',').Select(t => double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out double v) ? v : double.NaN).ToArray();
                if ((c.Length == 2 || c.Length == 3) && !c.Any(double.IsNaN)) return new PromptPointResult(PromptStatus.OK, new Point3d(c[0], c[1], c.Length == 3 ? c[2] : 0));
                Host.Line("Point or option keyword required.");
            }
        }

        public PromptPointResult GetCorner(string message, Point3d basePoint) => GetPoint(message);

        // The typed point picks the nearest entity of the current layout whose edge passes within 1% of the
        // view height.
        public PromptEntityResult GetEntity(PromptEntityOptions options)
        {
            while (true)
            {
                PromptPointResult r = GetPoint(options.Message);
                if (r.Status != PromptStatus.OK) return new PromptEntityResult(r.Status, ObjectId.Null);
                Point3d w = r.Value.TransformBy(CurrentUserCoordinateSystem);
                double best = doc.View.Height / 100;
                Entity hit = null;
                foreach (Entity e in doc.Database.Current.Block.Entities.Where(x => x.Shown))
                    foreach (var edge in e.Edges())
                    {
                        double d = Distance(w, edge.Item1, edge.Item2);
                        if (d <= best) { best = d; hit = e; }
                    }
                if (hit != null) return new PromptEntityResult(PromptStatus.OK, hit.ObjectId);
                Host.Line("Nothing found at that point.");
            }
        }

        // Every entity of the model space and the paper-space layouts that passes the filter.
        public PromptSelectionResult SelectAll(SelectionFilter filter) =>
            Select(doc.Database.Layouts.SelectMany(l => l.Block.Entities), filter);

        // The shown entities of the current layout that lie wholly inside the window (corners in the UCS).
        public PromptSelectionResult SelectWindow(Point3d pt1, Point3d pt2, SelectionFilter filter)
        {
            Matrix3d toUcs = CurrentUserCoordinateSystem.Inverse();
            Func<Point3d, bool> inside = p =>
            {
                Point3d u = p.TransformBy(toUcs);
                return u.X >= Math.Min(pt1.X, pt2.X) && u.X <= Math.Max(pt1.X, pt2.X) && u.Y >= Math.Min(pt1.Y, pt2.Y) && u.Y <= Math.Max(pt1.Y, pt2.Y);
            };
            return Select(doc.Database.Current.Block.Entities.Where(e => e.Shown && e.Points().Any() && e.Points().All(inside)), filter);
        }

        public ViewTableRecord GetCurrentView()
        {
            var v = new ViewTableRecord();
            v.CopyFrom(doc.View);
            return v;
        }

        public void SetCurrentView(ViewTableRecord value)
        {
            doc.View.CopyFrom(value);
            doc.Redraw();
        }

        static double Distance(Point3d p, Point3d a, Point3d b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y, l = dx * dx + dy * dy;
            double t = l == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / l));
            return Math.Sqrt(Math.Pow(a.X + t * dx - p.X, 2) + Math.Pow(a.Y + t * dy - p.Y, 2));
        }

        // A filter that cannot be read (an unknown operator, an open group) selects nothing.
        static PromptSelectionResult Select(IEnumerable<Entity> candidates, SelectionFilter filter)
        {
            try { return new PromptSelectionResult(candidates.Where(e => Matches(e, filter.Values)).Select(e => e.ObjectId).ToArray()); }
            catch (ArgumentException) { return new PromptSelectionResult(new ObjectId[0]); }
        }

        static bool Matches(Entity e, TypedValue[] filter)
        {
            int i = 0;
            return Group(e, filter, ref i, null);
        }

        // The items up to the closing operator `end` (null: the end of the list), combined by that operator:
        // and> all, or> any, xor> exactly one, not> not all.
        static bool Group(Entity e, TypedValue[] f, ref int i, string end)
        {
            var results = new List<bool>();
            while (i < f.Length)
            {
                TypedValue v = f[i++];
                if (v.TypeCode != (int)DxfCode.Operator) { results.Add(Test(e, v)); continue; }
                string op = (v.Value as string ?? "").Trim().ToLowerInvariant();
                if (op == end) return end == "or>" ? results.Any(x => x) : end == "xor>" ? results.Count(x => x) == 1
                    : end == "not>" ? !results.All(x => x) : results.All(x => x);
                if (op == "<and" || op == "<or" || op == "<xor" || op == "<not") results.Add(Group(e, f, ref i, op.Substring(1) + ">"));
                else throw new ArgumentException("filter operator " + op);
            }
            if (end != null) throw new ArgumentException("filter group not closed");
            return results.All(x => x);
        }

        // Strings match with wildcards (* ? # @, alternatives split by commas, ~ negating); numbers by value.
        // An entity without the group code does not match.
        static bool Test(Entity e, TypedValue v)
        {
            object actual = e.Dxf(v.TypeCode);
            if (actual == null) return false;
            if (actual is string s)
                return Convert.ToString(v.Value, CultureInfo.InvariantCulture).Split(',').Any(p =>
                {
                    bool not = p.StartsWith("~");
                    string rx = "^" + string.Concat(p.Substring(not ? 1 : 0).Select(c => c == '*' ? ".*" : c == '?' ? "." : c == '#' ? "[0-9]" : c == '@' ? "[A-Za-z]" : Regex.Escape(c.ToString()))) + "$";
                    return Regex.IsMatch(s, rx, RegexOptions.IgnoreCase) != not;
                });
            try { return Convert.ToDouble(actual, CultureInfo.InvariantCulture) == Convert.ToDouble(v.Value, CultureInfo.InvariantCulture); }
            catch (Exception x) when (x is FormatException || x is InvalidCastException) { return false; }
        }
    }
}
