namespace CarpaClient.Expressage
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using Galbenia.Windows.Controls;
	
	public class ExpressInfoPrintForm : Form
	{
		internal Galbenia.Windows.Controls.HiddenField vchcode;
		internal Galbenia.Windows.Controls.HiddenField ordercode;
		internal Galbenia.Windows.Controls.HiddenField billguid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrintHidden;
		internal Galbenia.Windows.Controls.ReportAction PrintObject;
		internal Galbenia.Windows.Controls.Button printBtn;
		internal Galbenia.Windows.Controls.Button designBtn;
		internal Galbenia.Windows.Controls.Button wlSave;
		internal Galbenia.Windows.Controls.Label kdbird;
		internal Galbenia.Windows.Controls.TextEdit jAddress;
		internal Galbenia.Windows.Controls.TextEdit jPhone;
		internal Galbenia.Windows.Controls.TextEdit jTel;
		internal Galbenia.Windows.Controls.TextEdit sPhone;
		internal Galbenia.Windows.Controls.TextEdit sTel;
		internal Galbenia.Windows.Controls.TextEdit logisticCode;
		internal Galbenia.Windows.Controls.DropDownEdit wlType;
		internal Galbenia.Windows.Controls.DateEdit startDate;
		internal Galbenia.Windows.Controls.TimeEdit startDateTime;
		internal Galbenia.Windows.Controls.DateEdit endDate;
		internal Galbenia.Windows.Controls.TimeEdit endDateTime;
		internal Galbenia.Windows.Controls.DropDownEdit printType;
		internal Galbenia.Windows.Controls.TextEdit TemplateSize;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.vchcode = base.GetControl<Galbenia.Windows.Controls.HiddenField>("vchcode");
			this.ordercode = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ordercode");
			this.billguid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("billguid");
			this.btnPrintHidden = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrintHidden");
			this.PrintObject = base.GetControl<Galbenia.Windows.Controls.ReportAction>("PrintObject");
			this.printBtn = base.GetControl<Galbenia.Windows.Controls.Button>("printBtn");
			this.designBtn = base.GetControl<Galbenia.Windows.Controls.Button>("designBtn");
			this.wlSave = base.GetControl<Galbenia.Windows.Controls.Button>("wlSave");
			this.kdbird = base.GetControl<Galbenia.Windows.Controls.Label>("kdbird");
			this.jAddress = base.GetControl<Galbenia.Windows.Controls.TextEdit>("jAddress");
			this.jPhone = base.GetControl<Galbenia.Windows.Controls.TextEdit>("jPhone");
			this.jTel = base.GetControl<Galbenia.Windows.Controls.TextEdit>("jTel");
			this.sPhone = base.GetControl<Galbenia.Windows.Controls.TextEdit>("sPhone");
			this.sTel = base.GetControl<Galbenia.Windows.Controls.TextEdit>("sTel");
			this.logisticCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("logisticCode");
			this.wlType = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("wlType");
			this.startDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startDate");
			this.startDateTime = base.GetControl<Galbenia.Windows.Controls.TimeEdit>("startDateTime");
			this.endDate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("endDate");
			this.endDateTime = base.GetControl<Galbenia.Windows.Controls.TimeEdit>("endDateTime");
			this.printType = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("printType");
			this.TemplateSize = base.GetControl<Galbenia.Windows.Controls.TextEdit>("TemplateSize");
			ExpressInfoPrintAction action = ((ExpressInfoPrintAction)(this.Action));
			this.printBtn.Click += new System.EventHandler(action.OnPrint);
			this.designBtn.Click += new System.EventHandler(action.OnDesign);
			this.wlSave.Click += new System.EventHandler(action.wlSave);
			this.wlType.DataBind += new System.EventHandler(action.wlTypeBind);
			this.wlType.Change += new System.EventHandler(action.wlTypeBind);
		}
	}
}
