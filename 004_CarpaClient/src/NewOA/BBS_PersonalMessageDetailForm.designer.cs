namespace CarpaClient.NewOA {
	public class BBS_PersonalMessageDetailForm : global::Galbenia.Windows.Controls.Form {
		internal global::Galbenia.Windows.Controls.HiddenField id;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.id = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("id");
			global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			global::Galbenia.Windows.Controls.Button __button2 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
			global::Galbenia.Windows.Controls.Button __button3 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button3");
			global::Galbenia.Windows.Controls.Button __button4 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button4");
			CarpaClient.NewOA.BBS_PersonalMessageDetailAction action = ((CarpaClient.NewOA.BBS_PersonalMessageDetailAction)(this.Action));
			__button1.Click += new global::System.EventHandler(action.doReply);
			__button2.Click += new global::System.EventHandler(action.doForward);
			__button3.Click += new global::System.EventHandler(action.doDel);
			__button4.Click += new global::System.EventHandler(action.doChangeStat);
		}
	}
}
