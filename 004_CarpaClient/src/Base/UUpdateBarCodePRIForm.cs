/*
 * Binds the grid, a check-box column inside it and a button, then sends grid editing, cell
 * rendering, column changes and the button click to UUpdateBarCodePRIAction handlers. Every
 * control is looked up by name before the action is cast and the events are attached.
 */
#pragma warning disable 1591

namespace CarpaClient.Base
{
	using System;
	using System.Diagnostics;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	public class UUpdateBarCodePRIForm : Form
	{
		internal global::Galbenia.Windows.Controls.XWGrid grid;
		
		[DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			// The column is fetched by its own name string rather than through grid; the local
			// lives only to attach its Change handler.
			global::Galbenia.Windows.Controls.CheckBoxColumn __checkBoxColumn1 = base.GetControl<global::Galbenia.Windows.Controls.CheckBoxColumn>("__卍grid卍checkBoxColumn1");
			global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
		    UUpdateBarCodePRIAction formAction = (UUpdateBarCodePRIAction)base.Action;
			// doCellIsReadOnly gets DataGridCellBeginEditEventArgs each time a cell edit starts.
			this.grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(formAction.doCellIsReadOnly);
			this.grid.CellRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(formAction.doCellRendering);
			__checkBoxColumn1.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(formAction.doChange);
			__button1.Click += new System.EventHandler(formAction.doSave);
        }
	}
}
#pragma warning restore 1591
