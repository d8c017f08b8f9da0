namespace CarpaClient.Common {
	using System;
	using System.Windows.Controls;
	using Galbenia.Windows.Controls;
	
	public class SelectOrderBillForm : Form {
		protected override void InitializeAction() {
			billtype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("billtype");
			oldbilltype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("oldbilltype");
			ifaudit = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ifaudit");
			startDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startDate");
			endDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("endDate");
			orderState = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("orderState");
			auditState = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("auditState");
			IsUnDeposit = base.GetControl<Galbenia.Windows.Controls.CheckBox>("IsUnDeposit");
			btnQuery = base.GetControl<Galbenia.Windows.Controls.Button>("btnQuery");
			hpanel_0 = base.GetControl<Galbenia.Windows.Controls.HPanel>("hpanel_0");
			stypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stypeFullName");
			reachDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("reachDate");
			Denominated = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Denominated");
			ktypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("ktypeFullName");
			hpanel_1 = base.GetControl<Galbenia.Windows.Controls.HPanel>("hpanel_1");
			Department = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Department");
			btypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeFullName");
			etypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeFullName");
			Currency = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("Currency");
			hpanel_2 = base.GetControl<Galbenia.Windows.Controls.HPanel>("hpanel_2");
			billcode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("billcode");
			Comment = base.GetControl<Galbenia.Windows.Controls.TextEdit>("Comment");
			Explain = base.GetControl<Galbenia.Windows.Controls.TextEdit>("Explain");
			areatypeid = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("areatypeid");
			checkeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("checkeFullName");
			grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			btnShowBill = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowBill");
			btnConfirm = base.GetControl<Galbenia.Windows.Controls.Button>("btnConfirm");
			var _action = ((SelectOrderBillAction)(this.Action));
			this.Loaded += _action.doLoaded;
			btnQuery.Click += _action.doQuery;
			grid.RowDoubleClick += _action.doConfirm;
			btnShowBill.Click += _action.doShowBill;
			btnConfirm.Click += _action.doConfirm;
		}
		internal Galbenia.Windows.Controls.HiddenField billtype;
		internal Galbenia.Windows.Controls.HiddenField oldbilltype;
		internal Galbenia.Windows.Controls.HiddenField ifaudit;
		internal Galbenia.Windows.Controls.DateEdit startDate;
		internal Galbenia.Windows.Controls.DateEdit endDate;
		internal Galbenia.Windows.Controls.DropDownEdit orderState;
		internal Galbenia.Windows.Controls.DropDownEdit auditState;
		internal Galbenia.Windows.Controls.CheckBox IsUnDeposit;
		internal Galbenia.Windows.Controls.Button btnQuery;
		internal Galbenia.Windows.Controls.HPanel hpanel_0;
		internal Galbenia.Windows.Controls.XWSelectorEdit stypeFullName;
		internal Galbenia.Windows.Controls.DateEdit reachDate;
		internal Galbenia.Windows.Controls.XWSelectorEdit Denominated;
		internal Galbenia.Windows.Controls.XWSelectorEdit ktypeFullName;
		internal Galbenia.Windows.Controls.HPanel hpanel_1;
		internal Galbenia.Windows.Controls.XWSelectorEdit Department;
		internal Galbenia.Windows.Controls.XWSelectorEdit btypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit etypeFullName;
		internal Galbenia.Windows.Controls.DropDownEdit Currency;
		internal Galbenia.Windows.Controls.HPanel hpanel_2;
		internal Galbenia.Windows.Controls.TextEdit billcode;
		internal Galbenia.Windows.Controls.TextEdit Comment;
		internal Galbenia.Windows.Controls.TextEdit Explain;
		internal Galbenia.Windows.Controls.XWSelectorEdit areatypeid;
		internal Galbenia.Windows.Controls.XWSelectorEdit checkeFullName;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.Button btnShowBill;
		internal Galbenia.Windows.Controls.Button btnConfirm;
	}
}
