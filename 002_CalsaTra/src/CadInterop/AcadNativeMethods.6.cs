using System;
using System.Collections.Generic;
using CalsaTra;

namespace CadInterop
{
    internal partial class AcadNativeMethods
    {
        public static string BuildSortedTokenString(List<TkStruct> outlines)
        {
            throw new NotImplementedException("issue 5: Finding sheet frames and plotting them");
        }

        public static string PDFOutOneFileRune(List<TkStruct> outlines)
        {
            throw new NotImplementedException("issue 5: Finding sheet frames and plotting them");
        }

        private static void BeforePlot()
        {
            throw new NotImplementedException("issue 5: Finding sheet frames and plotting them");
        }

        private static void AfterPlot()
        {
            throw new NotImplementedException("issue 5: Finding sheet frames and plotting them");
        }

        public static void SortBySetOneKey(ref List<TkStruct> items)
        {
            throw new NotImplementedException("issue 6: Batches of drawings and frame kits");
        }

        public static void SortBySetTwoKey(ref List<TkStruct> items)
        {
            throw new NotImplementedException("issue 6: Batches of drawings and frame kits");
        }

        public static void SortBySetThreeKey(ref List<TkStruct> items)
        {
            throw new NotImplementedException("issue 6: Batches of drawings and frame kits");
        }

        public static void SortBySetFourKey(ref List<TkStruct> items)
        {
            throw new NotImplementedException("issue 6: Batches of drawings and frame kits");
        }

        public static string ShowSettingsDialog(string fileName)
        {
            throw new NotImplementedException("issue 6: Batches of drawings and frame kits");
        }
    }
}
