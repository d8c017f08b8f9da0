#pragma warning disable 1591

namespace CarpaClient.Account {
	public class AccountTimeListForm : Galbenia.Windows.Controls.Form {
		 protected override void InitializeAction() {
			this.ntype = this.GetControl<Galbenia.Windows.Controls.HiddenField>("ntype");
			this.repname = this.GetControl<Galbenia.Windows.Controls.Label>("repname");
			this.enddate = this.GetControl<Galbenia.Windows.Controls.Label>("enddate");
			this.datstartdate = this.GetControl<Galbenia.Windows.Controls.Label>("datstartdate");
			this.datenddate = this.GetControl<Galbenia.Windows.Controls.Label>("datenddate");
			this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnPrint = this.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			var __button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
			this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
			var __button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			var __button3 = this.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            var action = (CarpaClient.Account.AccountTimeListAction)this.Action;
			this.Loading += new System.EventHandler(action.doFormLoading);
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doShowDetail);
			__button1.Click += new System.EventHandler(action.doGridPagerRefresh);
			__button2.Click += new System.EventHandler(action.doShowDetail);
			__button3.Click += new System.EventHandler(action.doShowLine);
		}
		
		internal Galbenia.Windows.Controls.HiddenField ntype;
		
		internal Galbenia.Windows.Controls.Label repname;
		
		internal Galbenia.Windows.Controls.Label enddate;
		
		internal Galbenia.Windows.Controls.Label datstartdate;
		
		internal Galbenia.Windows.Controls.Label datenddate;
		
		internal Galbenia.Windows.Controls.XWGrid grid;
		
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		
		internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
		
		internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
	}
}
