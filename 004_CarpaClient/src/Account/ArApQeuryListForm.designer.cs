namespace CarpaClient.Account {
	public class ArApQeuryListForm : global::Galbenia.Windows.Controls.Form {
		internal global::Galbenia.Windows.Controls.Label lblTitle;
		
		internal global::Galbenia.Windows.Controls.XWGrid grid;
		
		internal global::Galbenia.Windows.Controls.DataPager pgCustomer;
		
		internal global::Galbenia.Windows.Controls.XWPrintButton btnPrint;
		
		internal global::Galbenia.Windows.Controls.ReportAction Print;
		
		internal global::Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
		
		internal global::Galbenia.Windows.Controls.XWNextLayerButton btnNext;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.lblTitle = base.GetControl<global::Galbenia.Windows.Controls.Label>("lblTitle");
			this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			this.pgCustomer = base.GetControl<global::Galbenia.Windows.Controls.DataPager>("pgCustomer");
			this.btnPrint = base.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.Print = base.GetControl<global::Galbenia.Windows.Controls.ReportAction>("Print");
			global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			this.btnPre = base.GetControl<global::Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
			this.btnNext = base.GetControl<global::Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
			global::Galbenia.Windows.Controls.Button __button2 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
			global::Galbenia.Windows.Controls.Button __button3 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button3");
			CarpaClient.Account.ArApQeuryListAction action = ((CarpaClient.Account.ArApQeuryListAction)(this.Action));
			this.grid.SummaryLoaded += new global::System.EventHandler(action.DoSummaryLoaded);
			this.grid.RowDoubleClick += new global::System.EventHandler(action.doClik);
			this.pgCustomer.PageIndexChanged += new global::System.EventHandler(action.doCustomerPageIndexChanged);
			__button1.Click += new global::System.EventHandler(action.doQuery);
			__button2.Click += new global::System.EventHandler(action.doShowDetail);
			__button3.Click += new global::System.EventHandler(action.doShowLine);
		}
	}
}
