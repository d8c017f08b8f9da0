#region using
using Galbenia.Windows.Controls;
#endregion

namespace CarpaClient.Base {
	public class UnitConvertSetForm : Form {
	internal HiddenField ReturnData;
	internal XWGrid grid;
	internal Button Confirm;
	    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    	protected override void InitializeAction() {
		ReturnData = this.GetControl<HiddenField>("ReturnData");
		grid = this.GetControl<XWGrid>("grid");
		SelectorColumn selectorColumn1 = this.GetControl<SelectorColumn>("__卍grid卍selectorColumn1");
		SelectorColumn selectorColumn2 = this.GetControl<SelectorColumn>("__卍grid卍selectorColumn2");
		Confirm = this.GetControl<Button>("Confirm");
		UnitConvertSetAction action = (UnitConvertSetAction)Action;
		this.grid.RowDoubleClick += new System.EventHandler(action.doConfirm);
		this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doConfirm);
		selectorColumn1.ButtonClick += new System.EventHandler<SelectorButtonClickEventArgs>(action.doSelectPtypeUnit);
		selectorColumn2.ButtonClick += new System.EventHandler<SelectorButtonClickEventArgs>(action.doSelectPtypeUnit);
		this.Confirm.Click += new System.EventHandler(action.doConfirm);
    	}
	}
}
