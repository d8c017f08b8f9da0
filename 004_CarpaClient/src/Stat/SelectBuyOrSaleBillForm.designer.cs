using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;


namespace CarpaClient.Stat {
    public class SelectBuyOrSaleBillForm: Galbenia.Windows.Controls.Form {
		protected override void InitializeAction() {
			this.stypePanel = base.GetControl<Galbenia.Windows.Controls.HPanel>("stypePanel");
			this.stype = base.GetControl<Galbenia.Windows.Controls.Label>("stype");
			this.startdate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
			this.enddate = base.GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
			this.txtBillCode = base.GetControl<Galbenia.Windows.Controls.TextEdit>("txtBillCode");
			this.atypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("atypeFullName");
			this.btypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("btypeFullName");
			this.dtypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("dtypeFullName");
			this.etypeFullName = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("etypeFullName");
			var __button1_ = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
			this.sharebill = base.GetControl<Galbenia.Windows.Controls.CheckBox>("sharebill");
			this.BillTypeSelect = base.GetControl<Galbenia.Windows.Controls.DropDownEdit>("BillTypeSelect");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			var __卍grid卍multiSelectColumn1_ = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
			var __button2_ = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
			var __button3_ = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
			var __Action=(SelectBuyOrSaleBillAction)this.Action;
			__button1_.Click += __Action.doQuery;
			this.grid.RowDoubleClick += __Action.doShowBill;
			__卍grid卍multiSelectColumn1_.Change += __Action.doCheckBox;
			__button2_.Click += __Action.doShowBill;
			__button3_.Click += __Action.doConfirm;
		}
		internal Galbenia.Windows.Controls.HPanel stypePanel;
		internal Galbenia.Windows.Controls.Label stype;
		internal Galbenia.Windows.Controls.DateEdit startdate;
		internal Galbenia.Windows.Controls.DateEdit enddate;
		internal Galbenia.Windows.Controls.TextEdit txtBillCode;
		internal Galbenia.Windows.Controls.XWSelectorEdit atypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit btypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit dtypeFullName;
		internal Galbenia.Windows.Controls.XWSelectorEdit etypeFullName;
		internal Galbenia.Windows.Controls.CheckBox sharebill;
		internal Galbenia.Windows.Controls.DropDownEdit BillTypeSelect;
		internal Galbenia.Windows.Controls.XWGrid grid;
	}
}
