using System;
using Galbenia.Windows.Controls;


namespace CarpaClient.Base
{	
	public class AtypeListForm: Form
	{
		
		internal HiddenField enableEdit;
		
		internal HiddenField parid;
		
		internal HiddenField type;
		
		internal HiddenField hiddenTitle;
		
		internal Label lblTitle;
		
		internal Label typePath;
		
		internal XWGrid grid;
		
		internal ReportAction report;
		
		internal HSpacer printPannel;
		
		internal XWNextLayerButton layername;
				
		internal Button btnAddNew;
		
		internal Button btnCopy;
		
		internal Button btnEdit;
		
		internal Button btnCatetory;
		
		internal Button btnLine;
		
		internal Button btnQue;
		
		internal Button btnShowStopped;
		
		internal Button btnStart;
		
		internal Button btnStop;
		
		internal Button btnDelete;
		
		protected override void InitializeAction() {
			this.enableEdit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("enableEdit");
			this.parid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("parid");
			this.type = base.GetControl<Galbenia.Windows.Controls.HiddenField>("type");
			this.hiddenTitle = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hiddenTitle");
			this.lblTitle = base.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
			this.typePath = base.GetControl<Galbenia.Windows.Controls.Label>("typePath");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.report = base.GetControl<Galbenia.Windows.Controls.ReportAction>("report");
			this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			this.layername = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("layername");
			
			this.btnAddNew = base.GetControl<Galbenia.Windows.Controls.Button>("btnAddNew");
			this.btnCopy = base.GetControl<Galbenia.Windows.Controls.Button>("btnCopy");
			this.btnEdit = base.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
			this.btnCatetory = base.GetControl<Galbenia.Windows.Controls.Button>("btnCatetory");
			this.btnLine = base.GetControl<Galbenia.Windows.Controls.Button>("btnLine");
			this.btnQue = base.GetControl<Galbenia.Windows.Controls.Button>("btnQue");
			this.btnShowStopped = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowStopped");
			this.btnStart = base.GetControl<Galbenia.Windows.Controls.Button>("btnStart");
			this.btnStop = base.GetControl<Galbenia.Windows.Controls.Button>("btnStop");
			this.btnDelete = base.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
			AtypeListAction action = ((AtypeListAction)(base.Action));
			base.Loading += new System.EventHandler(action.doFormLoading);
			
			grid.LayerChange += new System.EventHandler<Galbenia.Windows.Controls.XWGridLayerChangeEventArgs>(action.doLayerChanged);
			grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(action.doRending);
			grid.RowDoubleClick += new System.EventHandler(action.RowDoubleClick);
			
			btnAddNew.Click += new System.EventHandler(action.doAdd);
			btnCopy.Click += new System.EventHandler(action.doReplicate);
			btnEdit.Click += new System.EventHandler(action.doEdit);
			btnCatetory.Click += new System.EventHandler(action.doCategory);
			btnLine.Click += new System.EventHandler(action.doLine);
			btnQue.Click += new System.EventHandler(action.doQueryCond);
			btnShowStopped.Click += new System.EventHandler(action.doShowStopped);
			btnStart.Click += new System.EventHandler(action.doStart);
			btnStop.Click += new System.EventHandler(action.doStop);
			btnDelete.Click += new System.EventHandler(action.doDelete);
		}
	}
}
