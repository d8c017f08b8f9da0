/*
 * Collects a label, a select-all check box, a grid with two of its columns and eight buttons. It
 * then routes the events of the check box, grid, columns and buttons to a PriceRuleLineAction.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.PriceProtect
{
	#region 最低限价规则明细列表表单
	
	/// <summary>
	/// 最低限价规则明细列表表单
	/// </summary>
	public class PriceRuleLineForm : Galbenia.Windows.Controls.Form
	{
		internal TextLabel stype;
		internal CheckBox selall;
		internal XWGrid grid;
		internal Button Search;
		internal Button LoadAuditBill;
		internal Button Modyfiy;
		internal Button Deleted;
		internal Button Valaid;
		internal Button FValaid;
		internal Button Stop;
		internal Button DeleteStop;

		protected override void InitializeAction()
		{
			stype = GetControl<TextLabel>("stype");
			selall = GetControl<CheckBox>("selall");
			grid = GetControl<XWGrid>("grid");
			// Both columns are looked up by their own names and kept only in locals, so only their
			// event subscriptions outlast this method.
			MultiSelectColumn selectColumn = GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			TextColumn stypeColumn = GetControl<TextColumn>("__卍grid卍textColumn1");
			Search = GetControl<Button>("Search");
			LoadAuditBill = GetControl<Button>("LoadAuditBill");
			Modyfiy = GetControl<Button>("Modyfiy");
			Deleted = GetControl<Button>("Deleted");
			Valaid = GetControl<Button>("Valaid");
			FValaid = GetControl<Button>("FValaid");
			Stop = GetControl<Button>("Stop");
			DeleteStop = GetControl<Button>("DeleteStop");
			PriceRuleLineAction action = (PriceRuleLineAction)Action;
			// Toggling selall, changing the multi-select column and the grid's SelectionChanged
			// each go to a different handler.
			selall.Change += action.doSelAll;
			grid.SelectionChanged += action.DoSelectionChanged;
			grid.RowDoubleClick += action.doShowDetail;
			// doBindHistoryData is attached to BeforeDataBind, so it runs before the grid binds
			// its data.
			grid.BeforeDataBind += action.doBindHistoryData;
			selectColumn.Change += action.DoChange;
			stypeColumn.DoubleClick += action.doShowStype;
			// Each button maps to exactly one handler, and FValaid goes to doReValaid.
			Search.Click += action.doQuery;
			LoadAuditBill.Click += action.doLoadAuditBill;
			Modyfiy.Click += action.doModfiyData;
			Deleted.Click += action.doDeleted;
			Valaid.Click += action.doValaid;
			FValaid.Click += action.doReValaid;
			Stop.Click += action.doStop;
			DeleteStop.Click += action.doDeleteStop;
		}
	}
	
	#endregion
}
