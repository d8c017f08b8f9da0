/*
 * Fetches a hint label, a grid and a spacer by name and connects grid and button events to the
 * action. Hovering a row calls doRowMouseEnter, and both a row double-click and a click on the
 * unnamed button call doShowDetail.
 */
namespace CarpaClient.QP.Repair
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	
	public class CentChangeLineForm : global::Galbenia.Windows.Controls.Form
	{
		
		internal global::Galbenia.Windows.Controls.TextLabel hint;
		
		internal global::Galbenia.Windows.Controls.XWGrid grid;
		
		internal global::Galbenia.Windows.Controls.HSpacer printPannel;
		
		#region InitializeComponent
		
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction() 
		{
			this.hint = this.GetControl<global::Galbenia.Windows.Controls.TextLabel>("hint");
			this.grid = this.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			this.printPannel = this.GetControl<global::Galbenia.Windows.Controls.HSpacer>("printPannel");
			// The button has no field and is held in a local only long enough to subscribe. As a
			// result, doShowDetail must cope with being raised by either the grid or this button
			// as sender.
			global::Galbenia.Windows.Controls.Button button = this.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			CentChangeLineAction action = ((CentChangeLineAction)(this.Action));
			((global::Galbenia.Windows.Controls.DataGrid)(this.grid)).RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			((global::Galbenia.Windows.Controls.DataGrid)(this.grid)).RowDoubleClick += new System.EventHandler(action.doShowDetail);
			((global::Galbenia.Windows.Controls.Primitives.ButtonBase)(button)).Click += new System.EventHandler(action.doShowDetail);
		}
		
		#endregion
	}
}
