namespace CarpaClient.NewOA {
	using System;
	using System.Windows.Controls;
	using Galbenia.Windows.Controls;
	
	public class BBS_PersonalMailDetailForm : Form {
		protected override void InitializeAction() {
			mailtype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("mailtype");
			mailexist = base.GetControl<Galbenia.Windows.Controls.HiddenField>("mailexist");
			id = base.GetControl<Galbenia.Windows.Controls.HiddenField>("id");
			@field = base.GetControl<Galbenia.Windows.Controls.HiddenField>("field");
			rightwritein = base.GetControl<Galbenia.Windows.Controls.HiddenField>("rightwritein");
			rightwriteout = base.GetControl<Galbenia.Windows.Controls.HiddenField>("rightwriteout");
			rightfordelinbox = base.GetControl<Galbenia.Windows.Controls.HiddenField>("rightfordelinbox");
			persontype = base.GetControl<Galbenia.Windows.Controls.TextEdit>("persontype");
			Galbenia.Windows.Controls.TextLabel __textLabel1 = base.GetControl<Galbenia.Windows.Controls.TextLabel>("__textLabel1");
			sm = base.GetControl<Galbenia.Windows.Controls.HPanel>("sm");
			reply = base.GetControl<Galbenia.Windows.Controls.Button>("reply");
			forward = base.GetControl<Galbenia.Windows.Controls.Button>("forward");
			delete = base.GetControl<Galbenia.Windows.Controls.Button>("delete");
			var _action = ((BBS_PersonalMailDetailAction)(this.Action));
			__textLabel1.Click += _action.doCheck;
			reply.Click += _action.doReply;
			forward.Click += _action.doForward;
			delete.Click += _action.doDel;
		}
		internal Galbenia.Windows.Controls.HiddenField mailtype;
		internal Galbenia.Windows.Controls.HiddenField mailexist;
		internal Galbenia.Windows.Controls.HiddenField id;
		internal Galbenia.Windows.Controls.HiddenField @field;
		internal Galbenia.Windows.Controls.HiddenField rightwritein;
		internal Galbenia.Windows.Controls.HiddenField rightwriteout;
		internal Galbenia.Windows.Controls.HiddenField rightfordelinbox;
		internal Galbenia.Windows.Controls.TextEdit persontype;
		internal Galbenia.Windows.Controls.HPanel sm;
		internal Galbenia.Windows.Controls.Button reply;
		internal Galbenia.Windows.Controls.Button forward;
		internal Galbenia.Windows.Controls.Button delete;
	}
}
