/*
 * Wires the tip form's OK and Cancel buttons to the action's doOk and doCancel handlers, after
 * storing the panel and both buttons in fields.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.AC 
{
	public class DeletedInvalidVoucherBillMsgTipForm : Form
	{
		#region InitializeAction Methods

		protected override void InitializeAction()
		{
		    // The panel gets no event here; it is only kept in a field.
		    hpAgainOrderBillFlowNo = GetControl<HPanel>("hpAgainOrderBillFlowNo");
		    btnOk = GetControl<Button>("btnOk");
		    btnCancel = GetControl<Button>("btnCancel");
		    DeletedInvalidVoucherBillMsgTipAction action = (DeletedInvalidVoucherBillMsgTipAction)Action;
		    btnOk.Click += new System.EventHandler(action.doOk);
		    btnCancel.Click += new System.EventHandler(action.doCancel);
		}
		#endregion

		#region Control Declare

		internal HPanel hpAgainOrderBillFlowNo;
		internal Button btnOk;
		internal Button btnCancel;
		#endregion
	}
}
