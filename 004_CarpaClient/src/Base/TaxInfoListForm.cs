/*
 * Wires a tax info list. The grid, print button, tax report action, a spacer and the add, copy,
 * edit, query, delete and import buttons are fetched by name. Grid hover and double-click,
 * together with each button click, are then sent to the TaxInfoListAction cast from base.Action.
 */
namespace CarpaClient.Base {
	using System;
	using Galbenia.Windows.Controls;
	
	
	public class TaxInfoListForm : Form {
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		
		internal Galbenia.Windows.Controls.ReportAction taxReport;
		
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		
		internal Galbenia.Windows.Controls.Button btnAddNew;
		
		internal Galbenia.Windows.Controls.Button btnCopy;
		
		internal Galbenia.Windows.Controls.Button btnEdit;
		
		internal Galbenia.Windows.Controls.Button btnDelete;
		
		internal Galbenia.Windows.Controls.Button btnImport;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.taxReport = this.GetControl<Galbenia.Windows.Controls.ReportAction>("taxReport");
			this.printPannel = this.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			this.btnAddNew = this.GetControl<Galbenia.Windows.Controls.Button>("btnAddNew");
			this.btnCopy = this.GetControl<Galbenia.Windows.Controls.Button>("btnCopy");
			this.btnEdit = this.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
			// The unnamed button is kept in a local because it is needed only to attach
			// doQueryCond.
			Galbenia.Windows.Controls.Button __button1;
			__button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.btnDelete = this.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
			this.btnImport = this.GetControl<Galbenia.Windows.Controls.Button>("btnImport");
			TaxInfoListAction action = ((TaxInfoListAction)(base.Action));
			// Hover passes typed DataGridRowMouseEnterEventArgs to doRowMouseEnter, while the row
			// double-click reaches doRowDbClick with plain EventArgs.
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			this.grid.RowDoubleClick += new System.EventHandler(action.doRowDbClick);
			this.btnAddNew.Click += new System.EventHandler(action.doAdd);
			// btnCopy's click goes to doReplicate rather than a handler named after copy, so
			// changes to copying start at doReplicate.
			this.btnCopy.Click += new System.EventHandler(action.doReplicate);
			this.btnEdit.Click += new System.EventHandler(action.doEdit);
			__button1.Click += new System.EventHandler(action.doQueryCond);
			this.btnDelete.Click += new System.EventHandler(action.doDelete);
			this.btnImport.Click += new System.EventHandler(action.doImport);
		}
	}
}
