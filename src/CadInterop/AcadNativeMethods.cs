/*
 * Copies the saved plot, frame-search, margin and output settings from IniSettings into the shared
 * AppState.SessionState, one key per field, all read from the section SettingsSection names. The
 * method only assigns fields, so IniSettings, SettingsSection and DllPath must already be set
 * before it runs. Switching to another section needs a new call before the new values show up. Key
 * names come from StringTable by number. Most text values have each occurrence of one StringTable
 * string removed before they are stored.
 */
using System;

namespace CadInterop
{
    internal partial class AcadNativeMethods
    {
        /// <summary>
        /// The assignments run in order with no catch. If one throws, the fields above it already
        /// hold new values and the fields below it keep their old ones.
        /// </summary>
        public static void LoadSettings()
        {
            // Every setting is read from the section SettingsSection names, so each mode keeps
            // its own values. A missing key gives the default passed on that line.
            AppState.SessionState.BatchSpace = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.SettingsSection, StringTable.Get(14774), 1);
            AppState.SessionState.DrawingUnitScale = Convert.ToDouble(AppState.SessionState.IniSettings.ReadString(AppState.SessionState.SettingsSection, StringTable.Get(7274), StringTable.Get(9508)).Replace(StringTable.Get(7308), ""));
            AppState.SessionState.CopyCount = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.SettingsSection, StringTable.Get(7314), 1);
            AppState.SessionState.CollateCopies = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.SettingsSection, StringTable.Get(7344), true);
            AppState.SessionState.FindBlockFrames = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.SettingsSection, StringTable.Get(7368), false);
            AppState.SessionState.ScanNestedReferences = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.SettingsSection, StringTable.Get(7390), false);
            AppState.SessionState.FindPolylineFrames = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.SettingsSection, StringTable.Get(7418), false);
            AppState.SessionState.FindRegionFrames = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.SettingsSection, StringTable.Get(7440), false);
            AppState.SessionState.FindLineFrames = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.SettingsSection, StringTable.Get(7464), false);
            // FrameBlockNames is stored as a single string after the removal. Nothing in this
            // method splits it into separate names.
            AppState.SessionState.FrameBlockNames = AppState.SessionState.IniSettings.ReadString(AppState.SessionState.SettingsSection, StringTable.Get(7484), StringTable.Get(14802)).Replace(StringTable.Get(7308), "");
            // The margins come in window and paper pairs for top, bottom, left and right. All are
            // integers and default to 0.
            AppState.SessionState.WindowMarginTop = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.SettingsSection, StringTable.Get(14826), 0);
            AppState.SessionState.PaperMarginTop = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.SettingsSection, StringTable.Get(14854), 0);
            AppState.SessionState.WindowMarginBottom = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.SettingsSection, StringTable.Get(14882), 0);
            AppState.SessionState.PaperMarginBottom = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.SettingsSection, StringTable.Get(14910), 0);
            AppState.SessionState.WindowMarginLeft = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.SettingsSection, StringTable.Get(14938), 0);
            AppState.SessionState.PaperMarginLeft = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.SettingsSection, StringTable.Get(14966), 0);
            AppState.SessionState.WindowMarginRight = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.SettingsSection, StringTable.Get(14994), 0);
            AppState.SessionState.PaperMarginRight = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.SettingsSection, StringTable.Get(15022), 0);
            // PlotDeviceName, MediaName and PlotStyleSheet default to an empty string. An empty
            // value after Replace means nothing usable was stored.
            AppState.SessionState.PlotDeviceName = AppState.SessionState.IniSettings.ReadString(AppState.SessionState.SettingsSection, StringTable.Get(7504), "").Replace(StringTable.Get(7308), "");
            AppState.SessionState.MediaName = AppState.SessionState.IniSettings.ReadString(AppState.SessionState.SettingsSection, StringTable.Get(7526), "").Replace(StringTable.Get(7308), "");
            // FrameSizeMode and OutputMode are stored exactly as read. No range check is made
            // here, so any integer in the file reaches SessionState.
            AppState.SessionState.FrameSizeMode = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.SettingsSection, StringTable.Get(7544), 0);
            AppState.SessionState.PlotStyleSheet = AppState.SessionState.IniSettings.ReadString(AppState.SessionState.SettingsSection, StringTable.Get(7566), "").Replace(StringTable.Get(7308), "");
            // KeepLayoutStyleSheet is read on its own. This method does not link it to the
            // PlotStyleSheet value above.
            AppState.SessionState.KeepLayoutStyleSheet = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.SettingsSection, StringTable.Get(7592), false);
            AppState.SessionState.ShowDimensions = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.SettingsSection, StringTable.Get(7618), true);
            AppState.SessionState.UseColor = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.SettingsSection, StringTable.Get(7642), false);
            AppState.SessionState.ShowHidden = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.SettingsSection, StringTable.Get(7666), false);
            // With no stored value, the image output folder falls back to DllPath plus the suffix.
            // Trailing backslashes are trimmed before the suffix is appended. The stored value
            // already has its suffix, so it is read back as it is.
            AppState.SessionState.ImageOutputFolder = AppState.SessionState.IniSettings.ReadString(AppState.SessionState.SettingsSection, StringTable.Get(7688), AppState.SessionState.DllPath.TrimEnd(new char[]{'\\'}) + StringTable.Get(6400));
            AppState.SessionState.OutputMode = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.SettingsSection, StringTable.Get(7710), 0);
            // FrameOrder defaults to 1 rather than 0, like the counts on the first lines.
            AppState.SessionState.FrameOrder = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.SettingsSection, StringTable.Get(7738), 1);
            // TkSetName gets the same removal as the other name settings and also defaults to an
            // empty string.
            AppState.SessionState.TkSetName = AppState.SessionState.IniSettings.ReadString(AppState.SessionState.SettingsSection, StringTable.Get(7764), "").Replace(StringTable.Get(7308), "");
            AppState.SessionState.FitToPaper = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.SettingsSection, StringTable.Get(7782), false);
            // FileSort is the last value set. A missing key leaves it false.
            AppState.SessionState.FileSort = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.SettingsSection, StringTable.Get(7808), false);
        }
    }
}
