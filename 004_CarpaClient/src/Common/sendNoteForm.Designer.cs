using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Button = Galbenia.Windows.Controls.Button;
using CheckBox = Galbenia.Windows.Controls.CheckBox;
using Label = Galbenia.Windows.Controls.Label;

namespace CarpaClient.Common {
    public class sendNoteForm : Form {

		internal XWGrid grid;

		internal Label Name1;

		internal MemoEdit conten1;

		internal CheckBox checkbx2;

		internal Label Name2;

		internal MemoEdit conten2;

		internal CheckBox checkbx3;

		internal Label Name3;

		internal MemoEdit conten3;

		internal Button memberBtn;

		internal Button Sendmessage;

		#region generated code
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.grid = this.GetControl<XWGrid>("grid");
			this.Name1 = this.GetControl<Label>("Name1");
			this.conten1 = this.GetControl<MemoEdit>("conten1");
			this.checkbx2 = this.GetControl<CheckBox>("checkbx2");
			this.Name2 = this.GetControl<Label>("Name2");
			this.conten2 = this.GetControl<MemoEdit>("conten2");
			this.checkbx3 = this.GetControl<CheckBox>("checkbx3");
			this.Name3 = this.GetControl<Label>("Name3");
			this.conten3 = this.GetControl<MemoEdit>("conten3");
			this.memberBtn = this.GetControl<Button>("memberBtn");
			Button button = this.GetControl<Button>("__button1");
			Button ClearBtn = this.GetControl<Button>("__button2");
			this.Sendmessage = this.GetControl<Button>("Sendmessage");
			var act = (sendNoteAction)this.Action;
			this.checkbx2.Click += new System.EventHandler(act.doClick2);
			this.checkbx3.Click += new System.EventHandler(act.doClick3);
			this.memberBtn.Click += new System.EventHandler(act.doAdd);
			button.Click += new System.EventHandler(act.doDel);
			ClearBtn.Click += new System.EventHandler(act.DoClear);
			this.Sendmessage.Click += new System.EventHandler(act.doSendmessage);
		}
		#endregion
	}
}
