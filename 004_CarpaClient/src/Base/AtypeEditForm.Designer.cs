#pragma warning disable 1591

namespace CarpaClient.Base {
	public class AtypeEditForm : Galbenia.Windows.Controls.Form {
		 protected override void InitializeAction() {
			this.edParId = this.GetControl<Galbenia.Windows.Controls.HiddenField>("edParId");
			this.edAction = this.GetControl<Galbenia.Windows.Controls.HiddenField>("edAction");
			this.flag = this.GetControl<Galbenia.Windows.Controls.HiddenField>("flag");
			this.infoName = this.GetControl<Galbenia.Windows.Controls.TabPage>("infoName");
			this.edUserCode = this.GetControl<Galbenia.Windows.Controls.TextEdit>("edUserCode");
			this.edFullName = this.GetControl<Galbenia.Windows.Controls.TextEdit>("edFullName");
			this.edComment = this.GetControl<Galbenia.Windows.Controls.MemoEdit>("edComment");
			this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");
            var action = (CarpaClient.Base.AtypeEditAction)this.Action;
			this.Loaded += new System.EventHandler(action.doLoaded);
			this.edFullName.Change += new System.EventHandler(action._fullNameExit);
			this.btnOk.Click += new System.EventHandler(action.doOk);
		}
		
		internal Galbenia.Windows.Controls.HiddenField edParId;
		
		internal Galbenia.Windows.Controls.HiddenField edAction;
		
		internal Galbenia.Windows.Controls.HiddenField flag;
		
		internal Galbenia.Windows.Controls.TabPage infoName;
		
		internal Galbenia.Windows.Controls.TextEdit edUserCode;
		
		internal Galbenia.Windows.Controls.TextEdit edFullName;
		
		internal Galbenia.Windows.Controls.MemoEdit edComment;
		
		internal Galbenia.Windows.Controls.Button btnOk;
	}
}
