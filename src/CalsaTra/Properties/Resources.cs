/*
 * Gives typed access to this assembly's embedded resources. Manager builds one ResourceManager for
 * the "CalsaTra.Properties.Resources" base name on first read and keeps it. Culture stores an
 * optional culture that is passed to every lookup. Each bitmap accessor gets its resource name
 * from StringTable.Get with a fixed id, fetches the object through Manager and casts it to Bitmap.
 */
namespace CalsaTra.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Null by default, in which case ResourceManager lookups use the current thread's UI
        /// culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager Manager
        {
            get
            {
                // Created lazily on first access; later calls return the same instance.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("CalsaTra.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            // Setting this changes the culture used by all later bitmap lookups in this class.
            set
            {
                resourceCulture = value;
            }
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        internal static global::System.Drawing.Bitmap GetDivideBlockBitmap()
        {
            // If no resource has that name, GetObject returns null and the cast passes null
            // through; an object of another type makes the cast throw InvalidCastException.
            object obj = Manager.GetObject(global::StringTable.Get(14644), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        internal static global::System.Drawing.Bitmap GetMoldBlockBitmap()
        {
            object obj = Manager.GetObject(global::StringTable.Get(14664), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        internal static global::System.Drawing.Bitmap GetTransBlockBitmap()
        {
            // Same lookup as the other accessors, differing only in the string id.
            object obj = Manager.GetObject(global::StringTable.Get(14680), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        internal static global::System.Drawing.Bitmap GetTextEditorBitmap()
        {
            object obj = Manager.GetObject(global::StringTable.Get(14694), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        internal static global::System.Drawing.Bitmap GetLanTianBitmap()
        {
            object obj = Manager.GetObject(global::StringTable.Get(14706), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        internal static global::System.Drawing.Bitmap GetBlockEditorBitmap()
        {
            // As with the other accessors, this returns null when the named resource is absent.
            object obj = Manager.GetObject(global::StringTable.Get(14730), resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }
    }
}
