/*
 * Runs the bill form for consignment goods received ("受托代销收货单"). It loads the layout, sets up
 * buy-side pricing, and fills the detail grid from three sources: purchase orders picked in a
 * popup, rows taken from other bills, and a template import that the server stages and returns.
 * Each source builds a header hash or a row list, assigns it to the form or grid, and recomputes
 * row amounts through GridCalcRunner. The costSaleCheck box is a shared switch: when it is
 * checked, prices are zeroed, discount is forced to 1 and price columns are locked. _refreshUI,
 * DoCostInChange and both import paths all read it. The isLoadOrder flag makes doKtypeChange skip
 * the base warehouse handling while an order's data is being set on the form.
 */
using CarpaClient;
using CarpaClient.Base;
using CarpaClient.Common;
using CarpaClient.ImportOCX;
using CarpaClient.QP.Stat;
using CarpaClient.QP.Vch;
using CarpaClient.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using SelneFen.Base;
using SelneFen.Common;
using SelneFen.ImportOCX;
using CarpaClient.Plug;
using SelneFen.QP.Stat;
using SelneFen.QP.Vch;
using SelneFen.Utils;
using CarpaClient.Vch.PriceRules;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;

using Carpa.Net;
using Carpa.Collections;
using CarpaClient.Vch;

namespace SelneFen.Vch
{
    //受托代销收货单
    public class StSendBillAction : GoodsBillAction<StSendBillForm, StSendBillServiceProxy>
    {
        /// <summary>
        /// Read only by doKtypeChange; it is raised and reset around a single assignment in
        /// _doLoadOrderBillData.
        /// </summary>
        private bool isLoadOrder = false;

        /// <summary>
        /// Hands an existing form to the base action instead of building a new one.
        /// </summary>
        public StSendBillAction(StSendBillForm form) : base(form) { }
        public StSendBillAction() { }
        /// <summary>
        /// Builds the form from the GAML layout at the relative path Vch/StSendBill.gaml.
        /// </summary>
        protected override StSendBillForm CreateForm()
        {
            return GamlReader.LoadForm<StSendBillForm>("Vch/StSendBill.gaml");
        }

        public override void Initialize()
        {
            // Base initialization runs first, and the handler, enable state and price handler
            // below are applied on top of it.
            base.Initialize();

            // Pressing Enter in the supplier selector goes to doBtypeSelectorEnterPress, which
            // applies that supplier's default discount and price type.
            Form.Btype.Selector.AfterEnterPress = doBtypeSelectorEnterPress;

            // The permission flag can only turn the cost-price box off. A box that the base left
            // disabled stays disabled even with the permission.
            Form.costSaleCheck.IsEnabled = Form.costSaleCheck.IsEnabled && CarpaClient.Limit.LIMIT_BUY_ALLOWCURRENTPRICEINSTORAGE;

            // Pricing uses the buy-side price handler factory, tied to this form's Pack and its
            // grid calculator.
            PriceHandler = BuyPriceHandlerFacotry.Default.Create(Pack, GridCalcRunner);
        }

        /// <summary>
        /// Seeds a new detail row. Tax and discount come from the bill header, so a fresh row
        /// starts at the header rates. The other fields get neutral values: orderid -1, unit rate
        /// 1, zero counts and days, and empty unit and serial text. doImportBill combines imported
        /// rows with these defaults.
        /// </summary>
        protected override void _initDetailData(IHashObject data)
        {
            // The header data source must be a HashObject here, or the cast throws.
            var form = (HashObject)Form.DataSource;
            // GetValue<decimal?> leaves the field null when the header has no tax or discount yet.
            data["tax"] = form.GetValue<decimal?>("tax");
            data["discount"] = form.GetValue<decimal?>("discount");

            data["orderid"] = -1;
            data["isunittwo"] = 0;
            data["unitrate"] = 1;
            data["ifserial"] = 0;
            data["serial"] = "";
            data["unitone"] = "";
            data["unittwo"] = "";
            data["inputcostprice"] = 0;
            data["serialcount"] = 0;
            data["validdays"] = 0;
        }

        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            // The base fills the row from the chosen product first, so the price computation sees
            // the filled row and the selected product data.
            base._doPtypeSelectorFillData(rowData, selectedData);
            ComputePtypePrice(rowData, selectedData);
        }

        public override void _refreshUI()
        {
            var form = this.Form;
            // Only the exact text "1" means read-only. Any other value, including an empty one,
            // keeps the bill editable.
            var hdnGridReadOnly = (form.hdnGridReadOnly.Value).ToString();
            var isReadAndWrite = hdnGridReadOnly != "1";
            // These header fields and buttons are enabled or disabled as one group by the
            // read-only state.
            IControl[] editArray = {form.PriceType, form.Tax, form.Discount, form.BillDate, form.BillCode
                            ,form.Employee,form.Subsite,form.Department,form.Btype,form.Stock,form.Explain
                            ,form.Comment,form.ShowHeadDetail,form.PriceAdjust
                            ,form.UserCodeOrFullName,form.QueryFilter,form.QueryPtype
                            ,form.btnSendMessage,form.LoadAuditBill,form.LoadDraft,form.VaildataDraft
                            ,form.VaildataSave,form.ImportBill,form.Denominated,form.Currency,form.entryCode
                            ,form.btnImport,form.RefreashAccountQty,form.costSaleCheck,form.StockInDeadline
                            };
            BatchEnabled(editArray, isReadAndWrite);
            // Close is enabled only in read-only mode, the reverse of the editing controls.
            this.Form.btnClose.IsEnabled = !isReadAndWrite;
            this.Form.Grid.IsReadOnly = !isReadAndWrite;

            // The audit button appears only when the bill is read-only.
            Form.auditBill.IsVisible = !isReadAndWrite;

            // Without the cost-price permission the box is disabled, whatever the base or
            // Initialize set.
            if (!CarpaClient.Limit.LIMIT_CHECKCOSTPRICE)
            {
                Form.costSaleCheck.IsEnabled = false;
            }

            // The query button shows only for a bill whose number id is not -1 and only with the
            // bill-check permission.
            this.Form.btnQueryBill.IsVisible = Convert.ToInt32(this.Form.BillNumberId.Value) != -1
                && CarpaClient.Limit.LIMIT_BILLCENTEROT_BILLCHECK;

            // Discount and the price columns are editable only when the bill is editable and
            // cost-price mode is off.
            this.Form.Discount.IsEnabled = isReadAndWrite && !Form.costSaleCheck.IsChecked;
            CostSetColumnEnabled(isReadAndWrite && !Form.costSaleCheck.IsChecked);

            // Rate visibility is refreshed only in editable mode.
            if (isReadAndWrite)
                this.RateVisible();
        }

        ///<summary>保存时服务器端检查的函数，覆盖基类函数</summary>
        protected override bool doSaveCheck(CarpaClient.Vch.Bill data)
        {
            // The && short-circuits, so the client-side detail check on the grid runs only after
            // the base check passes.
            return base.doSaveCheck(data)
                && CursorControl.CheckDetailsData(data, Form.Grid, Pack.BillType, 0);
        }

        /// <summary>
        /// Masks the footer totals of twelve price and amount columns with "****" when the bill
        /// carries nocostlimit. Bills opened with the page parameter isini set to "1" are left
        /// unmasked. Order loading and bill import both call this after replacing the data.
        /// </summary>
        protected override void doSetRelaceText(IHashObject loadBill)
        {
            if (!loadBill.GetValue<bool>("nocostlimit")) return;
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1") return;

            this.Form.Grid.FindColumn("curmsaleprice").FooterReplaceText = "****";
            this.Form.Grid.FindColumn("nsaletotal").FooterReplaceText = "****";
            this.Form.Grid.FindColumn("nsaleprice").FooterReplaceText = "****";
            this.Form.Grid.FindColumn("curmdiscountprice").FooterReplaceText = "****";
            this.Form.Grid.FindColumn("ntotal").FooterReplaceText = "****";
            this.Form.Grid.FindColumn("curmtaxprice").FooterReplaceText = "****";
            this.Form.Grid.FindColumn("ntaxtotal").FooterReplaceText = "****";
            this.Form.Grid.FindColumn("ntaxmoney").FooterReplaceText = "****";
            this.Form.Grid.FindColumn("total").FooterReplaceText = "****";
            this.Form.Grid.FindColumn("discounttotal").FooterReplaceText = "****";
            this.Form.Grid.FindColumn("taxmoney").FooterReplaceText = "****";
            this.Form.Grid.FindColumn("taxtotal").FooterReplaceText = "****";
        }

        public void doBtypeSelectorEnterPress(object sender, EnterPressEventArgs e, IHashObject result)
        {
            // A null result means nothing was chosen, and the supplier defaults are left
            // untouched.
            if (result == null)
                return;
            SetBtypeAppend(result);
        }

        //供应商选择器事件
        public void doBtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Reads the chosen supplier from the selector itself, not from the event args.
            var selector = (sender as XWSelectorEdit).Selector as BGTypeSelector;
            var result = selector.SelectedData as IHashObject;
            SetBtypeAppend(result);
        }

        /// <summary>
        /// Applies a chosen supplier's defaults to the header. First comes the bill discount
        /// "buyzekou", then the default price type "buyprice".
        /// </summary>
        private void SetBtypeAppend(IHashObject result)
        {
            IHashObject rowData = Pack.Form.DataSource as IHashObject;

            //整单折扣
            NumberEdit discounEdit = Pack.Discount;
            // The supplier discount is applied only when gridtype is "2" or "4" and cost-price
            // mode is off. In cost mode the discount stays forced at 1.
            if (result.ContainsKey("buyzekou") && result["buyzekou"] != null)
                if ((rowData["gridtype"].ToString() == "2" || rowData["gridtype"].ToString() == "4") && !Form.costSaleCheck.IsChecked)
                {
                    // The header data is written first, then GridCalcRunner pushes the discount
                    // into the rows, and the edit's display value is updated last.
                    rowData[discounEdit.DataField] = result["buyzekou"];
                    GridCalcRunner._doChangeBillDiscount(Convert.ToDecimal(result["buyzekou"]));
                    discounEdit.Value = result["buyzekou"];
                }

            //默认价格
            DropDownEdit edit = Pack.PriceType;
            // A buyprice of "0" skips price-type selection entirely, with no alert.
            if (result.ContainsKey("buyprice") && Convert.ToString(result["buyprice"]) != "0")
            {
                bool isNoLost = true;
                // Looks for a price-type item whose value text equals buyprice. The loop does not
                // stop at a match, and every match writes the same value. Example: buyprice "3"
                // with items valued 1 to 7 selects item 3 with no alert. Buyprice "9" matches
                // nothing and raises the alert.
                for (int i = 0, l = edit.ItemCount; i < l; i++)
                {
                    var item = edit.Items[i];
                    if (item.Value.ToString() == result["buyprice"].ToString())
                    {
                        edit.Value = result["buyprice"];
                        isNoLost = false;
                    }
                }
                // The alert fires only when no item matched, and its text is built from the
                // supplier's buyprice.
                UIUtils.CheckAlert(isNoLost, ClientBillUtils.BuyPriceAlertMsg(result.GetValue<string>("buyprice")));
            }
        }

        public void doKtypeChange(object sender, EventArgs e)
        {
            // While an order is being put on the form, the base warehouse-change logic is skipped.
            // Otherwise the order's warehouse would trigger it.
            if (isLoadOrder) return;
            base.doKtypeChange(sender, e);
        }

        /// <summary>
        /// Opens the order picker and loads the chosen orders. The branch must be filled first when
        /// SysData.IfSType is on. The picker receives the header's supplier, branch, warehouse,
        /// employee and currency, plus bill type "301" and this bill's own type.
        /// </summary>
        public void doLoadOrder(object sender, EventArgs e)
        {
            var grid = Pack.Grid;
            var rowData = Pack.Form.SaveData().Clone();
            UIUtils.CheckError(string.IsNullOrEmpty(rowData.GetValue<string>("stypeid")) && SysData.IfSType, "请先选择分支机构！");
            var popup = ObjectFactory.Create<LoadOrderBillAction>(typeof(LoadOrderBillAction));
            var pageParams = new HashObject();

            pageParams.Add("billType", "301");
            // A null supplier id or name is passed as an empty string. The branch, warehouse and
            // employee values are passed as they are.
            pageParams.Add("btypeid", (rowData.GetValue<string>("dealbtypeid") == null) ? "" : rowData.GetValue<string>("dealbtypeid"));
            pageParams.Add("bfullname", (rowData.GetValue<string>("dealbname") == null) ? "" : rowData.GetValue<string>("dealbname"));
            pageParams.Add("stypeid", rowData.GetValue<string>("stypeid"));
            pageParams.Add("sfullname", rowData.GetValue<string>("sfullname"));
            pageParams.Add("ktypeid", rowData.GetValue<string>("ktypeid"));
            pageParams.Add("kfullname", rowData.GetValue<string>("kfullname"));
            pageParams.Add("etypeid", rowData.GetValue<string>("etypeid"));
            pageParams.Add("efullname", rowData.GetValue<string>("efullname"));
            pageParams.Add("cid", Form.Currency.Value);
            pageParams.Add("cidname", Form.Currency.Text);
            pageParams.Add("oldbilltype", (int)this.Pack.BillType);
            pageParams.CopyTo(popup.PageParams);
            popup.ExecuteModal();
            popup.Form.Ok += delegate
            {
                IList data = popup.ReturnData;
                this.ClearGridSortFlag(Pack);
                // The server returns the selected orders, and each one goes through
                // _doLoadOrderBillData. That method starts from the form's current saved data, so
                // each bill builds on the form state left by the one before it.
                Service.LoadOrderBill(data, delegate(IList listResult)
                {
                    foreach (IHashObject Row in listResult)
                    {
                        this._doLoadOrderBillData(grid, Row, Service);
                        // After each order the audit flag is cleared, AuditValue is set to 2, and
                        // the UI and audit button are refreshed.
                        this.Pack._auditFlag = false;
                        this.Pack.AuditValue = 2;
                        this._refreshUI();
                        this.RefreshAuditBill();

                        // In single-warehouse mode the header warehouse is pushed into the grid
                        // rows.
                        if (!isMulKtype)
                        {
                            new StatUtils().RefreshGridKtype(Form.Stock, Form.Grid);
                        }
                        // The branch is locked once an order is loaded.
                        Form.Subsite.IsReadOnly = true;
                    }
                    // Cost-price mode is applied again to the new rows. The checkbox itself is
                    // passed as sender because DoCostInChange casts sender to a CheckBox.
                    this.DoCostInChange(Form.costSaleCheck, null);
                });

            };
        }

        // 加载订单
        private void _doLoadOrderBillData(Galbenia.Windows.Controls.DataGrid grid, IHashObject loadBill, StSendBillServiceProxy buyBillService)
        {
            // CheckError stops the load with "没有找到订单!" when the server returned a null bill.
            UIUtils.CheckError(loadBill == null, "没有找到订单!");
            var frm = Pack.Form;
            var rowData = frm.SaveData().Clone();
            Decimal? hisTax = rowData.GetValue<decimal?>("tax");

            // isGetCode decides whether the server issues a new bill code. It is set when the form
            // has no branch but the order has one. Otherwise the server is asked whether the
            // warehouse part ("仓库编号"), and after that the employee part ("经手人编号"), needs a new
            // code, in each case only when the form lacks the value and the order supplies it. The
            // checks stop at the first true.
            bool isGetCode = false;
            if (string.IsNullOrEmpty(rowData.GetValue<string>("stypeid")) && !string.IsNullOrEmpty(loadBill.GetValue<string>("stypeid")))
            {
                isGetCode = true;
            }
            if (!isGetCode && (string.IsNullOrEmpty(rowData.GetValue<string>("ktypeid")) && !string.IsNullOrEmpty(loadBill.GetValue<string>("ktypeid"))))
            {
                isGetCode = new BillPublicServiceProxy().BillIfReGetBillCode(Convert.ToInt32(Pack.BillTypeEdit.Value), "仓库编号");
            }
            if (!isGetCode && (string.IsNullOrEmpty(rowData.GetValue<string>("etypeid")) && !string.IsNullOrEmpty(loadBill.GetValue<string>("etypeid"))))
            {
                isGetCode = new BillPublicServiceProxy().BillIfReGetBillCode(Convert.ToInt32(Pack.BillTypeEdit.Value), "经手人编号");
            }

            // 审核提醒时间
            if (!string.IsNullOrEmpty(loadBill.GetValue<string>("btypeid")))
            {
                rowData["alertday"] = string.IsNullOrEmpty(loadBill.GetValue<string>("paymentltime")) ? null 
                    : (loadBill.GetValue<decimal>("paymentltime") == 0) ? null : loadBill["paymentltime"];
            }

            // The order's fields are copied over the form data, and then tax, rate and sysrow are
            // set explicitly from the order.
            AppUtils._copyTo(loadBill, ref rowData);
            rowData["tax"] = loadBill["tax"];
            rowData["rate"] = loadBill["rate"];
            rowData["sysrow"] = loadBill["sysrow"];
            IList billDetails = (IList)rowData["details"];
            //行数限制
            int maxRowCount = grid.MaxRowCount;
            // Rows past the grid's MaxRowCount are dropped after this alert. Example: an order
            // with 120 rows and a limit of 100 shows the alert, and only rows 0 to 99 are
            // considered.
            string alertMsg = "调入的订单总行数" + billDetails.Count + "大于单据设置的总行数" + maxRowCount + "\n系统将截取" + maxRowCount
                + "行后面的数据！\n若实际应用需要超过行数限制，请分成两张或多张单据进行处理！";
            UIUtils.CheckAlert(billDetails.Count > maxRowCount, alertMsg);
            IList details = new HashObjectList();
            for (int i = 0; i < maxRowCount && i < billDetails.Count; i++)
            {
                var srcRowData = (IHashObject)billDetails[i];
                // Service rows (isservice 1) are skipped, but they still count toward the row
                // limit because the index advances.
                if ((srcRowData).GetValue<int>("isservice", 0).Equals(1))
                    continue;
                // A row with reachqty 0 is kept as it is. Other rows are recomputed from quantity
                // and assistant unit.
                if (srcRowData.GetValue<decimal>("reachqty") == 0)
                    details.Add(srcRowData);
                else
                {
                    // The three prices are saved before QtyChange and SetAssistantUnit, because
                    // those calls can change them.
                    Decimal curmtaxprice = srcRowData.GetValue<Decimal>("curmtaxprice", 0);
                    Decimal curmSalePrice = srcRowData.GetValue<Decimal>("curmsaleprice", 0);
                    Decimal curmdiscountprice = srcRowData.GetValue<Decimal>("curmdiscountprice", 0);
                    GridCalcRunner.QtyChange(srcRowData);
                    GridCalcRunner.SetAssistantUnit(srcRowData);

                    // Restores the price picked by BuyBaseCalcuRule and reruns its change cascade:
                    // 0 for sale price, 1 for discount price, 2 for tax-inclusive price. Example:
                    // under rule 1 a discount price of 8.5 that QtyChange turned into 8 is reset
                    // to 8.5, and CurmDiscountPriceChange recomputes the rest. Any other rule
                    // value keeps the recomputed row.
                    switch (UserConfig.BuyBaseCalcuRule)
                    {
                        case 0:
                            if (srcRowData.GetValue<Decimal>("curmsaleprice", 0) != curmSalePrice)
                            {
                                srcRowData["curmsaleprice"] = curmSalePrice;
                                GridCalcRunner.CurmSalePriceChange(srcRowData);
                            }
                            break;
                        case 1:
                            if (srcRowData.GetValue<Decimal>("curmdiscountprice", 0) != curmdiscountprice)
                            {

                                srcRowData["curmdiscountprice"] = curmdiscountprice;
                                GridCalcRunner.CurmDiscountPriceChange(srcRowData);
                            }
                            break;
                        case 2:
                            if (srcRowData.GetValue<Decimal>("curmtaxprice", 0) != curmtaxprice)
                            {
                                srcRowData["curmtaxprice"] = curmtaxprice;
                                GridCalcRunner.CurmTaxPriceChange(srcRowData);
                            }
                            break;
                    }

                    details.Add(srcRowData);
                }
            }
            IHashObject newRowData = rowData;
            if (isGetCode)
            {
                // The details are cleared before the server call, so only the header goes up for
                // the new code. The kept rows are attached afterwards.
                rowData["details"] = null;
                newRowData = buyBillService.BuyLoadOrderReGetBillCode(rowData);
            }
            newRowData["details"] = details;
            // When the multi-code setting is "1", the details are replaced by the server's rows
            // carrying the supplier's own product codes.
            if (Pack.UserConfigHash.GetValue<string>("ifmulticode") == "1")
            {
                IList resultData = ((GoodsBillServiceProxy)Service).GetCustomerCode(newRowData["btypeid"].ToString(), (IList)newRowData["details"]);
                newRowData["details"] = resultData;
            }
            // Account quantities are filled on the new data before it is shown.
            doAccountQty(newRowData);
            // The flag shields the data source assignment, so doKtypeChange skips the base
            // warehouse change only while the order is being loaded.
            isLoadOrder = true;
            try
            {
                frm.DataSource = newRowData;
            }
            finally
            {
                isLoadOrder = false;
            }
            // Custom data from the order is imported using the billid of the first detail row.
            // IsTriggerOtherFunction is raised only for the duration of that call.
            if ((newRowData["details"] as IHashObjectList).Count > 0)
            {
                Pack.IsTriggerOtherFunction = true;
                ImportBillLoadCustomData(BillType.CgdbGm, (newRowData["details"] as IHashObjectList)[0].GetValue<int>("billid", -1), null);
                Pack.IsTriggerOtherFunction = false;
            }
            //显示字段的设置
            doSetRelaceText(newRowData);
        }

        // 显示购销纪录
        public void doShowVkInfo(object sender, EventArgs e)
        {
            // Passes the selected row together with the supplier, bill type and branch values,
            // converted to text.
            new StatUtils().doShowVkInfo(Form.Grid.SelectedRowData, this.Form
                , Form.Btype.Value.ToString()
                , Form.BillType.Value.ToString()
                , Form.Subsite.Value.ToString());
        }

        // 历史订单
        public void doHistoryOrder(object sender, EventArgs e)
        {
            // Needs a selected row with a non-empty typeid. If no row is selected, the first test
            // already fails and the typeid lookup is not reached.
            var rowData = Form.Grid.SelectedRowData;
            UIUtils.CheckError(!(rowData != null
                && rowData.ContainsKey("typeid"))
                || rowData["typeid"].ToString() == "",
                "没有选中商品！");
            PageAction popup = ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Vch.SelectHistoryOrderBillAction));
            // The whole row is copied into the popup parameters, and then stypeid is overwritten
            // with the header branch.
            rowData.CopyTo(popup.PageParams);
            popup.PageParams["stypeid"] = Form.Subsite.Value;
            popup.ExecuteModal();
        }

        // 导入单据
        public void doImportBill(object sender, EventArgs e)
        {
            // Works on a clone of the saved form data, so the form does not change until the Ok
            // handler assigns the clone back.
            IHashObject bill = Form.SaveData(true).Clone();
            IList billDetails = (IList)bill["details"];
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ImportBillAction));
            // Passes a fixed list of bill type codes, the current row count and the branch to the
            // import dialog.
            action.PageParams["billtypes"] = "301,34,6,144,146,305,300,11,45,140,142,17,21,57,184,185,187,188,178,191,196,197,215,139,126";
            action.PageParams["billcount"] = billDetails.Count;
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                // The header warehouse is cleared because imported rows may come from other
                // warehouses.
                bill["ktypeid"] = null;
                bill["kfullname"] = null;
                // In single-warehouse mode the account quantities of the rows already on the bill
                // are cleared.
                if (!this.isMulKtype)
                {
                    new StatUtils().ClearAccountQty(billDetails);
                }
                IHashObject rowData = action.Form.SaveData();
                IList selectedItems1 = (IList)rowData["SelectedItems1"];
                // The explain text is copied from each selected header, so the last one wins.
                // AllowCurrenyTrac runs for every one of them.
                for (int i = 0, l = selectedItems1.Count; i < l; i++)
                {
                    IHashObject selectedData = (HashObject)selectedItems1[i];
                    bill["explain"] = selectedData["explain"];
                    this.AllowCurrenyTrac(selectedData);
                }

                IList selectedItems = (IList)rowData["SelectedItems"];
                for (int i = 0, l = selectedItems.Count; i < l; i++)
                {
                    // Each selected detail is converted, combined with the new-row defaults from
                    // _initDetailData, and then given fresh currency and assistant-unit values.
                    IHashObject selectedData = (HashObject)selectedItems[i];
                    selectedData = new StatUtils().doImportBillRowData(selectedData);
                    HashObject newRowData = new HashObject(); ;
                    _initDetailData(newRowData);
                    IHashObject rd = StringHelper.CombineHash(newRowData, selectedData);
                    GridCalcRunner.CurrencyChange(rd);
                    GridCalcRunner.SetAssistantUnit(rd);
                    // Builds the unit conversion text. Example: munit "box", munitrate 12.50 and
                    // unit "pcs" give "1 box = 12.5 pcs", because the format drops trailing zeros.
                    rd["conversionrelationship"] = string.Format("1 {0} = {1} {2}", rd.GetValue<string>("munit", "")
                        , rd.GetValue<decimal>("munitrate", 1).ToString("0.########"), rd.GetValue<string>("unit", ""));
                    // In cost-price mode the sale price of an imported row is zeroed and its
                    // dependent amounts are recomputed.
                    if (Form.costSaleCheck.IsChecked)
                    {
                        rd["curmsaleprice"] = 0;
                        GridCalcRunner.CurmSalePriceChange(rd);
                    }
                    // A row is flagged nocostlimit when the user lacks the cost-price permission
                    // and the dialog did not report noprice.
                    if (!CarpaClient.Limit.LIMIT_CHECKCOSTPRICE && !rowData.GetValue<bool>("noprice", false))
                    {
                        rd["nocostlimit"] = true;
                    }
                    billDetails.Add(rd);
                }
                // In single-warehouse mode every row, old and imported, loses its warehouse and
                // cargo fields, so the warehouse handling that runs afterwards can fill them.
                if (!Pack._IfUseMulKtype)
                {
                    for (int i = 0; i < billDetails.Count; i++)
                    {
                        IHashObject row = (IHashObject)billDetails[i];
                        if (row.ContainsKey("ktypeid")) row["ktypeid"] = null;
                        if (row.ContainsKey("kfullname")) row["kfullname"] = null;
                        if (row.ContainsKey("ktypeid2")) row["ktypeid2"] = null;
                        if (row.ContainsKey("kfullname2")) row["kfullname2"] = null;
                        if (row.ContainsKey("outcargoid")) row["outcargoid"] = null;
                        if (row.ContainsKey("incargoid")) row["incargoid"] = null;
                        if (row.ContainsKey("cargofullnameout")) row["cargofullnameout"] = null;
                        if (row.ContainsKey("cargofullnamein")) row["cargofullnamein"] = null;
                        if (row.ContainsKey("cargoid")) row["cargoid"] = null;
                        if (row.ContainsKey("cargofullname")) row["cargofullname"] = null;
                    }
                }
                bill["details"] = billDetails;
                // The header gets the same nocostlimit rule as the rows, and doSetRelaceText reads
                // it to decide on masking.
                bill["nocostlimit"] = !CarpaClient.Limit.LIMIT_CHECKCOSTPRICE && !rowData.GetValue<bool>("noprice", false);
                Form.DataSource = bill;
                ((GoodsBillServiceProxy)Service).IfReGetBillCode((int)Pack.BillType, "仓库编号", result =>
                {
                    if (result) ButtonClickRunner.doGetNewBillCode("GET");
                });
                // After the data is assigned: the grid warehouse, account quantities and prices
                // are refreshed, footers are masked, and the form is marked modified.
                ChangeGridKtype(Form.Stock);
                doChangeAccountQty(Form.Stock);
                RefreshPrice(Form.Grid);
                doSetRelaceText(bill);
                _modified = true;
            };
        }

        //配件详情
        public void DoPtypeDetailClick(object sender, EventArgs e)
        {
            var rowData = Form.Grid.SelectedRowData;
            UIUtils.CheckError(!(rowData != null
                && rowData.ContainsKey("typeid"))
                || rowData["typeid"].ToString() == "",
                "没有选中商品！");
            // Marks the selected grid row itself with ifptypedetail "1" before copying it into the
            // popup parameters.
            rowData["ifptypedetail"] = "1";
            PageAction popup = ObjectFactory.Create<PageAction>(typeof(PtypeEditAction));
            rowData.CopyTo(popup.PageParams);
            popup.ExecuteModal();
        }

        // 历史报价
        public void doHistoryBj(object sender, EventArgs e)
        {
            new StatUtils().doHistoryBj(Form.Grid.SelectedRowData
                , Form.BillType.Value.ToString()
                , Form.Subsite.Value.ToString());
        }

        // 历史库存对比
        public void doHistoryKcXj(object sender, EventArgs e)
        {
            new StatUtils().doHistoryKcXj(Form.Grid.SelectedRowData
                , Form.BillType.Value.ToString()
                , Form.Subsite.Value.ToString());
        }

        // 历史采购订单
        public void doLsCgdd(object sender, EventArgs e)
        {
            // This handler and the similar ones below run the underlying action only while its
            // button is visible and enabled.
            if (Form.VkInof.IsVisible && Form.VkInof.IsEnabled)
            {
                doShowVkInfo(sender, e);
            }
        }

        //销售入库时效数量
        public void doStockInTimeQty(object sender, EventArgs e)
        {
            // Unlike the other wrappers, this one checks only visibility, not the enabled state.
            if (Form.StockQtyInTime.IsVisible)
            {
                doStockQtyInTime(sender, e);
            }
        }

        /// <summary>
        /// 价格分析
        /// </summary>
        public void doJgck(object sender, EventArgs e)
        {
            if (Form.StockPriceInfo.IsVisible && Form.StockPriceInfo.IsEnabled)
            {
                doPmPriceInfo(sender, e);
            }
        }

        /// <summary>
        /// 库存分布
        /// </summary>
        public void doKcfb(object sender, EventArgs e)
        {
            if (Form.StockDistribute.IsVisible && Form.StockDistribute.IsEnabled)
            {
                doStockDistribute(sender, e);
            }
        }

        ///<summary>历史报价</summary>
        public void doLsbj(object sender, EventArgs e)
        {
            if (Form.HistoryBj.IsVisible && Form.HistoryBj.IsEnabled)
            {
                doHistoryBj(sender, e);
            }
        }

        /// <summary>
        /// 历史库存
        /// </summary>
        public void doXnkcxj(object sender, EventArgs e)
        {
            if (Form.VirtualKcXj.IsVisible && Form.VirtualKcXj.IsEnabled)
            {
                doHistoryKcXj(sender, e);
            }
        }

        // 导入单据
        public void doDrdjmx(object sender, EventArgs e)
        {
            if (Form.ImportBill.IsVisible && Form.ImportBill.IsEnabled)
            {
                doImportBill(sender, e);
            }
        }

        // 配件详情
        public void doPjxq(object sender, EventArgs e)
        {
            if (Form.ptypeDetail.IsVisible && Form.ptypeDetail.IsEnabled)
            {
                DoPtypeDetailClick(sender, e);
            }
        }

        public void doGridFocus(object sender, EventArgs e)
        {
            // Moves keyboard focus to the detail grid.
            Form.Grid.Focus();
        }

        public void DoUpFile(object sender, EventArgs e)
        {
            // Returns silently when the upload button is hidden or disabled.
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled) return;
            IHashObject pageParams = new HashObject();
            pageParams["readonly"] = (Form.hdnGridReadOnly.Value).ToString();
            pageParams["billtype"] = Form.BillType.Value;
            pageParams["billindextype"] = 0;//单据索引，用于启用多个采购订单时，区分不同订单
            pageParams["billnumberid"] = Form.BillNumberId.Value;
            pageParams["guid"] = Pack.BillGuid;
            QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            pageParams.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            upAction.Form.Ok += delegate(object s1, CancelEventArgs e1)
            {
                // The attachment popup is cleared on every Ok. It is rebuilt, and the form marked
                // changed, only when the upload reports a count above zero.
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                IHashObject upData = upAction.GetUpData;
                if (upData.GetValue<int>("count", 0) > 0)
                {
                    doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.UploaAttachments);
                }
            };
        }

        // 加载后马上发送memtime 修改时间时，使用最新日期
        public void doFormLoaded(object sender, EventArgs e)
        {
            // The callback is empty, so only the server call itself has any effect here.
            Service.getLoadedData(delegate()
            {
            });
        }

        /// <summary>
        /// 单据Excel导入操作
        /// </summary>
        internal void doImport(object sender, EventArgs e)
        {
            // Imports detail rows from the server-side import template. The branch is required
            // when SysData.IfSType is on, and a header warehouse is always required.
            IHashObject rowData = Pack.Form.SaveData().Clone();
            UIUtils.CheckError(string.IsNullOrEmpty(rowData.GetValue<string>("stypeid")) && SysData.IfSType, "请先选择分支机构！");
            UIUtils.CheckError(string.IsNullOrEmpty(rowData.GetValue<string>("ktypeid")), "请选择仓库！");
            // Composite key passed as the import user id. It is built from the user ID, a fixed
            // text containing bill type 144, and the branch id.
            string userid = UserInfo.UserID + "я144#" + rowData.GetValue<string>("stypeid");
            //导入程序设定相关的属性
            ((GoodsBillServiceProxy)Service).DeleteImportInfo(UserInfo.UserID, "144");
            IHashObject param = new HashObject();
            param.Add(ConfigKeyData.UserID, userid);
            param.Add("billtype", "144");
            ImportUtils.SendConfigData("受托代销收货单模板.xml", ImportUtils.Add(param));

            // Turns the header price type into the price field name the server uses for rows with
            // no imported price.
            string priceType = GetPricetype(Form.PriceType.Value);
            // 显示导入的内容
            IList dt = ((GoodsBillServiceProxy)Service).ShowImportInfoByPrices(UserInfo.UserID, "144"
                , (Form.Subsite.Value ?? string.Empty).ToString()
                , priceType);

            // When the server returns no rows, the grid and header are left unchanged.
            if (dt.Count > 0)
            {
                int num = 0;
                IList billDetails = Form.Grid.SaveData();
                for (int i = 0, l = dt.Count; i < l; i++)
                {
                    var rd = (HashObject)dt[i];
                    // A null or blank strprice falls back to curmsaleprice2 for both price and
                    // strprice. Otherwise the imported text becomes the sale price.
                    if (rd["strprice"] == null)
                    {
                        rd["price"] = rd["curmsaleprice2"];
                        rd["strprice"] = rd["curmsaleprice2"];
                        num = 0;
                    }
                    else
                    {
                        if (rd["strprice"].ToString().Trim().Length == 0)
                        {
                            rd["price"] = rd["curmsaleprice2"];
                            rd["strprice"] = rd["curmsaleprice2"];
                            num = 0;
                        }
                        else
                        {
                            rd["curmsaleprice"] = rd["strprice"];
                            num = 1;
                        }
                    }
                    // Missing or blank tax and discount take the header's current text.
                    if (rd["tax"] == null)
                    {
                        rd["tax"] = Form.Tax.Text.Trim();
                    }
                    else
                    {
                        if (rd["tax"].ToString().Trim().Length == 0)
                        {
                            rd["tax"] = Form.Tax.Text.Trim();
                        }
                    }
                    if (rd["discount"] == null)
                    {
                        rd["discount"] = Form.Discount.Text.Trim();
                    }
                    else
                    {
                        if (rd["discount"].ToString().Trim().Length == 0)
                        {
                            rd["discount"] = Form.Discount.Text.Trim();
                        }
                    }

                    // With both settings on, a row without a produce date gets the bill date.
                    if (UserConfig.BuybillProdateUseBilldate && UserConfig.IfUseProduceDate && string.IsNullOrEmpty(rd.GetValue<string>("producedate", string.Empty)))
                    {
                        //单据导入使用采购日期为生产日期
                        rd["producedate"] = Form.BillDate.Value;
                    }
                    // The expiry date is computed only when the settings allow it, a produce date
                    // exists, shelf-life days are non-zero and no expiry date was given. Example:
                    // a produce date plus 30 usefullifeday gives the date 30 days later.
                    if (UserConfig.ChangeDateCalculate && UserConfig.IfUseProduceDate && UserConfig.IfUseValidDate && !string.IsNullOrEmpty(rd.GetValue<string>("producedate", string.Empty)) && rd.GetValue<int>("usefullifeday") != 0 && string.IsNullOrEmpty(rd.GetValue<string>("validdate", string.Empty)))
                    {
                        //如果配置修改要单据日期变化时重新计算导入失效日期
                        rd["validdate"] = rd.GetValue<DateTime>("producedate").AddDays(rd.GetValue<int>("usefullifeday"));
                    }

                    // Each change cascade below runs only for a non-zero imported value. A zero or
                    // missing value leaves what ToRowData produced.
                    var nrd = ToRowData(rd);
                    if (rd.GetValue<decimal>("strprice", 0) != 0)
                    {
                        nrd["curmsaleprice"] = rd.GetValue<decimal>("strprice", 0);
                        GridCalcRunner.CurmSalePriceChange(nrd);
                    }
                    if (rd.GetValue<decimal>("mqty", 0) != 0)
                    {
                        nrd["mqty"] = rd.GetValue<decimal>("mqty");
                        GridCalcRunner.MQtyChange(nrd);
                    }
                    if (rd.GetValue<decimal>("discount", 0) != 0)
                    {
                        nrd["discount"] = rd.GetValue<decimal>("discount");
                        GridCalcRunner.AllDiscountChange(nrd);
                    }
                    if (rd.GetValue<decimal>("tax", 0) != 0)
                    {
                        nrd["tax"] = rd.GetValue<decimal>("tax");
                        GridCalcRunner.AllTaxChange(nrd);
                    }
                    // A row with no cargo gets the default cargo of its warehouse from the server.
                    if (nrd.GetValue<int>("cargoid", 0) == 0)
                    {
                        nrd["cargoid"] = Service.GetDefaultCargoSt(nrd.GetValue<string>("ktypeid", ""));
                    }
                    // Cost-price mode overrides the imported values: price 0, discount 1, tax 0,
                    // then a recompute.
                    if (Form.costSaleCheck.IsChecked)
                    {
                        nrd["curmsaleprice"] = 0;
                        nrd["discount"] = 1;
                        nrd["tax"] = 0;
                        GridCalcRunner.CurmSalePriceChange(nrd);
                    }

                    nrd["conversionrelationship"] = string.Format("1 {0} = {1} {2}", nrd.GetValue<string>("munit", ""), nrd.GetValue<decimal>("munitrate", 1).ToString("0.########")
                        , nrd.GetValue<string>("unit", ""));
                    nrd["pricesource"] = "来自单据信息导入";

                    // Rows are appended to the current grid rows, not written over them.
                    AppBillUtils.GetGoodsOnlyCargo(Pack, null, nrd, nrd);
                    billDetails.Add(nrd);
                }
                // The grid is rebound first, so that SaveData includes the new rows when account
                // quantities are computed.
                this.Form.Grid.DataSource = billDetails;
                IHashObject rowData2 = Form.SaveData();
                doAccountQty(rowData2);
                ((GoodsBillServiceProxy)Service).DeleteImportInfo(UserInfo.UserID, "144");
                // In single-warehouse mode the header warehouse is emptied and the
                // warehouse-change logic runs, wrapped in IsTriggerOtherFunction.
                if (!Pack._IfUseMulKtype)
                {
                    Form.Stock.Value = "";
                    Form.Stock.Text = "";
                    Pack.IsTriggerOtherFunction = true;
                    doKtypeChange(Form.Stock, null);
                    Pack.IsTriggerOtherFunction = false;
                }
            }
        }

        /// <summary>
        /// Maps the price-type value to a field name. Values 1 to 5 give "PreBuyPrice1" to
        /// "PreBuyPrice5", 6 gives "TopBuyPrice", 7 gives "retailprice", and anything else gives
        /// "". Example: 3 gives "PreBuyPrice3". A null value converts to 0 and gives "".
        /// </summary>
        internal string GetPricetype(object d)
        {
            string priceType = "";
            int td = Convert.ToInt32(d);
            if (td >= 1 && td <= 5)
            {
                priceType = "PreBuyPrice" + td;
            }
            else
            {
                switch (td)
                {
                    case 6:
                        priceType = "TopBuyPrice";
                        break;
                    case 7:
                        priceType = "retailprice";
                        break;
                }
            }
            return priceType;
        }

        /// <summary>
        /// 切换成本价改变列状态
        /// </summary>
        internal void DoCostInChange(object sender, EventArgs e)
        {
            // Sender must be a Galbenia CheckBox, because the cast throws for anything else.
            // doLoadOrder passes costSaleCheck for this reason.
            IHashObject rowData = Form.SaveData().Clone();
            IList details = (IList)rowData["details"];
            bool isChecked = ((Galbenia.Windows.Controls.CheckBox)sender).IsChecked;
            // Checking the box forces the header discount to 1. Unchecking does not restore the
            // header discount.
            if (isChecked)
            {
                Form.Discount.Value = 1;
            }
            foreach (IHashObject detail in details)
            {
                // Non-gift rows are relabelled "成本价" when checked or "手工输入" when unchecked, and
                // zeroed only when checked. Unchecking does not restore their prices. Gift rows
                // just lose their price source.
                if (detail.GetValue<string>("isgift", "") != "1")
                {
                    detail["pricesource"] = isChecked ? "成本价" : "手工输入";
                    detail["promotype"] = "0";
                    if (isChecked) SetPriceToZero(detail);
                }
                else
                {
                    detail["pricesource"] = "";
                }
            }
            CostSetColumnEnabled(!isChecked);
            rowData["details"] = details;
            // The grid is rebound to the edited detail list, so the changes made on the clone
            // become visible.
            Form.Grid.DataSource = (IList)rowData["details"];
        }

        /// <summary>
        /// Turns the header discount, the editable price and amount columns, and the price-adjust
        /// control on or off together.
        /// </summary>
        private void CostSetColumnEnabled(bool enable)
        {
            Form.Discount.IsEnabled = enable;
            Form.Grid.FindColumn("curmsaleprice").IsEnabled = enable;
            Form.Grid.FindColumn("nsaletotal").IsEnabled = enable;
            Form.Grid.FindColumn("nsaleprice").IsEnabled = enable;
            Form.Grid.FindColumn("discount").IsEnabled = enable;
            Form.Grid.FindColumn("curmdiscountprice").IsEnabled = enable;
            Form.Grid.FindColumn("curmtaxprice").IsEnabled = enable;
            Form.Grid.FindColumn("ntaxtotal").IsEnabled = enable;
            Form.Grid.FindColumn("ntotal").IsEnabled = enable;
            Form.Grid.FindColumn("ntaxmoney").IsEnabled = enable;
            Form.PriceAdjust.IsEnabled = enable;
        }

        /// <summary>
        /// Zeroes every price and amount field and sets the discount to 1. PriceChange then
        /// recomputes the row's dependent values from price 0.
        /// </summary>
        private void SetPriceToZero(IHashObject rowData)
        {
            decimal td = 0;
            rowData["price"] = td;
            rowData["costprice"] = td;
            rowData["price"] = td;
            rowData["discountprice"] = td;
            rowData["discounttotal"] = td;
            rowData["taxprice"] = td;
            rowData["taxtotal"] = td;
            rowData["discount"] = 1;
            rowData["trackprice"] = td;
            GridCalcRunner.PriceChange(rowData); 
        }
    }
}
