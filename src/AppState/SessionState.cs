namespace AppState
{
    /// <summary>
    /// Process-wide state held in public static fields with no synchronisation; the instance
    /// constructor adds nothing.
    /// </summary>
    internal class SessionState
    {
        public static bool IsInitialized = false;

        public static string LastFilePath;

        public static int ItemCount;

        public static bool IsDirty = false;

        public static System.Collections.Generic.List<string> RecentFiles;

        public static int CurrentIndex = 0;

        public static int PendingCount = 0;

        public static System.Collections.Generic.List<CalsaTra.TkStruct> TkEntries;

        public static System.Collections.Generic.List<CalsaTra.TkStruct> TkHistory;

        public static CalsaTra.IniFiles DefaultIni;

        /// <summary>
        /// Not set by the static constructor, so it stays null until assigned elsewhere; the
        /// settings dialog dereferences it on every change.
        /// </summary>
        public static CalsaTra.IniFiles IniSettings;

        public static int ViewportCount;

        public static int TotalPageCount;

        public static int PrintedCount;

        public static System.IntPtr WindowHandle;

        public static bool IsDrawing = false;

        public static bool IsPlotting = false;

        public static System.Collections.Generic.List<CalsaTra.BlockAttr> BlockAttributes;

        public static System.Collections.Generic.List<CalsaTra.RefAttr> ReferenceAttributes;

        public static string ProjectName;

        public static int LayerCount;

        public static int EntityCount;

        public static int RowCount;

        public static int ColumnCount;

        public static int ZoomLevel;

        public static double OriginX;

        public static double OriginY;

        public static double ScaleX;

        public static double ScaleY;

        public static double RotationAngle;

        public static double TextHeight;

        public static double LineWidth;

        public static double Tolerance;

        public static double GridSpacing;

        public static bool ShowGrid;

        public static bool SnapToGrid;

        public static bool ExtraOption;

        public static bool ShowLabels;

        public static bool AutoSave;

        public static bool IsSelecting;

        public static bool IsDragging;

        public static bool ShowDimensions;

        public static bool UseColor;

        public static bool ShowHidden;

        public static bool IsLocked;

        public static bool ExportPdf;

        public static string DefaultFont;

        public static string LayerName;

        public static string UserName;

        public static string DrawingTitle;

        public static string OutputFolder;

        public static string TemplatePath;

        public static string ClipboardText;

        public static bool IsVisible;

        public static int MaxUndo;

        public static int UndoCount;

        public static bool IsReady = false;

        public static double[,] ColorMatrix;

        public static System.IntPtr ParentHandle;

        public static bool IsRunning = false;

        public static string StatusMessage = "";

        public SessionState()
        {
        }

        static SessionState()
        {
            // The collections start as empty lists, not null, before any member is first used; the
            // public fields can still be replaced later.
            RecentFiles = new System.Collections.Generic.List<string>();
            TkEntries = new System.Collections.Generic.List<CalsaTra.TkStruct>();
            TkHistory = new System.Collections.Generic.List<CalsaTra.TkStruct>();
            BlockAttributes = new System.Collections.Generic.List<CalsaTra.BlockAttr>();
            ReferenceAttributes = new System.Collections.Generic.List<CalsaTra.RefAttr>();
            // 5 rows by 4 columns, 20 doubles, all starting at zero.
            ColorMatrix = new double[5, 4];
        }
    }
}
