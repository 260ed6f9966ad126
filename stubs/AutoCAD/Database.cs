// Part of the CAD host stand-in: the drawing database (objects and their ids, transactions, layers, block
// records, layouts and their dictionary, views, selection-filter values).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode { ForRead, ForWrite }
    public enum XrefStatus { NotAnXref, Resolved, Unresolved }
    public enum DxfCode { Operator = -4, Start = 0, BlockName = 2, ViewportVisibility = 67, LayoutName = 410 }

    public delegate void DatabaseIOEventHandler(object sender, DatabaseIOEventArgs e);
    public sealed class DatabaseIOEventArgs : EventArgs
    {
        internal DatabaseIOEventArgs(string fileName) { FileName = fileName; }
        public string FileName { get; }
    }

    public sealed class Database : DisposableWrapper
    {
        internal readonly List<LayerTableRecord> Layers = new List<LayerTableRecord>();
        internal readonly List<BlockTableRecord> Blocks = new List<BlockTableRecord>();
        internal readonly List<Layout> Layouts = new List<Layout>();
        readonly DBDictionary layoutDictionary;
        internal Layout Current;
        internal short Dbmod;

        internal Database()
        {
            layoutDictionary = Own(new DBDictionary(this));
            Current = AddLayout("Model", 0);
            Layer("0");
        }

        public string Filename { get; internal set; } = "";
        public TransactionManager TransactionManager => new TransactionManager();
        public ObjectId LayoutDictionaryId => layoutDictionary.ObjectId;
        public bool TileMode => Current.ModelType;
        public Point3d Extmin => (ExtentsOf(Layouts[0]) ?? None).MinPoint;
        public Point3d Extmax => (ExtentsOf(Layouts[0]) ?? None).MaxPoint;
        public Point3d Pextmin => (ExtentsOf(PaperLayout) ?? None).MinPoint;
        public Point3d Pextmax => (ExtentsOf(PaperLayout) ?? None).MaxPoint;
        public event DatabaseIOEventHandler SaveComplete;

        public static Database FromUnmanaged(IntPtr pointer) => Lookup(pointer) as Database;

        Layout PaperLayout => Current.ModelType ? Layouts.FirstOrDefault(l => !l.ModelType) : Current;

        // Like the CAD system, an empty space has the extents (1e20,1e20,1e20)-(-1e20,-1e20,-1e20).
        static readonly Extents3d None = new Extents3d(new Point3d(1e20, 1e20, 1e20), new Point3d(-1e20, -1e20, -1e20));

        internal static Extents3d? ExtentsOf(Layout layout) => layout == null ? null : Extents3d.Of(layout.Block.Entities.SelectMany(e => e.Points()));

        internal T Own<T>(T o) where T : DBObject { o.Db = this; return o; }

        internal LayerTableRecord Layer(string name)
        {
            LayerTableRecord l = Layers.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
            if (l == null) Layers.Add(l = Own(new LayerTableRecord { Name = name }));
            return l;
        }

        internal BlockTableRecord Block(string name) =>
            Blocks.FirstOrDefault(b => string.Equals(b.Name, name, StringComparison.OrdinalIgnoreCase));

        internal BlockTableRecord AddBlock(string name)
        {
            if (Block(name) != null) throw new ArgumentException("duplicate block name " + name);
            var b = Own(new BlockTableRecord { Name = name });
            Blocks.Add(b);
            return b;
        }

        internal Layout Layout(string name) =>
            Layouts.FirstOrDefault(l => string.Equals(l.LayoutName, name, StringComparison.OrdinalIgnoreCase));

        internal Layout AddLayout(string name, int tabOrder)
        {
            if (Layout(name) != null) throw new ArgumentException("duplicate layout name " + name);
            var l = Own(new Layout(tabOrder == 0) { LayoutName = name, TabOrder = tabOrder });
            l.Block = AddBlock(tabOrder == 0 ? "*Model_Space" : "*Paper_Space" + Layouts.Count);
            l.Block.Layout = l;
            Layouts.Add(l);
            return l;
        }

        internal void RaiseSaveComplete(string fileName) => SaveComplete?.Invoke(this, new DatabaseIOEventArgs(fileName));
    }

    public struct ObjectId
    {
        internal ObjectId(DBObject o) { Object = o; }
        internal DBObject Object { get; }
        public bool IsNull => Object == null;
        public static ObjectId Null => new ObjectId();
    }

    public abstract class DBObject : DisposableWrapper
    {
        internal Database Db;
        // Objects that are not in a database have the null id, as in the CAD system.
        public ObjectId ObjectId => Db == null ? ObjectId.Null : new ObjectId(this);
        public static DBObject FromUnmanaged(IntPtr pointer) => Lookup(pointer) as DBObject;
    }

    public sealed class DBObjectCollection : List<DBObject>, IDisposable
    {
        public void Dispose() { }
    }

    public sealed class TransactionManager
    {
        internal TransactionManager() { }
        public Transaction StartTransaction() => new Transaction();
    }

    // Objects are edited in place; a transaction hands them out and has nothing to undo.
    public sealed class Transaction : IDisposable
    {
        internal Transaction() { }
        /// <summary>
        /// The mode is ignored, so an object opened ForRead can be changed in this stub; in AutoCAD
        /// that throws eNotOpenForWrite.
        /// </summary>
        public DBObject GetObject(ObjectId id, OpenMode mode) =>
            id.Object ?? throw new ArgumentException("eNullObjectId");
        public DBObject GetObject(ObjectId id, OpenMode mode, bool openErased, bool forceOpenOnLockedLayer) => GetObject(id, mode);
        /// <summary>
        /// Disposing without Commit keeps every edit in this stub, while AutoCAD aborts such a
        /// transaction and rolls its edits back.
        /// </summary>
        public void Dispose() { }
    }

    public static class HostApplicationServices
    {
        public static Database WorkingDatabase { get; set; }
    }

    public abstract class SymbolTableRecord : DBObject
    {
        public string Name { get; internal set; }
    }

    public sealed class LayerTableRecord : SymbolTableRecord
    {
        internal LayerTableRecord() { }
        public bool IsOff { get; internal set; }
        public bool IsFrozen { get; internal set; }
    }

    public sealed class BlockTableRecord : SymbolTableRecord, IEnumerable
    {
        internal readonly List<Entity> Entities = new List<Entity>();
        internal Layout Layout;
        internal BlockTableRecord() { }
        public string PathName { get; internal set; } = "";
        public XrefStatus XrefStatus { get; internal set; }
        public Point3d Origin { get; internal set; }
        public ObjectId LayoutId => Layout?.ObjectId ?? ObjectId.Null;
        public IEnumerator GetEnumerator() => Entities.Select(e => e.ObjectId).ToList().GetEnumerator();

        internal T Append<T>(T e) where T : Entity
        {
            Db.Own(e).Owner = this;
            Entities.Add(e);
            return e;
        }
    }

    public sealed class Layout : PlotSettings
    {
        internal BlockTableRecord Block;
        internal Layout(bool modelType) : base(modelType) { }
        public string LayoutName { get; internal set; }
        public int TabOrder { get; internal set; }
    }

    // The layout dictionary: layout names to layout ids.
    public sealed class DBDictionary : DBObject
    {
        readonly Database db;
        internal DBDictionary(Database db) { this.db = db; }
        public ObjectId this[string key] => GetAt(key);
        public ObjectId GetAt(string key) => (db.Layout(key) ?? throw new ArgumentException("eKeyNotFound: " + key)).ObjectId;
    }

    public sealed class LayoutManager
    {
        LayoutManager() { }
        public static LayoutManager Current { get; } = new LayoutManager();
        static Database Db => HostApplicationServices.WorkingDatabase ?? throw new InvalidOperationException("no working database");

        public string CurrentLayout
        {
            get => Db.Current.LayoutName;
            set
            {
                Db.Current = Db.Layout(value) ?? throw new ArgumentException("eKeyNotFound: " + value);
                Application.DocumentManager.GetDocument(Db)?.Redraw();
            }
        }

        public ObjectId GetLayoutId(string name) => Db.Layout(name)?.ObjectId ?? ObjectId.Null;
    }

    public sealed class ViewTableRecord : DBObject
    {
        public Point2d CenterPoint { get; set; }
        public double Height { get; set; } = 1;
        public double Width { get; set; } = 1;
        public Point3d Target { get; set; }
        public double ViewTwist { get; set; }

        internal void CopyFrom(ViewTableRecord v)
        {
            CenterPoint = v.CenterPoint; Height = v.Height; Width = v.Width; Target = v.Target; ViewTwist = v.ViewTwist;
        }
    }

    public struct TypedValue
    {
        public TypedValue(int typeCode, object value) { TypeCode = (short)typeCode; Value = value; }
        public short TypeCode { get; }
        public object Value { get; }
    }

    public struct SubentityId { }

    public sealed class FullSubentityPath
    {
        public FullSubentityPath(ObjectId[] objectIds, SubentityId subentId) { }
    }

    public struct Extents2d
    {
        public Extents2d(double minX, double minY, double maxX, double maxY)
        {
            MinPoint = new Point2d(minX, minY);
            MaxPoint = new Point2d(maxX, maxY);
        }
        internal Point2d MinPoint { get; }
        internal Point2d MaxPoint { get; }
    }
}
