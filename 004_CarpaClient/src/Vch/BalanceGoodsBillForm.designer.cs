namespace CarpaClient.Vch {
	public class BalanceGoodsBillForm : global::Galbenia.Windows.Controls.Form {
		internal global::Galbenia.Windows.Controls.HiddenField MoneyBillNumberId;
		
		internal global::Galbenia.Windows.Controls.HiddenField GoodsBillNumberId;
		
		internal global::Galbenia.Windows.Controls.HiddenField goodsdetails;
		
		internal global::Galbenia.Windows.Controls.HiddenField nowcompletetotal;
		
		internal global::Galbenia.Windows.Controls.Label BillCode;
		
		internal global::Galbenia.Windows.Controls.Label BillName;
		
		internal global::Galbenia.Windows.Controls.Label EfullName;
		
		internal global::Galbenia.Windows.Controls.Label GoodsCompleteTotal;
		
		internal global::Galbenia.Windows.Controls.XWGrid grid;
		
		internal global::Galbenia.Windows.Controls.Button btnAutoBalance;
		
		internal global::Galbenia.Windows.Controls.Button btnConfirm;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.MoneyBillNumberId = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("MoneyBillNumberId");
			this.GoodsBillNumberId = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("GoodsBillNumberId");
			this.goodsdetails = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("goodsdetails");
			this.nowcompletetotal = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("nowcompletetotal");
			this.BillCode = base.GetControl<global::Galbenia.Windows.Controls.Label>("BillCode");
			this.BillName = base.GetControl<global::Galbenia.Windows.Controls.Label>("BillName");
			this.EfullName = base.GetControl<global::Galbenia.Windows.Controls.Label>("EfullName");
			this.GoodsCompleteTotal = base.GetControl<global::Galbenia.Windows.Controls.Label>("GoodsCompleteTotal");
			this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			global::Galbenia.Windows.Controls.XWNumberColumn __卍grid卍xWNumberColumn1 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍grid卍xWNumberColumn1");
			global::Galbenia.Windows.Controls.MultiSelectColumn __卍grid卍multiSelectColumn1 = base.GetControl<global::Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			this.btnAutoBalance = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnAutoBalance");
			this.btnConfirm = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnConfirm");
			BalanceGoodsBillAction action = ((BalanceGoodsBillAction)(this.Action));
			base.Loaded += new global::System.EventHandler(action.doDataBind);
			this.grid.CellRendering += new global::System.EventHandler<global::Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.OnCellRendering);
			__卍grid卍xWNumberColumn1.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCompleteQtyChange);
			__卍grid卍multiSelectColumn1.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoSelectChange);
			this.btnAutoBalance.Click += new global::System.EventHandler(action.doAutoBalance);
			this.btnConfirm.Click += new global::System.EventHandler(action.doConfirm);
		}
	}
}
