namespace CarpaClient.Vch
{
	public class PromoRuleBillForm : global::Galbenia.Windows.Controls.Form
	{
		internal global::Galbenia.Windows.Controls.Label lblTitle;
		
		internal global::Galbenia.Windows.Controls.HiddenField PromoRuleID;
		
		internal global::Galbenia.Windows.Controls.HiddenField BillState;
		
		internal global::Galbenia.Windows.Controls.HiddenField PriceDay;
		
		internal global::Galbenia.Windows.Controls.HiddenField Checke;
		
		internal global::Galbenia.Windows.Controls.HiddenField Checker;
		
		internal global::Galbenia.Windows.Controls.HiddenField Deletedr;
		
		internal global::Galbenia.Windows.Controls.HiddenField BillType;
		
		internal global::Galbenia.Windows.Controls.TextLabel CreateDate;
		
		internal global::Galbenia.Windows.Controls.VPanel VPanelHead;
		
		internal global::Galbenia.Windows.Controls.TextEdit BillCode;
		
		internal global::Galbenia.Windows.Controls.TextEdit FullName;
		
		internal global::Galbenia.Windows.Controls.XWSelectorEdit Subsite;
		
		internal global::Galbenia.Windows.Controls.DropDownEdit PromoStylePtype;
		
		internal global::Galbenia.Windows.Controls.DropDownEdit PromoStyleDiscount;
		
		internal global::Galbenia.Windows.Controls.DropDownEdit VipConfig;
		
		internal global::Galbenia.Windows.Controls.DropDownEdit Kconfig;
		
		internal global::Galbenia.Windows.Controls.DropDownEdit EmployeeConfig;
		
		internal global::Galbenia.Windows.Controls.DropDownEdit PtypeConfig;
		
		internal global::Galbenia.Windows.Controls.DropDownEdit BtypeConfig;
		
		internal global::Galbenia.Windows.Controls.DropDownEdit CalculateStyle;
		
		internal global::Galbenia.Windows.Controls.NumberEdit BindType;
		
		internal global::Galbenia.Windows.Controls.DropDownEdit ReachCondition;
		
		internal global::Galbenia.Windows.Controls.NumberEdit GiftsType;
		
		internal global::Galbenia.Windows.Controls.CheckBox AccumulatedProfits;
		
		internal global::Galbenia.Windows.Controls.CheckBox DoubleDiscount;
		
		internal global::Galbenia.Windows.Controls.DateEdit StartDate;
		
		internal global::Galbenia.Windows.Controls.DateEdit EndDate;
		
		internal global::Galbenia.Windows.Controls.TimeEdit StartTime;
		
		internal global::Galbenia.Windows.Controls.TimeEdit EndTime;
		
		internal global::Galbenia.Windows.Controls.TextEdit Comment;
		
		internal global::Galbenia.Windows.Controls.RadioButton rad1;
		
		internal global::Galbenia.Windows.Controls.RadioButton rad2;
		
		internal global::Galbenia.Windows.Controls.CheckBox PriceDay1;
		
		internal global::Galbenia.Windows.Controls.CheckBox PriceDay2;
		
		internal global::Galbenia.Windows.Controls.CheckBox PriceDay3;
		
		internal global::Galbenia.Windows.Controls.CheckBox PriceDay4;
		
		internal global::Galbenia.Windows.Controls.CheckBox PriceDay5;
		
		internal global::Galbenia.Windows.Controls.CheckBox PriceDay6;
		
		internal global::Galbenia.Windows.Controls.CheckBox PriceDay7;
		
		internal global::Galbenia.Windows.Controls.RadioButton rad3;
		
		internal global::Galbenia.Windows.Controls.RadioButton rad31;
		
		internal global::Galbenia.Windows.Controls.DropDownEdit monthdays;
		
		internal global::Galbenia.Windows.Controls.RadioButton rad32;
		
		internal global::Galbenia.Windows.Controls.DropDownEdit rad32no;
		
		internal global::Galbenia.Windows.Controls.DropDownEdit rad21weekday;
		
		internal global::Galbenia.Windows.Controls.VPanel DoubleUnitVPanel;
		
		internal global::Galbenia.Windows.Controls.PageControl PageControl;
		
		internal global::Galbenia.Windows.Controls.TabPage VipConfigTab;
		
		internal global::Galbenia.Windows.Controls.XWGrid GridVipTab;
		
		internal global::Galbenia.Windows.Controls.TabPage KConfigTab;
		
		internal global::Galbenia.Windows.Controls.XWGrid GridKTab;
		
		internal global::Galbenia.Windows.Controls.TabPage EmployeeConfigTab;
		
		internal global::Galbenia.Windows.Controls.XWGrid GridEmployeeTab;
		
		internal global::Galbenia.Windows.Controls.TabPage PtypeConfigTab;
		
		internal global::Galbenia.Windows.Controls.XWGrid GridPtypeTab;
		
		internal global::Galbenia.Windows.Controls.TabPage PromotConfigTab;
		
		internal global::Galbenia.Windows.Controls.XWGrid GridPromoTab;
		
		internal global::Galbenia.Windows.Controls.TabPage BtypeConfigTab;
		
		internal global::Galbenia.Windows.Controls.XWGrid GridBtypeTab;
		
		internal global::Galbenia.Windows.Controls.TextLabel ExecStateName;
		
		internal global::Galbenia.Windows.Controls.XWPrintButton print;
		
		internal global::Galbenia.Windows.Controls.ReportAction report;
		
		internal global::Galbenia.Windows.Controls.Button LoadBill;
		
		internal global::Galbenia.Windows.Controls.Button Add;
		
		internal global::Galbenia.Windows.Controls.Button SaveClose;
		
		internal global::Galbenia.Windows.Controls.Button Save;
		
		internal global::Galbenia.Windows.Controls.Button Modify;
		
		internal global::Galbenia.Windows.Controls.Button Delete;
		
		internal global::Galbenia.Windows.Controls.Button Aduit;
		
		internal global::Galbenia.Windows.Controls.Button BtnReturnCheck;
		
		internal global::Galbenia.Windows.Controls.Button Stop;

		[global::System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
		    this.lblTitle = base.GetControl<global::Galbenia.Windows.Controls.Label>("lblTitle");
			this.PromoRuleID = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("PromoRuleID");
			this.BillState = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("BillState");
			this.PriceDay = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("PriceDay");
			this.Checke = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("Checke");
			this.Checker = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("Checker");
			this.Deletedr = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("Deletedr");
			this.BillType = base.GetControl<global::Galbenia.Windows.Controls.HiddenField>("BillType");
			this.CreateDate = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("CreateDate");
			this.VPanelHead = base.GetControl<global::Galbenia.Windows.Controls.VPanel>("VPanelHead");
			this.BillCode = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("BillCode");
			this.FullName = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("FullName");
			this.Subsite = base.GetControl<global::Galbenia.Windows.Controls.XWSelectorEdit>("Subsite");
			this.PromoStylePtype = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("PromoStylePtype");
			this.PromoStyleDiscount = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("PromoStyleDiscount");
			this.VipConfig = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("VipConfig");
			this.Kconfig = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("Kconfig");
			this.EmployeeConfig = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("EmployeeConfig");
			this.PtypeConfig = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("PtypeConfig");
			this.BtypeConfig = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("BtypeConfig");
			this.CalculateStyle = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("CalculateStyle");
			this.BindType = base.GetControl<global::Galbenia.Windows.Controls.NumberEdit>("BindType");
			this.ReachCondition = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("ReachCondition");
			this.GiftsType = base.GetControl<global::Galbenia.Windows.Controls.NumberEdit>("GiftsType");
			this.AccumulatedProfits = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("AccumulatedProfits");
			this.DoubleDiscount = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("DoubleDiscount");
			this.StartDate = base.GetControl<global::Galbenia.Windows.Controls.DateEdit>("StartDate");
			this.EndDate = base.GetControl<global::Galbenia.Windows.Controls.DateEdit>("EndDate");
			this.StartTime = base.GetControl<global::Galbenia.Windows.Controls.TimeEdit>("StartTime");
			this.EndTime = base.GetControl<global::Galbenia.Windows.Controls.TimeEdit>("EndTime");
			this.Comment = base.GetControl<global::Galbenia.Windows.Controls.TextEdit>("Comment");
			this.rad1 = base.GetControl<global::Galbenia.Windows.Controls.RadioButton>("rad1");
			this.rad2 = base.GetControl<global::Galbenia.Windows.Controls.RadioButton>("rad2");
			this.PriceDay1 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("PriceDay1");
			this.PriceDay2 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("PriceDay2");
			this.PriceDay3 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("PriceDay3");
			this.PriceDay4 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("PriceDay4");
			this.PriceDay5 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("PriceDay5");
			this.PriceDay6 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("PriceDay6");
			this.PriceDay7 = base.GetControl<global::Galbenia.Windows.Controls.CheckBox>("PriceDay7");
			this.rad3 = base.GetControl<global::Galbenia.Windows.Controls.RadioButton>("rad3");
			this.rad31 = base.GetControl<global::Galbenia.Windows.Controls.RadioButton>("rad31");
			this.monthdays = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("monthdays");
			this.rad32 = base.GetControl<global::Galbenia.Windows.Controls.RadioButton>("rad32");
			this.rad32no = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("rad32no");
			this.rad21weekday = base.GetControl<global::Galbenia.Windows.Controls.DropDownEdit>("rad21weekday");
			this.DoubleUnitVPanel = base.GetControl<global::Galbenia.Windows.Controls.VPanel>("DoubleUnitVPanel");
			this.PageControl = base.GetControl<global::Galbenia.Windows.Controls.PageControl>("PageControl");
			this.VipConfigTab = base.GetControl<global::Galbenia.Windows.Controls.TabPage>("VipConfigTab");
			this.GridVipTab = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("GridVipTab");
			global::Galbenia.Windows.Controls.DropDownColumn __卍GridVipTab卍dropDownColumn1 = base.GetControl<global::Galbenia.Windows.Controls.DropDownColumn>("__卍GridVipTab卍dropDownColumn1");
			this.KConfigTab = base.GetControl<global::Galbenia.Windows.Controls.TabPage>("KConfigTab");
			this.GridKTab = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("GridKTab");
			this.EmployeeConfigTab = base.GetControl<global::Galbenia.Windows.Controls.TabPage>("EmployeeConfigTab");
			this.GridEmployeeTab = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("GridEmployeeTab");
			this.PtypeConfigTab = base.GetControl<global::Galbenia.Windows.Controls.TabPage>("PtypeConfigTab");
			this.GridPtypeTab = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("GridPtypeTab");
			this.PromotConfigTab = base.GetControl<global::Galbenia.Windows.Controls.TabPage>("PromotConfigTab");
			this.GridPromoTab = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("GridPromoTab");
			global::Galbenia.Windows.Controls.XWNumberColumn __卍GridPromoTab卍xWNumberColumn1 = base.GetControl<global::Galbenia.Windows.Controls.XWNumberColumn>("__卍GridPromoTab卍xWNumberColumn1");
			this.BtypeConfigTab = base.GetControl<global::Galbenia.Windows.Controls.TabPage>("BtypeConfigTab");
			this.GridBtypeTab = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("GridBtypeTab");
			this.ExecStateName = base.GetControl<global::Galbenia.Windows.Controls.TextLabel>("ExecStateName");
			this.print = base.GetControl<global::Galbenia.Windows.Controls.XWPrintButton>("print");
			this.report = base.GetControl<global::Galbenia.Windows.Controls.ReportAction>("report");
			this.LoadBill = base.GetControl<global::Galbenia.Windows.Controls.Button>("LoadBill");
			this.Add = base.GetControl<global::Galbenia.Windows.Controls.Button>("Add");
			this.SaveClose = base.GetControl<global::Galbenia.Windows.Controls.Button>("SaveClose");
			this.Save = base.GetControl<global::Galbenia.Windows.Controls.Button>("Save");
			this.Modify = base.GetControl<global::Galbenia.Windows.Controls.Button>("Modify");
			this.Delete = base.GetControl<global::Galbenia.Windows.Controls.Button>("Delete");
			this.Aduit = base.GetControl<global::Galbenia.Windows.Controls.Button>("Aduit");
			this.BtnReturnCheck = base.GetControl<global::Galbenia.Windows.Controls.Button>("BtnReturnCheck");
			this.Stop = base.GetControl<global::Galbenia.Windows.Controls.Button>("Stop");

		    global::CarpaClient.Vch.PromoRuleBillAction action = (global::CarpaClient.Vch.PromoRuleBillAction)this.Action;
			base.Loaded += new global::System.EventHandler(action.doFormLoaded);
			this.PriceDay.DataBind += new global::System.EventHandler(action.doPriceDayBind);
			this.PromoStylePtype.Change += new global::System.EventHandler(action.doPromotConfigChange);
			this.PromoStyleDiscount.Change += new global::System.EventHandler(action.doPromotConfigChange);
			this.VipConfig.Change += new global::System.EventHandler(action.doConfigChange);
			this.Kconfig.Change += new global::System.EventHandler(action.doConfigChange);
			this.EmployeeConfig.Change += new global::System.EventHandler(action.doConfigChange);
			this.PtypeConfig.Change += new global::System.EventHandler(action.doConfigChange);
			this.BtypeConfig.Change += new global::System.EventHandler(action.doConfigChange);
			this.CalculateStyle.Change += new global::System.EventHandler(action.doCalculateStyleChange);
			this.rad1.Click += new global::System.EventHandler(action.doRad1Checked);
			this.rad2.Click += new global::System.EventHandler(action.doRad2Checked);
			this.rad3.Click += new global::System.EventHandler(action.doRad3checked);
			this.GridVipTab.AfterReset += new global::System.EventHandler(action.doAfterRestGrid);
			__卍GridVipTab卍dropDownColumn1.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doVipTypeChange);
			this.GridKTab.SelectionBeforeChanged += new global::System.EventHandler(action.doSelectionBeforeKC);
			this.GridKTab.AfterReset += new global::System.EventHandler(action.doAfterRestGrid);
			this.GridEmployeeTab.SelectionBeforeChanged += new global::System.EventHandler(action.doSelectionBeforeEC);
			this.GridEmployeeTab.AfterReset += new global::System.EventHandler(action.doAfterRestGrid);
			this.GridPtypeTab.SelectionBeforeChanged += new global::System.EventHandler(action.doSelectionBeforeChangedpPC);
			this.GridPtypeTab.AfterReset += new global::System.EventHandler(action.doAfterRestGrid);
			this.GridPromoTab.SelectionBeforeChanged += new global::System.EventHandler(action.doSelectionBeforeChanged);
			this.GridPromoTab.AfterReset += new global::System.EventHandler(action.doAfterRest);
			__卍GridPromoTab卍xWNumberColumn1.Change += new global::System.EventHandler<global::Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doChangeDiscount);
			this.GridBtypeTab.SelectionBeforeChanged += new global::System.EventHandler(action.doSelectionBeforeBC);
			this.GridBtypeTab.AfterReset += new global::System.EventHandler(action.doAfterRestGrid);
			this.report.GetMasterData += new global::System.EventHandler<global::Galbenia.Windows.Controls.ReportGetMasterDataEventArgs>(action.DoGetMaster);
			this.LoadBill.Click += new global::System.EventHandler(action.doLoadBill);
			this.Add.Click += new global::System.EventHandler(action.doAdd);
			this.SaveClose.Click += new global::System.EventHandler(action.doSave);
			this.Save.Click += new global::System.EventHandler(action.doSave);
			this.Modify.Click += new global::System.EventHandler(action.doModify);
			this.Delete.Click += new global::System.EventHandler(action.doDelete);
			this.Aduit.Click += new global::System.EventHandler(action.doSave);
			this.BtnReturnCheck.Click += new global::System.EventHandler(action.doReturnCheck);
			this.Stop.Click += new global::System.EventHandler(action.doStop);
		}
		public PromoRuleBillForm()
		{
		}
	}
}
