/*
 * Wires the account list form: it stores the grid and sends the unnamed button's click to the
 * doconfig handler of an AccountListAction.
 */
using System.Windows; 
using System.Windows.Browser;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using System;

namespace CarpaClient.Plug {
public class AccountListForm: Form
{
#region Code Region: CodeDOMControls
	#region Form Body
	internal XWGrid grid;
	#endregion
	protected override void InitializeAction()
	{
		this.grid = base.GetControl<XWGrid>("grid");
		Button cButton1 = base.GetControl<Button>("__button1");
		AccountListAction action = (AccountListAction)Action; 
		cButton1.Click += new EventHandler(action.doconfig);
	}
	#endregion
}
}
