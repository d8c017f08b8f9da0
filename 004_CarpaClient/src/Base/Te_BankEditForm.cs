/*
 * Binds the bank edit form's hidden nid field, five text editors, comment box and OK button. Form
 * load is wired to doLoaded and the OK click to doOk.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.Base 
{
	public class Te_BankEditForm : Form
	{
		#region InitializeAction Methods

		protected override void InitializeAction()
		{
		    nid = GetControl<HiddenField>("nid");
		    userCode = GetControl<TextEdit>("userCode");
		    fullName = GetControl<TextEdit>("fullName");
		    PhoneNum = GetControl<TextEdit>("PhoneNum");
		    ContactMan = GetControl<TextEdit>("ContactMan");
		    Address = GetControl<TextEdit>("Address");
		    comment = GetControl<MemoEdit>("comment");
		    btnOk = GetControl<Button>("btnOk");
		    Te_BankEditAction action = (Te_BankEditAction)Action;
		    // The Loaded subscription is on the form itself rather than on a child control.
		    this.Loaded += new System.EventHandler(action.doLoaded);
		    btnOk.Click += new System.EventHandler(action.doOk);
		}
		#endregion

		#region Control Declare

		internal HiddenField nid;
		internal TextEdit userCode;
		internal TextEdit fullName;
		internal TextEdit PhoneNum;
		internal TextEdit ContactMan;
		internal TextEdit Address;
		internal MemoEdit comment;
		internal Button btnOk;
		#endregion
	}
}
