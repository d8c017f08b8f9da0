namespace CarpaClient.NewOA {
	using System;
	using System.Windows.Controls;
	using Galbenia.Windows.Controls;
	
	public class BBS_PersonalSendForm : Form {
		protected override void InitializeAction() {
			var _action = ((BBS_PersonalSendAction)(this.Action));
		}
	}
}
