namespace CarpaClient.Belvovel
{
	public class BelvovelSaleBackApplyForm : global::Galbenia.Windows.Controls.Form
	{
		internal global::Galbenia.Windows.Controls.Label startdate;
		
		internal global::Galbenia.Windows.Controls.Label enddate;
		
		internal global::Galbenia.Windows.Controls.XWGrid grid;
        
        internal global::Galbenia.Windows.Controls.XWGrid grid2;

		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
		    this.startdate = base.GetControl<global::Galbenia.Windows.Controls.Label>("startdate");
			this.enddate = base.GetControl<global::Galbenia.Windows.Controls.Label>("enddate");
			this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
            this.grid2 = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid2");
			global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			global::Galbenia.Windows.Controls.Button __button2 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
			global::Galbenia.Windows.Controls.Button __button3 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button3");
			global::Galbenia.Windows.Controls.Button __button4 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button4");
			global::Galbenia.Windows.Controls.Button __button5 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button5");
			global::Galbenia.Windows.Controls.Button __button6 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button6");
			global::Galbenia.Windows.Controls.Button __button7 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button7");

            global::CarpaClient.Belvovel.BelvovelSaleBackApplyAction action = (global::CarpaClient.Belvovel.BelvovelSaleBackApplyAction)this.Action;
			this.grid.SelectionChanged += new global::System.EventHandler(action.DoSelectChange);
            this.grid2.SummaryLoaded += new global::System.EventHandler(action.doSummaryLoaded);
            __button1.Click += new global::System.EventHandler(action.doQuery);
			__button2.Click += new global::System.EventHandler(action.doDownLoadSaleBackApply);
			__button3.Click += new global::System.EventHandler(action.doDownLoadSaleBackApplyCondition);
			__button4.Click += new global::System.EventHandler(action.doModifyBill);
			__button5.Click += new global::System.EventHandler(action.doAuditBill);
			__button6.Click += new global::System.EventHandler(action.doFAuditBill);
			__button7.Click += new global::System.EventHandler(action.doCreateSaleBack);
		}
		public BelvovelSaleBackApplyForm()
		{
		}
	}
}
