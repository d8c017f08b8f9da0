/*
 * Holds the bill type and bill name fields, a grid and a preview label. It wires a selector column
 * and two buttons to a BillNumberSettingAction, covering code selection, preview and save.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Service
{
	#region 单据编号设置表单
	/// <summary>
	/// 单据编号设置表单
	/// </summary>
	public class BillNumberSettingForm : Galbenia.Windows.Controls.Form
	{
		internal HiddenField billType;
		internal HiddenField billName;
		internal XWGrid grid;
		internal Label previewString;

		protected override void InitializeAction()
		{
			billType = GetControl<HiddenField>("billType");
			billName = GetControl<HiddenField>("billName");
			grid = GetControl<XWGrid>("grid");
			// The column is found by its own name and kept only in a local.
			SelectorColumn codeColumn = GetControl<SelectorColumn>("__卍grid卍selectorColumn1");
			previewString = GetControl<Label>("previewString");
			Button previewButton = GetControl<Button>("__button1");
			Button saveButton = GetControl<Button>("__button2");
			BillNumberSettingAction action = (BillNumberSettingAction)Action;
			// The column is subscribed through SelectorSelected, which is separate from the
			// preview and save clicks.
			codeColumn.SelectorSelected += action.onCodeSelected;
			previewButton.Click += action.doPreview;
			saveButton.Click += action.doSave;
		}
	}
	#endregion
}
