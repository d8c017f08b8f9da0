/*
 * Builds the filter dialog for goods bill queries, in purchase ("JH") or sales ("XS") mode taken
 * from the "cmode" page parameter. Initialize reads the InputMode and calls CreatePage. CreatePage
 * shows the bill-type panel for the mode and removes options according to the FINANCE flag and
 * TraDevVersion; Initialize then also hides and unchecks them. DoOK checks the dates, saves the
 * "SaveData" choice with the dates through the service, and fills the public result hash. That
 * hash holds the selected unit and staff, invoice filters, dates, operator and a list of checked
 * bill codes. DoOnLoaded focuses the first selector, and DoEnterPress moves focus from the last
 * selector to the begin date.
 */
using System;
using CarpaServer.Other.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClientScheme.Input;
using Carpa.Net;
using Galbenia.Windows.Common;
using System.Windows;
using System.Windows.Browser;
using CarpaClient.Common;
using GraspControls;

namespace CarpaClient.Other
{
	public class frmGoods_Bill_condAction : PageAction<frmGoods_Bill_condForm, frmGoods_Bill_condServiceProxy>
	{
		/// <summary>
		/// Read from the "mode" page parameter. DoEnterPress uses its Units.Count to find the last
		/// selector in BaseTypePanel.
		/// </summary>
		private InputMode mode;

		/// <summary>
		/// Filled by DoOK for the caller to read once the dialog is done.
		/// </summary>
		public IHashObject result = new HashObject();

		public override void Initialize()
		{
			base.Initialize();

			mode = PageParams.GetValue<InputMode>("mode", null);
			CreatePage();

			// Unchecking matters as well as hiding, because DoOK reads IsChecked whether or not a
			// box is visible.
			if (CarpaClient.SysData.FINANCE)
			{
				Form.BillBorrowBuy.IsVisible = false;
				Form.BillBorrowBuy.IsChecked = false;
				Form.BillBorrowSale.IsVisible = false;
				Form.BillBorrowSale.IsChecked = false;
			}
			// CreatePage also removes this option from the sales panel whenever TraDevVersion is
			// neither 0 nor 4.
			if (CarpaClient.SysData.TraDevVersion == 2)
			{
				Form.BillIsoSale.IsVisible = false;
				Form.BillIsoSale.IsChecked = false;
			}
		}

		public frmGoods_Bill_condAction(frmGoods_Bill_condForm form)
			:base(form)
		{
		}

		public frmGoods_Bill_condAction()
		{
		}

		protected override frmGoods_Bill_condForm CreateForm()
		{
			return GamlReader.LoadForm<frmGoods_Bill_condForm>("Other/frmGoods_Bill_cond.gaml");
		}

		public void CreatePage()
		{
			// Any mode other than "JH" or "XS" leaves both panels hidden.
			Form.ChoseBuyBill.IsVisible = PageParams.GetValue<string>("cmode").ToUpper() == "JH";
			Form.ChoseSaleBill.IsVisible = PageParams.GetValue<string>("cmode").ToUpper() == "XS";
			// The Contains test guards the removal, so the item is removed only if it is still in
			// the panel's list.
			if (CarpaClient.SysData.TraDevVersion != 0 && CarpaClient.SysData.TraDevVersion != 4 && Form.ChoseSaleBill.Items.Contains(Form.FindControl("BillIsoSale")))
			{
				int index = Form.ChoseSaleBill.Items.IndexOf(Form.FindControl("BillIsoSale"));
				Form.ChoseSaleBill.Items.RemoveAt(index);
			}
			if (CarpaClient.SysData.FINANCE)
			{
				if (Form.ChoseBuyBill.Items.Contains(Form.FindControl("BillBorrowBuy")))
				{
					int index = Form.ChoseBuyBill.Items.IndexOf(Form.FindControl("BillBorrowBuy"));
					Form.ChoseBuyBill.Items.RemoveAt(index);
				}
				if (Form.ChoseSaleBill.Items.Contains(Form.FindControl("BillBorrowSale")))
				{
					int index = Form.ChoseSaleBill.Items.IndexOf(Form.FindControl("BillBorrowSale"));
					Form.ChoseSaleBill.Items.RemoveAt(index);
				}
			}
		}

		internal void DoEnterPress(object sender, EnterPressEventArgs e)
		{
			var control = sender as GraspXWSelectorEdit;
			// Enter on the last selector moves focus to BeginDate, but only if BeginDate is
			// visible. For example, with 3 units, the item at index 2 is the one compared.
			if (control.Name.Equals((Form.BaseTypePanel.Items[mode.Units.Count - 1] as GraspXWSelectorEdit).Name) && Form.BeginDate.IsVisible)
			{
				Form.BeginDate.Focus();
			}
		}

		public void DoOK(object sender, EventArgs e)
		{
			// Each date check applies only when the date field is visible. The order check needs
			// both fields visible.
			UIUtils.CheckError(Form.BeginDate.Date == null && Form.BeginDate.IsVisible, "请输入开始时间！");
			UIUtils.CheckError(Form.EndDate.Date == null && Form.EndDate.IsVisible, "请输入结束时间！");
			UIUtils.CheckError(Form.BeginDate.Date > Form.EndDate.Date && Form.BeginDate.IsVisible && Form.EndDate.IsVisible, "开始时间不能大于结束时间！");
			// The callback is empty, and the result below is filled without waiting for the save.
			Service.SavaData(Form.SaveData.IsChecked, CarpaClient.UserInfo.UserID, Form.BeginDate.Text, Form.EndDate.Text, delegate()
			{

			});

			result["cmode"] = PageParams.GetValue<string>("cmode");
			if (Form.FindControl<GraspXWSelectorEdit>("Btype") != null)
			{
				// An empty unit selector becomes ID "00000" with the label "全部单位" (all units). The
				// staff selector below works the same way, with "全部职员" (all staff).
				result["btypeid"] = string.IsNullOrEmpty(Form.FindControl<GraspXWSelectorEdit>("Btype").Value.ToString()) ? "00000" : Form.FindControl<GraspXWSelectorEdit>("Btype").Value.ToString();
				result["bfullname"] = string.IsNullOrEmpty(Form.FindControl<GraspXWSelectorEdit>("Btype").Text) ? "全部单位" : Form.FindControl<GraspXWSelectorEdit>("Btype").Text;
				result["blable"] = "往来单位";
			}
			if (Form.FindControl<GraspXWSelectorEdit>("Etype") != null)
			{
				result["etypeid"] = string.IsNullOrEmpty(Form.FindControl<GraspXWSelectorEdit>("Etype").Value.ToString()) ? "00000" : Form.FindControl<GraspXWSelectorEdit>("Etype").Value.ToString();
				result["efullname"] = string.IsNullOrEmpty(Form.FindControl<GraspXWSelectorEdit>("Etype").Text) ? "全部职员" : Form.FindControl<GraspXWSelectorEdit>("Etype").Text;
				result["elable"] = "内部职员";
			}
			result["invoicemode"] = Form.FindControl<GraspDropDownEdit>("KpMode").Value;
			result["invoiceno"] = Form.FindControl<GraspTextEdit>("FPH").Text.Trim();
			result["invoicetype"] = Form.FindControl<GraspDropDownEdit>("FpType").Value;
			result["begindate"] = Form.BeginDate.Text;
			result["enddate"] = Form.EndDate.Text;
			result["operator"] = CarpaClient.UserInfo.UserID;

			// This copies "cmode" as passed, without upper-casing.
			result["typesort"] = result["cmode"];

			// Each checked box appends its code, with a comma only when imode already has text.
			// For example, if BillBuy and BillBuySwitch are checked, stockBill is "34,143" and
			// "imode" is "(34,143)". If nothing is checked, stockBill is "" and "imode" is "()".
			string imode = string.Empty;
			if (PageParams.GetValue<string>("cmode").ToUpper() == "JH")
			{
				var bill = Form.BillBuy.IsChecked ? "34" : string.Empty;
				if (bill != string.Empty)
				{
					imode = imode == string.Empty ? imode + "34" : imode + ",34";
				}
				var billbuysale = Form.BillBuySale.IsChecked ? "6" : string.Empty;
				if (billbuysale != string.Empty)
				{
					imode = imode == string.Empty ? imode + "6" : imode + ",6";
				}
				var billbuyswitch = Form.BillBuySwitch.IsChecked ? "143" : string.Empty;
				if (billbuyswitch != string.Empty)
				{
					imode = imode == string.Empty ? imode + "143" : imode + ",143";
				}
				var billborrowbuy = Form.BillBorrowBuy.IsChecked ? "73" : string.Empty;
				if (billborrowbuy != string.Empty)
				{
					imode = imode == string.Empty ? imode + "73" : imode + ",73";
				}
				var billentrustedbuy = Form.BillEntrustedBuy.IsChecked ? "28" : string.Empty;
				if (billentrustedbuy != string.Empty)
				{
					imode = imode == string.Empty ? imode + "28" : imode + ",28";
				}
				result["stockBill"] = imode;

				result["imode"] = "(" + imode + ")";
			}
			else if (PageParams.GetValue<string>("cmode").ToUpper() == "XS")
			{

				// This uses the same append rule as the purchase branch, with the sales codes; the
				// list is stored in "saleBill".
				var sales = Form.BillSale.IsChecked ? "11" : string.Empty;
				if (sales != string.Empty)
				{
					imode = imode == string.Empty ? imode + "11" : imode + ",11";
				}
				var billsalesale = Form.BillSaleSale.IsChecked ? "45" : string.Empty;
				if (billsalesale != string.Empty)
				{
					imode = imode == string.Empty ? imode + "45" : imode + ",45";
				}
				var billsaleswitch = Form.BillSaleSwitch.IsChecked ? "142" : string.Empty;
				if (billsaleswitch != string.Empty)
				{
					imode = imode == string.Empty ? imode + "142" : imode + ",142";
				}
				var billborrowsale = Form.BillBorrowSale.IsChecked ? "89" : string.Empty;
				if (billborrowsale != string.Empty)
				{
					imode = imode == string.Empty ? imode + "89" : imode + ",89";
				}
				var billentrustedsale = Form.BillEntrustedSale.IsChecked ? "26" : string.Empty;
				if (billentrustedsale != string.Empty)
				{
					imode = imode == string.Empty ? imode + "26" : imode + ",26";
				}
				var billisosale = Form.BillIsoSale.IsChecked ? "161" : string.Empty;
				if (billisosale != string.Empty)
				{
					imode = imode == string.Empty ? imode + "161" : imode + ",161";
				}
				result["saleBill"] = imode;

				result["imode"] = "(" + imode + ")";

			}
		}

		internal void DoOnLoaded(object sender, EventArgs e)
		{
			if (Form.BaseTypePanel.Items.Count > 0)
			{
				// BeginInvoke queues the focus call on the dispatcher, so it runs after the
				// current Loaded handling has finished.
				Form.Dispatcher.BeginInvoke(() => { (Form.BaseTypePanel.Items[0] as GraspXWSelectorEdit).Focus(true); });
			}
		}
	}
}
