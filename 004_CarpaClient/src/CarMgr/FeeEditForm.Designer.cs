#region using
using Galbenia.Windows.Controls;
#endregion

namespace CarpaClient.CarMgr {
	public class FeeEditForm : Form {
	internal TextEdit edUsercode;
	internal TextEdit edFullname;
	internal TextEdit edComment;
	internal Button btnOk;
	    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    	protected override void InitializeAction() {
		edUsercode = this.GetControl<TextEdit>("edUsercode");
		edFullname = this.GetControl<TextEdit>("edFullname");
		edComment = this.GetControl<TextEdit>("edComment");
		btnOk = this.GetControl<Button>("btnOk");
		FeeEditAction action = (FeeEditAction)Action;
		this.Loaded += new System.EventHandler(action.doLoaded);
		this.btnOk.Click += new System.EventHandler(action.doOk);
    	}
	}
}
