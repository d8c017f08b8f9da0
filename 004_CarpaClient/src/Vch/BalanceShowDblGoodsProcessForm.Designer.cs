namespace CarpaClient.Vch {
	using System;
	using System.Windows.Controls;
	using Galbenia.Windows.Controls;
	
	public class BalanceShowDblGoodsProcessForm : Form {
		protected override void InitializeAction() {
			MoneyBillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("MoneyBillNumberId");
			GoodsBillNumberId = base.GetControl<Galbenia.Windows.Controls.HiddenField>("GoodsBillNumberId");
			GoodsBillType = base.GetControl<Galbenia.Windows.Controls.HiddenField>("GoodsBillType");
			NoCost = base.GetControl<Galbenia.Windows.Controls.HiddenField>("NoCost");
			BillCode = base.GetControl<Galbenia.Windows.Controls.Label>("BillCode");
			BillName = base.GetControl<Galbenia.Windows.Controls.Label>("BillName");
			EfullName = base.GetControl<Galbenia.Windows.Controls.Label>("EfullName");
			GoodsCompleteTotal = base.GetControl<Galbenia.Windows.Controls.Label>("GoodsCompleteTotal");
			pMain = base.GetControl<Galbenia.Windows.Controls.VPanel>("pMain");
			outtext = base.GetControl<Galbenia.Windows.Controls.Label>("outtext");
			gridout = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridout");
			intext = base.GetControl<Galbenia.Windows.Controls.Label>("intext");
			gridin = base.GetControl<Galbenia.Windows.Controls.XWGrid>("gridin");
			var _action = ((BalanceShowDblGoodsProcessAction)(this.Action));
			gridout.CellRendering += _action.OnCellRendering;
			gridout.BeforeDataBind += _action.doGridSetReplaceText;
			gridin.BeforeDataBind += _action.doGridSetReplaceText;
			gridin.CellRendering += _action.OnCellRendering;
		}
		internal Galbenia.Windows.Controls.HiddenField MoneyBillNumberId;
		internal Galbenia.Windows.Controls.HiddenField GoodsBillNumberId;
		internal Galbenia.Windows.Controls.HiddenField GoodsBillType;
		internal Galbenia.Windows.Controls.HiddenField NoCost;
		internal Galbenia.Windows.Controls.Label BillCode;
		internal Galbenia.Windows.Controls.Label BillName;
		internal Galbenia.Windows.Controls.Label EfullName;
		internal Galbenia.Windows.Controls.Label GoodsCompleteTotal;
		internal Galbenia.Windows.Controls.VPanel pMain;
		internal Galbenia.Windows.Controls.Label outtext;
		internal Galbenia.Windows.Controls.XWGrid gridout;
		internal Galbenia.Windows.Controls.Label intext;
		internal Galbenia.Windows.Controls.XWGrid gridin;
	}
}
