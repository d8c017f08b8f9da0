using Galbenia.Windows.Controls;

namespace CarpaClient.Stat
{
	/// <summary>
	/// The query conditions of the purchase draft statistics (Stat/QueryTypeBuyDraftInput.gaml), after the
	/// sale draft's QueryTypeDraftInputForm: the sale-type panel and the product property the action shows,
	/// the bill type selector and the confirm button it wires.
	/// </summary>
	public class QueryTypeBuyDraftInputForm : Form
	{
		internal HPanel stypePanel;
		internal DropDownEdit ptypeproperty;
		internal SelectorEdit sbillType;
		internal Button btnOk;

		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			stypePanel = GetControl<HPanel>("stypePanel");
			ptypeproperty = GetControl<DropDownEdit>("ptypeproperty");
			sbillType = GetControl<SelectorEdit>("sbillType");
			btnOk = GetControl<Button>("btnOk");
			var Action = (QueryTypeBuyDraftInputAction)base.Action;
			sbillType.ButtonClick += Action.doBillSelect;
			sbillType.SelectorSelected += Action.doBillSelectSelected;
			btnOk.Click += Action.doConfirm;
		}
	}
}
