namespace CarpaClient.NewOA {
	using System;
	using System.Windows.Controls;
	using Galbenia.Windows.Controls;
	
	public class BBS_ColMessageMoveForm : Form {
		protected override void InitializeAction() {
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			var _action = ((BBS_ColMessageMoveAction)(this.Action));
			__button1.Click += _action.DoBtnMoveClick;
		}
	}
}
