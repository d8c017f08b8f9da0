#pragma warning disable 1591

namespace CarpaClient.GiveBill {
	public class GiveBillGlCxDetailForm : Galbenia.Windows.Controls.Form {
		 protected override void InitializeAction() {
			this.btypeall = this.GetControl<Galbenia.Windows.Controls.HiddenField>("btypeall");
			this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
			this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnNext = this.GetControl<Galbenia.Windows.Controls.Button>("btnNext");
			var __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			var __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			this.btncgxs = this.GetControl<Galbenia.Windows.Controls.Button>("btncgxs");
			this.btnxs = this.GetControl<Galbenia.Windows.Controls.Button>("btnxs");
			this.btncg = this.GetControl<Galbenia.Windows.Controls.Button>("btncg");
			this.btnzshz = this.GetControl<Galbenia.Windows.Controls.Button>("btnzshz");
			this.btnzs = this.GetControl<Galbenia.Windows.Controls.Button>("btnzs");
			this.btnhz = this.GetControl<Galbenia.Windows.Controls.Button>("btnhz");
            var action = (CarpaClient.GiveBill.GiveBillGlCxDetailAction)this.Action;
			this.Loading += new System.EventHandler(action.DoFormLoading);
			this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			this.grid.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
			this.btnNext.Click += new System.EventHandler(action.doShowBill);
			__button1.Click += new System.EventHandler(action.doInput);
			__button2.Click += new System.EventHandler(action.doSort);
			this.btncgxs.Click += new System.EventHandler(action.doRefreshParent);
			this.btnxs.Click += new System.EventHandler(action.doRefreshParent);
			this.btncg.Click += new System.EventHandler(action.doRefreshParent);
			this.btnzshz.Click += new System.EventHandler(action.doRefreshParent);
			this.btnzs.Click += new System.EventHandler(action.doRefreshParent);
			this.btnhz.Click += new System.EventHandler(action.doRefreshParent);
		}
		
		internal Galbenia.Windows.Controls.HiddenField btypeall;
		
		internal Galbenia.Windows.Controls.Label startdate;
		
		internal Galbenia.Windows.Controls.Label enddate;
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		
		internal Galbenia.Windows.Controls.Button btnNext;
		
		internal Galbenia.Windows.Controls.Button btncgxs;
		
		internal Galbenia.Windows.Controls.Button btnxs;
		
		internal Galbenia.Windows.Controls.Button btncg;
		
		internal Galbenia.Windows.Controls.Button btnzshz;
		
		internal Galbenia.Windows.Controls.Button btnzs;
		
		internal Galbenia.Windows.Controls.Button btnhz;
	}
}
