using System;

namespace CadInterop
{
    internal partial class AcadNativeMethods
    {
        public static void LoadSettings()
        {
            // Every setting is read from the section named by the current ProjectName, so each
            // project keeps its own values. A missing key gives the default passed on that line.
            AppState.SessionState.LayerCount = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.ProjectName, StringTable.Get(14774), 1);
            AppState.SessionState.GridSpacing = Convert.ToDouble(AppState.SessionState.IniSettings.ReadString(AppState.SessionState.ProjectName, StringTable.Get(7274), StringTable.Get(9508)).Replace(StringTable.Get(7308), ""));
            AppState.SessionState.EntityCount = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.ProjectName, StringTable.Get(7314), 1);
            AppState.SessionState.ShowGrid = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.ProjectName, StringTable.Get(7344), true);
            AppState.SessionState.SnapToGrid = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.ProjectName, StringTable.Get(7368), false);
            AppState.SessionState.ExtraOption = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.ProjectName, StringTable.Get(7390), false);
            AppState.SessionState.ShowLabels = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.ProjectName, StringTable.Get(7418), false);
            AppState.SessionState.AutoSave = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.ProjectName, StringTable.Get(7440), false);
            AppState.SessionState.IsSelecting = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.ProjectName, StringTable.Get(7464), false);
            // Replace removes every occurrence of the marker text, not only at the ends. It also
            // applies to the default value.
            AppState.SessionState.DefaultFont = AppState.SessionState.IniSettings.ReadString(AppState.SessionState.ProjectName, StringTable.Get(7484), StringTable.Get(14802)).Replace(StringTable.Get(7308), "");
            AppState.SessionState.OriginX = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.ProjectName, StringTable.Get(14826), 0);
            AppState.SessionState.OriginY = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.ProjectName, StringTable.Get(14854), 0);
            AppState.SessionState.ScaleX = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.ProjectName, StringTable.Get(14882), 0);
            AppState.SessionState.ScaleY = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.ProjectName, StringTable.Get(14910), 0);
            AppState.SessionState.RotationAngle = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.ProjectName, StringTable.Get(14938), 0);
            AppState.SessionState.TextHeight = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.ProjectName, StringTable.Get(14966), 0);
            AppState.SessionState.LineWidth = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.ProjectName, StringTable.Get(14994), 0);
            AppState.SessionState.Tolerance = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.ProjectName, StringTable.Get(15022), 0);
            AppState.SessionState.LayerName = AppState.SessionState.IniSettings.ReadString(AppState.SessionState.ProjectName, StringTable.Get(7504), "").Replace(StringTable.Get(7308), "");
            AppState.SessionState.UserName = AppState.SessionState.IniSettings.ReadString(AppState.SessionState.ProjectName, StringTable.Get(7526), "").Replace(StringTable.Get(7308), "");
            AppState.SessionState.RowCount = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.ProjectName, StringTable.Get(7544), 0);
            AppState.SessionState.OutputFolder = AppState.SessionState.IniSettings.ReadString(AppState.SessionState.ProjectName, StringTable.Get(7566), "").Replace(StringTable.Get(7308), "");
            AppState.SessionState.IsDragging = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.ProjectName, StringTable.Get(7592), false);
            AppState.SessionState.ShowDimensions = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.ProjectName, StringTable.Get(7618), true);
            AppState.SessionState.UseColor = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.ProjectName, StringTable.Get(7642), false);
            AppState.SessionState.ShowHidden = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.ProjectName, StringTable.Get(7666), false);
            // With no stored value, the template path falls back to LastFilePath plus the suffix.
            // Trailing backslashes are trimmed before the suffix is appended. The stored value
            // already has its suffix, so it is read back as it is.
            AppState.SessionState.TemplatePath = AppState.SessionState.IniSettings.ReadString(AppState.SessionState.ProjectName, StringTable.Get(7688), AppState.SessionState.LastFilePath.TrimEnd(new char[]{'\\'}) + StringTable.Get(6400));
            AppState.SessionState.ColumnCount = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.ProjectName, StringTable.Get(7710), 0);
            // ZoomLevel defaults to 1 rather than 0, like the counts on the first lines.
            AppState.SessionState.ZoomLevel = AppState.SessionState.IniSettings.ReadInteger(AppState.SessionState.ProjectName, StringTable.Get(7738), 1);
            AppState.SessionState.ClipboardText = AppState.SessionState.IniSettings.ReadString(AppState.SessionState.ProjectName, StringTable.Get(7764), "").Replace(StringTable.Get(7308), "");
            AppState.SessionState.ExportPdf = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.ProjectName, StringTable.Get(7782), false);
            AppState.SessionState.IsLocked = AppState.SessionState.IniSettings.ReadBool(AppState.SessionState.ProjectName, StringTable.Get(7808), false);
        }
    }
}
