#region using
using Galbenia.Windows.Controls;
#endregion

namespace CarpaClient.Common {
	public class WxInvoiceSelectBillForm : Form {
	internal HiddenField BtypeId;
	internal Label Btype;
	internal Label Stype;
	internal CheckBox FirstRepairBill;
	internal CheckBox RepairBill;
	internal DropDownEdit State;
	internal Button btnQuery;
	internal DateEdit StartDate;
	internal DateEdit EndDate;
	internal TextEdit BillCode;
	internal XWSelectorEdit Employee;
	internal XWSelectorEdit Stock;
	internal XWSelectorEdit Ptype;
	internal XWGrid grid;
	internal XWGrid gridptype;
	internal XWGrid griditems;
	internal Button showBill;
	internal Button btnConfirm;
	    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    	protected override void InitializeAction() {
		BtypeId = this.GetControl<HiddenField>("BtypeId");
		Btype = this.GetControl<Label>("Btype");
		Stype = this.GetControl<Label>("Stype");
		FirstRepairBill = this.GetControl<CheckBox>("FirstRepairBill");
		RepairBill = this.GetControl<CheckBox>("RepairBill");
		State = this.GetControl<DropDownEdit>("State");
		btnQuery = this.GetControl<Button>("btnQuery");
		StartDate = this.GetControl<DateEdit>("StartDate");
		EndDate = this.GetControl<DateEdit>("EndDate");
		BillCode = this.GetControl<TextEdit>("BillCode");
		Employee = this.GetControl<XWSelectorEdit>("Employee");
		Stock = this.GetControl<XWSelectorEdit>("Stock");
		Ptype = this.GetControl<XWSelectorEdit>("Ptype");
		grid = this.GetControl<XWGrid>("grid");
		MultiSelectColumn multiSelectColumn1 = this.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
		gridptype = this.GetControl<XWGrid>("gridptype");
		griditems = this.GetControl<XWGrid>("griditems");
		showBill = this.GetControl<Button>("showBill");
		btnConfirm = this.GetControl<Button>("btnConfirm");
		WxInvoiceSelectBillAction action = (WxInvoiceSelectBillAction)Action;
		this.btnQuery.Click += new System.EventHandler(action.doQuery);
		multiSelectColumn1.Change += new System.EventHandler<ColumnChangeEventArgs>(action.doChkChecked);
		this.showBill.Click += new System.EventHandler(action.doShowBill);
		this.btnConfirm.Click += new System.EventHandler(action.doConfirm);
    	}
	}
}
