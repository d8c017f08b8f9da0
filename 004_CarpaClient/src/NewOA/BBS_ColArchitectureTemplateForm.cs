/*
 * Binds a plain DataGrid and hands two of its events to BBS_ColArchitectureTemplateAction: row
 * double-clicks go to DoClick and cell rendering goes to DoCellRendering.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient;

namespace CarpaClient.NewOA
{
	public class BBS_ColArchitectureTemplateForm : Form
	{
		internal DataGrid grid;

		#region ctor & load event 窗体工作逻辑的入口。

		protected override void InitializeAction()
		{
			this.grid = this.GetControl<DataGrid>("grid");

            this.grid.RowDoubleClick += new EventHandler(((BBS_ColArchitectureTemplateAction)this.Action).DoClick);
            // The rendering handler receives DataGridCellRenderingEventArgs, unlike the plain
            // EventHandler used for the double-click.
            this.grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(((BBS_ColArchitectureTemplateAction)this.Action).DoCellRendering);
		}
		#endregion

	}
}
