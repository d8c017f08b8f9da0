/*
 * Looks up a label, three VPanels, three selector edits, two text boxes, a drop-down, a date
 * range, a SaveData check box and eleven Bill check boxes, storing each in a field. Only two
 * events are wired to frmGoods_BillAction: the form's Loaded event goes to DoOnLoaded and an
 * unnamed OK button's Click goes to DoOK. No other control gets a handler in this method.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using GraspControls;

namespace CarpaClient.Other {
	/// <summary>
	/// 专业订制Form窗体
	/// </summary>
	public class frmGoods_BillForm : Form {
		internal Galbenia.Windows.Controls.Label Lable;
		internal Galbenia.Windows.Controls.VPanel BaseTypePanel;
		internal GraspControls.GraspXWSelectorEdit Ptype;
		internal GraspControls.GraspXWSelectorEdit Btype;
		internal GraspControls.GraspXWSelectorEdit Etype;
		internal GraspControls.GraspTextEdit DJBH;
		internal GraspControls.GraspTextEdit FPH;
		internal GraspControls.GraspDropDownEdit FpType;
		internal Galbenia.Windows.Controls.VPanel DataPanel;
		internal GraspControls.GraspDateEdit BeginDate;
		internal GraspControls.GraspDateEdit EndDate;
		internal Galbenia.Windows.Controls.CheckBox SaveData;
		internal Galbenia.Windows.Controls.VPanel ChoseBuyBill;
		internal Galbenia.Windows.Controls.CheckBox BillBuy;
		internal Galbenia.Windows.Controls.CheckBox BillBuySale;
		internal Galbenia.Windows.Controls.CheckBox BillBuySwitch;
		internal Galbenia.Windows.Controls.CheckBox BillBorrowBuy;
		internal Galbenia.Windows.Controls.CheckBox BillEntrustedBuy;
		internal Galbenia.Windows.Controls.CheckBox BillSale;
		internal Galbenia.Windows.Controls.CheckBox BillSaleSale;
		internal Galbenia.Windows.Controls.CheckBox BillSaleSwitch;
		internal Galbenia.Windows.Controls.CheckBox BillBorrowSale;
		internal Galbenia.Windows.Controls.CheckBox BillEntrustedSale;
		internal Galbenia.Windows.Controls.CheckBox BillIsoSale;

		/// <summary>界面控件列初始化，不允许手动修改</summary>
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			this.Lable = base.GetControl<Galbenia.Windows.Controls.Label>("Lable");
			this.BaseTypePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("BaseTypePanel");
			// Ptype, Btype and Etype are all GraspXWSelectorEdit controls, while DJBH and FPH are
			// Grasp text boxes and FpType is a drop-down.
			this.Ptype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Ptype");
			this.Btype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Btype");
			this.Etype = base.GetControl<GraspControls.GraspXWSelectorEdit>("Etype");
			this.DJBH = base.GetControl<GraspControls.GraspTextEdit>("DJBH");
			this.FPH = base.GetControl<GraspControls.GraspTextEdit>("FPH");
			this.FpType = base.GetControl<GraspControls.GraspDropDownEdit>("FpType");
			this.DataPanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("DataPanel");
			this.BeginDate = base.GetControl<GraspControls.GraspDateEdit>("BeginDate");
			this.EndDate = base.GetControl<GraspControls.GraspDateEdit>("EndDate");
			// SaveData is a separate check box from the eleven Bill ones and also gets no handler.
			this.SaveData = base.GetControl<Galbenia.Windows.Controls.CheckBox>("SaveData");
			this.ChoseBuyBill = base.GetControl<Galbenia.Windows.Controls.VPanel>("ChoseBuyBill");
			// The eleven check boxes from BillBuy to BillIsoSale have no Change or Click handler
			// here, so toggling one does not call the action by itself.
			this.BillBuy = base.GetControl<Galbenia.Windows.Controls.CheckBox>("BillBuy");
			this.BillBuySale = base.GetControl<Galbenia.Windows.Controls.CheckBox>("BillBuySale");
			this.BillBuySwitch = base.GetControl<Galbenia.Windows.Controls.CheckBox>("BillBuySwitch");
			this.BillBorrowBuy = base.GetControl<Galbenia.Windows.Controls.CheckBox>("BillBorrowBuy");
			this.BillEntrustedBuy = base.GetControl<Galbenia.Windows.Controls.CheckBox>("BillEntrustedBuy");
			this.BillSale = base.GetControl<Galbenia.Windows.Controls.CheckBox>("BillSale");
			this.BillSaleSale = base.GetControl<Galbenia.Windows.Controls.CheckBox>("BillSaleSale");
			this.BillSaleSwitch = base.GetControl<Galbenia.Windows.Controls.CheckBox>("BillSaleSwitch");
			this.BillBorrowSale = base.GetControl<Galbenia.Windows.Controls.CheckBox>("BillBorrowSale");
			this.BillEntrustedSale = base.GetControl<Galbenia.Windows.Controls.CheckBox>("BillEntrustedSale");
			this.BillIsoSale = base.GetControl<Galbenia.Windows.Controls.CheckBox>("BillIsoSale");
			// The OK button is kept only as a local; its Click subscription below is the only link
			// from a button on this form to the action.
			GraspControls.GraspOkButton graspOkButton1 = base.GetControl<GraspControls.GraspOkButton>("__graspOkButton1");
			frmGoods_BillAction action = (frmGoods_BillAction)this.Action;
			// Both handlers are subscribed after every field above has been assigned, so whenever
			// DoOnLoaded or DoOK runs, the fields already hold what GetControl returned.
			this.Loaded += action.DoOnLoaded;
			graspOkButton1.Click += action.DoOK;
		}
	}
}
