/*
 * Fetches a hidden ID field, three password boxes and an OK button by string key, and sends the OK
 * click to doOk on a PosEditPwdAction; the password boxes get no handlers of their own.
 */
using System;
using Galbenia.Windows.Controls;
namespace CarpaClient.Pos
{
	public class PosEditPwdForm : Form
	{
	    internal HiddenField hdPosID;
	    internal PasswordEdit posOldPwd;
	    internal PasswordEdit posNewPwd;
	    internal PasswordEdit posCheckPwd;
	    internal Button btnOk;

	    protected override void InitializeAction()
		{
                this.hdPosID = GetControl<HiddenField>("hdPosID");
                this.posOldPwd = GetControl<PasswordEdit>("posOldPwd");
                this.posNewPwd = GetControl<PasswordEdit>("posNewPwd");
                this.posCheckPwd = GetControl<PasswordEdit>("posCheckPwd");
                this.btnOk = GetControl<Button>("btnOk");
                PosEditPwdAction mAction = (PosEditPwdAction)Action;
                this.btnOk.Click += new EventHandler(mAction.doOk);
		}
	}
}
