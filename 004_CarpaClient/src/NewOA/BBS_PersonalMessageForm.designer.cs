namespace CarpaClient.NewOA {
	public class BBS_PersonalMessageForm : global::Galbenia.Windows.Controls.Form {
		internal global::Galbenia.Windows.Controls.HiddenField szmessagetype;
		
		internal global::Galbenia.Windows.Controls.HiddenField szmessagertypeid;
		
		internal global::Galbenia.Windows.Controls.HiddenField szmessagelevel;
		
		internal global::Galbenia.Windows.Controls.CheckBox selAll;
		
		internal global::Galbenia.Windows.Controls.XWGrid grid;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.szmessagetype = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("szmessagetype");
			this.szmessagertypeid = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("szmessagertypeid");
			this.szmessagelevel = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("szmessagelevel");
			this.selAll = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("selAll");
			global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			global::Galbenia.Windows.Controls.MultiSelectColumn __卍grid卍multiSelectColumn1 = base.GetControl<global::Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			global::Galbenia.Windows.Controls.RowDeleteColumn __卍grid卍rowDeleteColumn1 = base.GetControl<global::Galbenia.Windows.Controls.RowDeleteColumn>("__卍grid卍rowDeleteColumn1");
			global::Galbenia.Windows.Controls.Button __button2 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button2");
			global::Galbenia.Windows.Controls.Button __button3 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button3");
			global::Galbenia.Windows.Controls.Button __button4 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button4");
			CarpaClient.NewOA.BBS_PersonalMessageAction action = ((CarpaClient.NewOA.BBS_PersonalMessageAction)(this.Action));
			this.selAll.Click += new global::System.EventHandler(action.doSelAll);
			__button1.Click += new global::System.EventHandler(action.doGoto);
			this.grid.RowDoubleClick += new global::System.EventHandler(action.doShow);
			this.grid.RowMouseEnter += new global::System.EventHandler<global::Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
			__卍grid卍multiSelectColumn1.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChange);
			__卍grid卍rowDeleteColumn1.Click += new global::System.EventHandler<global::Galbenia.Windows.Controls.RowDeleteColumnClickEventArgs>(action.doDel);
			__button2.Click += new global::System.EventHandler(action.doSel);
			__button3.Click += new global::System.EventHandler(action.doSend);
			__button4.Click += new global::System.EventHandler(action.doBachDel);
		}
	}
}
