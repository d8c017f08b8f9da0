namespace CarpaClient.NewOA {
	public class BBS_ColTemplateSetupPersonalForm : global::Galbenia.Windows.Controls.Form {
		internal global::Galbenia.Windows.Controls.RadioButton radio1;
		
		internal global::Galbenia.Windows.Controls.RadioButton radio2;
		
		internal global::Galbenia.Windows.Controls.DropDownEdit templatepower;
		
		internal global::Galbenia.Windows.Controls.RadioButtonList radioMenuList;
		
		internal global::Galbenia.Windows.Controls.XWGrid grid;
		
		internal global::Galbenia.Windows.Controls.Button btnOK;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction() {
			this.radio1 = base.GetControl<global::Galbenia.Windows.Controls.RadioButton>("radio1");
			this.radio2 = base.GetControl<global::Galbenia.Windows.Controls.RadioButton>("radio2");
			this.templatepower = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("templatepower");
			this.radioMenuList = base.GetControl<global::Galbenia.Windows.Controls.RadioButtonList>("radioMenuList");
			this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			global::Galbenia.Windows.Controls.CheckBoxColumn __卍grid卍checkBoxColumn1 = base.GetControl<global::Galbenia.Windows.Controls.CheckBoxColumn>("__卍grid卍checkBoxColumn1");
			global::Galbenia.Windows.Controls.CheckBoxColumn __卍grid卍checkBoxColumn2 = base.GetControl<global::Galbenia.Windows.Controls.CheckBoxColumn>("__卍grid卍checkBoxColumn2");
			global::Galbenia.Windows.Controls.CheckBoxColumn __卍grid卍checkBoxColumn3 = base.GetControl<global::Galbenia.Windows.Controls.CheckBoxColumn>("__卍grid卍checkBoxColumn3");
			global::Galbenia.Windows.Controls.CheckBoxColumn __卍grid卍checkBoxColumn4 = base.GetControl<global::Galbenia.Windows.Controls.CheckBoxColumn>("__卍grid卍checkBoxColumn4");
			global::Galbenia.Windows.Controls.CheckBoxColumn __卍grid卍checkBoxColumn5 = base.GetControl<global::Galbenia.Windows.Controls.CheckBoxColumn>("__卍grid卍checkBoxColumn5");
			global::Galbenia.Windows.Controls.CheckBoxColumn __卍grid卍checkBoxColumn6 = base.GetControl<global::Galbenia.Windows.Controls.CheckBoxColumn>("__卍grid卍checkBoxColumn6");
			global::Galbenia.Windows.Controls.CheckBoxColumn __卍grid卍checkBoxColumn7 = base.GetControl<global::Galbenia.Windows.Controls.CheckBoxColumn>("__卍grid卍checkBoxColumn7");
			this.btnOK = base.GetControl<global::Galbenia.Windows.Controls.Button>("btnOK");
			CarpaClient.NewOA.BBS_ColTemplateSetupPersonalAction action = ((CarpaClient.NewOA.BBS_ColTemplateSetupPersonalAction)(this.Action));
			this.radio1.Change += new global::System.EventHandler(action.onPowerChange);
			this.radio2.Change += new global::System.EventHandler(action.onPowerChange);
			this.templatepower.Change += new global::System.EventHandler(action.onPowerChangeList);
			this.radioMenuList.Change += new global::System.EventHandler(action.doChange);
			this.grid.CellRendering += new global::System.EventHandler<global::Galbenia.Windows.Controls.DataGridCellRenderingEventArgs>(action.DoCellRendering);
			__卍grid卍checkBoxColumn1.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoClick);
			__卍grid卍checkBoxColumn2.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoClick);
			__卍grid卍checkBoxColumn3.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoClick);
			__卍grid卍checkBoxColumn4.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoClick);
			__卍grid卍checkBoxColumn5.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoClick);
			__卍grid卍checkBoxColumn6.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoClick);
			__卍grid卍checkBoxColumn7.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.DoClick);
			this.btnOK.Click += new global::System.EventHandler(action.doOK);
		}
	}
}
