using System;
using System.Windows;
using System.Diagnostics;
using Galbenia.Windows.Controls;

namespace CarpaClient.NewOA {
	public class BBS_ArticleDetailTemplateForm : Form {
		internal HiddenField id;
		internal HiddenField F;
		internal HiddenField pid;
		internal HiddenField aid;
		internal VPanel votepanel;
		internal Label showvotetime;
		internal RadioButtonList votelist;
		internal Button btnVote;
		internal Button btnShow;
	
		[DebuggerNonUserCode()]
		protected override void InitializeAction() {
 			id = GetControl<HiddenField>("id");
			F = GetControl<HiddenField>("F");
			pid = GetControl<HiddenField>("pid");
			aid = GetControl<HiddenField>("aid");
			Button __button1 = GetControl<Button>("__button1");
			Button __button2 = GetControl<Button>("__button2");
			Button __button3 = GetControl<Button>("__button3");
			votepanel = GetControl<VPanel>("votepanel");
			showvotetime = GetControl<Label>("showvotetime");
			votelist = GetControl<RadioButtonList>("votelist");
			btnVote = GetControl<Button>("btnVote");
			btnShow = GetControl<Button>("btnShow");
			BBS_ArticleDetailTemplateAction action = (BBS_ArticleDetailTemplateAction)Action;
			__button1.Click += new System.EventHandler(action.DoReply);
			__button2.Click += new System.EventHandler(action.DoModify);
			__button3.Click += new System.EventHandler(action.DoDelete);
			btnVote.Click += new System.EventHandler(action.DoVote);
			btnShow.Click += new System.EventHandler(action.DoShow);

		}
	}
}
