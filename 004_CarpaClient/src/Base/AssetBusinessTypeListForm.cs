/*
 * Wires an asset business type list. The hidden type id, title, type path, grid, a report action
 * and three buttons are fetched from the layout. The grid's edit-start and row-rendering events,
 * the atid column's Change and the three button clicks are then routed to one
 * AssetBusinessTypeListAction. btnStypeChange goes to doStypeChange, btnView to doView and btnSave
 * to doSave.
 */
namespace CarpaClient.Base {
	using System;
	using Galbenia.Windows.Controls;
	
	
	public class AssetBusinessTypeListForm : Form {
		
		internal Galbenia.Windows.Controls.HiddenField lblStypeId;
		
		internal Galbenia.Windows.Controls.Label lblTitle;
		
		internal Galbenia.Windows.Controls.TextLabel typePath;
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		
		internal Galbenia.Windows.Controls.ReportAction AssetBusinessType;
		
		internal Galbenia.Windows.Controls.Button btnStypeChange;
		
		internal Galbenia.Windows.Controls.Button btnView;
		
		internal Galbenia.Windows.Controls.Button btnSave;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			// lblStypeId is a HiddenField despite its prefix, so its value is carried without a
			// visible label.
			this.lblStypeId = this.GetControl<Galbenia.Windows.Controls.HiddenField>("lblStypeId");
			this.lblTitle = this.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
			this.typePath = this.GetControl<Galbenia.Windows.Controls.TextLabel>("typePath");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.AssetBusinessType = this.GetControl<Galbenia.Windows.Controls.ReportAction>("AssetBusinessType");
			this.btnStypeChange = this.GetControl<Galbenia.Windows.Controls.Button>("btnStypeChange");
			this.btnView = this.GetControl<Galbenia.Windows.Controls.Button>("btnView");
			this.btnSave = this.GetControl<Galbenia.Windows.Controls.Button>("btnSave");
			AssetBusinessTypeListAction action = ((AssetBusinessTypeListAction)(base.Action));
			// Both grid events pass typed arguments: DataGridCellBeginEditEventArgs to
			// doCellBeginEdit and DataGridRowRenderingEventArgs to doRowRendering.
			this.grid.CellBeginEdit += new System.EventHandler<Galbenia.Windows.Controls.DataGridCellBeginEditEventArgs>(action.doCellBeginEdit);
			this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRowRendering);
			// A new template marks its row changed (ischange), which the save reads.
			this.grid.Columns["atid"].Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doTempletChange);
			this.btnStypeChange.Click += new System.EventHandler(action.doStypeChange);
			this.btnView.Click += new System.EventHandler(action.doView);
			this.btnSave.Click += new System.EventHandler(action.doSave);
		}
	}
}
