/*
 * Fetches a label, a name edit, the InOutType drop-down, two panels with their selectors and the
 * OK button. It then hooks the form's Loading and Loaded events, the InOutType change and the OK
 * click to an OtherOperationSortEdiAction.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.OtherInOutBill
{
	#region 其他出入库编辑表单
	
	public class OtherOperationSortEdiForm : Galbenia.Windows.Controls.Form
	{
		internal Label lableshow;
		internal TextEdit fullname;
		internal DropDownEdit InOutType;
		internal HPanel panelOutType;
		internal XWSelectorEdit atype;
		internal HPanel panelInType;
		internal XWSelectorEdit atype1;
		internal Button btnOk;

		protected override void InitializeAction()
		{
			lableshow = GetControl<Label>("lableshow");
			fullname = GetControl<TextEdit>("fullname");
			InOutType = GetControl<DropDownEdit>("InOutType");
			panelOutType = GetControl<HPanel>("panelOutType");
			atype = GetControl<XWSelectorEdit>("atype");
			panelInType = GetControl<HPanel>("panelInType");
			atype1 = GetControl<XWSelectorEdit>("atype1");
			btnOk = GetControl<Button>("btnOk");
			OtherOperationSortEdiAction action = (OtherOperationSortEdiAction)Action;
			// Loading and Loaded are subscribed on the form itself, each to its own handler.
			Loading += action.doFormLoading;
			Loaded += action.doFormLoaded;
			// Changing InOutType calls doInOutTypeChange; the two panels are held in internal
			// fields, so code in the same assembly can reach them.
			InOutType.Change += action.doInOutTypeChange;
			btnOk.Click += action.doOk;
		}
	}
	
	#endregion
}
