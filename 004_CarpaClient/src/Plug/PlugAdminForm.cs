/*
 * Binds the plug-in admin form to a PlugAdminAction. It looks up a file upload control, a main
 * grid, three detail grids inside a page control, and two panels. The buttons found as __button1,
 * __button2 and __button3 are held only as locals and wired to doInstallPlug, dounistallplug and
 * doback. A double-click on a grid row goes to doRowDoubleClick.
 */
namespace CarpaClient.Plug
{
	using System.Windows;
	using Galbenia.Windows.Controls;
	using Carpa;
	using CarpaClient.Utils;
	
	public class PlugAdminForm : Form
	{
        /// <summary>
        /// Every field here is internal, so other types in the assembly can reach the upload
        /// control, the grids, the page control and both panels.
        /// </summary>
        internal FileUpload fileUpload;
        internal XWGrid grid;
        internal PageControl infolist;
        internal XWGrid gridassembly;
        internal XWGrid gridpageinfo;
        internal XWGrid gridlimitpoint;
        internal HPanel plugdislplay;
        internal HPanel backdisplay;
        protected override void InitializeAction()
        {
            fileUpload = GetControl<FileUpload>("fileUpload");
            Button button1 = GetControl<Button>("__button1");
            grid = GetControl<XWGrid>("grid");
            infolist = GetControl<PageControl>("infolist");
            gridassembly = GetControl<XWGrid>("gridassembly");
            gridpageinfo = GetControl<XWGrid>("gridpageinfo");
            gridlimitpoint = GetControl<XWGrid>("gridlimitpoint");
            plugdislplay = GetControl<HPanel>("plugdislplay");
            Button button2 = GetControl<Button>("__button2");
            backdisplay = GetControl<HPanel>("backdisplay");
            Button button3 = GetControl<Button>("__button3");
            PlugAdminAction actionInstance = (PlugAdminAction)Action;
			button1.Click += actionInstance.doInstallPlug;
			grid.RowDoubleClick += actionInstance.doRowDoubleClick;
			button2.Click += actionInstance.dounistallplug;
			button3.Click += actionInstance.doback;
			
        }
	}
}
