#region using
using Galbenia.Windows.Controls;
#endregion

namespace CarpaClient.Base {
	public class UserGroupEditForm : Form {
	internal TextEdit edUGName;
	internal TextEdit edComment;
	internal XWGrid gridGrouped;
	internal Button right;
	internal Button left;
	internal XWGrid gridUNGrouped;
	    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    	protected override void InitializeAction() {
		edUGName = this.GetControl<TextEdit>("edUGName");
		edComment = this.GetControl<TextEdit>("edComment");
		gridGrouped = this.GetControl<XWGrid>("gridGrouped");
		right = this.GetControl<Button>("right");
		left = this.GetControl<Button>("left");
		gridUNGrouped = this.GetControl<XWGrid>("gridUNGrouped");
		Button __button1 = this.GetControl<Button>("__button1");
		UserGroupEditAction action = (UserGroupEditAction)Action;
		this.right.Click += new System.EventHandler(action.doRight);
		this.left.Click += new System.EventHandler(action.doLight);
		__button1.Click += new System.EventHandler(action.doConfirm);
    	}
	}
}
