/*
 * Nested helpers for the print form: two comparers sort strings with Windows logical ordering,
 * where digit runs compare by value, and BlockLookup matches one block record against reference
 * paths or block names.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace CalsaTra
{
	public partial class Print : Form
	{
		private class NameComparer : IComparer<string>
		{
			public int Compare(string x, string y)
			{
				return NativeApi.ControlFlags.StrCmpLogicalW(x, y);
			}
		}

		private class FileNameComparer : IComparer<string>
		{
			public int Compare(string x, string y)
			{
				// Directories are ignored, so paths in different folders are ordered only by their
				// file names.
				return NativeApi.ControlFlags.StrCmpLogicalW(Path.GetFileName(x), Path.GetFileName(y));
			}
		}

		private sealed class BlockLookup
		{
			public BlockTableRecord acBTableRecord;

			/// <summary>
			/// Set acBTableRecord before matching; both matches ignore case.
			/// </summary>
			public bool MatchesRefPath(RefAttr p)
			{
				return p.FileName.ToLower() == acBTableRecord.PathName.ToLower();
			}

			public bool MatchesBlockName(BlockAttr p)
			{
				return p.BlockName.ToLower() == acBTableRecord.Name.ToLower();
			}
		}
	}
}
