using System;
using Galbenia.Windows.Controls;


namespace CarpaClient.Base
{	
	public class StockListForm: Form
	{
		
		internal HiddenField enableEdit;
		
		internal HiddenField parid;
		
		internal HiddenField Custom;
		
		internal Label typePath;
		
		internal TreeView tree1;
		
		internal SpeedButton showTree;
		
		internal XWGrid grid;
		
		internal ReportAction report;
		
		internal HSpacer printPannel;
		
		internal XWNextLayerButton layername;
		
		internal Button btnAddNew;
		
		internal Button btnCopy;
		
		internal Button btnEdit;
		
		internal Button btnCategory;
		
		internal Button btnLine;
		
		internal Button btnShowStopped;
		
		internal Button btnStart;
		
		internal Button btnStop;
		
		internal Button btnDelete;
		
		internal Button btnBatchDelete;
		
		internal Button btnImport;
		
		protected override void InitializeAction() {
			this.enableEdit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("enableEdit");
			this.parid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("parid");
			this.Custom = base.GetControl<Galbenia.Windows.Controls.HiddenField>("Custom");
			this.typePath = base.GetControl<Galbenia.Windows.Controls.Label>("typePath");
			this.tree1 = base.GetControl<Galbenia.Windows.Controls.TreeView>("tree1");
			this.showTree = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showTree");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.report = base.GetControl<Galbenia.Windows.Controls.ReportAction>("report");
			this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			this.layername = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("layername");
			
			this.btnAddNew = base.GetControl<Galbenia.Windows.Controls.Button>("btnAddNew");
			this.btnCopy = base.GetControl<Galbenia.Windows.Controls.Button>("btnCopy");
			this.btnEdit = base.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
			this.btnCategory = base.GetControl<Galbenia.Windows.Controls.Button>("btnCategory");
			this.btnLine = base.GetControl<Galbenia.Windows.Controls.Button>("btnLine");
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.btnShowStopped = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowStopped");
			this.btnStart = base.GetControl<Galbenia.Windows.Controls.Button>("btnStart");
			this.btnStop = base.GetControl<Galbenia.Windows.Controls.Button>("btnStop");
			this.btnDelete = base.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
			this.btnBatchDelete = base.GetControl<Galbenia.Windows.Controls.Button>("btnBatchDelete");
			this.btnImport = base.GetControl<Galbenia.Windows.Controls.Button>("btnImport");
			Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			StockListAction action = ((StockListAction)(base.Action));
			base.Loaded += new System.EventHandler(action.doFormLoaded);
			base.Closing += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doFormClose);
			
			tree1.SelectionChanged += new System.EventHandler(action.doRefreshGrid);
			
			grid.LayerChange += new System.EventHandler<Galbenia.Windows.Controls.XWGridLayerChangeEventArgs>(action.doLayerChanged);
			grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			grid.RowDoubleClick += new System.EventHandler(action.doRowDbClick);
			grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRending);
			btnAddNew.Click += new System.EventHandler(action.doAdd);
			btnCopy.Click += new System.EventHandler(action.doReplicate);
			btnEdit.Click += new System.EventHandler(action.doEdit);
			btnCategory.Click += new System.EventHandler(action.doCategory);
			btnLine.Click += new System.EventHandler(action.doLine);
			__button1.Click += new System.EventHandler(action.doQueryCond);
			btnShowStopped.Click += new System.EventHandler(action.doShowStopped);
			btnStart.Click += new System.EventHandler(action.doStart);
			btnStop.Click += new System.EventHandler(action.doStop);
			btnDelete.Click += new System.EventHandler(action.doDelete);
			btnBatchDelete.Click += new System.EventHandler(action.doBatchDelete);
			btnImport.Click += new System.EventHandler(action.doImport);
			__button2.Click += new System.EventHandler(action.doCustom);
		}
	}
}
