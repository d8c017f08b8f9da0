/*
 * Keeps the hidden id field and wires the button named __button1 to the DoDel handler of a
 * BBS_ColMessageDetailAction.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.NewOA
{
	
	/// <summary>
	/// 站内消息明细表单
	/// </summary>
	public class BBS_ColMessageDetailForm : Galbenia.Windows.Controls.Form
	{
		internal HiddenField id;

		protected override void InitializeAction()
		{
			id = GetControl<HiddenField>("id");
			Button deleteButton = GetControl<Button>("__button1");
			BBS_ColMessageDetailAction action = (BBS_ColMessageDetailAction)Action;
			deleteButton.Click += action.DoDel;
		}
	}
}
