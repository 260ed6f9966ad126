// Part of the CAD host stand-in: the application object, its documents, their windows and the system
// variables.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        static readonly Dictionary<string, object> variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            ["MEASUREMENT"] = (short)1, ["FILEDIA"] = (short)1, ["OSMODE"] = (short)4133, ["ORTHOMODE"] = (short)0,
            ["POLARMODE"] = (short)0, ["PERSPECTIVE"] = (short)0, ["DELOBJ"] = (short)1, ["HIGHLIGHT"] = (short)1,
            ["BACKGROUNDPLOT"] = (short)2,
        };

        public static DocumentCollection DocumentManager { get; internal set; }
        public static Windows.Window MainWindow { get; internal set; }
        /// <summary>
        /// Fixed at 16.2 in this stub; in AutoCAD it reports the release that is running.
        /// </summary>
        public static Version Version { get; } = new Version(16, 2);
        public static void Quit() => Host.Quit();

        // The per-drawing variables are read from the active document.
        public static object GetSystemVariable(string name)
        {
            Document d = DocumentManager?.MdiActiveDocument;
            switch (name.ToUpperInvariant())
            {
                case "DWGNAME": return d == null ? "" : Path.GetFileName(d.Name);
                case "DWGPREFIX": return d == null ? "" : Path.GetDirectoryName(Path.GetFullPath(d.Name)) + Path.DirectorySeparatorChar;
                case "DWGTITLED": return (short)(d != null && d.Titled ? 1 : 0);
                case "DBMOD": return d?.Database.Dbmod ?? (short)0;
                case "CTAB": return d?.Database.Current.LayoutName ?? "";
                case "SAVEFILE": return ""; // the automatic save file: this host makes none
            }
            // An unknown name throws ArgumentException in this stub, where AutoCAD throws its own
            // runtime exception with eInvalidInput.
            lock (variables)
                return variables.TryGetValue(name, out object v) ? v : throw new ArgumentException("eInvalidInput: no system variable " + name);
        }

        // The value is converted to the variable's type, as the CAD system does.
        public static void SetSystemVariable(string name, object value)
        {
            if (string.Equals(name, "CTAB", StringComparison.OrdinalIgnoreCase)) { LayoutManager.Current.CurrentLayout = (string)value; return; }
            lock (variables)
            {
                if (!variables.TryGetValue(name, out object old)) throw new ArgumentException("eInvalidInput: no settable system variable " + name);
                variables[name] = Convert.ChangeType(value, old.GetType(), CultureInfo.InvariantCulture);
            }
        }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        public static DocumentCollection DocumentManager => Core.Application.DocumentManager;
        public static Windows.Window MainWindow => Core.Application.MainWindow;
        public static Version Version => Core.Application.Version;
        public static object GetSystemVariable(string name) => Core.Application.GetSystemVariable(name);
        public static void SetSystemVariable(string name, object value) => Core.Application.SetSystemVariable(name, value);

        public static DialogResult ShowModalDialog(Form formToShow) => Host.ShowModal(formToShow);

        public static void ShowModelessDialog(Form formToShow)
        {
            if (formToShow.Visible) formToShow.Activate();
            else if (Host.Frame.InvokeRequired) formToShow.Show();
            else formToShow.Show(Host.Frame);
        }
    }

    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);
    public sealed class DocumentCollectionEventArgs : EventArgs
    {
        internal DocumentCollectionEventArgs(Document document) { Document = document; }
        public Document Document { get; }
    }
    /// <summary>
    /// No lock is taken and disposing does nothing in this stub; in AutoCAD the document stays
    /// locked until the lock is disposed.
    /// </summary>
    public sealed class DocumentLock : IDisposable { public void Dispose() { } }

    public sealed class DocumentCollection : IEnumerable
    {
        readonly List<Document> documents = new List<Document>();
        Document active;
        int untitled;

        public int Count => documents.Count;
        public IEnumerator GetEnumerator() => documents.ToList().GetEnumerator();
        public event DocumentCollectionEventHandler DocumentCreated, DocumentActivated, DocumentToBeDestroyed;
        public Document GetDocument(Database db) => documents.FirstOrDefault(d => d.Database == db);

        public Document MdiActiveDocument
        {
            get => active;
            set
            {
                if (value == null || value == active || !documents.Contains(value)) return;
                Show(value);
                DocumentActivated?.Invoke(this, new DocumentCollectionEventArgs(value));
            }
        }

        // DocumentCreated is raised before the new document becomes the active one.
        internal Document Add(Database db, string name, bool titled, bool readOnly)
        {
            var doc = new Document(this, db, name ?? "Drawing" + ++untitled + ".dwg", titled, readOnly);
            documents.Add(doc);
            DocumentCreated?.Invoke(this, new DocumentCollectionEventArgs(doc));
            Show(doc);
            DocumentActivated?.Invoke(this, new DocumentCollectionEventArgs(doc));
            return doc;
        }

        internal void Remove(Document doc)
        {
            DocumentToBeDestroyed?.Invoke(this, new DocumentCollectionEventArgs(doc));
            documents.Remove(doc);
            if (active != doc) return;
            active = null;
            if (documents.Count > 0) MdiActiveDocument = documents[documents.Count - 1];
            else Show(null);
        }

        internal bool CloseAll() => documents.ToList().All(d => d.Close(true));

        void Show(Document doc)
        {
            active = doc;
            HostApplicationServices.WorkingDatabase = doc?.Database;
            doc?.Window.Control.BringToFront();
            Host.ShowTitle();
        }
    }

    public sealed class Document
    {
        readonly DocumentCollection owner;
        internal bool Titled, ReadOnly, Closed;
        internal readonly ViewTableRecord View = new ViewTableRecord();

        internal Document(DocumentCollection owner, Database db, string name, bool titled, bool readOnly)
        {
            this.owner = owner;
            Database = db;
            Name = name;
            Titled = titled;
            ReadOnly = readOnly;
            Editor = new Editor(this);
            Window = new Windows.Window(Host.NewDocumentWindow(this));
            Extents3d? e = Database.ExtentsOf(db.Current);
            View.CenterPoint = e == null ? new Point2d(210, 148.5) : new Point2d((e.Value.MinPoint.X + e.Value.MaxPoint.X) / 2, (e.Value.MinPoint.Y + e.Value.MaxPoint.Y) / 2);
            View.Height = e == null ? 297 : Math.Max((e.Value.MaxPoint.Y - e.Value.MinPoint.Y) * 1.05, 1e-6);
            View.Width = e == null ? 420 : Math.Max((e.Value.MaxPoint.X - e.Value.MinPoint.X) * 1.05, 1e-6);
        }

        public string Name { get; private set; }
        public Database Database { get; }
        public Editor Editor { get; }
        public Windows.Window Window { get; }
        public bool IsActive => owner.MdiActiveDocument == this;
        public DocumentLock LockDocument() => new DocumentLock();

        /// <summary>
        /// wrapUpInactiveDoc and echoCommand are ignored in this stub; in AutoCAD echoCommand
        /// decides whether the command is echoed on the command line.
        /// </summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            if (activate) owner.MdiActiveDocument = this;
            Host.Post(command, this);
        }

        internal void Redraw() => Window.Control.Invalidate();

        internal void SaveAs(string fileName)
        {
            string path = Path.GetFullPath(fileName);
            DrawingFile.Write(Database, path);
            Name = Database.Filename = path;
            Titled = true;
            ReadOnly = false;
            Database.Dbmod = 0;
            Host.ShowTitle();
            Database.RaiseSaveComplete(path);
        }

        // Saves under the document's name, or asks for one when the drawing has none or is read-only.
        internal bool Save(bool askName)
        {
            string path = askName || !Titled || ReadOnly ? Host.Ask("Save drawing as: ") : Name;
            if (path == null) return false;
            try { SaveAs(path); return true; }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { Host.Line(e.Message); return false; }
        }

        // Closes the document; a modified one is saved first or discarded as the user answers.
        internal bool Close(bool ask)
        {
            while (ask && Database.Dbmod != 0)
            {
                string a = Host.Ask("Save changes to " + Name + "? [Yes/No]: ")?.ToUpperInvariant();
                if (a == null || a.StartsWith("Y") && !Save(false)) return false;
                if (a.StartsWith("Y") || a.StartsWith("N")) break;
            }
            Destroy();
            return true;
        }

        internal void Destroy()
        {
            Closed = true;
            owner.Remove(this);
            Window.Control.Dispose();
            Database.Dispose();
        }
    }

    public static class DocumentCollectionExtension
    {
        // A new drawing has the model space and two paper-space layouts, or the contents of the template.
        public static Document Add(this DocumentCollection docs, string templateFileName)
        {
            Database db;
            if (string.IsNullOrEmpty(templateFileName))
            {
                db = new Database();
                db.AddLayout("Layout1", 1);
                db.AddLayout("Layout2", 2);
            }
            else db = DrawingFile.Read(templateFileName);
            db.Filename = "";
            return docs.Add(db, null, false, false);
        }

        // A drawing that is already open is made active instead of being opened twice.
        public static Document Open(this DocumentCollection docs, string fileName, bool forReadOnly)
        {
            string path = Path.GetFullPath(fileName);
            Document open = docs.Cast<Document>().FirstOrDefault(d => d.Titled && string.Equals(d.Name, path, StringComparison.OrdinalIgnoreCase));
            if (open != null) { docs.MdiActiveDocument = open; return open; }
            return docs.Add(DrawingFile.Read(path), path, true, forReadOnly);
        }

        public static void CloseAll(this DocumentCollection docs) => docs.CloseAll();
    }

    public static class DocumentExtension
    {
        public static void CloseAndSave(this Document doc, string fileName)
        {
            doc.SaveAs(fileName);
            doc.Destroy();
        }

        public static void CloseAndDiscard(this Document doc) => doc.Destroy();
    }
}

namespace Autodesk.AutoCAD.Windows
{
    public class Window
    {
        internal readonly Control Control;
        internal Window(Control control) { Control = control; }
        public IntPtr Handle => Control.Handle;
        public bool Visible { get => Control.Visible; set => Control.Visible = value; }
        // The plug-in reads a document window's size and screen position through reflection under these names.
        public Size Size => Control.Size;
        public Point Location => Control.PointToScreen(Point.Empty);
    }
}
