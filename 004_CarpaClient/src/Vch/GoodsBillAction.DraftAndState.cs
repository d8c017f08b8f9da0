/*
 * Loads a saved draft goods bill, fills its detail rows with stock quantities from the service,
 * and then sets which form controls are editable or visible for the bill type and state.
 * LoadDraftSelectedData asks the service for the draft and does all of its setup in the callback,
 * in a fixed order: quantities first, then price, VIP and read-only settings, then
 * BillValueChanged, whose returned object drives the later account, order, promotion and POS-draft
 * steps. BindDraftBill runs the same first steps before handing the bill to the base class.
 * Account lists come either from a service call keyed by bill number or from
 * ServerContext["atypeInfo"]. The methods share Pack/pack, ServerContext, _formController and
 * _modified.
 */
using System;
using SelneFen.Vch;
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch {
    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
        where TForm : Form
        where TService : GoodsBillServiceProxy {

        /// <summary>
        /// Before binding, only the auditing flag is taken from the selected bill info; the draft
        /// data itself is prepared later in BindDraftBill.
        /// </summary>
        protected override void PreBindDraftBill(IHashObject selectedBillInfo) {
            SetAuditingFlag(selectedBillInfo);
        }

        protected override void BindDraftBill(IHashObject billInfo) {
            // doAccountQty runs first because it may replace the "details"/"detailsout" lists in
            // billInfo, so the base binding sees the rows with stock quantities attached.
            doAccountQty(billInfo);
            LoadDrftTakeData(billInfo);
            // The bill number is passed here as a string, while LoadDraftSelectedData reads it as
            // an int for the service call.
            GetMultAtype(billInfo.GetValue<string>("billnumberid"));
            base.BindDraftBill(billInfo);
        }

        protected override void LoadDraftSelectedData(IHashObject selectedBillInfo) {
            // Declared outside the callback so each later step inside it shares the same object
            // returned by BillValueChanged.
            IHashObject loadBill = null;
            TService service = base.Service;
            // The service gets a callback, and all setup below runs inside it with the loaded
            // result.
            service.LoadDrafAuditBill(
                selectedBillInfo.GetValue<int>("billnumberid"),
                delegate(IHashObject result) {
                    doAccountQty(result);
                    LoadDrftTakeData(result);
                    SetPriceCanModify(result);
                    // From here on, DataDeal, the order-state check, remark visibility and the
                    // cross-entry data use loadBill, the output of BillValueChanged, rather than
                    // the raw result.
                    loadBill = BillValueChanged(result);
                    SetVipInputEnable(result);
                    SetBTypeReadOnly();
                    SetStockInReadOnly(result); //调拨单
                    AppBillUtils.SetPriceDigitFormat(Pack, result);
                    SetTradeUnitDigitFormat(Pack, result);
                    DataDeal(loadBill);
                    GetMultAtype(selectedBillInfo.GetValue<string>("billnumberid"));
                    // The control object built from the reloaded bill is kept in the shared
                    // PublicOPData.OMPosBillControl.
                    PublicOPData.OMPosBillControl = OMPosBillReLoadControl(Pack.Form, loadBill, _formController);
                    //对六种商品价格都为0时的处理
                    bool priceTypeStr = AppUtils.CheckExists(Pack.PriceType.Value == null ? "" : (Pack.PriceType.Value).ToString(), "0,1,2,3,4,5");
                    // In costing mode 3 or 0, a price type value not found by AppUtils.CheckExists
                    // in the list "0,1,2,3,4,5" resets the selection to the first entry; a null
                    // value is tested as an empty string.
                    if ((SysData.Costing == 3 || SysData.Costing == 0) && !priceTypeStr)
                        Pack.PriceType.SelectedIndex = 0;
                    //控制控件于订单相应的其它业务单据是否可编辑性
                    if (loadBill != null && (int)SalesOrderBLL.OrderExecuteStatu.OrderNormalUsed == loadBill.GetValue<int>("orderstateid",-1)
                    //草稿形式当前单据进行修改
                    && loadBill.GetValue<bool>("iforder",false))
                        SetSalesOrderOtherVchSttus(Pack.Form, _formController);

                    //控制现金账户编辑辑
                    CashEditVisible(Pack.Form);
                    AppBillUtils.SetGoodsRemarkVisible(Pack, loadBill);
                    ResetGridTaxPrice(Pack.Grid);

                    // When _rowBillUiRelation is empty, null is passed in place of the first row's
                    // BillUI.
                    SetCroceFentryControlData(_rowBillUiRelation.Count > 0 ? _rowBillUiRelation[0].BillUI : null,
                        loadBill, 
                        formController: _formController);
                    // This subclass hook runs before SetPromoVisible and SetNewPosBillVisible, so
                    // the control states those two set come after any the hook sets.
                    OnLoadDraftSelectedData(Pack.Form,loadBill);

                    SetPromoVisible();

                    SetNewPosBillVisible();
                });
        }

        /// <summary>
        /// Empty hook for subclasses; it runs in the draft callback before BillValueChanged, on the
        /// result that already carries stock quantities.
        /// </summary>
        protected virtual void SetPriceCanModify(IHashObject loadBill) {

        }

        protected void SetVipInputEnable(IHashObject result) {
            // Applies only when BillTypeEdit is in the list "11,45,215,305": if bwb is set and
            // differs from the bill's cid, VipInput is disabled. When the form has no VipInput, a
            // new Button that is not on the form takes the assignment.
            if (AppUtils.CheckExists(Pack.BillTypeEdit.Value.ToString(), "11,45,215,305")) {
                if (result.GetValue<string>("cid") != result.GetValue<string>("bwb") && result.GetValue<string>("bwb") != null)
                    (pack.Form.FindControl<Button>("VipInput") ?? new Button()).IsEnabled = false;
            }
        }

        protected void SetBTypeReadOnly() {
            // Only the two listed POS bill types make Btype read-only; nothing here sets it back
            // to editable.
            if (pack.BillType != BillType.POS_ORDERALLOCATION && pack.BillType != BillType.POS_LOSEPAYMENTORDER)
                return;

            pack.Btype.IsReadOnly = true;
        }

        protected void SetStockInReadOnly(IHashObject result) {
            if (pack.BillType == BillType.拆车单) {
                // For 拆车单 bills, ifcargo true makes stockInEdit read-only; the OR keeps an
                // existing read-only state, so this step can lock the field but never unlock it.
                pack.stockInEdit.IsReadOnly = (bool)result.GetValue<bool>("ifcargo") || pack.stockInEdit.IsReadOnly;
            }
        }

        public virtual void SetPriceSelectSeleted() {
            // Picks the first price type only when the list exists, has items and nothing is
            // selected; an existing selection is kept.
            if (Pack.PriceType != null && Pack.PriceType.ItemCount > 0 && Pack.PriceType.SelectedIndex < 0) {
                Pack.PriceType.SelectedIndex = 0;
            }
        }

        public virtual void OMSetContol() {

        }

        public virtual void OtherTpyeSetContol() {
        }

        private void SetCurrecyIsEnabledByLoadDraft(IHashObject result) {
            AppBillUtils.SetCurrecyIsEnabledByLoadDraft(Pack, result, true);
        }

        private void SetPromoVisible() {
            // Promotion buttons are handled only for the three listed POS bill types.
            if (pack.BillType != BillType.POS_RETAIL && pack.BillType != BillType.POS_ORDERSALE && pack.BillType != BillType.POS_SALES)
                return;
            // hdnGridReadOnly "1" marks a read-only grid; only an editable grid gets its promotion
            // controls' read-only state set below.
            bool bEdit = Pack.hdnGridReadOnly.Value.ToString() != "1";
            //促销已经执行，隐藏执行按钮，显示取消按钮
            bool bClose = IsPromoBill();

            // An applied promotion (IsPromoBill true) hides the run button and shows the cancel
            // button, and the reverse when none is applied.
            Pack.Form.FindControl<Button>("PromoBtn").IsVisible = !bClose;
            Pack.Form.FindControl<Button>("PromoCloseBtn").IsVisible = bClose;
            //不可编辑时，该方法已包括否定判断
            if(bEdit)
                ClientBillUtils.SetPromoControlReadOnly(pack.Form, !bClose, ServerContext);

            // When the bill's currency differs from the cid in ServerContext["sysrowcid"],
            // VipInput is disabled.
            IHashObject sysrow = (IHashObject)ServerContext["sysrowcid"];
            if (Pack.Currency.Value.ToString() != sysrow["cid"].ToString())
                Pack.VipInput.IsEnabled = false;

            // The label's hint is set to its current text, so it shows the same promotion names.
            Pack.Form.FindControl<TextLabel>("PromonNames").Hint = Pack.Form.FindControl<TextLabel>("PromonNames").Text;
        }

        protected virtual void SetNewPosBillVisible() {
            // Continues only when ServerContext["IsDraftBill"] is true and the newPosBill hidden
            // field is "1"; if either fails, nothing is locked.
            bool flag1 = !Convert.ToBoolean(ServerContext["IsDraftBill"]) ||
                         !(Pack.Form.FindControl<HiddenField>("newPosBill").Value.ToString() == "1");
            if (flag1) {
                return;
            }
            // Only the four listed POS bill types are locked as new POS drafts.
            if (BillType.POS_RETAIL != Pack.BillType
                && BillType.POS_ORDERSALE != Pack.BillType
                && BillType.POS_特价调整单 != Pack.BillType
                && BillType.POS_SALES != Pack.BillType) {
                return;
            }

            // When GetDraftEditLimit is true for the bill type and the user also holds
            // LIMIT_POS_ALLOTMODIFY_UPBILL, the draft stays editable and nothing is locked.
            if (ClientBillUtils.GetDraftEditLimit((int)Pack.BillType) && Limit.LIMIT_POS_ALLOTMODIFY_UPBILL) {
                return;
            }

            // Controls looked up by name fall back to new controls that are not on the form, so
            // those lookups put no nulls in the array.
            IControl[] controls = new IControl[] {//需要禁用的按钮
                    pack.Tax,
                    pack.Discount,
                    pack.PriceType,//现销价调整单是不用管价格按钮的
                    pack.VipInput,
                    pack.Form.FindControl<MenuItem>("StockQtyInTime") ?? new MenuItem(),
                    pack.BillDate,
                    pack.BillCode,
                    pack.Employee,
                    pack.Subsite
                    ,pack.Department,
                    pack.stockEdit,
                    pack.Btype,
                    pack.Explain,
                    pack.Comment,
                    pack.Form.FindControl<DropDownEdit>("UserCodeOrFullName") ?? new DropDownEdit(),
                    pack.Form.FindControl<TextEdit>("QueryFilter") ?? new TextEdit(),
                    pack.QueryPtype,
                    pack.Atype,
                    pack.TotalMoney,
                    pack.Preference,
                    pack.TotalInmoney,
                    pack.Retail,
                    pack.Form.FindControl<Button>("btnInputMoney") ?? new Button(),
                    pack.btnSendMessage,
                    pack.Form.FindControl<TextEdit>("entryCode") ?? new TextEdit(),
                    pack.Form.FindControl<MenuItem>("ChangeConfig") ?? new MenuItem() //过滤用
                    ,pack.Form.FindControl<MenuItem>("PriceAdjust") ?? new MenuItem(),
                    pack.Currency
                    ,pack.Form.FindControl<MenuItem>("RefreashAccountQty") ?? new MenuItem()
                    ,pack.Form.FindControl<Button>("PromoBtn") ?? new Button()
                    ,pack.Form.FindControl<Button>("PromoCloseBtn") ?? new Button()
                    ,pack.Form.FindControl<Button>("LoadSaleBill") ?? new Button()
                };
            // Every control in the array is disabled in one call.
            BatchEnabled(controls, false);

            //禁用组合商品规格
            if (Pack.BillType == BillType.POS_RETAIL && Pack.chkCombinationStyle.IsChecked) {
                // The combination grid is locked only for POS_RETAIL bills with the combination
                // style checked.
                Pack.GridCombination.IsReadOnly = true;
            }

            // Turning off hotkey deletion here and hiding the delete columns below both block row
            // removal.
            Pack.Grid.IsCanDeleteRowByHotKey = false;

            // btnClose is enabled after the batch disable so the form can still be closed.
            pack.btnClose.IsEnabled = true;


            pack.Currency.IsEnabled = false;
            Galbenia.Windows.Controls.DataGridColumnCollection columns = pack.Grid.Columns;
            // Each RowDeleteColumn is hidden both at run time and in design visibility.
            for (int i = 0; i < columns.Count;i++) {
                if (columns[i] is RowDeleteColumn) {
                    columns[i].IsVisible = false;
                    columns[i].DesignVisible = false;
                }
            }

        }


        /// <summary>
        /// True only when PromoRuleId exists with a non-null, non-empty value other than "0"; for
        /// example "" or "0" gives false and "12" gives true.
        /// </summary>
        private bool IsPromoBill() {
            HiddenField promoField = Pack.Form.FindControl<HiddenField>("PromoRuleId");
            return promoField != null &&
                   promoField.Value != null &&
                   !string.IsNullOrEmpty(promoField.Value.ToString()) &&
                   promoField.Value.ToString() != "0";
        }

        //与远程服务通讯
        protected void doAccountQty(IHashObject result) {
            // Acts only when the bill has "details" or "detailsout"; when both exist, "details" is
            // read, but both keys are overwritten at the end.
            if (result.ContainsKey("details") || result.ContainsKey("detailsout")) {
                // Grid is used when present, otherwise GridOut; the accountqty column check below
                // decides whether any row is queried.
                DataGrid grid = pack.Grid ?? pack.GridOut;
                IList _list = result.ContainsKey("details") ? result.GetValue<IList>("details") :
                             result.ContainsKey("detailsout") ? result.GetValue<IList>("detailsout") : null;
                HashObjectList listDetails = new HashObjectList();
                HashObjectList disableGoodsList = new HashObjectList();
                HashObjectList disableGoodsList2 = new HashObjectList();
                // Each row that is non-null, with a grid that has an accountqty column, becomes a
                // stock query and goes to disableGoodsList; every other row goes unchanged into
                // disableGoodsList2.
                for (int i = 0; i < _list.Count; i++) {
                    IHashObject item = (IHashObject)_list[i];
                    if (item != null && grid != null && grid.FindColumn("accountqty") != null) {
                        HashObject hobject = new HashObject();
                        hobject.Add("PTypeID", item.GetValue<string>("typeid", string.Empty));
                        // The warehouse id comes from the row, then from the bill, then falls back
                        // to an empty string.
                        hobject.Add("KTypeID", item.ContainsKey("ktypeid") ? item["ktypeid"] : result.ContainsKey("ktypeid") ? result["ktypeid"] : string.Empty);
                        hobject.Add("GoodsNumber", item.GetValue<string>("goodsnumber", string.Empty));
                        hobject.Add("ItemID", item.GetValue<string>("itemid", "0"));
                        hobject.Add("producedate", item.GetValue<string>("producedate", string.Empty));
                        hobject.Add("validdate", item.GetValue<string>("validdate", string.Empty));

                        if (grid.FindColumn("cargoid") != null || grid.FindColumn("outcargoid") != null) {
                            // Sent only when the grid has a cargo column; outcargoid is preferred
                            // over cargoid, else 0.
                            hobject.Add("CargoID", item.ContainsKey("outcargoid") ? item["outcargoid"] : item.ContainsKey("cargoid") ? item["cargoid"] : 0);
                        }

                        // Cost price is sent only in costing mode 3 or 0 and for bill types not in
                        // the list; a non-empty goodsnumberprice wins over goodscostprice.
                        if ((SysData.Costing == 3 || SysData.Costing == 0) && !AppUtils.CheckExists(Pack.BillTypeEdit.Value.ToString(), "34,6,144,301,401"))
                            hobject.Add("goodscostprice", item.GetValue<string>("goodsnumberprice", string.Empty) != string.Empty ? item.GetValue<string>("goodsnumberprice") : item.GetValue<string>("goodscostprice", string.Empty));

                        string _ifwx = result.GetValue<string>("ifwx");
                        // ifwx of "1" or "True" marks the query and resets CargoID to 0,
                        // overriding any cargo id set above.
                        if (_ifwx == "1" || _ifwx == "True") {
                            hobject.Add("ifwx", 1);
                            hobject["CargoID"] = 0;
                        }
                        //带提成标志
                        if (AppUtils.CheckExists(Pack.BillTypeEdit.Value.ToString(), "145,146,141,142")) {
                            // The listed bill types likewise reset CargoID to 0 and add the
                            // commission flag.
                            hobject.Add("ifcommission", 1);
                            hobject["CargoID"] = 0;
                        }

                        ClientBillUtils.GetStockQtyUnitIdParam(hobject, item);

                        // The row's value is copied, defaulting to "0", and then forced to "1"
                        // when the row has a serial or carries the key at all; so a row with
                        // isSelectedGoodsNo "0" is still sent as "1".
                        hobject["isSelectedGoodsNo"] = item.GetValue<string>("isSelectedGoodsNo", "0");


                        if (!string.IsNullOrEmpty(item.GetValue<string>("serial", string.Empty)) ||
                            item.ContainsKey("isSelectedGoodsNo")) {
                            hobject["isSelectedGoodsNo"] = "1";
                        }

                        // Set on each query sent to the stock service.
                        hobject["ifOnlyGoodsStocksQTY"] = 1;

                        listDetails.Add(hobject);

                        disableGoodsList.Add(item);
                    }
                    else {
                        disableGoodsList2.Add(item);
                    }
                }

                // The service is called synchronously with the queries and the original rows; its
                // returned rows are appended after the rows that skipped the query, so the
                // resulting order differs from the original list.
                if (listDetails != null && listDetails.Count > 0 && disableGoodsList != null && disableGoodsList.Count > 0) {
                    TService service = base.Service;
                    IList goodsStocksQtyList = service.MultGoodsStocksQTYAndVirtualStockQty(listDetails, disableGoodsList);

                    foreach (object item in goodsStocksQtyList) {
                        disableGoodsList2.Add((IHashObject)item);
                    }
                }
                // The detail lists are replaced only when the combined list is non-empty; an empty
                // original list leaves the bill unchanged, and when both keys exist they end up
                // holding the same list.
                if (disableGoodsList2 != null && disableGoodsList2.Count > 0) {
                    if (result.ContainsKey("details")) {
                        result["details"] = disableGoodsList2;
                    }
                    if (result.ContainsKey("detailsout")) {
                        result["detailsout"] = disableGoodsList2;
                    }
                }
            }
        }

        private void GetMultAtype(string billnumberid) {
            // Only bill types with settlement accounts ask the service for the bill's accounts;
            // the reply disables Currency through SetCidIsEnabledByVip.
            if (BillTypeExt.isHasAtype(Pack.BillType)) {
                TService service = base.Service;
                service.GetMultAtype(billnumberid, (int)Pack.BillType,
                    delegate(IList result) {
                        SetCidIsEnabledByVip(result);
                    });

                // For bills that use BillUseLanvatoType, GetMultBrand is also requested with the
                // same bill number and type.
                if (Pack.BillUseLanvatoType()) {
                    service = base.Service;
                    service.GetMultBrand(billnumberid, (int)Pack.BillType,
                        (result) => {
                        });
                }
            }
        }

        private void SetCidIsEnabledByVip(IList atypeInfo) {
            // Stops at the first account whose nid is "34" and disables Currency if it exists; a
            // list without one leaves Currency as it is.
            foreach (IHashObject item in atypeInfo) {
                if (item.GetValue<string>("nid",string.Empty) == "34") {
                    if (Pack.Currency != null)
                        Pack.Currency.IsEnabled = false;
                    break;
                }
            }
        }
        /// <summary>
        /// Reads the accounts from ServerContext instead of the service; returns early without a
        /// BillnumberId page parameter, for bill types without accounts, or when the stored value
        /// isn't an IList.
        /// </summary>
        private void GetMultAtype() {
            if (string.IsNullOrEmpty(PageParams.GetValue<string>("BillnumberId")))
                return;
            if (!BillTypeExt.isHasAtype(Pack.BillType)) return;
            IList atypeInfo = ServerContext["atypeInfo"] as IList;
            if (atypeInfo == null)
                return;

            // bMult is true as soon as any account has a non-blank paytype other than "0".
            bool bMult = false;
            foreach (IHashObject item in atypeInfo) {
                string paytype = item.GetValue<string>("paytype", "");
                if (!string.IsNullOrWhiteSpace(paytype) && paytype != "0") {
                    bMult = true;
                    break;
                }
            }

            //ServerContext如果保证第一次和编辑时全是list
            if (Pack.MultAtype != null)
                Pack.MultAtype.Value = atypeInfo;

            // With several accounts, they count as one only if each nid equals the first account's
            // nid and the first account's usercode isn't "2191". For example nids 5,5 show the
            // first account's name; 5,7 show 【多账户】.
            if (atypeInfo.Count > 1 && Pack.Atype != null) {
                bool bsame = true;

                string paytypestandard = (atypeInfo[0] as IHashObject).GetValue<string>("nid", string.Empty);
                string userstandard = (atypeInfo[0] as IHashObject).GetValue<string>("usercode", string.Empty);
                for (int i = 1; i < atypeInfo.Count; i++) {
                    string paytype = (atypeInfo[i] as IHashObject).GetValue<string>("nid", string.Empty);
                    if (paytype != paytypestandard || userstandard == "2191") {//此时会员充值类型要全等于
                        bsame = false;
                        break;
                    }
                }
                if (bsame) {
                    // The display text goes through the DataController's DisplayField, while the
                    // id goes into Atype.Value.
                    Pack.Form.DataController.SetValue(Pack.Atype.DisplayField, (atypeInfo[0] as IHashObject).GetValue<string>("afullname"));
                    Pack.Atype.Value = (atypeInfo[0] as IHashObject).GetValue<string>("atypeid");
                }
                else {
                    Pack.Form.DataController.SetValue(Pack.Atype.DisplayField, "【多账户】");
                    // -99999 marks the multi-account state, and the account and paid-amount fields
                    // are locked so it can't be edited as one account.
                    Pack.Atype.Value = -99999;
                    Pack.Atype.IsReadOnly = true;

                    if (Pack.TotalInmoney != null)
                        Pack.TotalInmoney.IsEnabled = false;
                }
            }

            // A single account is shown directly and is locked when its usercode is "2191" or the
            // bill uses BillUseLanvatoType.
            if (atypeInfo.Count == 1) {
                IHashObject oneAtype = atypeInfo[0] as IHashObject;
                Pack.Form.DataController.SetValue(Pack.Atype.DisplayField, oneAtype.GetValue<string>("afullname"));
                Pack.Atype.Value = oneAtype.GetValue<string>("atypeid");

                if (oneAtype.GetValue<string>("usercode") == "2191" || Pack.BillUseLanvatoType()) {
                    Pack.Atype.IsReadOnly = true;
                    Pack.TotalInmoney.IsEnabled = false;
                }
            }

            // A non-zero paytype on any account makes both the account field and the paid amount
            // read-only, on top of the states set above.
            if (bMult)
            {
                if (pack.Atype != null)
                {
                    Pack.Atype.IsReadOnly = true;
                }
                if (pack.TotalInmoney != null)
                {
                    Pack.TotalInmoney.IsReadOnly = true;
                } 
            }

            //设置会员充值时..
            SetCidIsEnabledByVip(atypeInfo);
        }
        /// <summary>
        /// Changes result in place, which is loadBill in the draft callback. It does so only when
        /// BillEditEmployee is on, the user id is "00001" and etypeid is empty: the empty employee
        /// and department are filled from the logged-in user.
        /// </summary>
        private void DataDeal(IHashObject result) {
            if (UserConfig.BillEditEmployee) {
                if (UserInfo.UserID == "00001") {//超级用户且员工没选择
                    if (string.IsNullOrEmpty(result.GetValue <string>("etypeid"))) {//会员用收银账户保存多次，此时的账户就变成了管理员了！，不如用原来的登录人信息，暂时采取这种简单处理方法
                        result["etypeid"] = UserInfo.UserID;
                        result["efullname"] = UserInfo.UserName;
                        result["dfullname"] = UserInfo.DepartmentName;
                        result["dtypeid"] = UserInfo.DepartmentID;
                        // When the service answers true for the bill type, a new bill code is
                        // fetched with the updated result and replaces billcode.
                        bool flags = new BillPublicServiceProxy().BillIfReGetBillCode((int)result["billtype"], "经手人编号");//重新取单据编号
                        if (flags) {
                            TService service = base.Service;
                            IHashObject billdata = service.GetNewBillCode(result);
                            result["billcode"] = billdata["billcode"];
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Fills the five receivable/payable total labels; the Denominated value is sent as the
        /// first argument and the Subsite value as the second.
        /// </summary>
        public void GetYsYfTotal()
        {
            string subsiteNum = "";
            string ktypeNum = "";

            subsiteNum = Pack.Denominated.Value == null ? string.Empty : Pack.Denominated.Value.ToString();
            ktypeNum = Pack.Subsite.Value == null ? string.Empty : Pack.Subsite.Value.ToString();

            string ysyfcount = 0.00M.ToTotalDisplay();
            // Without a Denominated value the labels show formatted zero, and the form's
            // DataSource is left untouched.
            if (subsiteNum == string.Empty)
            {
                Pack.yftotal.Text = ysyfcount;
                Pack.ystotal.Text = ysyfcount;
                Pack.ysyftotal.Text = ysyfcount;
                Pack.yuftotal.Text = ysyfcount;
                Pack.yustotal.Text = ysyfcount;
            }
            else
            {
                TService service = base.Service;
                IHashObject data = service.GetYSYFYuSYuFTotal(subsiteNum, ktypeNum, (int)Pack.BillType);
                // A null reply shows zeros; keys missing from a reply default to 0.00 each.
                if (data != null)
                {
                    Pack.yftotal.Text = data.GetValue<decimal>("billyftotal", 0.00M).ToTotalDisplay();
                    Pack.ystotal.Text = data.GetValue<decimal>("billystotal", 0.00M).ToTotalDisplay();
                    Pack.ysyftotal.Text = data.GetValue<decimal>("billysyftotal", 0.00M).ToTotalDisplay();
                    Pack.yuftotal.Text = data.GetValue<decimal>("billyuftotal", 0.00M).ToTotalDisplay();
                    Pack.yustotal.Text = data.GetValue<decimal>("billyustotal", 0.00M).ToTotalDisplay();
                }
                else
                {
                    Pack.yftotal.Text = ysyfcount;
                    Pack.ystotal.Text = ysyfcount;
                    Pack.ysyftotal.Text = ysyfcount;
                    Pack.yuftotal.Text = ysyfcount;
                    Pack.yustotal.Text = ysyfcount;
                }

                (Pack.Form.DataSource as IHashObject)["billyftotal"] = data == null ? ysyfcount : data.GetValue<decimal>("billyftotal", 0.00M).ToTotalDisplay();
                (Pack.Form.DataSource as IHashObject)["billystotal"] = data == null ? ysyfcount : data.GetValue<decimal>("billystotal", 0.00M).ToTotalDisplay();
                (Pack.Form.DataSource as IHashObject)["billysyftotal"] = data == null ? ysyfcount : data.GetValue<decimal>("billysyftotal", 0.00M).ToTotalDisplay();
                (Pack.Form.DataSource as IHashObject)["billyuftotal"] = data == null ? ysyfcount : data.GetValue<decimal>("billyuftotal", 0.00M).ToTotalDisplay();
                (Pack.Form.DataSource as IHashObject)["billyustotal"] = data == null ? ysyfcount : data.GetValue<decimal>("billyustotal", 0.00M).ToTotalDisplay();
            }
        }

        /// <summary>
        /// Empty hook; BindDraftBill and the draft callback both call it right after doAccountQty,
        /// with the updated bill data.
        /// </summary>
        public virtual void LoadDrftTakeData(IHashObject data) {

        }

        public void ClearGridSortFlag(GoodsBillUI pack) {
            // Grids that don't exist on this bill are skipped; each one present has its sort flag
            // cleared.
            var grids = new DataGrid[] { pack.Grid, pack.GridIn, Pack.GridOut, pack.GridRI, pack.GridCombination };
            foreach (DataGrid grid in grids) {
                if (grid != null) {
                    grid.ClearSortFlag();
                }
            }
        }

        public void doAtypeChange(object sender, EventArgs e) {
            // Any change of account marks the bill modified before currency enabling is updated
            // from the sender.
            _modified = true;
            SetCurrencyIsEnbale(sender);
        }

    }
}
