namespace CarpaClient.NewOA {
	public class BBS_ColTemplateAddForm : global::Galbenia.Windows.Controls.Form {
		internal global::Galbenia.Windows.Controls.RadioButtonList radioMenuList;
		
		internal global::Galbenia.Windows.Controls.XWGrid grid;
		
		internal global::Galbenia.Windows.Controls.TextEdit tpower;
		
		internal global::Galbenia.Windows.Controls.Button btnSelectOK;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.radioMenuList = base.GetControl<global::Galbenia.Windows.Controls.RadioButtonList>("radioMenuList");
			this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			global::Galbenia.Windows.Controls.CheckBoxColumn __卍grid卍checkBoxColumn1 = base.GetControl<global::Galbenia.Windows.Controls.CheckBoxColumn>("__卍grid卍checkBoxColumn1");
			global::Galbenia.Windows.Controls.CheckBoxColumn __卍grid卍checkBoxColumn2 = base.GetControl<global::Galbenia.Windows.Controls.CheckBoxColumn>("__卍grid卍checkBoxColumn2");
			global::Galbenia.Windows.Controls.CheckBoxColumn __卍grid卍checkBoxColumn3 = base.GetControl<global::Galbenia.Windows.Controls.CheckBoxColumn>("__卍grid卍checkBoxColumn3");
			global::Galbenia.Windows.Controls.CheckBoxColumn __卍grid卍checkBoxColumn4 = base.GetControl<global::Galbenia.Windows.Controls.CheckBoxColumn>("__卍grid卍checkBoxColumn4");
			global::Galbenia.Windows.Controls.CheckBoxColumn __卍grid卍checkBoxColumn5 = base.GetControl<global::Galbenia.Windows.Controls.CheckBoxColumn>("__卍grid卍checkBoxColumn5");
			global::Galbenia.Windows.Controls.CheckBoxColumn __卍grid卍checkBoxColumn6 = base.GetControl<global::Galbenia.Windows.Controls.CheckBoxColumn>("__卍grid卍checkBoxColumn6");
			global::Galbenia.Windows.Controls.CheckBoxColumn __卍grid卍checkBoxColumn7 = base.GetControl<global::Galbenia.Windows.Controls.CheckBoxColumn>("__卍grid卍checkBoxColumn7");
			this.tpower = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("tpower");
			this.btnSelectOK = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnSelectOK");
			CarpaClient.NewOA.BBS_ColTemplateAddAction action = ((CarpaClient.NewOA.BBS_ColTemplateAddAction)(this.Action));
			this.radioMenuList.Change += new global::System.EventHandler(action.doChange);
			this.grid.CellRendering += new global::System.EventHandler<global::Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.DoCellRendering);
			__卍grid卍checkBoxColumn1.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoClick);
			__卍grid卍checkBoxColumn2.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoClick);
			__卍grid卍checkBoxColumn3.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoClick);
			__卍grid卍checkBoxColumn4.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoClick);
			__卍grid卍checkBoxColumn5.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoClick);
			__卍grid卍checkBoxColumn6.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoClick);
			__卍grid卍checkBoxColumn7.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoClick);
			this.btnSelectOK.Click += new global::System.EventHandler(action.doSelectOK);
		}
	}
}
