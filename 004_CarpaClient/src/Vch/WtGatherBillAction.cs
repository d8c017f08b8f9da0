/*
 * Drives the WtGatherBillForm page on top of GoodsBillAction: Initialize locks header and price
 * fields from ServerContext and the loaded bill, then builds the price handler. Choosing a Btype
 * runs SetReadOnlyVal, which applies the supplier's price lock, discount and price type and may
 * re-fetch grid prices through the service. When the isini page parameter is "1", the page
 * switches to another variant with its own title, import template, auto-import on load and totals
 * recalculation on currency change. _refreshUI toggles most controls from the hdnGridReadOnly
 * flag, and doImport pulls rows from the service, fills blanks and recalculates them through
 * GridCalcRunner before appending them to the grid.
 */
using System;
using SelneFen.Vch;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient.Common;

using SVR = CarpaServer.Common.Proxy;
using INV = CarpaClient.Vch;
using CarpaClient.Vch.PriceRules;

namespace CarpaClient.Vch {
	public class WtGatherBillAction : GoodsBillAction<WtGatherBillForm, WtGatherBillServiceProxy> {
		public override void Initialize() {
			base.Initialize();

			((BaseTypeSelector)Form.Btype.Selector).AfterEnterPress = doBtypeSelectorEnterPress;
			// The header is locked only when all three hold: Subsite has a non-empty value, the
			// bill type counts as a loaded draft, and IfStypeCanModify is false. ServerContext
			// must hold a boxed bool under that key for the cast to succeed.
			if (!string.IsNullOrEmpty(Convert.ToString(Form.Subsite.Value)) && BillTypeExt.isLoadBillDraft(Pack.BillType) && !(bool)ServerContext["IfStypeCanModify"]) {
				Pack.Subsite.IsReadOnly = true;
				Pack.Btype.IsReadOnly = true;
				Pack.Denominated.IsReadOnly = true;
			}
			//如果是取价取供应商价格，那么则不允许修改零售价
			IHashObject bill = (HashObject)ServerContext["bill"];
			// The flag defaults to false when absent. The salezekou value is copied into the
			// editor's text, its value and the bill's discount field so the header and the data
			// agree.
			if (bill.GetValue<bool>("cannotmodifyprice", false)) {
				Form.Grid.Columns["price"].IsReadOnly = true;
				Form.Grid.Columns["total"].IsReadOnly = true;
				Form.PriceType.IsReadOnly = true;
				Form.Discount.Text = bill.GetValue<string>("salezekou");
				Form.Discount.Value = bill.GetValue<string>("salezekou");
				bill["discount"] = bill.GetValue<string>("salezekou");
			}
			// Created only after the column and field locks above have been applied.
			PriceHandler = SalePriceHandlerFacotry.Default.Create(Pack, GridCalcRunner);
        }

        /// <summary>
        /// Runs only when isini is the string "1". Any other value, or a missing key, leaves the
        /// standard layout untouched.
        /// </summary>
        protected override void InitlizeIniBill() {
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1") {
                base.InitlizeIniBill();
				// If the form has no LoadSendBill control, a throwaway button absorbs the
				// IsVisible change so nothing throws.
				Galbenia.Windows.Controls.Button btnLoadAuditBill = Form.FindControl<Galbenia.Windows.Controls.Button>("LoadSendBill") ?? new Galbenia.Windows.Controls.Button();
                btnLoadAuditBill.IsVisible = false;
                Pack.Grid.Columns["completeqty"].IsVisible = true;

                Form.Title = "期初未结算委托代销结算单";
                Pack.lblTitle.Text = "期初未结算委托代销结算单";
                // Import stays visible only if it already was and the user also holds the
                // ini-import limit.
                Form.Import.IsVisible = Form.Import.IsVisible && Limit.LIMIT_INI_BILLS_IMPORT;
                ((XWSelectorColumn)Form.Grid.FindColumn("goodsnumber")).AllowHandInput = true;

                if (SysData.useLanvatoType)
                    Form.NCompleteTotal.IsEnabled = false;
            }
        }

        /// <summary>
        /// Seeds a new detail row. Tax and discount come from the header as nullable decimals, so a
        /// missing header value gives null rather than zero; every other field gets a fixed
        /// default.
        /// </summary>
        protected override void _initDetailData(IHashObject data) {
            HashObject bill = (HashObject)Form.DataSource;
            data["tax"] = bill.GetValue<decimal?>("tax");
            data["discount"] = bill.GetValue<decimal?>("discount");
            data["orderid"] = -1;
            data["isunittwo"] = 0;
            data["unitrate"] = 1;
            data["ifserial"] = 0;
            data["serial"] = "";
            data["unitone"] = "";
            data["unittwo"] = "";
            data["inputcostprice"] = 0;
            data["goodsnumberprice"] = -1;
            data["handzerocost"] = 0;
        }

        #region IBillPtypeSelect 成员
        /// <summary>
        /// The base fill runs first, so ComputePtypePrice prices a row that already holds the
        /// selected goods data.
        /// </summary>
        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData) {
            base._doPtypeSelectorFillData(rowData, selectedData);
            ComputePtypePrice(rowData, selectedData);
        }
        #endregion

        /// <summary>
        /// A hdnGridReadOnly value of exactly "1" means read-only, and every other value counts as
        /// editable. The Value must be non-null because ToString is called on it.
        /// </summary>
        public override void _refreshUI() {
            WtGatherBillForm form = Form;
            string value = form.hdnGridReadOnly.Value.ToString();
            bool isEditable = value != "1";
            IControl[] all = new IControl[]{form.Tax, form.Discount, form.PriceType, form.BillDate, form.BillCode,
                    form.Employee, form.Subsite, form.Department, form.Btype,form.Explain,form.Comment,
                    form.ShowHeadDetail, form.Atype, form.TotalInmoney, form.UserCodeOrFullName,form.QueryFilter,
                    form.QueryPtype,form.btnSendMessage,form.LoadSendBill,form.LoadAuditBill,
                    form.LoadDraft, form.VaildataDraft, form.VaildataSave,form.PriceAdjust,form.Denominated,form.NCompleteTotal,
                    form.Atypeid1CanSelect,form.Currency,form.entryCode,form.IfInvoice,form.AlertDay,form.btnImport};
            BatchEnabled(all, isEditable);
            // Close, grid read-only and auditBill visibility are set opposite to the batch, so a
            // read-only bill still offers closing and auditing.
            form.btnClose.IsEnabled = !isEditable;
            this.Form.Grid.IsReadOnly = !isEditable;
            this.Form.auditBill.IsVisible = !isEditable;
            // Shown only for a bill that already has a number, meaning BillNumberId is not -1, and
            // only with the bill-check limit. The value must be a boxed int.
            Form.btnQueryBill.IsVisible = ((int)Form.BillNumberId.Value != -1) && Limit.LIMIT_BILLCENTEROT_BILLCHECK;
            if (isEditable) RateVisible();
            // These are applied after BatchEnabled so they stay disabled even on an editable bill.
            if (SysData.useLanvatoType) {
                Form.Atype.IsEnabled = false;
                Form.TotalInmoney.IsEnabled = false;
            }
            // Here isini is read as an integer, whereas other methods compare it to the string
            // "1".
            if (SysData.useLanvatoType && PageParams.GetValue("isini", 0) == 1) {
                Form.NCompleteTotal.IsEnabled = false;
            }
            Form.btnLanvatoBalance.IsEnabled = (bool)ServerContext["canLanvatoBalance"];
        }

        protected override bool doSaveCheck(Bill data) {
            // The check applies only when AlertDay has text. Accepted values run from 0 to 9998,
            // so 9999 and -1 both fail; the field then gets focus and the base checks are skipped.
            if (UIUtils.CheckAlert(!string.IsNullOrEmpty(Form.AlertDay.Text) && (data.alertday >= 9999 || data.alertday < 0), "收付款期限不能大于等于9999,且不能小于0！")) {
                Pack.AlertDay.Focus();
                return false;
            }
            // Short-circuits: detail checks run only if the base check passes.
            return base.doSaveCheck(data)
                && CursorControl.CheckDetailsData(data, Form.Grid, Pack.BillType, 0);
        }
        //供应商选择器选中当前项的事件。
        public void doBtypeSelectorEnterPress(object sender, EnterPressEventArgs e, Carpa.Collections.IHashObject result) {
            // A null result means nothing was chosen, so no state changes.
            if (result == null) return;
            SetReadOnlyVal(result);
        }
        /// <summary>
        /// Same path as the enter-press handler, but reads the selection from the BKTypeSelector
        /// behind the edit control.
        /// </summary>
        public void doBtypeSelectorSelected(object sender, SelectorSelectedEventArgs e) {
            var selector = (sender as XWSelectorEdit).Selector as BKTypeSelector;
            var SelectedData = (IHashObject)selector.SelectedData;
            SetReadOnlyVal(SelectedData);
        }
        /// <summary>
        /// Quits early on an empty grid or an unset price type. Otherwise it maps the numeric price
        /// type to a price name, and the service callback replaces the whole grid data source.
        /// </summary>
        private void UpdatePrice() {
            IList data = Form.Grid.SaveData();
            if (data == null || data.Count == 0) return;
            if (Form.PriceType.Value == null) return;
            string price = AppBillUtils.PriceType(Convert.ToInt32(Form.PriceType.Value));
            Service.GetPrice(data, price, Datasource => {
                Form.Grid.DataSource = Datasource;
            });
        }
        /// <summary>
        /// The lock goes on first, then discount and price type, and prices are refetched only when
        /// the supplier forbids price edits.
        /// </summary>
        private void SetReadOnlyVal(IHashObject result) {
            SetPriceReadOnly(result);
            SetBtypeAppend(result);
            if (result.GetValue<bool>("cannotmodifyprice", false)) { //如果是取价取供应商价格，那么则不允许修改零售价
                UpdatePrice();
            }
        }
        private void SetBtypeAppend(IHashObject result) {
            IHashObject data = (IHashObject)Pack.Form.DataSource;
            bool isCannotModifyPrice = result.GetValue<bool>("cannotmodifyprice", false);
            Galbenia.Windows.Controls.NumberEdit discountEdit = Pack.Discount;
            // The discount applies only when salezekou is present and non-null and gridtype is "2"
            // or "4". _doChangeBillDiscount then recalculates the rows with the new rate.
            if (result.ContainsKey("salezekou") && result["salezekou"] != null && (data["gridtype"].ToString() == "2" || data["gridtype"].ToString() == "4")) {//往来返回的数据有设置折扣        
                data[discountEdit.DataField] = result["salezekou"];
                GridCalcRunner._doChangeBillDiscount(Convert.ToDecimal(result["salezekou"]));
                discountEdit.Value = result["salezekou"];
            }
            Galbenia.Windows.Controls.DropDownEdit priceEdit = Pack.PriceType;
            // An empty price or "0" counts as no supplier price type and unlocks editing.
            if (!string.IsNullOrEmpty(Convert.ToString(result["price"])) && Convert.ToString(result["price"]) != "0") {
                bool notContans = true;
                // Items are matched by string form of their value. The loop does not break, so
                // every match writes the same value.
                for (int i = 0, len = priceEdit.ItemCount; i < len; i++) {
                    ListItem item = priceEdit.Items[i];
                    if (item.Value.ToString() == result["price"].ToString()) {
                        priceEdit.Value = result["price"];
                        notContans = false;
                    }
                }
                // Editing is blocked only when the price type is missing from the list and prices
                // are locked. For example, a locked supplier with price "3" absent from the items
                // leaves the grid read-only and saving disabled. The alert shows whenever the
                // price is missing, whether or not prices are locked.
                NoPriceLimitSet(!notContans || !isCannotModifyPrice);
                UIUtils.CheckAlert(notContans, ClientBillUtils.PriceAlertMsg(result.GetValue<string>("price")));
            } else {
                NoPriceLimitSet(true);
            }
        }

        /// <summary>
        /// Passing true makes the grid editable and enables both save buttons; false reverses all
        /// three.
        /// </summary>
        private void NoPriceLimitSet(bool b) {
            Form.Grid.IsReadOnly = !b; //禁止修改价格 本身不能保存这个属性，直接影响着网格的可读性   
            Form.VaildataSave.IsEnabled = b;//保存不能点
            Form.VaildataDraft.IsEnabled = b;//保存草稿不能点
        }

        /// <summary>
        /// Delegates straight to the service's LoadOldSendBill, passing the caller's success
        /// handler through.
        /// </summary>
        public override void LoadOldBill(string billnumberId, int billtype, string ktypeid, string idStr, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Service.LoadOldSendBill(billnumberId, billtype, ktypeid, idStr, onSuccess);
        }

        public void doOldBill(object sender, EventArgs e) {
            base.doOldBill(sender, e);
        }

        public void doMultAtypeSelector(object sender, EventArgs e) {
            // Opens the multi-account selector modally with the bill date as its only parameter.
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(BillMultAtypeSelectorAction), new object[0]);
            action.PageParams["billdate"] = Form.BillDate.Value;
            action.ExecuteModal();
        }

        public void doGridFocus(object sender, EventArgs e) {
            Form.Grid.Focus();
        }

        //文件上传
        public void DoUpFile(object sender, EventArgs e) {
            // Upload needs the button visible and enabled and the BillAssistant panel visible.
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled || !Form.BillAssistant.IsVisible) return;
            HashObject upParms = new HashObject();
            upParms["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            upParms["billtype"] = Form.BillType.Value;
            upParms["billindextype"] = 0;
            upParms["billnumberid"] = Form.BillNumberId.Value;
            upParms["guid"] = Pack.BillGuid;

            QP.Vch.QP_BillUpFileAction upAction = CarpaClient.Plug.ObjectFactory.Create<QP.Vch.QP_BillUpFileAction>(typeof(QP.Vch.QP_BillUpFileAction), new object[0]);
            upParms.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            // On Ok, the file popup is cleared. It is rebuilt and the form marked changed only
            // when the upload reports a count above zero.
            upAction.Form.Ok += (s1, e1) => {
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                IHashObject resultdata = upAction.GetUpData;
                if (resultdata.GetValue<int>("count", 0) > 0) {
                    doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, SVR.BillState.CheckedCopyIni);
                }
            };
        }

        /// <summary>
        /// Applies the price lock first, then the supplier discount.
        /// </summary>
        protected override void SetPriceCanModify(IHashObject loadBill) {
            SetPriceReadOnly(loadBill);
            SetZk(loadBill);
        }

        /// <summary>
        /// Unlike SetBtypeAppend, this sets the discount without calling _doChangeBillDiscount, so
        /// existing rows are not recalculated here.
        /// </summary>
        private void SetZk(IHashObject data) {
            IHashObject Masterdata = Form.DataSource as IHashObject;
            Galbenia.Windows.Controls.NumberEdit DiscountEdit = Pack.Discount;
            if (data.ContainsKey("salezekou") && data["salezekou"] != null && (Masterdata["gridtype"].ToString() == "2" || Masterdata["gridtype"].ToString() == "4")) {//往来返回的数据有设置折扣        
                DiscountEdit.Value = data["salezekou"];
                Masterdata["discount"] = data["salezekou"];
            }
        }

        /// <summary>
        /// The locked branch only tightens fields and does not set the price and total columns back
        /// to editable. The other branch enables Tax and Discount from the server flags and
        /// editability, and locks PriceType without the price-choice limit.
        /// </summary>
        private void SetPriceReadOnly(IHashObject loadBill) {
            string value = Convert.ToString(Form.hdnGridReadOnly.Value);
            bool isEditable = value != "1";
            if (loadBill.GetValue<bool>("cannotmodifyprice", false)) {
                Form.Grid.Columns["price"].IsReadOnly = true;
                Form.Grid.Columns["total"].IsReadOnly = true;
                Form.PriceType.IsReadOnly = true;
            } else {
                Form.Tax.IsEnabled = (!(bool)ServerContext["taxReadOnly"]) && isEditable;
                Form.Discount.IsEnabled = (!(bool)ServerContext["discountReadOnly"]) && isEditable;
                Form.PriceType.IsReadOnly = !isEditable || !Limit.LIMIT_SALEPRCECHOISE;
            }
        }

        public void doLoaded(object sender, EventArgs e) {
            // Auto-imports only for isini "1" when a dr key is present; the value of dr is not
            // read.
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1" && PageParams.ContainsKey("dr")) {
                ImportData(sender, e);
            }
        }

        protected override void CurrencyChangeCustom(object sender, EventArgs e) {
            // Totals and invoice money are recalculated on currency change only in the isini
            // variant.
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1") {
                SetTotalMoney();
                SetInvoiceMoney();
            }
        }

        public void ImportData(object sender, EventArgs e) {
            ImportIniData("期初未结算委托代销结算单导入模板.xml");
        }

        internal void doImport(object sender, EventArgs e) {
            IHashObject bill = ((WtGatherBillForm)this.Pack.Form).SaveData().Clone();
            // The branch id is mandatory only when SysData.IfSType is on.
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("stypeid")) && SysData.IfSType, "请先选择分支机构！");
            // Builds the import key as user id, the separator 'я', bill type "141", '#', and the
            // branch id. For example, user "u1" with stypeid "00001" gives "u1я141#00001".
            string userId = UserInfo.UserID + "я" + "141" + "#" + bill.GetValue<string>("stypeid");
            // Clears earlier import rows for this user and bill type before sending the new
            // config.
            Service.DeleteImportInfo(UserInfo.UserID, "141");
            //加载导入的数据
            IHashObject configData = new HashObject();
            configData.Add(CarpaClient.ImportOCX.ConfigKeyData.UserID, userId);
            configData.Add("billtype", "141");
            CarpaClient.ImportOCX.ImportUtils.SendConfigData("委托代销结算单模板.xml", CarpaClient.ImportOCX.ImportUtils.Add(configData));
            string d = GetPricetype(Form.PriceType.Value);
            // A null Subsite is sent as an empty string.
            IList rettable = Service.ShowImportInfoByPrices(UserInfo.UserID, "141", (Form.Subsite.Value ?? string.Empty).ToString(), d);

            if (rettable.Count > 0) {
                int iflastsaleprice = 0;
                IList savedata = this.Form.Grid.SaveData();
                for (int i = 0, len = rettable.Count; i < len; i++) {
                    IHashObject row = (IHashObject)rettable[i];
                    // A null or blank strprice falls back to curmsaleprice2 for both price and
                    // strprice, and the row is recalculated from price. Otherwise strprice becomes
                    // curmsaleprice and is recalculated from that field.
                    if (row["strprice"] == null) {
                        row["price"] = row["curmsaleprice2"];
                        row["strprice"] = row["curmsaleprice2"];
                        iflastsaleprice = 0;
                    } else if (row["strprice"].ToString().Trim().Length == 0) {
                        row["price"] = row["curmsaleprice2"];
                        row["strprice"] = row["curmsaleprice2"];
                        iflastsaleprice = 0;
                    } else {
                        row["curmsaleprice"] = row["strprice"];
                        iflastsaleprice = 1;
                    }

                    // Blank tax and discount cells take the trimmed header text.
                    if (row["tax"] == null) {
                        row["tax"] = this.Form.Tax.Text.Trim();
                    } else if (row["tax"].ToString().Trim().Length == 0) {
                        row["tax"] = this.Form.Tax.Text.Trim();
                    }
                    if (row["discount"] == null) {
                        row["discount"] = this.Form.Discount.Text.Trim();
                    } else if (row["discount"].ToString().Trim().Length == 0) {
                        row["discount"] = this.Form.Discount.Text.Trim();
                    }

                    // Each branch also runs MQtyChange after its price recalculation, so amounts
                    // follow the new price.
                    if (iflastsaleprice == 1) {
                        GridCalcRunner.CurmSalePriceChange(row);
                        GridCalcRunner.MQtyChange(row);
                    } else {
                        GridCalcRunner.PriceChange(row);
                        GridCalcRunner.MQtyChange(row);
                    }
                    // Imported rows are appended to the rows already in the grid; they do not
                    // replace them.
                    savedata.Add(row);
                }
                this.Form.Grid.DataSource = savedata;
                // Quantities are recounted from the refreshed form data, and the import rows are
                // cleared again. This happens only when something was returned.
                IHashObject data = Form.SaveData();
                this.doAccountQty(data);
                Service.DeleteImportInfo(UserInfo.UserID, "141");
            }
        }

        /// <summary>
        /// Maps 1 to 5 onto "PreBuyPrice1" to "PreBuyPrice5" (3 gives "PreBuyPrice3"), 6 onto
        /// "TopBuyPrice" and 7 onto "retailprice". A null value converts to 0, and it and any other
        /// number give an empty string.
        /// </summary>
        internal string GetPricetype(object d) {
            string pricetype = "";
            int price = Convert.ToInt32(d);
            if (price >= 1 && price <= 5) {
                pricetype = "PreBuyPrice" + price;
            } else {
                switch (price) {
                    case 6:
                        pricetype = "TopBuyPrice";
                        break;
                    case 7:
                        pricetype = "retailprice";
                        break;
                }
            }
            return pricetype;
        }

        public WtGatherBillAction(WtGatherBillForm form)
            : base(form) {
        }
        public WtGatherBillAction() {
        }

        /// <summary>
        /// Builds the form from the WtGatherBill.gaml layout.
        /// </summary>
        protected override WtGatherBillForm CreateForm() {
            return GamlReader.LoadForm<WtGatherBillForm>("Vch/WtGatherBill.gaml");
        }
    }
}
