namespace CarpaClient.NewOA {
	public class BBS_ListForm : global::Galbenia.Windows.Controls.Form {
		internal global::Galbenia.Windows.Controls.HiddenField catalogid;
		
		internal global::Galbenia.Windows.Controls.HiddenField C;
		
		internal global::Galbenia.Windows.Controls.Label desktitle;
		
		internal global::Galbenia.Windows.Controls.Label colname;
		
		internal global::Galbenia.Windows.Controls.XWGrid grid;
		
		internal global::Galbenia.Windows.Controls.Button comment;
		
		internal global::Galbenia.Windows.Controls.Button leaveal;
		
		internal global::Galbenia.Windows.Controls.Button companyDeskTop;
		
		internal global::Galbenia.Windows.Controls.Button newTitle;
		
		internal global::Galbenia.Windows.Controls.Button replay;
		
		internal global::Galbenia.Windows.Controls.Button rights;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.catalogid = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("catalogid");
			this.C = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("C");
			this.desktitle = base.GetControl<global::Galbenia.Windows.Controls.Label>("desktitle");
			this.colname = base.GetControl<global::Galbenia.Windows.Controls.Label>("colname");
			this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			this.comment = base.GetControl<global::Galbenia.Windows.Controls.Button>("comment");
			this.leaveal = base.GetControl<global::Galbenia.Windows.Controls.Button>("leaveal");
			this.companyDeskTop = base.GetControl<global::Galbenia.Windows.Controls.Button>("companyDeskTop");
			this.newTitle = base.GetControl<global::Galbenia.Windows.Controls.Button>("newTitle");
			this.replay = base.GetControl<global::Galbenia.Windows.Controls.Button>("replay");
			this.rights = base.GetControl<global::Galbenia.Windows.Controls.Button>("rights");
			CarpaClient.NewOA.BBS_ListAction action = ((CarpaClient.NewOA.BBS_ListAction)(this.Action));
			this.grid.RowDoubleClick += new global::System.EventHandler(action.DoShow);
			this.grid.RowMouseEnter += new global::System.EventHandler<global::Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.DoOnRowMouseEnter);
			this.grid.CellRendering += new global::System.EventHandler<global::Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.DoOnCellRendering);
			this.comment.Click += new global::System.EventHandler(action.doComment);
			this.leaveal.Click += new global::System.EventHandler(action.doLeaveal);
			this.companyDeskTop.Click += new global::System.EventHandler(action.doCompanyDeskTop);
			this.newTitle.Click += new global::System.EventHandler(action.doNewTitle);
			this.replay.Click += new global::System.EventHandler(action.doSearch);
			this.rights.Click += new global::System.EventHandler(action.doRights);
		}
	}
}
