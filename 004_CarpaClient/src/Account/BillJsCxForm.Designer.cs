#pragma warning disable 1591

namespace CarpaClient.Account {
	public class BillJsCxForm : Galbenia.Windows.Controls.Form {
		 protected override void InitializeAction() {
			this.cxfs = this.GetControl<Galbenia.Windows.Controls.HiddenField>("cxfs");
			this.skflag = this.GetControl<Galbenia.Windows.Controls.HiddenField>("skflag");
			this.fkflag = this.GetControl<Galbenia.Windows.Controls.HiddenField>("fkflag");
			this.LimitStopSk = this.GetControl<Galbenia.Windows.Controls.HiddenField>("LimitStopSk");
			this.LimitStopFk = this.GetControl<Galbenia.Windows.Controls.HiddenField>("LimitStopFk");
			this.startdate = this.GetControl<Galbenia.Windows.Controls.Label>("startdate");
			this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
			this.grid = this.GetControl<CarpaClient.Controls.RFGrid>("grid");
			this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.btnPre = this.GetControl<Galbenia.Windows.Controls.Button>("btnPre");
			this.btnNext = this.GetControl<Galbenia.Windows.Controls.Button>("btnNext");
			this.skpannel = this.GetControl<Galbenia.Windows.Controls.HPanel>("skpannel");
			this.btnConfigSk = this.GetControl<Galbenia.Windows.Controls.Button>("btnConfigSk");
			this.btnStopSk = this.GetControl<Galbenia.Windows.Controls.Button>("btnStopSk");
			this.btnHfSk = this.GetControl<Galbenia.Windows.Controls.Button>("btnHfSk");
			this.btnSk = this.GetControl<Galbenia.Windows.Controls.Button>("btnSk");
			this.btnTzSk = this.GetControl<Galbenia.Windows.Controls.Button>("btnTzSk");
			this.btnHfx = this.GetControl<Galbenia.Windows.Controls.Button>("btnHfx");
			this.fkpannel = this.GetControl<Galbenia.Windows.Controls.HPanel>("fkpannel");
			this.btnConfigFk = this.GetControl<Galbenia.Windows.Controls.Button>("btnConfigFk");
			this.btnStopFk = this.GetControl<Galbenia.Windows.Controls.Button>("btnStopFk");
			this.btnHfFk = this.GetControl<Galbenia.Windows.Controls.Button>("btnHfFk");
			this.btnQf = this.GetControl<Galbenia.Windows.Controls.Button>("btnQf");
			this.btnTzFk = this.GetControl<Galbenia.Windows.Controls.Button>("btnTzFk");
			this.btnHffx = this.GetControl<Galbenia.Windows.Controls.Button>("btnHffx");
			this.btnSort = this.GetControl<Galbenia.Windows.Controls.Button>("btnSort");
            var action = (CarpaClient.Account.BillJsCxAction)this.Action;
			this.Loading += new System.EventHandler(action.doFormLoading);
			this.grid.RowDoubleClick += new System.EventHandler(action.doShowBill);
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			this.btnPre.Click += new System.EventHandler(action.doInput);
			this.btnNext.Click += new System.EventHandler(action.doShowBill);
			this.btnConfigSk.Click += new System.EventHandler(action.doConfigSk);
			this.btnStopSk.Click += new System.EventHandler(action.doStopSk);
			this.btnHfSk.Click += new System.EventHandler(action.doHfSk);
			this.btnSk.Click += new System.EventHandler(action.doQbSk);
			this.btnTzSk.Click += new System.EventHandler(action.doTzSk);
			this.btnHfx.Click += new System.EventHandler(action.doWjsSk);
			this.btnConfigFk.Click += new System.EventHandler(action.doConfigFk);
			this.btnStopFk.Click += new System.EventHandler(action.doStopSk);
			this.btnHfFk.Click += new System.EventHandler(action.doHfSk);
			this.btnQf.Click += new System.EventHandler(action.doQbSk);
			this.btnTzFk.Click += new System.EventHandler(action.doTzSk);
			this.btnHffx.Click += new System.EventHandler(action.doWjsSk);
			this.btnSort.Click += new System.EventHandler(action.doSort);
		}
		
		internal Galbenia.Windows.Controls.HiddenField cxfs;
		
		internal Galbenia.Windows.Controls.HiddenField skflag;
		
		internal Galbenia.Windows.Controls.HiddenField fkflag;
		
		internal Galbenia.Windows.Controls.HiddenField LimitStopSk;
		
		internal Galbenia.Windows.Controls.HiddenField LimitStopFk;
		
		internal Galbenia.Windows.Controls.Label startdate;
		
		internal Galbenia.Windows.Controls.Label enddate;
		
		internal CarpaClient.Controls.RFGrid grid;
		
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		
		internal Galbenia.Windows.Controls.Button btnPre;
		
		internal Galbenia.Windows.Controls.Button btnNext;
		
		internal Galbenia.Windows.Controls.HPanel skpannel;
		
		internal Galbenia.Windows.Controls.Button btnConfigSk;
		
		internal Galbenia.Windows.Controls.Button btnStopSk;
		
		internal Galbenia.Windows.Controls.Button btnHfSk;
		
		internal Galbenia.Windows.Controls.Button btnSk;
		
		internal Galbenia.Windows.Controls.Button btnTzSk;
		
		internal Galbenia.Windows.Controls.Button btnHfx;
		
		internal Galbenia.Windows.Controls.HPanel fkpannel;
		
		internal Galbenia.Windows.Controls.Button btnConfigFk;
		
		internal Galbenia.Windows.Controls.Button btnStopFk;
		
		internal Galbenia.Windows.Controls.Button btnHfFk;
		
		internal Galbenia.Windows.Controls.Button btnQf;
		
		internal Galbenia.Windows.Controls.Button btnTzFk;
		
		internal Galbenia.Windows.Controls.Button btnHffx;
		
		internal Galbenia.Windows.Controls.Button btnSort;
	}
}
