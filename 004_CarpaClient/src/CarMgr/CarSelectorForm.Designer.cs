namespace CarpaClient.CarMgr {
	using System;
	using Carpa.Silverlight.Framework;
	using Galbenia.Windows.Controls;
	using System.Windows.Controls;
	using System.Windows;
	
	public partial class CarSelectorForm 
	{ 
		internal Galbenia.Windows.Controls.HiddenField id;
		internal Galbenia.Windows.Controls.HiddenField fullname;
		internal Galbenia.Windows.Controls.HiddenField btypeid;
		internal Galbenia.Windows.Controls.TextEdit filter;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.Button btnAdd;
		internal Galbenia.Windows.Controls.HSpacer HSpacerAdd;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		
		protected override void InitializeAction() {
			this.id = GetControl<Galbenia.Windows.Controls.HiddenField>("id");
			this.fullname = GetControl<Galbenia.Windows.Controls.HiddenField>("fullname");
			this.btypeid = GetControl<Galbenia.Windows.Controls.HiddenField>("btypeid");
			this.filter = GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
			Galbenia.Windows.Controls.Button __button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnAdd = GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
			this.HSpacerAdd = GetControl<Galbenia.Windows.Controls.HSpacer>("HSpacerAdd");
			Galbenia.Windows.Controls.Button __button2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
			CarSelectorAction action = ((CarSelectorAction)(this.Action));
			this.filter.EnterPress += action.doFilter;
			__button1.Click += action.doFilter;
			this.grid.RowDoubleClick += action.doRowDblClick;
			this.btnAdd.Click += action.doAddCar;
			__button2.Click += action.doBtnSelectClick;
		}
	}
}
