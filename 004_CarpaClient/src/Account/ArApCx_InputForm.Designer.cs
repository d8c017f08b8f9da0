namespace CarpaClient.Account {
	using System;
	using System.Windows.Controls;
	using Galbenia.Windows.Controls;
	
	public class ArApCx_InputForm : Form {
		protected override void InitializeAction() {
			DtypeIsVisible = base.GetControl<Galbenia.Windows.Controls.HiddenField>("DtypeIsVisible");
			lblTitle = base.GetControl<Galbenia.Windows.Controls.Label>("lblTitle");
			schemePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("schemePanel");
			SchemeGrid = base.GetControl<Galbenia.Windows.Controls.DataGrid>("SchemeGrid");
			saveAsScheme = base.GetControl<Galbenia.Windows.Controls.Button>("saveAsScheme");
			delectScheme = base.GetControl<Galbenia.Windows.Controls.Button>("delectScheme");
			showScheme = base.GetControl<Galbenia.Windows.Controls.SpeedButton>("showScheme");
			startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			Stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Stype");
			Dtype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Dtype");
			Btype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Btype");
			etype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etype");
			accurrency = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("accurrency");
			option = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("option");
			all = base.GetControl<Galbenia.Windows.Controls.RadioButton>("all");
			kh = base.GetControl<Galbenia.Windows.Controls.RadioButton>("kh");
			ghs = base.GetControl<Galbenia.Windows.Controls.RadioButton>("ghs");
			IncludePre = base.GetControl<Galbenia.Windows.Controls.CheckBox>("IncludePre");
			IniLable1 = base.GetControl<Galbenia.Windows.Controls.Label>("IniLable1");
			IniLable2 = base.GetControl<Galbenia.Windows.Controls.Label>("IniLable2");
			defaultScheme = base.GetControl<Galbenia.Windows.Controls.Button>("defaultScheme");
			Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			var _action = ((ArApCx_InputAction)(this.Action));
			this.Loaded += _action.doLoaded;
			Stype.Change += _action.doOnChange;
			all.Click += _action.allclick;
			all.DataBind += _action.allclick;
			kh.Click += _action.khclick;
			kh.DataBind += _action.khclick;
			ghs.Click += _action.ghsclick;
			ghs.DataBind += _action.ghsclick;
			__button1.Click += _action.doConfirm;
		}
		internal Galbenia.Windows.Controls.HiddenField DtypeIsVisible;
		internal Galbenia.Windows.Controls.Label lblTitle;
		internal Galbenia.Windows.Controls.VPanel schemePanel;
		internal Galbenia.Windows.Controls.DataGrid SchemeGrid;
		internal Galbenia.Windows.Controls.Button saveAsScheme;
		internal Galbenia.Windows.Controls.Button delectScheme;
		internal Galbenia.Windows.Controls.SpeedButton showScheme;
		internal Galbenia.Windows.Controls.DateEdit startdate;
		internal Galbenia.Windows.Controls.DateEdit enddate;
		internal Galbenia.Windows.Controls.XWSelectorEdit Stype;
		internal Galbenia.Windows.Controls.XWSelectorEdit Dtype;
		internal Galbenia.Windows.Controls.XWSelectorEdit Btype;
		internal Galbenia.Windows.Controls.XWSelectorEdit etype;
		internal Galbenia.Windows.Controls.DropDownEdit accurrency;
		internal Galbenia.Windows.Controls.DropDownEdit option;
		internal Galbenia.Windows.Controls.RadioButton all;
		internal Galbenia.Windows.Controls.RadioButton kh;
		internal Galbenia.Windows.Controls.RadioButton ghs;
		internal Galbenia.Windows.Controls.CheckBox IncludePre;
		internal Galbenia.Windows.Controls.Label IniLable1;
		internal Galbenia.Windows.Controls.Label IniLable2;
		internal Galbenia.Windows.Controls.Button defaultScheme;
	}
}
