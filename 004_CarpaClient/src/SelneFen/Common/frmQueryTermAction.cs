/*
 * A query-condition dialog shaped by an InputMode passed in through the page parameters.
 * Initialize stores the mode, CheckModeName applies custom mode names to the pickers whose units
 * are enabled, and CreatePage sets what is visible and how it is labelled. When confirmed, DoOK
 * checks the inputs and fills the public result hash with ids, names, labels, dates and bill-type
 * codes taken from the visible controls. The mode field is shared by every step and is only set in
 * Initialize, so the other methods depend on it running first.
 */
using CarpaClient;
using CarpaClient.Common;
using System;

using Galbenia.Windows;
using CarpaServer.Common.Proxy;
using SelneFen;
using Carpa.Collections;
using CarpaClientScheme.Input;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace SelneFen.Common {

	public class frmQueryTermAction:PageAction<frmQueryTermForm, frmQueryTermServiceProxy>{

		/// <summary>
		/// Set once in Initialize; CreatePage, SetModeName and DoOK all read it.
		/// </summary>
		private InputMode mode;
		
		public override void Initialize() {
			base.Initialize();
			mode = base.PageParams.GetValue<InputMode>("mode");			
			CheckModeName();
			CreatePage();
		}
		
		/// <summary>
		/// With no entries it returns at once; otherwise each key and its value go to SetModeName.
		/// </summary>
		private void CheckModeName() {
			if (mode.ModeName.Count == 0) {
				return;
			}
			foreach (String key in mode.ModeName.Keys) {
				SetModeName(key, mode.ModeName.GetValue<String>(key));
			}
		}
		
		/// <summary>
		/// A null or empty name changes nothing, and keys not listed in the switch are ignored. A
		/// matching key is also ignored when its unit is missing from mode.Units; for example,
		/// "Ptype" has no effect unless ProductType is in Units.
		/// </summary>
		private void SetModeName(string s ,string modename) {
			if (string.IsNullOrEmpty(modename)) {
				return;
			}
			string str = s;
			switch (str) {
			case "Vchtype":
				if (!mode.Units.Contains(InputUnit.BillType)) return;
				this.Form.Vtype.ModeName = modename; break;
			case "Ptype":
				if (!mode.Units.Contains(InputUnit.ProductType)) return;
				this.Form.Ptype.ModeName = modename; break;
			case "Btype":
				if (!mode.Units.Contains(InputUnit.BusinessType)) return;
				this.Form.Btype.ModeName = modename; break;
			case "Etype":
				if (!mode.Units.Contains(InputUnit.EntityType)) return;
				this.Form.Etype.ModeName = modename; break;
			case "Ktype":
				if (!mode.Units.Contains(InputUnit.KindType)) return;
				this.Form.Ktype.ModeName = modename; break;
			case "Ktype2":
				if (!mode.Units.Contains(InputUnit.KindType2)) return;
				this.Form.Ktype2.ModeName = modename; break;
			case "Rtype":
				if (!mode.Units.Contains(InputUnit.RegionType)) return;
				this.Form.Rtype.ModeName = modename; break;
			case "Atype":
				if (!mode.Units.Contains(InputUnit.AccountType)) return;
				this.Form.Atype.ModeName = modename; break;
			}
		}
		
		/// <summary>
		/// Each picker's visibility follows mode.Units, and the base panel is hidden when Units is
		/// empty. DoOK later relies on these IsVisible values to decide which result keys to write.
		/// </summary>
		public void CreatePage() {
			this.Form.BaseTypePanel.IsVisible = mode.Units.Count != 0;
			this.Form.Vtype.IsVisible = mode.Units.Contains(InputUnit.BillType);
			this.Form.Ptype.IsVisible = mode.Units.Contains(InputUnit.ProductType);
			this.Form.Btype.IsVisible = mode.Units.Contains(InputUnit.BusinessType);
			this.Form.Etype.IsVisible = mode.Units.Contains(InputUnit.EntityType);
			this.Form.Ktype.IsVisible = mode.Units.Contains(InputUnit.KindType);
			this.Form.Ktype2.IsVisible = mode.Units.Contains(InputUnit.KindType2);
			this.Form.Atype.IsVisible = mode.Units.Contains(InputUnit.AccountType);
			this.Form.Rtype.IsVisible = mode.Units.Contains(InputUnit.RegionType);
			this.Form.ChoseBuyBill.IsVisible = mode.BillMode == InputBillMode.Buy;
			this.Form.ChoseSaleBill.IsVisible = mode.BillMode == InputBillMode.Sale;
			if(mode.BillMode == InputBillMode.None){
				this.Form.ChoseSaleBill.IsVisible =  this.Form.ChoseBuyBill.IsVisible = false;;
			}
			// None hides the whole date panel, OneDate shows both dates, and OneMonth shows only
			// the begin date. Any other value leaves the visibility set by the layout.
			switch (mode.DataMode) {
			case InputDataMode.None:
				this.Form.DataPanel.IsVisible = false;
				break;
			case InputDataMode.OneDate:
				this.Form.BeginDate.IsVisible = true;
				this.Form.EndDate.IsVisible = true;
				this.Form.SaveData.IsVisible = true;
				break;
			case InputDataMode.OneMonth:
				this.Form.BeginDate.IsVisible = true;
				this.Form.EndDate.IsVisible = false;
				this.Form.SaveData.IsVisible = true;
				break;
			}
			// These relabel pickers for particular mode.Other values. They run before the
			// CaptionName block below, so a caption supplied there replaces them.
			if (mode.Other == "PRICE_VCHTYPE") {
				this.Form.Ktype.Label = "出库仓库";
				this.Form.Ktype2.Label = "入库仓库";
			}
			if (mode.Other == "cuxiao") {
				this.Form.Btype.Label = "适用客户";
				this.Form.Ktype.Label = "适用仓库";
			}
			if (mode.Other == "UpManagement" || mode.Other == "UpManagement2") {
				this.Form.Etype.Label = "制定人";
			}
			// Each caption key present overrides one label; a missing key keeps the label set
			// earlier.
			if (mode.CaptionName.Count > 0) {
				if (mode.CaptionName.ContainsKey("DateCaption")) {
					this.Form.BeginDate.Label = mode.CaptionName.GetValue<string>("DateCaption");
				}
				if (mode.CaptionName.ContainsKey("PTypeName")) {
					this.Form.Ptype.Label = mode.CaptionName.GetValue<string>("PTypeName");

				}
				if (mode.CaptionName.ContainsKey("BTypeName")) {
					this.Form.Btype.Label = mode.CaptionName.GetValue<string>("BTypeName");
				}
				if (mode.CaptionName.ContainsKey("RTypeName")) {
					this.Form.Rtype.Label = mode.CaptionName.GetValue<string>("RTypeName");
				}
				if (mode.CaptionName.ContainsKey("ETypeName")) {
					this.Form.Etype.Label = mode.CaptionName.GetValue<string>("ETypeName");
				}
				if (mode.CaptionName.ContainsKey("KTypeName")) {
					this.Form.Ktype.Label = mode.CaptionName.GetValue<string>("KTypeName");
				}
				if (mode.CaptionName.ContainsKey("KTypeName2")) {
					this.Form.Ktype2.Label = mode.CaptionName.GetValue<string>("KTypeName2");
				}
				if (mode.CaptionName.ContainsKey("DateGroupName")) {
					this.Form.DataPanel.Caption = mode.CaptionName.GetValue<string>("DateGroupName");
				}
			}
		}
		/// <summary>
		/// The checks go in order: product or batch, start date, end date, then date order. Each
		/// one passes its condition and message to UIUtils.CheckError.
		/// </summary>
		public void DoOK(object sender,EventArgs e){
			if (string.IsNullOrEmpty(this.Form.Ptype.Value.ToString())) {
				this.Form.Ptype.Focus();
			}
			// In OneDate mode a batch number can stand in for a product. In every other mode a
			// product is required when its picker shows.
			if (mode.DataMode == InputDataMode.OneDate) {
				// In OneDate mode this only fails when both the product and the batch are empty.
				UIUtils.CheckError(this.Form.Ptype.Value.ToString() == "" && this.Form.Batch.Value.ToString() == "" , "批号和商品不能同时为空！");
			}
			else{
			UIUtils.CheckError(this.Form.Ptype.IsVisible && this.Form.Ptype.Value.ToString() == "", "请选择一个商品！");	
			}
			// Date checks apply only to visible pickers, and the order check runs only when both
			// dates have values and both are shown.
			UIUtils.CheckError(!this.Form.BeginDate.Date.HasValue && this.Form.BeginDate.IsVisible, "请输入开始时间！");
			UIUtils.CheckError(!this.Form.EndDate.Date.HasValue && this.Form.EndDate.IsVisible, "请输入结束时间！");
			UIUtils.CheckError((this.Form.BeginDate.Date.HasValue && this.Form.EndDate.Date.HasValue && this.Form.BeginDate.Date.Value > this.Form.EndDate.Date.Value) && this.Form.BeginDate.IsVisible && this.Form.EndDate.IsVisible, "开始时间不能大于结束时间！");
			// Passes the save checkbox, user id and both date texts with an empty callback; the
			// result is filled below without waiting for the call to finish.
			Service.SavaData(this.Form.SaveData.IsChecked, UserInfo.UserID, this.Form.BeginDate.Text, this.Form.EndDate.Text, delegate {}
			);
			result["lable"] = mode.Lable;
			result["datemode"] = mode.DataMode;
			if (mode.DataMode == InputDataMode.OneDate) {
				result["begindate"] = this.Form.BeginDate.Text;
				result["enddate"] = this.Form.EndDate.Text;
			}
			if (mode.DataMode == InputDataMode.OneMonth) {
				result["begindate"] = this.Form.BeginDate.Text;
			}
			// For each visible picker, an empty value becomes "00000" and an empty text becomes a
			// fixed "all" caption for that kind. For example, an untouched Vtype gives vtypeid
			// "00000" and vfullname "全部单据". Hidden pickers add no keys.
			if (mode.Units.Count != 0) {
				if (this.Form.Vtype.IsVisible) {
					result["vtypeid"] = string.IsNullOrEmpty(this.Form.Vtype.Value.ToString()) ? "00000" : this.Form.Vtype.Value.ToString();
					result["vfullname"] = string.IsNullOrEmpty(this.Form.Vtype.Text) ? "全部单据" : this.Form.Vtype.Text;
					result["vlable"] = this.Form.Vtype.Label ;
				}
				
				if (this.Form.Ptype.IsVisible) {
					result["ptypeid"] = string.IsNullOrEmpty(this.Form.Ptype.Value.ToString()) ? "00000" : this.Form.Ptype.Value.ToString();
					result["pfullname"] = string.IsNullOrEmpty(this.Form.Ptype.Text) ? "全部商品" : this.Form.Ptype.Text;
					// Unlike Vtype, Ktype2, Atype and Rtype, the product, unit, employee and
					// warehouse entries store fixed label text instead of the picker's Label.
					result["plable"] = "商    品";
				}
				
				if (this.Form.Btype.IsVisible) {
					result["btypeid"] = string.IsNullOrEmpty(this.Form.Btype.Value.ToString()) ? "00000" : this.Form.Btype.Value.ToString();
					result["bfullname"] = string.IsNullOrEmpty(this.Form.Btype.Text) ? "全部单位" : this.Form.Btype.Text;
					result["blable"] = "往来单位";
					
				}
				
				if (this.Form.Etype.IsVisible) {
					result["etypeid"] = string.IsNullOrEmpty(this.Form.Etype.Value.ToString()) ? "00000" : this.Form.Etype.Value.ToString();
					result["efullname"] = string.IsNullOrEmpty(this.Form.Etype.Text) ? "全部职员" : this.Form.Etype.Text;
					result["elable"] = "内部职员";
				}
				
				if (this.Form.Ktype.IsVisible) {
					result["ktypeid"] = string.IsNullOrEmpty(this.Form.Ktype.Value.ToString()) ? "00000" : this.Form.Ktype.Value.ToString();
					result["kfullname"] = string.IsNullOrEmpty(this.Form.Ktype.Text) ? "全部仓库" : this.Form.Ktype.Text;
					result["klable"] = "仓    库";
				}
				if (this.Form.Ktype2.IsVisible) {
					result["ktypeid2"] = string.IsNullOrEmpty(this.Form.Ktype2.Value.ToString()) ? "00000" : this.Form.Ktype2.Value.ToString();
					result["kfullname2"] = string.IsNullOrEmpty(this.Form.Ktype2.Text) ? "全部仓库" : this.Form.Ktype2.Text;
					result["klable2"] = this.Form.Ktype2.Label;
					
				}
				
				if (this.Form.Atype.IsVisible) {
					result["atypeid"] = string.IsNullOrEmpty(this.Form.Atype.Value.ToString()) ? "00000" : this.Form.Atype.Value.ToString();
					result["afullname"] = string.IsNullOrEmpty(this.Form.Atype.Text) ? "全部科目" : this.Form.Atype.Text;
					result["alable"] = this.Form.Atype.Label;
					
				}
				if (this.Form.Rtype.IsVisible) {
					result["rtypeid"] = string.IsNullOrEmpty(this.Form.Rtype.Value.ToString()) ? "00000" : this.Form.Rtype.Value.ToString();
					result["rfullname"] = string.IsNullOrEmpty(this.Form.Rtype.Text) ? "全部地区" : this.Form.Rtype.Text;
					result["rlable"] = this.Form.Rtype.Label;
				}

			}
			
			// Each of the five keys holds a fixed code when its checkbox is ticked and -1
			// otherwise. For example, in Buy mode with only BillBuy ticked, firstVchType is 34 and
			// the other four are -1.
			if (mode.BillMode == InputBillMode.Buy) {
				result["firstVchType"] = this.Form.BillBuy.IsChecked ? 34 : -1;
				result["secondVchType"] = this.Form.BillBuySale.IsChecked ? 6 : -1;
				result["thirdVchType"] = this.Form.BillBuySwitch.IsChecked ? 143 : -1;
				result["fourthVchType"] = this.Form.BillBorrowBuy.IsChecked ? 73 : -1;
				result["fifthVchType"] = this.Form.BillEntrustedBuy.IsChecked ? 28 : -1;
			}
			
			if (mode.BillMode == InputBillMode.Sale) {
				result["firstVchType"] = this.Form.BillSale.IsChecked ? 11 : -1;
				result["secondVchType"] = this.Form.BillSaleSale.IsChecked ? 45 : -1;
				result["thirdVchType"] = this.Form.BillSaleSwitch.IsChecked ? 142 : -1;
				result["fourthVchType"] = this.Form.BillBorrowSale.IsChecked ? 89 : -1;
				result["fifthVchType"] = this.Form.BillEntrustedSale.IsChecked ? 26 : -1;
			}

			// Written in every mode, even when the batch field is not shown.
			result["jobnumber"] = this.Form.Batch.Text;
		}
		
		public frmQueryTermAction(frmQueryTermForm form):base(form){
			
		}
		
		public frmQueryTermAction():base(){}

		/// <summary>
		/// Loads the dialog layout from the gaml resource at this path.
		/// </summary>
		protected override frmQueryTermForm CreateForm() {
			return GamlReader.LoadForm<frmQueryTermForm>("Common/frmQueryTerm.gaml");
		}

		/// <summary>
		/// Created along with the action and never cleared; each DoOK call overwrites the keys it
		/// writes, and keys from an earlier call that it does not write stay in place.
		/// </summary>
		public IHashObject result = new HashObject();
	}
}
