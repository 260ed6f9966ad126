using Autodesk.AutoCAD.ApplicationServices;

namespace CalsaTra
{
    /// <summary>
    /// The six tools of the bar's two split buttons. Each posts the command of its tool, named as
    /// the tool, to the active drawing, as the bar's other tool buttons post theirs.
    /// </summary>
    internal static class ViewModeService
    {
        public static void TextEditor() { Post("TextEditor "); }
        public static void BlockEditor() { Post("BlockEditor "); }
        public static void LanTian() { Post("LanTian "); }
        public static void TransBlock() { Post("TransBlock "); }
        public static void MoldBlock() { Post("MoldBlock "); }
        public static void DivideBlock() { Post("DivideBlock "); }

        private static void Post(string command)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            if (doc != null)
            {
                doc.SendStringToExecute(command, true, false, true);
            }
        }
    }
}
