// Part of the CAD host stand-in: plot settings, their validator, and the plot engine. Plot devices are the
// machine's printers, media their paper sizes, style sheets the plot style tables of the PlotStyles folder
// beside acad.exe (.ctb and .stb files in any letter case: a CAD host lists both kinds). The engine plots to
// a text record instead of paper (see PlotEngine).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum PlotType { Layout, Window }
    public enum StdScaleType { ScaleToFit }
    public enum PlotRotation { Degrees000, Degrees090 }
    public enum PlotPaperUnit { Inches, Millimeters }

    public struct CustomScale
    {
        public CustomScale(double numerator, double denominator) { Numerator = numerator; Denominator = denominator; }
        internal double Numerator { get; }
        internal double Denominator { get; }
    }

    public class PlotSettings : DBObject
    {
        internal sealed class Values
        {
            internal string Device = "", Media = "", StyleSheet = "";
            internal bool PlotStyles = true, Centered, StandardScale = true, Fit = true;
            internal PlotType Type = PlotType.Layout;
            internal Extents2d Window;
            internal CustomScale Scale = new CustomScale(1, 1);
            internal PlotRotation Rotation;
            internal PlotPaperUnit Units = PlotPaperUnit.Millimeters;
            internal Values Copy() => (Values)MemberwiseClone();
        }

        internal Values V = new Values();
        public PlotSettings(bool modelType) { ModelType = modelType; }
        public bool ModelType { get; private set; }
        public string CurrentStyleSheet => V.StyleSheet;
        public bool PlotPlotStyles { get => V.PlotStyles; set => V.PlotStyles = value; }

        // The chosen medium's width and height in millimetres, (0,0) without one.
        public Point2d PlotPaperSize =>
            PlotSettingsValidator.Media(V.Device).FirstOrDefault(m => m.Canonical == V.Media)?.Size ?? new Point2d(0, 0);

        public void CopyFrom(DBObject otherObject)
        {
            var o = (PlotSettings)otherObject;
            V = o.V.Copy();
            ModelType = o.ModelType;
        }
    }

    public sealed class PlotSettingsValidator : IDisposable
    {
        internal sealed class Medium
        {
            internal string Canonical, Locale;
            internal Point2d Size;
        }

        static readonly Dictionary<string, List<Medium>> media = new Dictionary<string, List<Medium>>();

        PlotSettingsValidator() { }
        /// <summary>
        /// Each call gives a new validator, where AutoCAD's Current always gives the same one; the
        /// media cache is static, so nothing is lost.
        /// </summary>
        public static PlotSettingsValidator Current => new PlotSettingsValidator();
        public void Dispose() { }

        internal static string StyleFolder => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PlotStyles");

        public StringCollection GetPlotDeviceList()
        {
            var list = new StringCollection();
            foreach (string p in PrinterSettings.InstalledPrinters) list.Add(p);
            return list;
        }

        public StringCollection GetPlotStyleSheetList()
        {
            var list = new StringCollection();
            if (Directory.Exists(StyleFolder))
                foreach (string f in Directory.GetFiles(StyleFolder).Where(f => new[] { ".ctb", ".stb" }.Contains(Path.GetExtension(f).ToLowerInvariant())).OrderBy(f => f, StringComparer.OrdinalIgnoreCase)) list.Add(Path.GetFileName(f));
            return list;
        }

        // The printer's paper sizes, read once per device (RefreshLists reads them again). The canonical name
        // joins the paper's name and size, e.g. "A4_(210.00_x_297.00_MM)"; the locale name is the paper's name.
        internal static List<Medium> Media(string device)
        {
            lock (media)
            {
                if (device == "") return new List<Medium>();
                if (!media.TryGetValue(device, out List<Medium> list))
                {
                    list = new List<Medium>();
                    foreach (PaperSize p in new PrinterSettings { PrinterName = device }.PaperSizes)
                    {
                        double w = Math.Round(p.Width * 0.254, 2), h = Math.Round(p.Height * 0.254, 2);
                        string canonical = string.Format(CultureInfo.InvariantCulture, "{0}_({1:0.00}_x_{2:0.00}_MM)", p.PaperName.Replace(' ', '_'), w, h);
                        if (p.PaperName.Trim() != "" && list.All(m => m.Canonical != canonical))
                            list.Add(new Medium { Canonical = canonical, Locale = p.PaperName, Size = new Point2d(w, h) });
                    }
                    media[device] = list;
                }
                return list;
            }
        }

        static ArgumentException Invalid(string what) => new ArgumentException("eInvalidInput: " + what);

        public void SetPlotConfigurationName(PlotSettings plotSet, string plotDeviceName, string mediaName)
        {
            // Only the machine's printers are accepted, where AutoCAD also takes plotter
            // configuration names such as .pc3 files.
            if (!GetPlotDeviceList().Contains(plotDeviceName)) throw Invalid("no plot device " + plotDeviceName);
            if (mediaName != null && Media(plotDeviceName).All(m => m.Canonical != mediaName)) throw Invalid("no medium " + mediaName);
            plotSet.V.Device = plotDeviceName;
            plotSet.V.Media = mediaName ?? (Media(plotDeviceName).Any(m => m.Canonical == plotSet.V.Media) ? plotSet.V.Media : Media(plotDeviceName).FirstOrDefault()?.Canonical ?? "");
        }

        public void RefreshLists(PlotSettings plotSet)
        {
            lock (media) media.Remove(plotSet.V.Device);
        }

        public StringCollection GetCanonicalMediaNameList(PlotSettings plotSet)
        {
            var list = new StringCollection();
            list.AddRange(Media(plotSet.V.Device).Select(m => m.Canonical).ToArray());
            return list;
        }

        public string GetLocaleMediaName(PlotSettings plotSet, string name) =>
            Media(plotSet.V.Device).FirstOrDefault(m => m.Canonical == name)?.Locale ?? throw Invalid("no medium " + name);

        public void SetCanonicalMediaName(PlotSettings plotSet, string mediaName)
        {
            if (Media(plotSet.V.Device).All(m => m.Canonical != mediaName)) throw Invalid("no medium " + mediaName);
            plotSet.V.Media = mediaName;
        }

        public void SetCurrentStyleSheet(PlotSettings plotSet, string styleSheetName)
        {
            if (!GetPlotStyleSheetList().Contains(styleSheetName)) throw Invalid("no style sheet " + styleSheetName);
            plotSet.V.StyleSheet = styleSheetName;
        }

        public void SetUseStandardScale(PlotSettings plotSet, bool useStandard) => plotSet.V.StandardScale = useStandard;
        public void SetPlotPaperUnits(PlotSettings plotSet, PlotPaperUnit units) => plotSet.V.Units = units;
        public void SetPlotWindowArea(PlotSettings plotSet, Extents2d window) => plotSet.V.Window = window;
        public void SetPlotType(PlotSettings plotSet, PlotType plotType) => plotSet.V.Type = plotType;
        public void SetPlotCentered(PlotSettings plotSet, bool isCentered) => plotSet.V.Centered = isCentered;
        public void SetPlotRotation(PlotSettings plotSet, PlotRotation rotationType) => plotSet.V.Rotation = rotationType;

        public void SetStdScaleType(PlotSettings plotSet, StdScaleType scaleType)
        {
            // The scale type is ignored; only ScaleToFit exists here, so every call turns fit on.
            plotSet.V.StandardScale = true;
            plotSet.V.Fit = true;
        }

        public void SetCustomPrintScale(PlotSettings plotSet, CustomScale scale)
        {
            if (scale.Numerator <= 0 || scale.Denominator <= 0) throw Invalid("scale");
            plotSet.V.StandardScale = false;
            plotSet.V.Fit = false;
            plotSet.V.Scale = scale;
        }
    }
}

namespace Autodesk.AutoCAD.PlottingServices
{
    public enum MatchingPolicy { MatchDisabled, MatchEnabled }
    public sealed class PlotPageInfo { }

    // A disposed plot info has lost its native object: the validator and the engine refuse it.
    public sealed class PlotInfo : IDisposable
    {
        internal PlotSettings Validated;
        bool disposed;
        public ObjectId Layout { get; set; }
        public PlotSettings OverrideSettings { get; set; }
        public void Dispose() => disposed = true;
        internal PlotInfo Live => disposed ? throw new ObjectDisposedException("PlotInfo") : this;
    }

    // Checks the settings against the device: the device must exist; an unknown medium is replaced by the
    // device's first medium when matching is enabled.
    public sealed class PlotInfoValidator
    {
        public MatchingPolicy MediaMatchingPolicy { get; set; }

        public void Validate(PlotInfo info)
        {
            var s = new PlotSettings(false);
            s.CopyFrom(info.Live.OverrideSettings ?? (PlotSettings)info.Layout.Object ?? throw new ArgumentException("eInvalidInput: no layout"));
            List<PlotSettingsValidator.Medium> media = PlotSettingsValidator.Media(s.V.Device);
            if (!PlotSettingsValidator.Current.GetPlotDeviceList().Contains(s.V.Device)) throw new ArgumentException("eInvalidInput: no plot device " + s.V.Device);
            if (media.All(m => m.Canonical != s.V.Media))
            {
                if (MediaMatchingPolicy == MatchingPolicy.MatchDisabled || media.Count == 0) throw new ArgumentException("eInvalidInput: no medium " + s.V.Media);
                s.V.Media = media[0].Canonical;
            }
            info.Validated = s;
        }
    }

    public static class PlotFactory
    {
        public static PlotEngine CreatePublishEngine() => new PlotEngine();
    }

    // Plots each document into a text record: at the output file when plotting to a file, otherwise beside
    // the active drawing as "<document name>.plot.txt". The record names the drawing, then for each page its
    // layout, device, medium and paper size, style sheet, rotation, plot type, window, scale and centring.
    public sealed class PlotEngine : IDisposable
    {
        enum Stage { Idle, Plot, Document, Page, Graphics }
        Stage stage;
        StringBuilder record;
        string path;
        int pages;

        internal PlotEngine() { }

        void Step(Stage from, Stage to)
        {
            if (stage != from) throw new InvalidOperationException("plot engine: " + to + " while in " + stage);
            stage = to;
        }

        /// <summary>
        /// The progress dialog is ignored, so nothing is shown while plotting, unlike AutoCAD,
        /// which reports progress through it.
        /// </summary>
        public void BeginPlot(object dialog, object parameters) => Step(Stage.Idle, Stage.Plot);

        public void BeginDocument(PlotInfo plotInfo, string documentName, object parameters, int copies, bool plotToFile, string fileName)
        {
            Step(Stage.Plot, Stage.Document);
            Document doc = Application.DocumentManager.MdiActiveDocument;
            string folder = doc != null && doc.Titled ? Path.GetDirectoryName(doc.Name) : Directory.GetCurrentDirectory();
            path = plotToFile && !string.IsNullOrEmpty(fileName) ? Path.GetFullPath(fileName)
                : Path.Combine(folder, (documentName == "" ? "plot" : documentName) + ".plot.txt");
            record = new StringBuilder();
            pages = 0;
            Add("document", documentName);
            Add("drawing", doc?.Name ?? "");
            Add("copies", copies);
        }

        public void BeginPage(PlotPageInfo pageInfo, PlotInfo plotInfo, bool lastPage, object parameters)
        {
            Step(Stage.Document, Stage.Page);
            PlotSettings s = plotInfo.Live.Validated ?? throw new InvalidOperationException("plot engine: the plot info is not validated");
            PlotSettings.Values v = s.V;
            Add("page", ++pages);
            Add("  layout", (plotInfo.Layout.Object as Layout)?.LayoutName ?? "");
            Add("  device", v.Device);
            Add("  media", v.Media);
            Add("  paper", F(s.PlotPaperSize.X) + " x " + F(s.PlotPaperSize.Y) + " mm");
            Add("  stylesheet", v.PlotStyles ? v.StyleSheet : "(none)");
            Add("  rotation", (int)v.Rotation * 90);
            Add("  plottype", v.Type);
            Add("  window", F(v.Window.MinPoint.X) + "," + F(v.Window.MinPoint.Y) + " " + F(v.Window.MaxPoint.X) + "," + F(v.Window.MaxPoint.Y));
            Add("  scale", v.Fit ? "fit" : F(v.Scale.Numerator) + (v.Units == PlotPaperUnit.Inches ? " in = " : " mm = ") + F(v.Scale.Denominator) + " units");
            Add("  centered", v.Centered ? "yes" : "no");
        }

        public void BeginGenerateGraphics(object parameters) => Step(Stage.Page, Stage.Graphics);
        public void EndGenerateGraphics(object parameters) => Step(Stage.Graphics, Stage.Page);
        public void EndPage(object parameters) => Step(Stage.Page, Stage.Document);

        public void EndDocument(object parameters)
        {
            Step(Stage.Document, Stage.Plot);
            File.WriteAllText(path, record.ToString());
            Host.Line("Plot record written to " + path);
        }

        public void EndPlot(object parameters) => Step(Stage.Plot, Stage.Idle);
        public void Dispose() { }

        void Add(string key, object value) => record.Append(key).Append(' ').Append(Convert.ToString(value, CultureInfo.InvariantCulture)).Append('\n');
        static string F(double d) => d.ToString("0.######", CultureInfo.InvariantCulture);
    }
}
