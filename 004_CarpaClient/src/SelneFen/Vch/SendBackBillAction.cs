/*
 * Drives the return-goods bill form: it loads the layout, wires selector, grid and button
 * handlers, and toggles which controls are editable or visible. Those toggles depend on page
 * parameters (isini for opening-balance bills, isallchange for full editing), flags in
 * ServerContext and hidden form fields (hdnGridReadOnly, isom, isyapi). Choosing a business unit,
 * by Enter or by selection, runs SetReadOnlyVal, which sets price locks, discount, the default
 * price type and the save buttons, and may re-price all rows on the server. Saving runs the base
 * checks and then a per-row validation that stops at the first bad row. Rows can also be added by
 * importing other bills or by template import.
 */
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Utils;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using System.Collections.Generic;
using Carpa.Net;
using SelneFen.Common;
using CarpaServer.Vch.Proxy;
using CarpaServer.Common.Proxy;
using SelneFen.Utils;
using System.Collections;
using Galbenia.Windows;
using CarpaClient.Vch.PriceRules;
using System.Linq;
using CarpaClient.Plug;
using Math = CarpaClient.Math;
using Button = Galbenia.Windows.Controls.Button;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using MessageBox = Galbenia.Windows.Common.MessageBox;
using CarpaClient.Vch;


namespace SelneFen.Vch
{
    /// <summary>
    /// 退货单的类
    /// </summary>
    public class SendBackBillAction : GoodsBillAction<SendBackBillForm, SendBackBillServiceProxy>
    {

        /// <summary>
        /// Wraps a form that already exists instead of loading one from the layout.
        /// </summary>
        public SendBackBillAction(SendBackBillForm form)
            : base(form)
        { }

        public SendBackBillAction() { }

        protected override SendBackBillForm CreateForm()
        {
            // Builds the form from the Vch/SendBackBill.gaml layout through GamlReader.
            return GamlReader.LoadForm<SendBackBillForm>("Vch/SendBackBill.gaml");
        }

        #region 其他事件

        /// <summary>
        /// 初始化业务
        /// </summary>
        public override void Initialize()
        {
            // Runs the shared goods-bill setup first; everything below adds return-bill specifics
            // on top of it.
            base.Initialize();
            ((BaseTypeSelector)Form.Btype.Selector).AfterEnterPress = doBtypeSelectorEnterPress;
            // Pressing Enter in the business-unit selector goes to doBtypeSelectorEnterPress. Both
            // deletion paths, the selected-row delete and the delete-column click, go to handlers
            // that cancel whenever canDeleteColumn is false.
            Form.Grid.SelectedRowDeleting += new EventHandler<System.ComponentModel.CancelEventArgs>(Grid_SelectedRowDeleting);
            (Form.Grid.FindColumn("deleteColumn") as RowDeleteColumn).Click += new EventHandler<RowDeleteColumnClickEventArgs>(SaleOrderBillAction_Click);
            // Subsite and business unit are locked only when a subsite value is already present
            // and ServerContext says IfStypeCanModify is false. ServerContext must hold a boxed
            // bool under that key, because it is unboxed directly.
            if (!string.IsNullOrEmpty(Convert.ToString(Form.Subsite.Value)) && (bool)ServerContext["IfStypeCanModify"] == false)
            {
                Pack.Subsite.IsReadOnly = true;
                Pack.Btype.IsReadOnly = true;
            }

            /*从“往来单位计算给单据设置相关属性”，那里扣过来”*/
            IHashObject bill = (HashObject)ServerContext["bill"];
            // A missing cannotmodifyprice counts as false. When it is true, price, total and price
            // type become read-only, the same lock that SetPriceReadOnly applies.
            if (bill.GetValue<bool>("cannotmodifyprice", false))
            {
                Form.Grid.Columns["price"].IsReadOnly = true;
                Form.Grid.Columns["total"].IsReadOnly = true;
                Form.PriceType.IsReadOnly = true;
            }
            // The receivable, payable and combined balance fields start hidden before GetYsYfTotal
            // fetches those balances.
            Form.ystotal.IsVisible = false;
            Form.yftotal.IsVisible = false;
            Form.ysyftotal.IsVisible = false;
            /*取应收应付往来账等信息*/
            GetYsYfTotal();
            //判定行删除前
            Form.Grid.RowDeleting += new EventHandler<DataGridRowDeletingEventArgs>(Grid_RowDeleting);
            //价格处理器
            PriceHandler = SalePriceHandlerFacotry.Default.Create(Pack, GridCalcRunner);
        }

        protected override void InitlizeIniBill()
        {
            Button btn;
            // The opening-balance setup runs only when the page parameter isini equals "1". It
            // runs the base setup, hides sale-bill loading and NCompleteTotal, unlocks the
            // warehouse, code, name, cargo and invoice columns, shows the cost columns and
            // retitles the form.
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1")
            {
                base.InitlizeIniBill();
                // When the form has no LoadSaleBill control, a new unattached Button takes the
                // visibility change, so the next line needs no null check.
                btn = Form.FindControl<Button>("LoadSaleBill") ?? new Button();//调入销售单按钮
                btn.IsVisible = false;
                Form.NCompleteTotal.IsVisible = false;
                Pack.Grid.Columns["ktypeid"].IsReadOnly = false;
                Pack.Grid.Columns["usercode"].IsReadOnly = false;
                Pack.Grid.Columns["fullname"].IsReadOnly = false;
                Pack.Grid.Columns["cargoid"].IsReadOnly = false;
                Pack.Grid.Columns["invoiceqty"].IsReadOnly = false;
                Pack.Grid.Columns["invoicenqty"].IsReadOnly = false;
                Pack.Grid.Columns["ninvoicemoneyex"].IsReadOnly = false;
                Form.Grid.FindColumn("costprice").IsVisible = true;
                Form.Grid.FindColumn("costtotal").IsVisible = true;
                Form.Title = "期初未开票发出商品退货单";
                Pack.lblTitle.Text = "期初未开票发出商品退货单";
                // Import stays visible only if it already was and the user also holds the
                // opening-bill import right.
                Form.Import.IsVisible = Form.Import.IsVisible && CarpaClient.Limit.LIMIT_INI_BILLS_IMPORT;
                Form.NCompleteTotal.IsVisible = false;
                (Form.Grid.FindColumn("goodsnumber") as XWSelectorColumn).AllowHandInput = true;
            }
            //退货单根据原销售单单号加载值改变未开票数量金额显示列表
            var isLookOldBill = !(((int)Form.BillNumberId.Value) == -1);
            // isLookOldBill is true for any BillNumberId other than -1. For example, 57 shows the
            // three uninvoiced quantity and amount columns and -1 hides them. BillNumberId must
            // hold a boxed int for the cast above.
            Form.Grid.FindColumn("uninvoiceqty").IsVisible = isLookOldBill;
            Form.Grid.FindColumn("unninvoicemoneyex").IsVisible = isLookOldBill;
            Form.Grid.FindColumn("uninvoicemoneyex").IsVisible = isLookOldBill;
        }

        /// <summary>
        /// 初始化单据默认换算率行参数
        /// </summary>
        /// <param name="data"></param>
        protected override void _initDetailData(IHashObject data)
        {
            // Each new detail row takes the base defaults first. It then copies the header tax and
            // discount (null when the header has none) and gets the fixed markers below.
            base._initDetailData(data);
            // The form data source has to be a HashObject; otherwise the as-cast yields null and
            // the next line throws.
            var Form_DataSource = Form.DataSource as HashObject;//销售单的tax和discount
            data["tax"] = Form_DataSource.GetValue<decimal?>("tax");
            data["discount"] = Form_DataSource.GetValue<decimal?>("discount");
            data["inputcostprice"] = 0;/*只用于期初导入时使用，默认为未录入*/
            data["goodsnumberprice"] = -1; /*用于商品编码手工录入时使用的，默认异常*/
            data["handzerocost"] = 0;  //0为默认值。核销金额：1-成本；0-发出商品金额
            // oldbillnumberid starts null. BindDraftBillComplete later checks it on the first
            // detail row (greater than 0) to decide whether to lock the header party fields.
            data["oldid"] = null;
            data["oldbillnumberid"] = null;
        }

        /// <summary>
        /// 更改单据UI
        /// </summary>
        public override void _refreshUI()
        {
            // hdnGridReadOnly must hold a boxed int. Only "1" means read-only; any other value
            // leaves the bill editable.
            var hdnGridReadValue = ((int)Form.hdnGridReadOnly.Value).ToString();  //读写状态
            bool IsEnableState = hdnGridReadValue != "1";//可用状态           

            // isallchange=1 forces the editable state whatever hdnGridReadOnly says. It also
            // triggers ControlUIWhenModifyPostedBill at the end of this method.
            if (PageParams.GetValue<int>("isallchange", 0) == 1)//允许全改
            {
                IsEnableState = true;
            }  
            //可用状态控件列表
            var ups2 = new IControl[] { Form.Tax, Form.Discount, Form.btnAllDiscount,  Form.PriceType, Form.BillDate, Form.BillCode, Form.Employee,                Form.Subsite, Form.Department, Form.Btype, Form.Stock, Form.Explain, Form.Comment, Form.ShowHeadDetail,  Form.PriceAdjust,                Form.btnSendMessage, Form.LoadSaleBill, Form.LoadAuditBill, Form.LoadDraft,                Form.VaildataDraft, Form.VaildataSave, Form.Denominated, Form.NCompleteTotal,                Form.Currency, Form.IfInvoice, Form.StockInDeadline, Form.entryCode, Form.btnImport};

            // Every listed control follows one enabled flag, while the close button and the audit
            // mark take the opposite state.
            BatchEnabled(ups2, IsEnableState);
            Form.btnClose.IsEnabled = !IsEnableState;
            Form.auditBill.IsVisible = !IsEnableState;
            // Currency is set again after BatchEnabled, overriding it. The currency control is
            // enabled only when the bill is editable and system data has foreign currency turned
            // on.
            Form.Currency.IsEnabled = IsEnableState && SysData.IsForeignCurrency;
            Form.Grid.IsReadOnly = !IsEnableState;
            // The query-bill button needs a real bill number (not -1) and the bill-center check
            // right.
            Form.btnQueryBill.IsVisible = ((int)Form.BillNumberId.Value != -1) && CarpaClient.Limit.LIMIT_BILLCENTEROT_BILLCHECK;

            if (IsEnableState)
            {
                // Unit-rate columns are refreshed only in the editable state.
                RateVisible();//是否显示换算率
            }
            if (PageParams.GetValue<int>("isallchange", 0) == 1)//允许全改
            {
                ControlUIWhenModifyPostedBill();//允许全改
            }
        }
        #endregion
        #region 处理关联时操作

        /// <summary>
        /// 选择往来单位后触发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="result"></param>
        public void doBtypeSelectorEnterPress(object sender, EnterPressEventArgs e, IHashObject result)
        {
            // An Enter press with no selected result leaves everything unchanged.
            if (result == null) return;
            SetReadOnlyVal(result);
        }

        public void doBtypeSelectorSelected(object sender,SelectorSelectedEventArgs e)
        {
            // The sender must be an XWSelectorEdit whose selector is a BKTypeSelector, otherwise
            // the cast chain ends in null. Unlike the Enter path, this path also recomputes the
            // after-preference amount.
            var bfs = (sender as XWSelectorEdit).Selector as BKTypeSelector;
            var result = (IHashObject)bfs.SelectedData;
            SetReadOnlyVal(result);
            doCalAfterPreference();
        }

        private void UpdatePrice()
        {
            // Re-prices every grid row on the server with the header price type and swaps the
            // returned rows in as the grid data source in the callback. It does nothing when the
            // grid is empty or no price type is chosen.
            var gridData = Form.Grid.SaveData();
            if (gridData == null || gridData.Count == 0) return;
            if (Form.PriceType.Value == null) return;
            // The numeric value of the PriceType control is turned into a price type by
            // AppBillUtils before the server call.
            var pricetype = AppBillUtils.PriceType(Convert.ToInt32(Form.PriceType.Value));
            Service.GetPrice(gridData, pricetype, (Datasource) => { Form.Grid.DataSource = Datasource; });
        }
        private void SetReadOnlyVal(IHashObject result)
        {
            // The order matters. Price locks are set first, then SetBtypeAppend may change
            // PriceType, then UpdatePrice reads that PriceType, so rows get re-priced with the
            // unit's default type.
            SetPriceReadOnly(result);
            SetBtypeAppend(result);

            if (result.GetValue<bool>("cannotmodifyprice", false))
            {
                UpdatePrice();
            }
        }

        /// <summary>
        /// 设置往来单位一系列属性
        /// </summary>
        /// <param name="result"></param>
        private void SetBtypeAppend(IHashObject result)
        {
            //销售单处理
            bool cannotmodifyprice = result.GetValue<bool>("cannotmodifyprice", false);
            var bill = this.Form;
            var data = Pack.Form.DataSource as IHashObject;
            // The discount change below applies only when the unit carries salezekou and the
            // bill's gridtype is "2" or "4".
            var discount = Pack.Discount;
            //应税劳务的时候,折扣总是为100.
            if (result.ContainsKey("salezekou") && result["salezekou"] != null && //数据中存在折扣
                ((data["gridtype"].ToString() == "2" || data["gridtype"].ToString() == "4")))
            {
                // The unit discount is written to the data source, pushed through the whole-bill
                // discount calculation and then shown in the Discount control. For example,
                // salezekou 0.9 reaches the calculation as 0.9m.
                data[discount.DataField] = result["salezekou"];
                new GridCalcRunnerNew(Pack)._doChangeBillDiscount(Convert.ToDecimal(result["salezekou"]));
                //执行整单折扣
                discount.Value = result["salezekou"];
            }

            //设置默认价格
            var pt = Pack.PriceType;
            // A non-empty price other than "0" names the unit's default price type. For example,
            // price "3" sets PriceType only if one of its items has the value "3".
            if (!string.IsNullOrEmpty(Convert.ToString(result["price"])) && Convert.ToString(result["price"]) != "0")
            {
                //判断价格类型在价格列表中，再赋值，否则不赋值
                bool flag = true;
                // flag stays true when no item matches. The loop does not break, so a later
                // matching item would set the same value again.
                for (int i = 0, len = pt.ItemCount; i < len; i++)
                {
                    var li = pt.Items[i];
                    if (li.Value.ToString() == result["price"].ToString())
                    {
                        pt.Value = result["price"];
                        flag = false;
                    }
                }
                // Save buttons are disabled only when the unit's price type is missing from the
                // list and price edits are forbidden; every other combination enables them.
                // CheckAlert receives flag, so the missing-type case is the one passed as the
                // alert condition.
                NoPriceLimitSet(!flag || !cannotmodifyprice);
                UIUtils.CheckAlert(flag, ClientBillUtils.PriceAlertMsg(result.GetValue<string>("price")));
            }
            else
            {
                // With no default price on the unit, both save buttons are enabled.
                NoPriceLimitSet(true);
            }
        }

        /// <summary>
        /// Enables or disables the save and draft-save buttons together.
        /// </summary>
        private void NoPriceLimitSet(bool b)
        {
            Form.VaildataSave.IsEnabled = b;
            Form.VaildataDraft.IsEnabled = b;
        }

        public override void LoadOldBill(string billnumberId, int billtype, string ktypeid, string idStr, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Passes the fixed code 403 ahead of the caller's billtype. The same code is used in
            // doVaildata and doImport.
            Service.LoadOldSendBill(billnumberId, 403, billtype, ktypeid, idStr, onSuccess);
        }

        /// <summary>
        /// 退货时 需要结合价格政策 处理后再计算数量和单价
        /// </summary>
        /// <param name="rowData"></param>
        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            // ComputePtypePrice runs on the row after the base fill has written the selected
            // product into it.
            base._doPtypeSelectorFillData(rowData, selectedData);
            ComputePtypePrice(rowData, selectedData);
        }

        public override void QueryPtypeVipDiscountPrice(System.Collections.IList bill, string vipCountType, decimal CardTypeDiscount, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            // Passes the VIP discount price query to the service unchanged.
            Service.QueryPtypeVipDiscountPrice(bill, vipCountType, CardTypeDiscount, onSuccess);
        }

        /// <summary>
        /// 保存的时候检查 明细表的内容
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        protected override bool doSaveCheck(CarpaClient.Vch.Bill data)
        {
            // The detail checks run only when the base check passes, because && short-circuits.
            return base.doSaveCheck(data) && CheckDetailsData(data);
        }

        private bool CheckDetailsData(CarpaClient.Vch.Bill data)
        {
            // Rows are checked in order and the method stops at the first failed rule. It alerts,
            // focuses the offending column on that row and returns FocusColumn's result. Messages
            // use __rowIndex + 1, so index 0 is reported as row 1.
            var details = data.details;
            for (int i = 0; i < details.Count; i++)
            {
                var row = details[i];
                var txt = "第{0}行商品没有填写";
                var text = string.Format(txt, row.__rowIndex + 1);
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(row.fullname), text + "商品！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.UserCode, row.__rowIndex);
                // Quantity and discount use IsNullOrZero alone, so a zero there is rejected.
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(row.qty), text + "数量！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Qty, row.__rowIndex);
                // This price check and the amount checks below pair IsNullOrZero with != 0, so a
                // zero value never triggers them.
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(row.price) && row.price != 0, text + "单价！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Price, row.__rowIndex);
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(row.taxprice) && row.taxprice != 0, text + "税后单价！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.TaxPrice, row.__rowIndex);
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(row.discountprice) && row.discountprice != 0, text + "折后单价！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.DisCountPrice, row.__rowIndex);
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(row.discount), text + "扣率！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.DisCount, row.__rowIndex);
                // The discount rate must lie strictly between 0 and 10. For example, 0 and 10 are
                // rejected and 9.5 passes.
                if (UIUtils.CheckAlert(row.discount >= 10 || row.discount <= 0, text + "扣率，且系统要求大于0小于10！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.DisCount, row.__rowIndex);
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(row.tax) && row.tax != 0, text + "税率！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Tax, row.__rowIndex);
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(row.nsaletotal) && row.nsaletotal != 0, text + "金额！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Total, row.__rowIndex);
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(row.discounttotal) && row.discounttotal != 0, text + "折后金额！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.DisCountTotal, row.__rowIndex);
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(row.taxtotal) && row.taxtotal != 0, text + "含税金额！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.TaxTotal, row.__rowIndex);
                // The unit-rate check is left to ClientBillUtils. When it reports a problem, the
                // unit-rate column gets focus.
                if (ClientBillUtils.CheckGridNunitRate(row, 0)) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Unitrate, row.__rowIndex);
                // Cost price and cost total are required only on opening-balance bills (isini
                // "1"). There a missing value fails, while a zero passes.
                if (UIUtils.CheckAlert(!row.costprice.HasValue && PageParams.GetValue<string>("isini", "0") == "1", text + "成本单价！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.CostPrice, row.__rowIndex);
                if (UIUtils.CheckAlert(!row.costtotal.HasValue && PageParams.GetValue<string>("isini", "0") == "1", text + "成本金额！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.CostTotal, row.__rowIndex);
                // Compares magnitudes, so the sign of a return quantity does not matter. For
                // example, qty -5 with invoiceqty -6 fails because 6 > 5.
                if (UIUtils.CheckAlert(Math.Abs(row.invoiceqty) > Math.Abs(row.qty), string.Format("第{0}行商品已开票数量大于基本单位数量！", row.__rowIndex + 1))) return CursorControl.FocusColumn(Form.Grid, GridColumnName.UserCode, row.__rowIndex);
            }
            return true;
        }
        #endregion

        #region 整单计算操作

        public void doShowHisSaleInfo(object sender, EventArgs e)
        {
            // Btype, Subsite and BillType must all have values, since each one is converted with
            // ToString.
            new CarpaClient.QP.Stat.StatUtils().doShowHisSaleInfo(Form.Grid.SelectedRowData, Form.Btype.Value.ToString(), Form, Form.Subsite.Value.ToString(), Form.BillType.Value.ToString());
        }

        #endregion

        #region 费用栏处理

        public void doPreferenceChange(object sender, EventArgs e)
        {
            // The form is saved first. The recalculation then reads npreferencemoney from the
            // form's data source.
            Form.SaveData(true);
            doCalAfterPreference();
        }

        private void doCalAfterPreference()
        {
            // The after-preference amount is the ntaxtotal column summary minus npreferencemoney
            // (0 when absent), rounded to the total digits. For example, 1000.00 - 25.50 gives
            // 974.50. The method returns quietly when any of the three controls is missing.
            var data = Pack.Form.DataSource as IHashObject;
            if (Pack.Form.FindControl<NumberEdit>("Preference") == null) return;
            if (Pack.Form.FindControl<DataGrid>("Grid").FindColumn("ntaxtotal") == null) return;
            /*优惠金额*/
            decimal? Preference = data.GetValue<decimal?>("npreferencemoney", 0);
            /*非折扣金额之和*/
            decimal? ntaxtotal = Pack.Form.FindControl<DataGrid>("Grid").FindColumn("ntaxtotal").SummaryValue; /*约定是所有含税金额为可不打折扣金额*/
            if (Pack.Form.FindControl<NumberEdit>("AfterPreference") == null) return;
            // With no column summary, the field is cleared to an empty string instead of showing a
            // number.
            if (ntaxtotal == null)
            {
                data["afterpreference"] = "";
                Pack.Form.FindControl<NumberEdit>("AfterPreference").Value = data["afterpreference"];
            }
            else
            {
                // The rounding precision comes from DigitConfig for the Total digit type.
                data["afterpreference"] = (ntaxtotal - Preference).roundTo(DigitConfig.GetRountDigit(DigitType.Total));
                Pack.Form.FindControl<NumberEdit>("AfterPreference").Value = data["afterpreference"];
            }
        }
        #endregion

        #region 计算操作
        /// <summary>
        /// 计算总计时会触发
        /// </summary>
        public void doSummaryChanged(object sender, EventArgs e)
        {
            // Every summary change recomputes the after-preference amount so it stays in step with
            // the row totals.
            doCalAfterPreference();
        }
        #endregion

        #region 环境操作

        /// <summary>
        /// 关联以后触发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doStockInTimeQty(object sender, EventArgs e)
        {
            // The in-time stock quantity check runs only while its panel is visible.
            if (Form.StockQtyInTime.IsVisible)
            {
                doStockQtyInTime(sender, e);
            }
        }

        /// <summary>
        /// 商品销售情况分析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLsxsqk(object sender, EventArgs e)
        {
            // Sales history opens only when its entry is visible and enabled and the bill
            // assistant is visible.
            if (Form.HisSaleInof.IsVisible && Form.HisSaleInof.IsEnabled && Form.BillAssistant.IsVisible)
            {
                doShowHisSaleInfo(sender, e);
            }
        }

        /// <summary>
        /// 价格查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doJgck(object sender, EventArgs e)
        {
            // Price info opens only when its entry is visible and enabled.
            if (Form.StockPriceInfo.IsVisible && Form.StockPriceInfo.IsEnabled) doPmPriceInfo(sender, e);
        }

        public void doGridFocus(object sender, EventArgs e)
        {
            Form.Grid.Focus();
        }

        /// <summary>
        /// 头仓库变更
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSendBackKtypeChange(object sender, EventArgs e)
        {
            // Warehouse info is requested for the new header warehouse. The callback may fetch a
            // new bill code for it and stores baseinfo in ktypeinfo. The steps after the call do
            // not use that callback's result.
            var IsOm = Form.isom.Value != null && Form.isom.Value.ToString() == "1";
            Service.GetKtypeInfo(((SelectorEdit)sender).Value.ToString(), (int)Pack.BillType, "仓库编号", (re) =>
            {
                if (Convert.ToBoolean(re["billcode"])) ButtonClickRunner.doGetNewBillCode(((SelectorEdit)sender).Value.ToString());
                Form.ktypeinfo.Value = re["baseinfo"];
            });
            // The header warehouse is pushed to the grid rows before the cargo space, account
            // quantity and price updates.
            ChangeGridKtype(sender as SelectorEdit);
            // Cargo spaces are changed when cargo-space management is off or the bill is OM (isom
            // "1").
            if (!UserConfig.mngcargospace)
                doChangeCargoSpace(sender);
            if (IsOm)
            {
                doChangeCargoSpace(sender);
            }
            doChangeAccountQty(sender);
            RefreshPriceAfterHeadSelected(sender, e);
        }

        /// <summary>
        /// 上传附件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoUpFile(object sender, EventArgs e)
        {
            // Quits unless the upload button is visible and enabled and the bill assistant is
            // visible.
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled || !Form.BillAssistant.IsVisible) return;

            // The upload page gets the read-only flag, bill type, index type 0, bill number and
            // bill guid.
            var args = new HashObject();
            args["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            args["billtype"] = Form.BillType.Value;
            args["billindextype"] = 0;
            args["billnumberid"] = Form.BillNumberId.Value;
            args["guid"] = Pack.BillGuid;

            var upAction = ObjectFactory.Create<CarpaClient.QP.Vch.QP_BillUpFileAction>(typeof(CarpaClient.QP.Vch.QP_BillUpFileAction));
            // The arguments are copied into the upload action's PageParams before it runs modally.
            args.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            // On Ok, the attachment popup is cleared. It is rebuilt, and the form marked as
            // changed, only when the upload reports a count above 0.
            upAction.Form.Ok += (s1, e1) =>
            {
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                var data = upAction.GetUpData;
                if (data.GetValue<int>("count", 0) > 0)
                {
                    doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.Auditied);
                }
            };
        }

        #endregion

        #region 保存等操作

        protected override void SetPriceCanModify(IHashObject loadBill)
        {
            // A loaded bill applies the same price locks as a unit selection.
            SetPriceReadOnly(loadBill);
        }

        private void SetPriceReadOnly(IHashObject loadBill)
        {
            // Convert.ToString tolerates a null value here, unlike the int cast in _refreshUI.
            string hdnGridReadValue = Convert.ToString(Form.hdnGridReadOnly.Value);  //读写状态
            bool IsEnableState = hdnGridReadValue != "1";
            // When price edits are forbidden, price, total and price type are locked and tax and
            // discount are not touched. The else branch does not unlock the price and total
            // columns.
            if (loadBill.GetValue<bool>("cannotmodifyprice", false))
            {
                Form.Grid.Columns["price"].IsReadOnly = true;
                Form.Grid.Columns["total"].IsReadOnly = true;
                Form.PriceType.IsReadOnly = true;
            }
            else
            {
                // ServerContext must hold bools under taxReadOnly and discountReadOnly. When one
                // is true, that control is disabled whatever the bill state is.
                Form.Tax.IsEnabled = (bool)ServerContext["taxReadOnly"] ? false : IsEnableState;
           		Form.Discount.IsEnabled = (bool)ServerContext["discountReadOnly"] ? false : IsEnableState;
                // Price type is read-only when the bill is read-only or the user lacks the
                // sale-price choice right.
                Form.PriceType.IsReadOnly = !IsEnableState || !CarpaClient.Limit.LIMIT_SALEPRCECHOISE;
            }
        }

        /// <summary>
        /// 设置om控件状态
        /// </summary>
        private void SetOmControlState()
        {
            // Only OM bills (isom "1") are changed; nothing here re-enables controls on other
            // bills.
            bool IsOm = Form.isom.Value != null && Form.isom.Value.ToString() == "1";
            if (IsOm)
            {
                Form.Btype.IsReadOnly = true;
                Form.Denominated.IsReadOnly = true;
                Form.Currency.IsReadOnly = true;
                Form.LoadDraft.IsVisible = false;
                Form.Tax.IsEnabled = false;
                Form.Discount.IsEnabled = false;
                Form.PriceType.IsEnabled = false;
                Form.BillAssistant.IsEnabled = false;
                // Every grid column whose data field is not in this list is disabled, which leaves
                // only serial, warehouse, cargo, item, goods number and the two quantity columns
                // editable.
                var columnNames = new[] { "serialsel", "ktypeid", "cargoid", "itemid", "goodsnumber", "mqty", "nqty" };
                foreach (var oColumn in Form.Grid.Columns)
                {
                    if (Array.IndexOf(columnNames, oColumn.DataField) < 0)
                        oColumn.IsEnabled = false;
                }
            }
        }

        public override void OMSetContol()
        {
            // Read-only bills keep their state, and only editable ones get the OM locks.
            if (Form.hdnGridReadOnly.Value.ToString() == "1") return;
            SetOmControlState();
        }

        public void doLoaded(object sender, EventArgs e)
        {
            //增加期初判断导入
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1" && PageParams.ContainsKey("dr"))
            {
                ImportData(sender, e);
            }
            // getLoadedData is called with an empty success callback.
            Service.getLoadedData(new WebServiceSucceedEventHandler(() => {  }));
            // Convert.ToBoolean gives false for a missing ifDraft, so the locks below apply only
            // to drafts.
            if (!Convert.ToBoolean(ServerContext["ifDraft"])) return;
            SetOmControlState();
            bool IsBELVOVEL = Form.isyapi.Value != null && Form.isyapi.Value.ToString() == "1";
            // For isyapi "1", the header party fields are locked, draft loading is hidden and a
            // Subsite change event is raised.
            if (IsBELVOVEL)
            {
                Form.Btype.IsReadOnly = true;
                Form.Denominated.IsReadOnly = true;
                Form.Currency.IsReadOnly = true;
                Form.LoadDraft.IsVisible = false;
                Form.Subsite.RaiseChange();
            }
        }

        /// <summary>
        /// 币种改变后
        /// </summary>
        /// <param name="subsite"></param>
        protected override void CurrencyChangeCustom(object sender, EventArgs e)
        {
            //期初开票金额成本金额需要重设
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1")
            {
                // On opening-balance bills, total and invoice amounts are recomputed after a
                // currency change.
                SetTotalMoney();
                SetInvoiceMoney();
            }
            HashObject sysrow = (HashObject)ServerContext["sysrowcid"];
        }

        //选择价格
        public void doSelectPrice(object sender,EventArgs e)
        {
            // Price selection needs the sale-price choice right, a non-opening bill, an editable
            // grid and an editable curmsaleprice column. It also needs a selected row that has
            // typeid and is not a gift row.
            if (!CarpaClient.Limit.LIMIT_SALEPRCECHOISE) { return; }
            if (PageParams.GetValue<string>("isini") == "1") return;
            if (Form.Grid.IsReadOnly) { return; }
            if (Form.Grid.Columns["curmsaleprice"].IsReadOnly) { return; }
            IHashObject rowData = Form.Grid.SelectedRowData;
            if (rowData == null || !rowData.ContainsKey("typeid")) { return; }
            if (rowData.GetValue<string>("isgift") == "1") { return; }
            ClientBillUtils.SelecteSalePrePriceType(Form.Grid, Pack, GridCalcRunner);//新方法
        }

        /// <summary>
        /// 单据导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ImportData(object sender, EventArgs e)
        {
            // Import stops with an error when the account is not activated. Otherwise the user id
            // is registered, and the returned key is sent with the template name.
            UIUtils.CheckError(!Service.IfValidateAccount(), "您的账套没有被激活，不允许导入数据，请确认后重试！");
            var parameter = new HashObject();
            parameter.Add("UserID", UserInfo.UserID);
            var importRowKey = CarpaClient.ImportOCX.ImportUtils.Add(parameter);
            CarpaClient.ImportOCX.ImportUtils.SendConfigData("期初未开票发出商品退货单导入模板.xml", importRowKey);
        }

        /// <summary>
        /// 判定行删除前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Grid_SelectedRowDeleting(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The grid's own row-delete path follows the same canDeleteColumn rule as the
            // delete-column click.
            if (!canDeleteColumn) e.Cancel = true;
        }

        /// <summary>
        /// 判定行删除前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SaleOrderBillAction_Click(object sender, RowDeleteColumnClickEventArgs e)
        {
            // The delete-column click is cancelled under the same canDeleteColumn rule.
            if (!canDeleteColumn) e.Cancel = true;
        }

        public string GetPricetype(object d)
        {
            string str = "";
            // Convert.ToInt32 gives 0 for null, which falls through to the empty string.
            int retailPriceIndex = Convert.ToInt32(d);
            // 1 to 10 map to PreSalePrice1 to PreSalePrice10, so 4 gives "PreSalePrice4". 11, 12
            // and 13 map to retail, top and low prices, and any other number returns "".
            if ((retailPriceIndex >= 1) && (retailPriceIndex <= 10))
            {
                str = "PreSalePrice" + retailPriceIndex;
            }
            else
            {
                switch (retailPriceIndex)
                {
                    case 11:
                        str = "RetailPrice";
                        break;

                    case 12:
                        str = "TopSalePrice";
                        break;

                    case 13:
                        str = "LowSalePrice";
                        break;
                }
            }
            return str;
        }

        public override void OtherTpyeSetContol()
        {
            // Read-only bills are skipped; for isyapi "1" the header party, denomination and
            // currency are locked.
            if (Form.hdnGridReadOnly.Value.ToString() == "1") return;
            bool IsBELVOVEL = Form.isyapi.Value != null && Form.isyapi.Value.ToString() == "1";
            if (IsBELVOVEL)
            {
                Form.Btype.IsReadOnly = true;
                Form.Denominated.IsReadOnly = true;
                Form.Currency.IsReadOnly = true;
            }
        }
       
        internal void doVaildata(object sender, EventArgs e)
        {
            // The button Tag holds a state number. State 0 or a non-OM bill goes straight to base
            // validation.
            var state = Convert.ToInt32((sender as Button).Tag);
            var IsOm = Form.isom.Value != null && Form.isom.Value.ToString() == "1";
            if (state == 0 || !IsOm)
            {
                base.doVaildata(sender, e);
            }
            else
            {
                // In the OM path, an empty grid validates nothing.
                var data = Form.Grid.SaveData();
                if (data == null || data.Count == 0) return;
                var billid = "";
                foreach (IHashObject o in data)
                {
                    // Each row adds its ombillid ("0" when absent) and a comma, for example
                    // "12,0,15,".
                    billid += o.GetValue<string>("ombillid", "0") + ",";
                }
                // TrimEnd drops the trailing comma before the server builds a prompt for these
                // ids.
                var msg = Service.GetOMPromptByOMBillid(billid.TrimEnd(','), "403");
                if (string.IsNullOrEmpty(msg))
                {
                    base.doVaildata(sender, e);
                }
                else
                {
                    // A non-empty prompt asks for confirmation, and base validation runs only when
                    // the user agrees.
                    MessageBox.Confirm(msg,result=> { if(result) { base.doVaildata(sender, e); } });
                }
            }
        }

        protected override void BindDraftBillComplete(IHashObject billInfo)
        {
            base.BindDraftBillComplete(billInfo);
            // Only the first detail row is checked. When its oldbillnumberid is above 0, the party
            // and subsite are locked, and Denominated follows the read-only flag rather than being
            // forced.
            IList details = billInfo.GetValue<IList>("details");
            if (details != null && details.Count > 0)
            {
                var tmp = details.Cast<IHashObject>().First();
                if (tmp.GetValue<int>("oldbillnumberid", 0) > 0)
                {
                    Pack.Denominated.IsReadOnly = (Form.hdnGridReadOnly.Value.ToString() == "1");
                    Pack.Btype.IsReadOnly = true;
                    Pack.Subsite.IsReadOnly = true;
                }
            }
        }

        public override void doMQtyChange(object sender, ColumnChangeEventArgs e)
        {
            // The base quantity handling runs before doPriceChangeBySelf, so price logic sees the
            // new quantity.
            base.doMQtyChange(sender, e);
            this.doPriceChangeBySelf(sender, e);
        }

        public override void doQtyChange(object sender, ColumnChangeEventArgs e)
        {
            // Same order as doMQtyChange: base handling first, then doPriceChangeBySelf.
            base.doQtyChange(sender, e);
            this.doPriceChangeBySelf(sender, e);
        }

        public override void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            base.doGridCellBeginEdit(sender, e);
            // Row data that is not a HashObject skips these edit rules.
            var val = e.RowData as HashObject;
            if (val != null)
            {
                if (PageParams.GetValue<int>("isallchange", 0) == 1)
                {
                    var DataField = e.Column.DataField;
                    // In full-edit mode, rows flagged calledbysalereceipt or calledbybuyreceipt
                    // cannot have their product code or name edited.
                    if ((DataField == "usercode" || DataField == "fullname") && (val.GetValue<int>("calledbysalereceipt", 0) == 1 || val.GetValue<int>("calledbybuyreceipt", 0) == 1))
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                // Gift rows (isgift 1) cannot edit the uninvoiced amount column.
                if (val.GetValue<int>("isgift", 0) == 1 && e.Column.DataField.Equals("ninvoicemoneyex"))
                {
                    e.Cancel = true;
                }
            }
        }
        #endregion

        #region 单据导入
        /// <summary>
        /// 单据导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doImportBill(object sender, EventArgs e)
        {
            // Works on the Clone() of the saved form data. Nothing is written back to Form until
            // the dialog's Ok handler assigns DataSource.
            var bill = Form.SaveData(true).Clone();
            var billDetails = (IList)bill["details"];
            var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Stat.ImportBillAction));
            action.PageParams["billtypes"] = "301,34,6,144,146,305,300,11,45,140,142,17,21,57,184,185,187,188,178,191,196,197,215,139,126";
            // The dialog receives the accepted bill types, the current row count, the subsite and
            // isservice false.
            action.PageParams["billcount"] = billDetails.Count;
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.PageParams["isservice"] = false;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // The header warehouse is cleared before imported rows are merged in.
                bill["ktypeid"] = null;
                bill["kfullname"] = null;
                var IData = action.Form.SaveData();
                var SelectedItems1 = (IList)IData["SelectedItems1"];
                // Each header selection overwrites explain, so the last one wins. AllowCurrenyTrac
                // runs for each selection.
                for (int i = 0, len = SelectedItems1.Count; i < len; i++)
                {
                    var hash = (HashObject)SelectedItems1[i];
                    bill["explain"] = hash["explain"];
                    AllowCurrenyTrac(hash);
                }
                var SelectedItems = (IList)IData["SelectedItems"];
                for (int i = 0, len = SelectedItems.Count; i < len; i++)
                {
                    IHashObject row = (HashObject)SelectedItems[i];
                    // Each imported row is converted by StatUtils and combined with fresh defaults
                    // from _initDetailData. Currency and assistant-unit calculations then run on
                    // the combined row.
                    row = new CarpaClient.QP.Stat.StatUtils().doImportBillRowData(row);
                    var data1 = new HashObject();
                    _initDetailData(data1);
                    var rowData = StringHelper.CombineHash(data1, row);
                    GridCalcRunner.CurrencyChange(rowData);
                    GridCalcRunner.SetAssistantUnit(rowData);
                    // Builds the conversion text with munit "" and rate 1 as defaults. For
                    // example, box, 12 and pcs give "1 box = 12 pcs", and "0.########" turns 12.5
                    // into "12.5" without trailing zeros.
                    rowData["conversionrelationship"] = string.Format("1 {0} = {1} {2}", rowData.GetValue<string>("munit", ""), rowData.GetValue<decimal>("munitrate", 1).ToString("0.########"), rowData.GetValue<string>("unit", ""));
                    // nocostlimit is set when the user lacks the cost-price check right and the
                    // dialog did not report noprice.
                    if (!CarpaClient.Limit.LIMIT_CHECKCOSTPRICE && !IData.GetValue<bool>("noprice", false))
                    {
                        rowData["nocostlimit"] = true;
                    }
                    billDetails.Add(rowData);
                }
                // Without multi-warehouse mode, warehouse and cargo fields are cleared on every
                // row, existing rows and imported rows alike.
                if (!Pack._IfUseMulKtype)
                {
                    for (int i = 0; i < billDetails.Count; i++)
                    {
                        var row = (IHashObject)billDetails[i];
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
                // accountqty is cleared on all rows; doChangeAccountQty below fills it again for
                // the header warehouse.
                for (int i = 0; i < billDetails.Count; i++)
                {
                    var row = (IHashObject)billDetails[i];
                    if (row.ContainsKey("accountqty")) row["accountqty"] = null;
                }
                bill["details"] = billDetails;
                // After the rows are bound, the steps of a header warehouse change are repeated
                // for Form.Stock: warehouse info, grid warehouse, cargo spaces, account quantity
                // and prices.
                Form.DataSource = bill;
                var IsOma = Form.isom.Value != null && Form.isom.Value.ToString() == "1";
                Service.GetKtypeInfo(Form.Stock.Value.ToString(), (int)Pack.BillType, "仓库编号", (re) =>
                {
                    if (Convert.ToBoolean(re["billcode"])) ButtonClickRunner.doGetNewBillCode("GET");
                    Form.ktypeinfo.Value = re["baseinfo"];
                });
                ChangeGridKtype(Form.Stock);
                //商品管理到货位暂时不需要改变仓库时弹出对话框询问操作员是否修改存放仓位
                if (!UserConfig.mngcargospace || IsOma) //增加om单据显示货位
                {
                    doChangeCargoSpace(Form.Stock);
                }
                doChangeAccountQty(Form.Stock);
                RefreshPrice(Form.Grid);
                // The form is marked modified once the imported rows are in place.
                _modified = true;
            };
        }
        #endregion

        #region 导入操作

        /// <summary>
        /// 打开模版
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doImport(object sender, EventArgs e)
        {
            // Template import uses code 403 and the price-type name from GetPricetype, which is
            // empty when the header price type lies outside 1 to 13.
            ImportSaleDetails("403", "发出商品退货单模板.xml", GetPricetype(Form.PriceType.Value));
        }

        #endregion
    }

}
