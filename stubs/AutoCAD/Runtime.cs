// Part of the CAD host stand-in: the runtime pieces (plug-in entry interface, command attribute, and the
// base of every API object, which can be handed to native code as a pointer and found again from it).
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Runtime
{
    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) { GlobalName = globalName; }
        public string GlobalName { get; }
    }

    public abstract class DisposableWrapper : IDisposable
    {
        static readonly Dictionary<IntPtr, WeakReference> live = new Dictionary<IntPtr, WeakReference>();
        static long next;
        IntPtr pointer;

        // A stable, non-zero number standing for this object until it is disposed.
        public IntPtr UnmanagedObject
        {
            get
            {
                lock (live)
                    if (pointer == IntPtr.Zero) live[pointer = new IntPtr(++next * 16)] = new WeakReference(this);
                return pointer;
            }
        }

        protected static object Lookup(IntPtr pointer)
        {
            lock (live) return live.TryGetValue(pointer, out WeakReference w) ? w.Target : null;
        }

        public virtual void Dispose()
        {
            lock (live) live.Remove(pointer);
            pointer = IntPtr.Zero;
        }
    }
}

// Imported by the plug-in; it uses no type of it.
namespace Autodesk.AutoCAD.Colors
{
    public struct EntityColor { }
}
