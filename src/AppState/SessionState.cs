/*
 * Keeps the program's session state as static fields shared by every caller: a list of batch files
 * with an index, title-block lists, two INI handles, plot and frame-detection options, margins,
 * device and media names, frame caches, window handles, and cancel and cursor-text flags. The
 * static constructor creates the five lists and the colour matrix, so those start empty rather
 * than null. The INI handles, strings and numeric options without initialisers start as null, zero
 * or false until some code assigns them.
 */
namespace AppState
{
    internal class SessionState
    {
        public static bool IsInitialized = false;

        public static string DllPath;

        public static int HostVersion;

        public static bool IsDirty = false;

        public static System.Collections.Generic.List<string> BatchFiles;

        public static int CurrentIndex = 0;

        public static int FileSortMode = 0;

        public static System.Collections.Generic.List<CalsaTra.TkStruct> FileTkList;

        public static System.Collections.Generic.List<CalsaTra.TkStruct> AllFileTkList;

        public static CalsaTra.IniFiles TkSetIni;

        /// <summary>
        /// Null until assigned. The ImeReatorSet event handlers call WriteString on it directly, so
        /// it must be set before that form is created.
        /// </summary>
        public static CalsaTra.IniFiles IniSettings;

        public static int ViewportCount;

        public static int TotalPageCount;

        public static int PrintedCount;

        /// <summary>
        /// Defaults to IntPtr.Zero, as does CadWindowHandle below.
        /// </summary>
        public static System.IntPtr CompanionWindowHandle;

        public static bool TkSetDrawingOpen = false;

        public static bool PlotOpenDrawings = false;

        public static System.Collections.Generic.List<CalsaTra.BlockAttr> BlockFrameCache;

        public static System.Collections.Generic.List<CalsaTra.RefAttr> XrefFrameCache;

        public static string SettingsSection;

        public static int BatchSpace;

        public static int CopyCount;

        public static int FrameSizeMode;

        public static int OutputMode;

        public static int FrameOrder;

        public static double WindowMarginTop;

        public static double PaperMarginTop;

        public static double WindowMarginBottom;

        public static double PaperMarginBottom;

        public static double WindowMarginLeft;

        public static double PaperMarginLeft;

        public static double WindowMarginRight;

        public static double PaperMarginRight;

        public static double DrawingUnitScale;

        public static bool CollateCopies;

        public static bool FindBlockFrames;

        public static bool ScanNestedReferences;

        public static bool FindPolylineFrames;

        public static bool FindRegionFrames;

        public static bool FindLineFrames;

        public static bool KeepLayoutStyleSheet;

        public static bool ShowDimensions;

        public static bool UseColor;

        public static bool ShowHidden;

        public static bool FileSort;

        public static bool FitToPaper;

        public static string FrameBlockNames;

        public static string PlotDeviceName;

        public static string MediaName;

        public static string CanonicalMediaName;

        public static string PlotStyleSheet;

        public static string ImageOutputFolder;

        public static string TkSetName;

        public static bool BarUnfolded;

        public static int PaperLongSide;

        public static int PaperShortSide;

        public static bool CancelRequested = false;

        /// <summary>
        /// Created by the static constructor as 5 rows by 4 columns, every entry 0.0.
        /// </summary>
        public static double[,] ColorMatrix;

        public static System.IntPtr CadWindowHandle;

        public static bool ShowCursorText = false;

        public static string CursorText = "";

        /// <summary>
        /// Every member is static, so an instance carries no state of its own.
        /// </summary>
        public SessionState()
        {
        }

        /// <summary>
        /// Runs once, after the field initializers above and before the class is first used, so
        /// code reading these lists can rely on them existing.
        /// </summary>
        static SessionState()
        {
            BatchFiles = new System.Collections.Generic.List<string>();
            FileTkList = new System.Collections.Generic.List<CalsaTra.TkStruct>();
            AllFileTkList = new System.Collections.Generic.List<CalsaTra.TkStruct>();
            BlockFrameCache = new System.Collections.Generic.List<CalsaTra.BlockAttr>();
            XrefFrameCache = new System.Collections.Generic.List<CalsaTra.RefAttr>();
            ColorMatrix = new double[5, 4];
        }
    }
}
