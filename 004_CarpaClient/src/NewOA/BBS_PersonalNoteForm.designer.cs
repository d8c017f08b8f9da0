namespace CarpaClient.NewOA {
	public class BBS_PersonalNoteForm : global::Galbenia.Windows.Controls.Form {
		internal global::Galbenia.Windows.Controls.XWGrid grid;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			global::Galbenia.Windows.Controls.RowDeleteColumn __卍grid卍rowDeleteColumn1 = base.GetControl<global::Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid卍rowDeleteColumn1");
			global::Galbenia.Windows.Controls.Button __button2 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
			global::Galbenia.Windows.Controls.Button __button3 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button3");
			CarpaClient.NewOA.BBS_PersonalNoteAction action = ((CarpaClient.NewOA.BBS_PersonalNoteAction)(this.Action));
			__button1.Click += new global::System.EventHandler(action.doPersonal);
			this.grid.RowDoubleClick += new global::System.EventHandler(action.DoShow);
			this.grid.RowMouseEnter += new global::System.EventHandler<global::Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doDisplay);
			__卍grid卍rowDeleteColumn1.Click += new global::System.EventHandler<global::Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(action.DoDelete);
			__button2.Click += new global::System.EventHandler(action.doAdd);
			__button3.Click += new global::System.EventHandler(action.doSearch);
		}
	}
}
