/*
 * Fetches a condition form's controls by name. These are two selector edits, two drop-downs and a
 * text field, begin and end dates with a SaveData check box, and two groups of check boxes with
 * their panels. Only two events are wired, both to frmGoods_Bill_condAction. The form's Loaded
 * event runs DoOnLoaded, and the OK button runs DoOK. No check box, date edit or drop-down gets a
 * handler here, so their values matter only when one of those two handlers runs.
 */
using System;

using Galbenia.Windows.Controls;
using Galbenia.Windows;
using GraspControls;
namespace CarpaClient.Other {
    public class frmGoods_Bill_condForm : Form {
		internal Label Lable;
		internal VPanel BaseTypePanel;
		internal GraspXWSelectorEdit Btype;
		internal GraspXWSelectorEdit Etype;
		internal GraspDropDownEdit KpMode;
		internal GraspTextEdit FPH;
		internal GraspDropDownEdit FpType;
		internal VPanel DataPanel;
		internal GraspDateEdit BeginDate;
		internal GraspDateEdit EndDate;
		internal CheckBox SaveData;
		internal VPanel ChoseBuyBill;
		internal CheckBox BillBuy;
		internal CheckBox BillBuySale;
		internal CheckBox BillBuySwitch;
		internal CheckBox BillBorrowBuy;
		internal CheckBox BillEntrustedBuy;
		internal VPanel ChoseSaleBill;
		internal CheckBox BillSale;
		internal CheckBox BillSaleSale;
		internal CheckBox BillSaleSwitch;
		internal CheckBox BillBorrowSale;
		internal CheckBox BillEntrustedSale;
		internal CheckBox BillIsoSale;
		/// <summary>
		/// The assignment order here follows the field order, and nothing depends on it. The one
		/// requirement is that every lookup finishes before the subscriptions at the end.
		/// </summary>
		protected override void InitializeAction() {
			this.Lable = base.GetControl<Label>("Lable");
			this.BaseTypePanel = base.GetControl<VPanel>("BaseTypePanel");
			this.Btype = base.GetControl<GraspXWSelectorEdit>("Btype");
			this.Etype = base.GetControl<GraspXWSelectorEdit>("Etype");
			this.KpMode = base.GetControl<GraspDropDownEdit>("KpMode");
			this.FPH = base.GetControl<GraspTextEdit>("FPH");
			this.FpType = base.GetControl<GraspDropDownEdit>("FpType");
			this.DataPanel = base.GetControl<VPanel>("DataPanel");
			this.BeginDate = base.GetControl<GraspDateEdit>("BeginDate");
			this.EndDate = base.GetControl<GraspDateEdit>("EndDate");
			this.SaveData = base.GetControl<CheckBox>("SaveData");
			this.ChoseBuyBill = base.GetControl<VPanel>("ChoseBuyBill");
			this.BillBuy = base.GetControl<CheckBox>("BillBuy");
			this.BillBuySale = base.GetControl<CheckBox>("BillBuySale");
			this.BillBuySwitch = base.GetControl<CheckBox>("BillBuySwitch");
			this.BillBorrowBuy = base.GetControl<CheckBox>("BillBorrowBuy");
			this.BillEntrustedBuy = base.GetControl<CheckBox>("BillEntrustedBuy");
			this.ChoseSaleBill = base.GetControl<VPanel>("ChoseSaleBill");
			this.BillSale = base.GetControl<CheckBox>("BillSale");
			this.BillSaleSale = base.GetControl<CheckBox>("BillSaleSale");
			this.BillSaleSwitch = base.GetControl<CheckBox>("BillSaleSwitch");
			this.BillBorrowSale = base.GetControl<CheckBox>("BillBorrowSale");
			this.BillEntrustedSale = base.GetControl<CheckBox>("BillEntrustedSale");
			this.BillIsoSale = base.GetControl<CheckBox>("BillIsoSale");
			// The OK button is held in a local, not a field, so no other member of this class has
			// a reference to it.
			GraspOkButton __graspOkButton1 = base.GetControl<GraspOkButton>("__graspOkButton1");
			// The cast throws InvalidCastException unless Action is a frmGoods_Bill_condAction,
			// and it does so before any handler is attached.
			frmGoods_Bill_condAction action = (frmGoods_Bill_condAction)this.Action;
			this.Loaded += new EventHandler(action.DoOnLoaded);
			__graspOkButton1.Click += new EventHandler(action.DoOK);
		}
	}
}
