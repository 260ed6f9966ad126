using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AppState;
using CadInterop;
using CoreApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;

namespace CalsaTra
{
public partial class Print
{
	private void PickAreaButtonClick(object sender, EventArgs e)
	{
		// The flag is cleared on each pick; OnBatchTick ends the run early when it is true.
		SessionState.CancelRequested = false;
		// The printer, the media and the style sheet must all be set before a window can be
		// picked.
		if (SessionState.PlotDeviceName == "" || SessionState.MediaName.Trim() == "" || SessionState.PlotStyleSheet.Trim() == "")
		{
			MessageBox.Show("\u7EB8张范围选择窗口内必须包含所有纸张！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		else
		{
			Hide();
			Document mdiActiveDocument = CoreApp.DocumentManager.MdiActiveDocument;
			Editor editor = mdiActiveDocument.Editor;
			PromptPointResult promptPointResult = editor.GetPoint("\u8bf7指定出图范围的一角\u2506");
			if (promptPointResult.Status != PromptStatus.OK)
			{
				Show();
				MessageBox.Show("出图定位点不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				Point3d firstCorner = promptPointResult.Value;
				promptPointResult = editor.GetCorner("请指定出图范围的另一角：", firstCorner);
				if (promptPointResult.Status != PromptStatus.OK)
				{
					Show();
					MessageBox.Show("出图定位点不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				else
				{
					Point3d otherCorner = promptPointResult.Value;
					editor.WriteMessage("\r\n【出图范围为】");
					Transaction transaction = mdiActiveDocument.Database.TransactionManager.StartTransaction();
					TkStruct frame = default(TkStruct);
					frame.MaxX = Math.Max(firstCorner.X, otherCorner.X);
					frame.MaxY = Math.Max(firstCorner.Y, otherCorner.Y);
					frame.MinX = Math.Min(firstCorner.X, otherCorner.X);
					frame.MinY = Math.Min(firstCorner.Y, otherCorner.Y);
					// A window taller than wide starts PP1 at the bottom-right and makes Height
					// the vertical extent. Corners (0,0) and (100,300) give Height 300, Width 100
					// and PP1 (100,0); otherwise PP1 is the bottom-left corner and Height is the
					// horizontal extent.
					if (frame.MaxY - frame.MinY > frame.MaxX - frame.MinX)
					{
						frame.PP1 = new Point2d(frame.MaxX, frame.MinY);
						frame.PP2 = new Point2d(frame.MaxX, frame.MaxY);
						frame.PP3 = new Point2d(frame.MinX, frame.MaxY);
						frame.PP4 = new Point2d(frame.MinX, frame.MinY);
						frame.Height = frame.MaxY - frame.MinY;
						frame.Width = frame.MaxX - frame.MinX;
					}
					else
					{
						frame.PP1 = new Point2d(frame.MinX, frame.MinY);
						frame.PP2 = new Point2d(frame.MaxX, frame.MinY);
						frame.PP3 = new Point2d(frame.MaxX, frame.MaxY);
						frame.PP4 = new Point2d(frame.MinX, frame.MaxY);
						frame.Width = frame.MaxY - frame.MinY;
						frame.Height = frame.MaxX - frame.MinX;
					}
					// The picked corners are in the current UCS. Each corner is moved to world
					// coordinates and reduced to its X and Y.
					Matrix3d currentUserCoordinateSystem = editor.CurrentUserCoordinateSystem;
					Point3d corner = new Point3d(frame.PP1.X, frame.PP1.Y, 0.0);
					frame.PP1 = corner.TransformBy(currentUserCoordinateSystem).Convert2d(new Plane());
					corner = new Point3d(frame.PP2.X, frame.PP2.Y, 0.0);
					frame.PP2 = corner.TransformBy(currentUserCoordinateSystem).Convert2d(new Plane());
					corner = new Point3d(frame.PP3.X, frame.PP3.Y, 0.0);
					frame.PP3 = corner.TransformBy(currentUserCoordinateSystem).Convert2d(new Plane());
					corner = new Point3d(frame.PP4.X, frame.PP4.Y, 0.0);
					frame.PP4 = corner.TransformBy(currentUserCoordinateSystem).Convert2d(new Plane());
					LayoutManager layoutManager = LayoutManager.Current;
					Layout layout = (Layout)transaction.GetObject(layoutManager.GetLayoutId(layoutManager.CurrentLayout), OpenMode.ForRead);
					frame.TabOrder = layout.TabOrder;
					frame.TkLayout = layout.LayoutName;
					List<TkStruct> selection = new List<TkStruct>();
					selection.Add(frame);
					DBDictionary layoutDictionary = (DBDictionary)transaction.GetObject(CoreApp.DocumentManager.MdiActiveDocument.Database.LayoutDictionaryId, OpenMode.ForRead);
					Layout currentLayout = (Layout)transaction.GetObject(layoutDictionary.GetAt(LayoutManager.Current.CurrentLayout), OpenMode.ForRead);
					PlotSettingsValidator validator = PlotSettingsValidator.Current;
					PlotSettings plotSettings = new PlotSettings(currentLayout.ModelType);
					plotSettings.CopyFrom(currentLayout);
					validator.SetPlotConfigurationName(plotSettings, SessionState.PlotDeviceName, null);
					validator.RefreshLists(plotSettings);
					// The first matching media wins. When nothing matches, CanonicalMediaName keeps its
					// earlier value.
					foreach (string canonicalName in validator.GetCanonicalMediaNameList(plotSettings))
					{
						string localeName = validator.GetLocaleMediaName(plotSettings, canonicalName);
						if (SessionState.MediaName.Contains(StringTable.Get(9002)))
						{
							if (localeName.ToLower() == StringTable.Get(3000))
							{
								SessionState.CanonicalMediaName = canonicalName;
								break;
							}
						}
						else if (localeName.ToLower() == SessionState.MediaName.ToLower())
						{
							SessionState.CanonicalMediaName = canonicalName;
							break;
						}
					}
					if (SessionState.MediaName.Contains(StringTable.Get(9002)))
					{
						// The size is read from the text between the first '(' and the next ')',
						// so "X(420)" gives PaperShortSide 420 and PaperLongSide 0. The conversion throws
						// when there is no '(' or the text is not an integer.
						string sizeText = SessionState.MediaName.Split('(')[1];
						SessionState.PaperShortSide = Convert.ToInt32(sizeText.Split(')')[0]);
						SessionState.PaperLongSide = 0;
					}
					else
					{
						validator.SetCanonicalMediaName(plotSettings, SessionState.CanonicalMediaName);
						validator.RefreshLists(plotSettings);
						Point2d paperSize = plotSettings.PlotPaperSize;
						// Sizes are rounded and then ordered, so a 297.0 x 210.0 paper gives
						// PaperShortSide 210 and PaperLongSide 297.
						SessionState.PaperShortSide = Math.Min((int)Math.Round(paperSize.X), (int)Math.Round(paperSize.Y));
						SessionState.PaperLongSide = Math.Max((int)Math.Round(paperSize.X), (int)Math.Round(paperSize.Y));
					}
					validator.Dispose();
					plotSettings.Dispose();
					// Disposing without Commit aborts the transaction; only reads were made
					// through it.
					transaction.Dispose();
					AcadNativeMethods.PlotSelection(selection, true);
				}
			}
		}
	}

	private void OnNewTkSetTimerTick(object sender, EventArgs e)
	{
		// The timer is stopped first so it does not fire again while the dialog is open. An empty
		// result leaves the combo box unchanged.
		newTkSetTimer.Enabled = false;
		string tkSetName = AcadNativeMethods.ShowTkSetDialog(openFileDialog.FileName);
		if (tkSetName != "")
		{
			if (!tkSetComboBox.Items.Contains(tkSetName))
			{
				tkSetComboBox.Items.Add(tkSetName);
			}
			tkSetComboBox.Text = tkSetName;
		}
		// The command string is queued and runs after this handler returns.
		CoreApp.DocumentManager.MdiActiveDocument.SendStringToExecute("window\n-PLOT\n", true, false, false);
	}

	/// <summary>
	/// This resets the counters and the queue before the timer starts. In plotting mode,
	/// openDocuments and BatchFiles are filled in the same order, so index 0 of each refers to the
	/// same drawing.
	/// </summary>
	private void PrepareQueue()
	{
		Hide();
		openDocuments.Clear();
		SessionState.AllFileTkList.Clear();
		SessionState.PrintedCount = 0;
		SessionState.FileSortMode = 0;
		resultListShown = false;
		if (SessionState.PlotOpenDrawings)
		{
			foreach (Document document in CoreApp.DocumentManager)
			{
				openDocuments.Add(document);
				SessionState.BatchFiles.Add(document.Name);
			}
		}
		else if (CoreApp.DocumentManager.MdiActiveDocument.Name.ToLower() == "drawing1.dwg" && CoreApp.GetSystemVariable("FILEDIA").ToString() == "1")
		{
			Database workingDatabase = HostApplicationServices.WorkingDatabase;
			AcadNativeMethods.SetDatabaseModified(ref workingDatabase, 1);
		}
		batchTimer.Enabled = true;
	}

	private void OnBatchTick(object sender, EventArgs e)
	{
		batchTimer.Enabled = false;
		// The first tick replaces any earlier progress window with one that lists the queued file
		// names.
		if (!resultListShown)
		{
			StringCollection fileNames = new StringCollection();
			for (int i = 0; i <= SessionState.BatchFiles.Count - 1; i++)
			{
				fileNames.Add(System.IO.Path.GetFileName(SessionState.BatchFiles[i]));
			}
			if (resultList != null)
			{
				resultList.Close();
				resultList.Dispose();
			}
			resultList = new PrintRes(fileNames);
			Autodesk.AutoCAD.Windows.Window window = CoreApp.DocumentManager.MdiActiveDocument.Window;
			AcadApp.ShowModelessDialog(resultList);
			// These members are looked up by reflection. Only the pair used by the branch taken
			// has to exist.
			PropertyInfo sizeProperty = window.GetType().GetProperty("Size");
			PropertyInfo locationProperty = window.GetType().GetProperty("Location");
			MethodInfo getWindowSizeMethod = window.GetType().GetMethod("GetWindowSize");
			MethodInfo getWindowTopLeftMethod = window.GetType().GetMethod("GetWindowTopLeft");
			Size size;
			Point topLeft;
			if (SessionState.HostVersion <= 182)
			{
				size = (Size)sizeProperty.GetValue(window, null);
				topLeft = (Point)locationProperty.GetValue(window, null);
			}
			else
			{
				size = (Size)getWindowSizeMethod.Invoke(window, null);
				topLeft = (Point)getWindowTopLeftMethod.Invoke(window, null);
			}
			// The window sits at the document window's top-right: width 1600, dialog 300 and X 0
			// give Left 1300.
			resultList.Left = size.Width - resultList.Width + topLeft.X;
			resultList.Top = topLeft.Y;
			resultListShown = true;
			// The parent window stays disabled until one of the finishing paths enables it again.
			NativeApi.ControlFlags.EnableWindow(SessionState.CadWindowHandle, false);
		}
		// One file is handled per tick. The timer is re-armed only while CancelRequested stays false;
		// CancelRequested being true ends the run early.
		if (SessionState.BatchFiles.Count > 0)
		{
			if (SessionState.PlotOpenDrawings)
			{
				CoreApp.DocumentManager.MdiActiveDocument = openDocuments[0];
				openDocuments.RemoveAt(0);
			}
			PrintRes.PrintResLst.Add(SWndProc.Belrevel_OutPrint(SessionState.BatchFiles[0]));
			SessionState.BatchFiles.RemoveAt(0);
			if (!SessionState.CancelRequested)
			{
				batchTimer.Enabled = true;
				return;
			}
			SessionState.BatchSpace = 0;
			SessionState.BatchFiles.Clear();
			NativeApi.ControlFlags.EnableWindow(SessionState.CadWindowHandle, true);
			MessageBox.Show(StringTable.Get(9164), "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		// Once every file has been handled, entries are sorted and plotted one per tick by
		// fileSortTimer.
		if (SessionState.FileSort && SessionState.OutputMode == 1)
		{
			string sortOrder = SessionState.TkSetIni.ReadString(SessionState.TkSetName, StringTable.Get(2056), StringTable.Get(2170));
			// The keys are applied from index 3 down to 0, so sortOrder[0] is applied last.
			// sortOrder needs at least four characters, and any character other than '0'-'3' is
			// skipped.
			for (int i = 3; i >= 0; i--)
			{
				switch (sortOrder[i])
				{
					case '0':
						AcadNativeMethods.SortBySetOneKey(ref SessionState.AllFileTkList);
						break;
					case '1':
						AcadNativeMethods.SortBySetTwoKey(ref SessionState.AllFileTkList);
						break;
					case '2':
						AcadNativeMethods.SortBySetThreeKey(ref SessionState.AllFileTkList);
						break;
					case '3':
						AcadNativeMethods.SortBySetFourKey(ref SessionState.AllFileTkList);
						break;
				}
			}
			fileSortTimer.Enabled = true;
			return;
		}
		SessionState.BatchSpace = 0;
		SessionState.BatchFiles.Clear();
		NativeApi.ControlFlags.EnableWindow(SessionState.CadWindowHandle, true);
		MessageBox.Show(string.Concat("共成功打印图纸", SessionState.PrintedCount, "张！"), "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
	}

	private void OnFileSortTick(object sender, EventArgs e)
	{
		fileSortTimer.Enabled = false;
		if (SessionState.AllFileTkList.Count > 0)
		{
			TkStruct tkStruct = SessionState.AllFileTkList[0];
			Document document = CoreApp.DocumentManager.MdiActiveDocument;
			DocumentLock documentLock = null;
			if (!SessionState.PlotOpenDrawings)
			{
				if (tkStruct.FileName.ToLower() != document.Name.ToLower())
				{
					try
					{
						// The file is opened read-only.
						document = CoreApp.DocumentManager.Open(tkStruct.FileName, true);
						if (!document.IsActive)
						{
							CoreApp.DocumentManager.MdiActiveDocument = document;
						}
					}
					catch
					{
						// The entry is dropped, and the next tick goes on with the rest.
						SessionState.AllFileTkList.RemoveAt(0);
						fileSortTimer.Enabled = true;
						return;
					}
				}
			}
			else if (tkStruct.Doc != document)
			{
				CoreApp.DocumentManager.MdiActiveDocument = tkStruct.Doc;
				document = tkStruct.Doc;
				documentLock = document.LockDocument();
			}
			AcadNativeMethods.PlotSelection(new List<TkStruct>() { tkStruct }, false);
			documentLock?.Dispose();
			SessionState.AllFileTkList.RemoveAt(0);
			if (SessionState.AllFileTkList.Count > 0)
			{
				if (!SessionState.PlotOpenDrawings && SessionState.AllFileTkList[0].FileName.ToLower() != document.Name.ToLower())
				{
					HostApplicationServices.WorkingDatabase = document.Database;
					try
					{
						Database database = document.Database;
						AcadNativeMethods.SetDatabaseModified(ref database, 0);
						// A document is closed only when the next entry belongs to another file, so
						// consecutive entries from one file share one open.
						NativeApi.ControlFlags.SendMessage(document.Window.Handle, Win32Const.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
					}
					catch
					{
						document.CloseAndDiscard();
					}
				}
				fileSortTimer.Enabled = true;
			}
			else
			{
				// In plotting mode the drawings are the user's own open ones, and they stay open.
				if (!SessionState.PlotOpenDrawings)
				{
					HostApplicationServices.WorkingDatabase = document.Database;
					try
					{
						Database database = document.Database;
						AcadNativeMethods.SetDatabaseModified(ref database, 0);
						NativeApi.ControlFlags.SendMessage(document.Window.Handle, Win32Const.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
					}
					catch
					{
						document.CloseAndDiscard();
					}
				}
				SessionState.BatchSpace = 0;
				SessionState.BatchFiles.Clear();
				NativeApi.ControlFlags.EnableWindow(SessionState.CadWindowHandle, true);
				MessageBox.Show(string.Concat("共成功打印图纸", SessionState.PrintedCount, "张！"), "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
		else
		{
			// Nothing was collected, or the last entries could not be opened: the run ends here.
			SessionState.BatchSpace = 0;
			SessionState.BatchFiles.Clear();
			NativeApi.ControlFlags.EnableWindow(SessionState.CadWindowHandle, true);
			MessageBox.Show(string.Concat("共成功打印图纸", SessionState.PrintedCount, "张！"), "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
			components.Dispose();
		base.Dispose(disposing);
	}
}
}
