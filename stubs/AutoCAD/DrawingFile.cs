// Part of the CAD host stand-in: reads and writes drawing files.
//
// A drawing file (any extension) is plain text, one item a line. Blank lines and lines starting with '#' are
// skipped. Tokens are separated by blanks; a token that holds blanks is put in double quotes, "" standing for
// one quote inside. Points are x,y or x,y,z; angles are in degrees.
//   layer      NAME [off] [frozen]                    a layer (entities may also name undeclared layers)
//   layout     NAME TABORDER                          a paper-space layout; Model (tab order 0) always exists
//   block      NAME X,Y [xref PATH]                   a block definition and its base point; an xref's
//                                                     contents are the model space of the drawing at PATH
//   line       OWNER LAYER X,Y X,Y
//   polyline   OWNER LAYER open|closed X,Y X,Y ...    a lightweight polyline (straight segments)
//   polyline2d OWNER LAYER open|closed X,Y ...        an old-style 2D polyline
//   polyline3d OWNER LAYER open|closed X,Y,Z ...      a 3D polyline
//   region     OWNER LAYER X,Y X,Y X,Y ...            a region bounded by one polygon
//   text       OWNER LAYER X,Y HEIGHT ROTATION TEXT   single-line text
//   insert     OWNER LAYER BLOCK X,Y SX,SY ROTATION   a block reference
// OWNER is Model, a layout's name or a block's name (layouts are looked up first), declared on an earlier line.
// Saving writes the layers, layouts, block definitions, then every entity, in this format.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.ApplicationServices
{
    static class DrawingFile
    {
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;

        internal static Database Read(string path) => Read(Path.GetFullPath(path), 0);

        static Database Read(string path, int depth)
        {
            var db = new Database { Filename = path };
            string[] lines = File.ReadAllLines(path);
            for (int n = 0; n < lines.Length; n++)
            {
                if (lines[n].TrimStart().StartsWith("#")) continue;
                List<string> t = Tokens(lines[n]);
                if (t.Count == 0) continue;
                try { Item(db, t, Path.GetDirectoryName(path), depth); }
                catch (Exception e) when (!(e is IOException)) { throw new FormatException(path + " line " + (n + 1) + ": " + e.Message, e); }
            }
            return db;
        }

        static void Item(Database db, List<string> t, string folder, int depth)
        {
            string kind = t[0].ToLowerInvariant();
            switch (kind)
            {
                case "layer":
                    LayerTableRecord l = db.Layer(t[1]);
                    l.IsOff = t.Contains("off");
                    l.IsFrozen = t.Contains("frozen");
                    return;
                case "layout":
                    db.AddLayout(t[1], int.Parse(t[2], inv));
                    return;
                case "block":
                    BlockTableRecord b = db.AddBlock(t[1]);
                    b.Origin = Pt(t[2]);
                    if (t.Count > 4 && t[3] == "xref") Xref(db, b, t[4], folder, depth);
                    return;
            }
            BlockTableRecord owner = db.Layout(t[1])?.Block ?? db.Block(t[1]) ?? throw new FormatException("no layout or block " + t[1]);
            Entity e;
            switch (kind)
            {
                case "line": e = new Line(Pt(t[3]), Pt(t[4])); break;
                case "polyline":
                    var p = new Polyline { Closed = t[3] == "closed" };
                    p.Vertices.AddRange(t.Skip(4).Select(s => Pt2(Pt(s))));
                    e = p;
                    break;
                case "polyline2d":
                case "polyline3d":
                    VertexPolyline v = kind == "polyline2d" ? new Polyline2d() : (VertexPolyline)new Polyline3d();
                    v.Closed = t[3] == "closed";
                    v.Vertices.AddRange(t.Skip(4).Select(s => db.Own(kind == "polyline2d" ? (DBObject)new Vertex2d(Pt(s)) : new PolylineVertex3d(Pt(s)))));
                    e = v;
                    break;
                case "region": e = new Region { Outline = t.Skip(3).Select(s => Pt2(Pt(s))).ToList() }; break;
                case "text": e = new DBText { Position = Pt(t[3]), Height = double.Parse(t[4], inv), Rotation = Rad(t[5]), TextString = t[6] }; break;
                case "insert":
                    Point3d s3 = Pt(t[5]);
                    e = new BlockReference
                    {
                        Definition = db.Block(t[3]) ?? throw new FormatException("no block " + t[3]),
                        Position = Pt(t[4]), ScaleFactors = new Scale3d(s3.X, s3.Y, t[5].Count(c => c == ',') == 2 ? s3.Z : 1), Rotation = Rad(t[6]),
                    };
                    break;
                default: throw new FormatException("unknown item " + t[0]);
            }
            e.Layer = t[2];
            db.Layer(t[2]);
            owner.Append(e);
        }

        // An xref holds the model space of another drawing; a missing file (or a cycle) leaves it unresolved.
        static void Xref(Database db, BlockTableRecord b, string file, string folder, int depth)
        {
            b.PathName = file;
            string path = Path.Combine(folder, file);
            b.XrefStatus = XrefStatus.Unresolved;
            if (!File.Exists(path) || depth > 16) return;
            foreach (Entity e in Read(path, depth + 1).Layouts[0].Block.Entities.ToList())
            {
                db.Layer(e.Layer);
                b.Append(e);
            }
            b.XrefStatus = XrefStatus.Resolved;
        }

        internal static void Write(Database db, string path)
        {
            var w = new StringBuilder("# drawing of the CAD host stand-in; the format is described in DrawingFile.cs\n");
            foreach (LayerTableRecord l in db.Layers.Where(l => l.Name != "0" || l.IsOff || l.IsFrozen))
                Put(w, "layer", l.Name, l.IsOff ? "off" : null, l.IsFrozen ? "frozen" : null);
            foreach (Layout l in db.Layouts.Where(l => !l.ModelType)) Put(w, "layout", l.LayoutName, l.TabOrder.ToString(inv));
            foreach (BlockTableRecord b in db.Blocks.Where(b => b.Layout == null))
                Put(w, "block", b.Name, P(b.Origin), b.PathName != "" ? "xref" : null, b.PathName != "" ? b.PathName : null);
            foreach (BlockTableRecord b in db.Blocks.Where(b => b.PathName == ""))
                foreach (Entity e in b.Entities)
                {
                    var f = new List<string> { null, b.Layout?.LayoutName ?? b.Name, e.Layer };
                    switch (e)
                    {
                        case Line l: f[0] = "line"; f.Add(P(l.StartPoint)); f.Add(P(l.EndPoint)); break;
                        case Polyline p: f[0] = "polyline"; f.Add(p.Closed ? "closed" : "open"); f.AddRange(p.Vertices.Select(v => P(new Point3d(v.X, v.Y, 0)))); break;
                        case VertexPolyline v:
                            f[0] = v is Polyline2d ? "polyline2d" : "polyline3d";
                            f.Add(v.Closed ? "closed" : "open");
                            f.AddRange(v.Vertices.Select(x => P(v.PositionOf(x))));
                            break;
                        case Region r: f[0] = "region"; f.AddRange(r.Outline.Select(v => P(new Point3d(v.X, v.Y, 0)))); break;
                        case DBText x: f[0] = "text"; f.Add(P(x.Position)); f.Add(x.Height.ToString("R", inv)); f.Add(Deg(x.Rotation)); f.Add(x.TextString); break;
                        case BlockReference r:
                            f[0] = "insert"; f.Add(r.Definition.Name); f.Add(P(r.Position));
                            f.Add(P(new Point3d(r.ScaleFactors.X, r.ScaleFactors.Y, r.ScaleFactors.Z == 1 ? 0 : r.ScaleFactors.Z)));
                            f.Add(Deg(r.Rotation));
                            break;
                        default: throw new NotSupportedException(e.GetType().Name + " cannot be saved");
                    }
                    Put(w, f.ToArray());
                }
            File.WriteAllText(path, w.ToString());
        }

        static void Put(StringBuilder w, params string[] tokens) =>
            w.Append(string.Join(" ", tokens.Where(x => x != null).Select(x => x == "" || x.Any(char.IsWhiteSpace) || x.StartsWith("\"") || x.StartsWith("#")
                ? "\"" + x.Replace("\"", "\"\"") + "\"" : x))).Append('\n');

        static List<string> Tokens(string line)
        {
            var t = new List<string>();
            for (int i = 0; i < line.Length;)
            {
                if (char.IsWhiteSpace(line[i])) { i++; continue; }
                var s = new StringBuilder();
                if (line[i] != '"')
                    for (; i < line.Length && !char.IsWhiteSpace(line[i]); i++) s.Append(line[i]);
                else
                    for (i++; i < line.Length; i++)
                    {
                        if (line[i] == '"' && (i + 1 >= line.Length || line[i + 1] != '"')) { i++; break; }
                        if (line[i] == '"') i++;
                        s.Append(line[i]);
                    }
                t.Add(s.ToString());
            }
            return t;
        }

        static Point3d Pt(string s)
        {
            double[] c = s.Split(',').Select(x => double.Parse(x, inv)).ToArray();
            if (c.Length < 2 || c.Length > 3) throw new FormatException("not a point: " + s);
            return new Point3d(c[0], c[1], c.Length == 3 ? c[2] : 0);
        }

        static Point2d Pt2(Point3d p) => new Point2d(p.X, p.Y);
        static string P(Point3d p) => p.X.ToString("R", inv) + "," + p.Y.ToString("R", inv) + (p.Z != 0 ? "," + p.Z.ToString("R", inv) : "");
        static double Rad(string s) => double.Parse(s, inv) * Math.PI / 180;
        static string Deg(double r) => Math.Round(r * 180 / Math.PI, 12).ToString("R", inv);
    }
}
