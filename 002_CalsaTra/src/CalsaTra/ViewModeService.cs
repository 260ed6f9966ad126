using System;

namespace CalsaTra
{
    internal static class ViewModeService
    {
        public static void TextEditor() { throw new NotImplementedException("issue 3: The toolbar's jobs"); }
        public static void BlockEditor() { throw new NotImplementedException("issue 3: The toolbar's jobs"); }
        public static void LanTian() { throw new NotImplementedException("issue 3: The toolbar's jobs"); }
        public static void TransBlock() { throw new NotImplementedException("issue 3: The toolbar's jobs"); }
        public static void MoldBlock() { throw new NotImplementedException("issue 3: The toolbar's jobs"); }
        public static void DivideBlock() { throw new NotImplementedException("issue 3: The toolbar's jobs"); }
    }
}
