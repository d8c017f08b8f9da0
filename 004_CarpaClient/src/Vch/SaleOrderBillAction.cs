/*
 * Drives the sales order bill screen on the client. Initialize loads the form, wires the grid and
 * selector events, and turns controls on or off. It does this from server-context flags, user
 * limits and the order's state. Detail rows come in through several import paths: file import,
 * other bills, quote documents and produce templates. Each path builds default rows with
 * _initDetailData, merges in the source row, recomputes prices and units through GridCalcRunner,
 * and rebinds the bill. LoadOrderBill sets the shared IsLoadOrder and OnlyGridCanModify state
 * before calling _refreshUI, and Reload clears IsLoadOrder again. Many small shortcut handlers
 * forward to a button's handler only while that button is visible and enabled.
 */
using System;
using SelneFen.Vch;
using System.Collections;
using System.ComponentModel;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.QP.Stat;
using CarpaServer.Vch;
using CarpaServer.Vch.Proxy;
using CarpaServer.Common;
using CarpaClient.Plug;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaClient.ImportOCX;
using CarpaClient.QP.Vch;
using CarpaServer.Common.Proxy;
using System.Collections.Generic;
using CarpaClient.Vch.PriceRules;
using CarpaClient.Auditing;
using CarpaClient.AC;
using CarpaClient.Base;
using CarpaClient.QP;
using System.Linq;
using CarpaClient.Report;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 销售订单
    /// </summary>
    public class SaleOrderBillAction : GoodsBillAction<SaleOrderBillForm, SaleOrderBillServiceProxy>
    {
        /// <summary>
        /// Read by both Grid_SelectedRowDeleting and SaleOrderBillAction_Click. When it is false,
        /// deletion is cancelled on both paths: the grid's delete key and the delete column's
        /// click.
        /// </summary>
        private bool isDelete = true;
        /// <summary>
        /// Set to true by LoadOrderBill when the loaded order is in a non-editable state or has
        /// used rows. _refreshUI then locks the header. Reload uses it to decide whether to clear
        /// Pack._auditFlag, and always resets it to false.
        /// </summary>
        private bool IsLoadOrder = false;

        #region 构造函数
        public SaleOrderBillAction(SaleOrderBillForm form)
            : base(form)
        { }

        public SaleOrderBillAction()
        { }
        #endregion

        #region overridetion
        protected override SaleOrderBillForm CreateForm()
        {
            // Every named control used in this class (Grid, Btype, PriceType, preTotal, isyapi,
            // ...) comes from this layout. Renaming a control there breaks the matching Form
            // property or FindControl lookup here.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SaleOrderBillForm>("Vch/SaleOrderBill.gaml");
        }

        public override void Initialize()
        {
            
            // The base setup runs first. Everything after it reads Form controls, Service and
            // ServerContext.
            base.Initialize();
            // Deletion is guarded on two routes: the grid's own row-delete event and the delete
            // column's click. The column found as "deleteColumn" must be a RowDeleteColumn, or the
            // `as` cast yields null and the subscription fails. Pressing Enter in the customer
            // selector then runs doBtypeSelectorEnterPress, which applies the customer's price and
            // discount rules.
            Form.Grid.SelectedRowDeleting += new EventHandler<CancelEventArgs>(Grid_SelectedRowDeleting);
            (Form.Grid.FindColumn("deleteColumn") as RowDeleteColumn).Click += new EventHandler<RowDeleteColumnClickEventArgs>(SaleOrderBillAction_Click);
            ((BaseTypeSelector)Form.Btype.Selector).AfterEnterPress = doBtypeSelectorEnterPress;
            // 非本公司的订单不能修改分支机构
            if (!Service.IfStypeCanModify(Form.BillNumberId.Value.ToString()))
                Form.Subsite.IsReadOnly = true;
            #region 单据加载表体明细后设置成本价格价格不可编辑
            // The server's "bill" entry is captured here and reused inside the Loaded delegate
            // below, so its "ifaudit" flag decides the stock button there, not the form's own data
            // source.
            var data = (HashObject)((Galbenia.Windows.Controls.GamlContext)ServerContext)["bill"];
            // When the loaded customer forbids price changes, the discount is copied from
            // "salezekou" into three places that must agree: the control's text, its value, and
            // the bill's "discount" key. Otherwise later recalculation could read a different
            // discount than the one shown.
            if (data.GetValue<Boolean>("cannotmodifyprice", false))
            {
                // 明细列表中的价格和表体的价税合计设置为只读
                Form.Grid.Columns["price"].IsReadOnly = true;
                Form.Grid.Columns["total"].IsReadOnly = true;
                
                // 表体价格类型
                Form.PriceType.IsReadOnly = true;

                Form.Discount.Text = data.GetValue<string>("salezekou");
                Form.Discount.Value = data.GetValue<string>("salezekou");
                data["discount"] = data.GetValue<string>("salezekou");
            }
            #endregion
            // Loaded runs after the layout is ready and only acts when the form already has data
            // bound.
            Form.Loaded += delegate
            {
                if (Form.DataSource != null)
                {

                    // The custom-field binder is given a Clone of the data source rather than the
                    // live object. The trailing 20 is passed through unchanged.
                    var tempData = (Form.DataSource as IHashObject).Clone();
                    CostomFieldUtils.BindCoustomFieldValues(Form, Form.FindControl<VPanel>("pnlList"), tempData, 20);

                    // For an unaudited bill the real-time stock button is enabled. It is still
                    // shown only when the user holds LIMIT_REALTIME_STOCK.
                    if (!data.GetValue<Boolean>("ifaudit"))
                    {

                        Form.StockQtyInTime.IsEnabled = true;
                        Form.StockQtyInTime.IsVisible = Limit.LIMIT_REALTIME_STOCK;
                    }
                    if (Form.Grid.IsReadOnly)
                    {
                        // 当表格是不可编辑的时候
                        Form.VipInput.IsEnabled = false;
                    }
                }
            };
            #region  表格可否编辑
            // When the server does not supply OrderGridReadOnly, the value defaults to true.
            var gridReadOnly = ((Galbenia.Windows.Controls.GamlContext)ServerContext).VariableExists("OrderGridReadOnly") ? (bool)ServerContext["OrderGridReadOnly"] : true;
            // The server flag can only open the grid, never force it closed. If gridReadOnly is
            // true the grid keeps its current IsReadOnly. If gridReadOnly is false the grid
            // becomes editable. Example: grid read-only and flag false leads to an editable grid;
            // grid editable and flag true leads to the grid staying editable.
            Form.Grid.IsReadOnly = gridReadOnly ? Form.Grid.IsReadOnly : gridReadOnly;
            // The quote-loading button is hidden without draft-query permission for 184, the same
            // value doQuoteBillOrder passes as billType. With permission it is shown and enabled
            // only when the server marked the grid editable.
            if (!ClientBillUtils.GetDraftQueryLimit(184)) Form.LoadQuoteAskBill.IsVisible = false; else
            {
                if (!gridReadOnly)
                {
                    Form.LoadQuoteAskBill.IsEnabled = true;
                    Form.LoadQuoteAskBill.IsVisible = true;
                }
            }

            // This is the same set of search and draft controls that LoadOrderBill re-enables when
            // OnlyGridCanModify is set. Keep the two lists in step.
            if (!gridReadOnly)
            {
                Form.UserCodeOrFullName.IsVisible = true;
                Form.UserCodeOrFullName.IsEnabled = true;
                Form.UserCodeOrFullName.IsReadOnly = false;
                Form.QueryFilter.IsVisible = true;
                Form.QueryFilter.IsEnabled = true;
                Form.QueryFilter.IsReadOnly = false;
                Form.QueryPtype.IsVisible = true;
                Form.QueryPtype.IsEnabled = true;
                Form.LoadDraft.IsEnabled = true;
                Form.LoadDraft.IsVisible = true;
                Form.VaildataDraft.IsEnabled = true;
                Form.VaildataDraft.IsVisible = true;
            }
            #endregion

            // ysyftotal needs both the receivable and the payable limit, while each single-side
            // total needs only its own limit.
            Form.ArlimitQuery.IsVisible = UserConfig.SaleOrderArLimit;
            Form.ystotal.IsVisible = Limit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL; 
            Form.yustotal.IsVisible = Limit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL;
            Form.yftotal.IsVisible = Limit.LIMIT_PTYPE_PAYBALANCE_BILL;
            Form.yuftotal.IsVisible = Limit.LIMIT_PTYPE_PAYBALANCE_BILL;
            Form.ysyftotal.IsVisible = Limit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL && Limit.LIMIT_PTYPE_PAYBALANCE_BILL;
            // The price handler is built from this screen's Pack and GridCalcRunner, so price
            // rules run on the same grid calculator as manual edits.
            PriceHandler = SalePriceHandlerFacotry.Default.Create(Pack, GridCalcRunner);

            // The lock-number column is hidden on V1 installs.
            this.Form.Grid.Columns["locknumber"].IsVisible = !AppUtilsClient.IsV1Version();
            // Receivable and payable balances are only fetched when the bill id is non-null and
            // not "-1".
            if (this.Form.BillNumberId.Value != null && this.Form.BillNumberId.Value.ToString() != "-1")
            {
                GetYsYfTotal();
            }
        }
        /// <summary>
        /// VIP会员卡录入之前先判断币种是否本位币
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doVipCardInput(object sender, EventArgs e)
        {
            // VIP card entry is refused unless the currency is the system base currency and the
            // order state is 0 or 1. It returns quietly when the VIP input is hidden, so a
            // shortcut cannot bypass the layout.
            if (!Form.VipInput.IsVisible) return;
            // int.Parse needs the currency value to be a numeric string. An empty or non-numeric
            // value throws here before any check message is shown.
            var currid = int.Parse(this.Form.Currency.Value.ToString());
            var result = Service.CheckIsSysCID(currid);
            // The server reports a "count"; a count of "0" is the failing case passed to
            // CheckError.
            UIUtils.CheckError(result["count"].ToString() == "0", "币种必须为系统本位币！");

            int isAudit = Service.GetOrderBillState(this.Form.BillNumberId.Value.ToString());
            // Only states 0 and 1 pass. These are the same two states that ShowSaveButtun treats
            // as the non-referenced case.
            UIUtils.CheckError(!(isAudit == 0 || isAudit == 1), "对应订单已经被出库单引用，不能再录入会员卡！");

            base.doVipCardInput(sender, e);
        }

        /// <summary>
        /// 审核按钮是否显示
        /// 销售订单已经被出库单引用时不能审核
        /// </summary>
        public override void ShowSaveButtun()
        {
            // The base decides the general button set first; this override then adjusts the audit
            // and audit-process buttons only.
            base.ShowSaveButtun();

            var isAudit = Service.GetOrderBillState(Form.BillNumberId.Value.ToString());
            // The context entry must hold a boolean. Unboxing a null or other type here throws.
            var process = (bool)ServerContext["auditBillProcessIsExists"];

            if (isAudit == 0 || isAudit == 1)
            {
                // The ternary reduces to: visible = cond && process, where cond is "AuditValue is
                // 0 or 1 and the user is not "00001"". Example: AuditValue 1, another user,
                // process true gives visible. AuditValue 2 gives hidden. User "00001" gives hidden
                // whatever the other values are.
                Pack.AuditBill.IsVisible = !(((Pack.AuditValue == 0 || Pack.AuditValue == 1) && UserInfo.UserID != "00001")) ? false : process;
                // When the page was opened from the auditing-bill plate, the audit button stays
                // hidden, whatever the rule above gave.
                if (PageParams.ContainsKey("billdetail") && PageParams.GetValue<BillDetailModel>("billdetail", BillDetailModel.None) == BillDetailModel.AuditingBillPlate)
                {
                    Pack.AuditBill.IsVisible = false;
                }
                // In states 0 and 1 the process button is hidden in every case, so only the audit
                // button can appear.
                Pack.AuditBillProcess.IsVisible = false;
            }
            else
            {
                Pack.AuditBill.IsVisible = !(((Pack.AuditValue == 0 || Pack.AuditValue == 1) && UserInfo.UserID != "00001")) ? false : process;
                // Outside states 0 and 1, the process button takes the audit button's place. It
                // shows only when a process exists and the audit button is hidden, so the two
                // never show together.
                Pack.AuditBillProcess.IsVisible = process && !Pack.AuditBill.IsVisible;
                // From the auditing-bill plate both buttons are hidden in this branch.
                if (PageParams.ContainsKey("billdetail") && PageParams.GetValue<BillDetailModel>("billdetail", BillDetailModel.None) == BillDetailModel.AuditingBillPlate)
                {
                    Pack.AuditBill.IsVisible = false;
                    Pack.AuditBillProcess.IsVisible = false;
                }
            }
        }
        
        public override void ImportBillLoadCustomData(BillType billtype, int billnumberid, IHashObject billInfo = null)
        {
            // Custom data is imported by bill type and id only. The six remaining filters are
            // passed as empty strings.
            CustomUtil.ImportCustomData(billtype, billnumberid, "", "", "", "", "", "");
            // Display fields are loaded only when the caller supplies the bill info. LoadOrderBill
            // calls this without it.
            if (billInfo != null)
            {
                CustomUtil.LoadDisplayFields(billInfo);
            }
        }

        protected override void _initDetailData(IHashObject data)
        {
            // Each import path calls this on a fresh HashObject before combining in the source
            // row. These defaults are the starting point for every imported row.
            base._initDetailData(data);
            var master = (HashObject) Form.DataSource;
            // Tax and discount come from the header as nullable values, so a header with no tax
            // gives the row null, not 0.
            data["tax"] = master.GetValue<decimal?>("tax");
            data["discount"] = master.GetValue<decimal?>("discount");
            // New rows start with orderid -1, a single unit at rate 1, no second unit and no
            // serial number.
            data["orderid"] = -1;
            data["isunittwo"] = 0;
            data["unitrate"] = 1;
            data["ifserial"] = 0;
            data["serial"] = "";
            data["unitone"] = "";
            data["unittwo"] = "";
        }

        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            base._doPtypeSelectorFillData(rowData, selectedData);
            // When the sale-order sale-price option is off, "preprice" on the selected product is
            // zeroed before ComputePtypePrice runs, so the computation sees 0 there. The control
            // value must be a boolean for the cast.
            if (!(bool)Form.IFSaleOrderSalePrice.Value)
            {
                selectedData["preprice"] = 0;
            }
            ComputePtypePrice(rowData, selectedData);
        }

        public override void _refreshUI()
        {
            var form = Form;
            // The hidden field holds "1" for a read-only bill. Any other value means the header is
            // editable.
            var gridReadOnly = Form.hdnGridReadOnly.Value.ToString();
            var modified = gridReadOnly != "1";
            if (((Galbenia.Windows.Controls.GamlContext)ServerContext).VariableExists("OrderGridReadOnly"))
            {
                // If the server says the grid is not read-only, or an order was just loaded with
                // used or non-editable state, the header is locked and only the grid is left to
                // edit. Example: hidden "0" and OrderGridReadOnly false lead to modified = false
                // and OnlyGridCanModify = true.
                if (!(bool)ServerContext["OrderGridReadOnly"] || IsLoadOrder)
                {
                    modified = false;
                    OnlyGridCanModify = true;
                }
            }
            // These header controls are enabled or disabled together. A new header control must be
            // added to this array to follow the bill's read-only mode.
            IControl[] controlls = { form.Tax, form.Discount, form.PriceType,
                                     form.BillDate, form.BillCode,
                                     form.Employee, form.Subsite, form.Department,form.Btype,form.Stock,form.ReachDate,
                                     form.WayBillcode,form.GoodsNumber,form.PackWay,form.Tel,
                                     form.Explain, form.Comment,form.ShowHeadDetail,form.UserCodeOrFullName,form.QueryFilter,form.QueryPtype,form.btnSendMessage,form.LoadDraft,form.VaildataDraft,
                                    form.ImportBill,form.preTotal,form.Atype,
                                    form.PriceAdjust,form.LoadQuoteAskBill,form.Denominated,
                                    form.Currency,form.entryCode,form.btnImport,form.StockQtyInTime,form.ProduceModel,
                                    form.VipInput};
            BatchEnabled(controlls, modified);
            // The close and audit buttons are the reverse of edit mode: they are available only
            // while the header is locked.
            form.btnClose.IsEnabled = !modified;
            form.auditBill.IsVisible = !modified;
            // The bill-check query button needs a saved bill (id not -1) and the bill-check
            // permission. BillNumberId must hold a boxed int for the cast.
            form.btnQueryBill.IsVisible = ((int)(form.BillNumberId.Value) != -1 && Limit.LIMIT_BILLCENTEROT_BILLCHECK);

            // Once a deposit has been recorded (iscreatepayorpre = 1), the subsite, customer,
            // deposit amount and deposit account are locked. LoadOrderBill applies the same lock.
            if (form.SaveData().GetValue<int>("iscreatepayorpre", -1).Equals(1))
            {
                form.Subsite.IsReadOnly = true;
                form.Btype.IsReadOnly = true;
                form.preTotal.IsEnabled = false;
                form.Atype.IsReadOnly = true;
            }
            if (modified) RateVisible();
            // The grid follows the header flag. When OnlyGridCanModify was set above, the grid is
            // locked here too, and LoadOrderBill re-opens it afterwards.
            form.Grid.IsReadOnly = !modified;
            // Deposit settlement is off for an unsaved bill (id -1). It is also off when IfAudit
            // is a non-null false and the hidden AuaditValue is not -9. Example: id 15, IfAudit
            // false, AuaditValue 0 gives disabled. The same bill with AuaditValue -9 gives
            // enabled. A null IfAudit also enables it.
            if ((int)(form.BillNumberId.Value) == -1 || (!(form.IfAudit.Value == null || ((bool)form.IfAudit.Value)) && Convert.ToInt32(form.FindControl<HiddenField>("AuaditValue").Value) != -9))
            {
                form.PreSettle.IsEnabled = false;
            }
            else
            {
                form.PreSettle.IsEnabled = true;
            }
            // 清除会员卡录入设置
            if (form.VipInput.IsEnabled)
            {
                var data = form.Grid.SaveData();
                foreach (IHashObject item in data)
                {
                    if (item.GetValue<int>("billover", 0) == 1)
                    {
                        form.VipInput.IsEnabled = false;
                        break;
                    }
                }
            }
        }

        protected override bool doSaveCheck(Bill data)
        {
            // The deposit check only runs when a positive deposit is entered.
            if (Convert.ToDecimal(Form.preTotal.Value ?? 0) > 0)
            {
                var items = Form.Grid.SaveData();
                decimal ntaxTotal = 0;
                decimal prevTotal = Convert.ToDecimal(Form.preTotal.Value);
                for (int i = 0; i < items.Count; i++)
                {
                    var item = items[i] as HashObject;
                    // Rows with billover set are left out of the sum, and rows that are not
                    // HashObject are skipped.
                    if (item != null && !item.GetValue<Boolean>("billover"))
                    {
                        ntaxTotal += item.GetValue<Decimal>("ntaxtotal", 0);
                    }
                }
                // Example: deposit 500, rows of 300 and 400 where the 400 row has billover set
                // gives a sum of 300, which is below 500, so the save is refused.
                if (ntaxTotal < prevTotal)
                {
                    UIUtils.CheckAlert(true, "订单明细总金额小于订金总额，不能保存！");
                    return false;
                }
            }
            // The checks run left to right and stop at the first failure: base checks, then header
            // checks, then detail checks.
            return base.doSaveCheck(data) && CheckHeadData(data) && CursorControl.CheckDetailsData(data, Form.Grid, Pack.BillType, 0);
        }

        /// <summary>
        /// Returns false and moves focus to the offending header control at the first failed rule.
        /// The rules are: reach date set, reach date not before the bill date, an account for a
        /// positive deposit, and a deposit no larger than the grid's tax-inclusive total.
        /// </summary>
        private bool CheckHeadData(Bill data)
        {
            //交货日期不能小于单据日期
            var ntaxtotal = Form.Grid.FindColumn("ntaxtotal").SummaryValue;
            // DateTime.MinValue is how an unset reach date arrives in the Bill.
            if (UIUtils.CheckAlert(data.reachdate == DateTime.MinValue, "交货时间不能为空"))
            {
                Pack.ReachDate.Focus();
                return false;
            }
            if (UIUtils.CheckAlert((data.reachdate < data.billdate), "交货时间不能小于单据日期！"))
            {
                Pack.ReachDate.Focus();
                return false;
            }
            // A deposit account counts as missing when its value text is empty or "0".
            if (UIUtils.CheckAlert(Convert.ToDecimal(Form.preTotal.Value ?? new decimal(0)) > new decimal(0)
                && (string.IsNullOrEmpty(Form.Atype.Value.ToString()) || Form.Atype.Value.ToString() == "0"),
                "订金账户不能为空！"))
            {
                Form.Atype.Focus();
                return false;
            }
            decimal yzbTotal = Convert.ToDecimal(Form.preTotal.Value ?? new decimal(0));
            decimal? tmp = ntaxtotal;

            // tmp is the grid's ntaxtotal summary. When it is null, the lifted comparison is false
            // and the rule is skipped. Example: deposit 1200 against a summary of 1000 is refused.
            if (UIUtils.CheckAlert(yzbTotal > tmp && tmp != null, "订金(原币)不能大于表体价税合计！"))
            {
                Form.preTotal.Focus();
                return false;
            }
           
            return true;
        }

        public override bool CheckCargoIsEmpty(IHashObject data, bool flag = false)
        {
            // The caller's flag is replaced: the base check always runs with flag true for sales
            // orders.
            return base.CheckCargoIsEmpty(data, true);
        }
        /// <summary>
        /// 往来单位回车选择之后的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <param name="result"></param>
        public void doBtypeSelectorEnterPress(object sender, EnterPressEventArgs e, IHashObject result)
        {
            // A null result means nothing was picked, so the price and discount rules are not
            // applied.
            if (result == null) return;
            SetReadOnlyVal(result);
        }

        public void doBtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // The sender must be an XWSelectorEdit whose Selector is a BKTypeSelector; any other
            // sender fails on these casts.
            var selector = (BKTypeSelector) (sender as XWSelectorEdit).Selector;
            var result = (IHashObject)selector.SelectedData;
            SetReadOnlyVal(result);
        }

        /// <summary>
        /// 单位选择之后需要执行的操作
        /// </summary>
        /// <param name="result"></param>
        private void SetReadOnlyVal(IHashObject result)
        {
            // The order matters. Price columns are locked first, then the discount and price type
            // are taken from the customer, and only after that, if the customer forbids price
            // changes, are existing rows re-priced.
            SetPriceReadOnly(result);
            SetBtypeAppend(result);
            if(result.GetValue<Boolean>("cannotmodifyprice", false))
            {
                UpdatePrice();
            }
        }

        /// <summary>
        /// 通过往来单位带出的单位同时需要修改单据上的价格
        /// </summary>
        private void UpdatePrice()
        {
            var Grid1 = Form.Grid.SaveData();
            var PriceType1 = Form.PriceType.Value;
            // Nothing happens for an empty grid or an unset price type.
            if (Grid1 == null || Grid1.Count == 0) return;
            if (PriceType1 == null) return;
            // The numeric price type is turned into the name the server's GetPrice expects.
            var strPriceType1 = AppBillUtils.PriceType(Convert.ToInt32(PriceType1));
            // The server re-prices the current rows, and the callback replaces the grid's data
            // source with the returned list.
            Service.GetPrice(Grid1, strPriceType1, delegate(IList Datasource)
            {
                Form.Grid.DataSource = Datasource;
            });/* 修改价格 */
        }

        private void SetBtypeAppend(IHashObject result)
        {
            //点击往来单位自动带出的商品明细，优先级：往来单位默认折扣 > 表头默认折扣
            var master = (IHashObject)Pack.Form.DataSource;
            var cannotmodifyprice = result.GetValue<Boolean>("cannotmodifyprice", false);
            //带出折扣
            var fc = Pack.Discount;
            // The customer's discount is only applied for gridtype "2" or "4". It is written to
            // the master data, pushed through the bill-discount recalculation, and shown in the
            // control, in that order.
            if (result.ContainsKey("salezekou") && result["salezekou"] != null && (master["gridtype"].ToString() == "2" || master["gridtype"].ToString() == "4"))
            {
                master[fc.DataField] = result["salezekou"];
                GridCalcRunner._doChangeBillDiscount(Convert.ToDecimal(result["salezekou"]));
                fc.Value = result["salezekou"];
            }
            var PriceType1 = Pack.PriceType;
            // The price type comes from "price", falls back to "saleprice", and ends at "0", which
            // means none.
            var price = result.GetValue<string>("price", result.GetValue<string>("saleprice", "0"));
            if (!string.IsNullOrEmpty(price) && price != "0")
            {
                // index stays true while no price-type item matches. Example: price "3" with items
                // 1 to 5 selects item 3 and raises no alert. Price "9" selects nothing and shows
                // the PriceAlertMsg alert.
                var index = true;
                for (int i = 0, n = PriceType1.ItemCount; i < n; i++)
                {
                    var item = PriceType1.Items[i];
                    if (item.Value.ToString() == price)
                    {
                        PriceType1.Value = price;
                        index = false;
                        break;
                    }
                }
                // True is passed when a matching price type was found or when the customer allows
                // price changes.
                NoPriceLimitSet(!index || !cannotmodifyprice);
                UIUtils.CheckAlert(index, ClientBillUtils.PriceAlertMsg(price));
            }
            else NoPriceLimitSet(true);
        }

        private void NoPriceLimitSet(bool b)
        {
            
        }

        public void doLoadOrder(object sender, EventArgs e)
        {
            var form = Form;
            // The order picker is filtered by billType 300 and the current subsite and customer.
            var action = ObjectFactory.Create<SelectOrderBillAction>(typeof(SelectOrderBillAction));
            action.PageParams["billType"] = 300;
            action.PageParams["stypeid"] = form.Subsite.Value;
            action.PageParams["dealbtypeid"] = form.Btype.Value;
            action.PageParams["dealbname"] = form.Btype.Text;
            action.ExecuteModal();
            // On OK, the picked row first sets the auditing flag and is then loaded as the current
            // order.
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                var data = action.ReturnRowData;
                SetAuditingFlag(action.ReturnRowData);

                LoadOrderBill(data);
            };
        }

        private void LoadOrderBill(IHashObject data)
        {
            // The whole screen update runs in the callback after the server returns the order, so
            // the code after this call must not assume the order is already bound.
            Service.LoadOrderBill(data.GetValue<int>("billnumberid"), delegate(IHashObject result)
                {
                    OnlyGridCanModify = false;
                    // details keeps the rows whose "ifused" is non-empty and equals 1. It is a
                    // lazy query, so each Count() below enumerates the rows again.
                    var details = (result["details"] as IList).Cast<IHashObject>().Where(item => !string.IsNullOrEmpty(item.GetValue <string>("ifused", string.Empty)) && item.GetValue<int>("ifused") == 1);
                    var state = (BillState) result["billstate"];
                    // This reduces to: the state is one of IsNotEdit's states, or at least one row
                    // is used. Either way the audit flag and IsLoadOrder are set, and _refreshUI
                    // then locks the header.
                    if(IsNotEdit(state) || (!IsNotEdit(state) && (details != null && details.Count() > 0 ))) {
                        Pack._auditFlag = true;
                        IsLoadOrder = true;
                    }
                    // The grid stays editable only when all of these hold: the order is invoiced
                    // or has used rows, the user holds LIMIT_SALELOADORDER_CANMODIFY, the order is
                    // not audited, and isyapi is 0.
                    if ((state == BillState.SaleInvoice || (state != BillState.SaleInvoice && (details != null && details.Count() > 0 ))) && Limit.LIMIT_SALELOADORDER_CANMODIFY && !result.GetValue<bool>("ifaudit") && result.GetValue<int>("isyapi") == 0)
                    {
                        OnlyGridCanModify = true;
                    }
                    else
                    {
                        OnlyGridCanModify = false;
                    }
                    // The order is bound before anything below reads Form values such as
                    // BillNumberId.
                    doLoadOrderBillData(result);
                    var pser = new PrintService();
                    // The print service reuses this screen's request id, so the print-count lookup
                    // belongs to the same server request context.
                    pser.Service.RequestId = this.Service.RequestId;
                    ClientBillUtils.CreatePrintCountControl(Pack, pser.GetBillPrintCount(Pack.BillNumberId.Value.ToString(),Pack.BillTypeEdit.Value.ToString()));
                    if (data != null && data.Count > 0)
                    {
                        ImportBillLoadCustomData(BillType.SaleOrder, data.GetValue<int>("billnumberid", -1));
                    }

                    // _refreshUI must run after IsLoadOrder and OnlyGridCanModify are set above,
                    // because it reads both.
                    _refreshUI();
                    RefreshAuditBill();
                    // The deposit-settlement rule is applied again after the refresh, with the
                    // same condition as _refreshUI.
                    if ((int)(Form.BillNumberId.Value) == -1 || (!(Form.IfAudit.Value == null || ((bool)Form.IfAudit.Value)) && Convert.ToInt32(Form.FindControl<HiddenField>("AuaditValue").Value) != -9))
                    {
                        Form.PreSettle.IsEnabled = false;
                    }
                    else
                    {
                        Form.PreSettle.IsEnabled = true;
                    }
                    // 加载增加备注打印次数的按钮
                    if (UserInfo.UserID != "00001" && UserConfig.BillFullPrintCount(BillType.SaleOrder) > 0 && Limit.LIMIT_BILL_ADDPRINTCOUNT) Form.btnAddPrintCount.IsVisible = true;
                    FloatingControlImplement.ClearAllPopup(Pack.Form);
                    // Popups are rebuilt from scratch. An AuditingBill state on a bill with
                    // AuditValue 1 is shown as Audited.
                    if (Pack.AuditValue == 1 && state == BillState.AuditingBill) state = BillState.Audited;
                    FloatingControlImplement.CreatePopup(Pack.Form, state);
                    FloatingControlImplement.CreatePopupIncludeFile(Form, (BillState)result["billincludefile"]);
                    #region 其他设置
                    if (!Service.IfStypeCanModify(data.GetValue<string>("billnumberid")))
                        Form.Subsite.IsReadOnly = true;

                    // The customer-derived rules are applied from the loaded order in this order:
                    // price locks, then discount, then discount and price type again through
                    // SetBtypeAppend.
                    SetPriceReadOnly(result);
                    SetZk(result);
                    SetBtypeAppend(result);

                    #endregion
                    CostomFieldUtils.UpdataDisplayData(Form);
                    ImportBillLoadCustomData(BillType.SaleOrder, result.GetValue<int>("billnumberid", -1));
                    OtherTpyeSetContol();
                    #region 记录订金后的订单隐藏备注和自定义字段设置
                    // A recorded deposit locks the same four header controls as in _refreshUI.
                    if (result != null && result.GetValue<int>("iscreatepayorpre").Equals(1))
                    {
                        Form.Subsite.IsReadOnly = true;
                        Form.Btype.IsReadOnly = true;
                        Form.preTotal.IsEnabled = false;
                        Form.Atype.IsReadOnly = true;
                    }
                    #endregion
                    #region 修改加载的订单可编辑
                    // When only the grid may change, the search and draft tools and the grid
                    // itself are re-opened here, after _refreshUI has locked them.
                    if (OnlyGridCanModify)
                    {
                        if (ClientBillUtils.GetDraftQueryLimit(184))
                        {
                            Form.LoadQuoteAskBill.IsEnabled = true;
                            Form.LoadQuoteAskBill.IsVisible = true;
                        }
                        Form.UserCodeOrFullName.IsVisible = true;
                        Form.UserCodeOrFullName.IsEnabled = true;
                        Form.UserCodeOrFullName.IsReadOnly = false;
                        Form.QueryFilter.IsVisible = true;
                        Form.QueryFilter.IsEnabled = true;
                        Form.QueryFilter.IsReadOnly = false;
                        Form.QueryPtype.IsVisible = true;
                        Form.QueryPtype.IsEnabled = true;
                        Form.LoadDraft.IsEnabled = true;
                        Form.LoadDraft.IsVisible = true;
                        Form.VaildataDraft.IsEnabled = true;
                        Form.VaildataDraft.IsVisible = true;
                        Form.Grid.IsReadOnly = false;
                        doSetGridEnabled(Form.Grid, true);
                    }
                    #endregion
                    var isAmount = UserConfig.BillPrintNew(BillType.SaleOrder);
                    var isDraftAmount = UserConfig.BillPrintDraft(BillType.SaleOrder);
                    // The print limit uses the new-bill setting when the picked row's id is "-1",
                    // and the draft setting otherwise.
                    var lAmount = isAmount;
                    if (data.GetValue<string>("billnumberid") != "-1")
                    {
                        lAmount = isDraftAmount;
                    }
                    BillPrintLimitUtils.SetBillPrintLimit(Pack, lAmount);
                    GetYsYfTotal();
                    // Real-time stock is enabled for an unaudited order. The check further down
                    // disables it again when any row is used, so that check must stay after this
                    // one.
                    if (!data.GetValue<bool>("ifaudit"))
                    {
                        Form.StockQtyInTime.IsEnabled = true;
                        Form.StockQtyInTime.IsVisible = Limit.LIMIT_REALTIME_STOCK;
                    }
                    // The currency can be changed only while no VIP card note is present.
                    Form.Currency.IsEnabled = String.IsNullOrEmpty(Form.VipCardNote.Text);
                    if (details != null && details.Count() > 0)
                    {
                        Form.StockQtyInTime.IsEnabled = false;//已经转单的订单不允许进行订单上库存查询
                    }
                });
        }

        private bool IsNotEdit(BillState orderstate)
        {
            // These four states count as non-editable for a loaded order; every other state is
            // editable.
            if (orderstate == BillState.SaleDelivery || orderstate == BillState.ReversePuchWarehousing || orderstate == BillState.SaleInvoice || orderstate == BillState.ValuationSettleAccounts)
                return true;
            return false;
        }

        public void doLoadOrderBillData(IHashObject loadBill)
        {
            // A null order is rejected before anything is bound.
            UIUtils.CheckError(loadBill == null, "没有找到订单!");
            // Account quantities are filled on the order before it becomes the data source, so the
            // grid shows them at once.
            doAccountQty(loadBill);
            Form.DataSource = loadBill;
            CostomFieldUtils.BindCoustomFieldValues(Form, Form.FindControl<VPanel>("pnlList"), loadBill, 20);
            // Custom data is looked up by the order's id and its subsite, customer, settlement
            // party, employee, department and warehouse ids.
            CustomUtil.LoadCustomData(BillType.SaleOrder, loadBill.GetValue<int>("billnumberid"), loadBill.GetValue<string>("stypeid"),
                                             loadBill.GetValue<string>("dealbtypeid"), loadBill.GetValue<string>("btypeid"),
                                             loadBill.GetValue<string>("etypeid"), loadBill.GetValue<string>("dtypeid"),
                                             loadBill.GetValue<string>("ktypeid"));
        }

        public override void SetOtherControlLableColor()
        {
            // Blue marks the reach date label, which CheckHeadData requires.
            Form.ReachDate.LabelTextColor = "blue";
        }

        /// <summary>
        /// Fills the employee and department of a bill that has none with the logged-in user's.
        /// This is skipped when the option is off, for user "00001", or when an employee is already
        /// set.
        /// </summary>
        private void DataDeal(IHashObject result)
        {
            //客户端控制开单人为当前登录人
            if (!UserConfig.BillEditEmployee) return;
            if (UserInfo.UserID == "00001") return;
            if (!string.IsNullOrEmpty(result.GetValue<string>("etypeid"))) return;
            result["etypeid"] = UserInfo.UserID;
            result["efullname"] = UserInfo.UserName;
            result["dfullname"] = UserInfo.DepartmentName;
            result["dtypeid"] = UserInfo.DepartmentID;
            // After the employee changes, the server decides whether the bill code depends on the
            // employee number. Only then is a new code fetched and written back.
            var yesOrNo = new BillPublicServiceProxy().BillIfReGetBillCode((int)result["billtype"], "经手人编号");
            if (!yesOrNo) return;
            var newcode = Service.GetNewBillCode(result);
            result["billcode"] = newcode["billcode"];
        }

        #endregion

        #region 界面中的方法
        public void doShowHisSaleInfo(object sender, EventArgs e)
        {
            // The history window gets the selected row, customer, form, subsite and a fixed "11".
            new StatUtils().doShowHisSaleInfo(Form.Grid.SelectedRowData, this.Form.Btype.Value.ToString(), Form, Form.Subsite.Value.ToString(), "11");
        }

        /// <summary>
        /// 虚拟库存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowVkInfo(object sender, EventArgs e)
        {
            new StatUtils().doShowVkInfo(Form.Grid.SelectedRowData, Form, "", Form.BillType.Value.ToString(), Form.Subsite.Value.ToString());
        }

        /// <summary>
        /// 历史订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doHistoryOrder(object sender, EventArgs e)
        {
            var data = Form.Grid.SelectedRowData;
            // A selected row with a non-empty "typeid" is required.
            UIUtils.CheckError(!(data != null && data.ContainsKey("typeid")) || data["typeid"].ToString() == "", "没有选中商品！");
            var action = ObjectFactory.Create<PageAction>(typeof(SelectHistoryOrderBillAction));
            // "billtype" is written into the selected row object itself before it is copied into
            // the page params, so the grid row keeps this extra key.
            data["billtype"] = Form.BillType.Value.ToString();
            data.CopyTo(action.PageParams);
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.ExecuteModal();
        }

        public string GetPricetype(Object d)
        {
            // Example: 3 gives "PreSalePrice3", 11 gives "RetailPrice", 13 gives "LowSalePrice". 0
            // and values above 13 give an empty string, and Convert.ToInt32(null) is 0, so a null
            // price type also gives "".
            String pricetype = "";
            var i = Convert.ToInt32(d);
            if (i >= 1 && i <= 10)
            {
                pricetype = "PreSalePrice" + i;
            }
            else
            {
                switch (i)
                {
                    case 11:
                        pricetype = "RetailPrice";
                        break;
                    case 12:
                        pricetype = "TopSalePrice";
                        break;
                    case 13:
                        pricetype = "LowSalePrice";
                        break;
                }
            }
            return pricetype;
        }

        /// <summary>
        /// 明细导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doImport(object sender, EventArgs e)
        {
            // The import runs only when the assistant button is visible, so a shortcut cannot
            // start it otherwise.
            if (!Form.BillAssistant.IsVisible) return;//如果辅助操作按钮不显示则直接返回
            var data = Pack.Form.SaveData().Clone();

            // A subsite is required only when SysData.IfSType is on; a warehouse is always
            // required.
            UIUtils.CheckError(string.IsNullOrEmpty(data.GetValue<string>("stypeid")) && SysData.IfSType, "请先选择分支机构！");
            UIUtils.CheckError(string.IsNullOrEmpty(data.GetValue<string>("ktypeid")), "请选择仓库！");
            // The key for the user's import settings joins the user id, the bill type and the
            // subsite id with fixed separators.
            var stype = UserInfo.UserID + "я300" + "#" + data.GetValue<string>("stypeid");

            //删除相应导入界面的临时数据
            Service.DeleteImportInfo(UserInfo.UserID, "300");

            //取用户设置的导入配置
            var maindata = new HashObject ();
            maindata.Add(ConfigKeyData.UserID, stype);
            maindata.Add("billtype", "300");
            maindata.Add("btypeid", Form.Btype.Value);
            // The template settings are sent before the rows are fetched, and the stale rows were
            // deleted just before.
            ImportUtils.SendConfigData("销售订单模版.xml", ImportUtils.Add(maindata));

            //依据价格类型选取相应链接
            var pricetype = GetPricetype(Form.PriceType.Value);
            //依据导入界面的用户ID加载相应界面临时数据
            var items = Service.ShowImportInfoByPrices(UserInfo.UserID, "300", (Form.Subsite.Value ?? string.Empty).ToString(), pricetype);
            if (items.Count > 0)
            {
                var oldData = Form.Grid.SaveData();
                // When isMulKtype is off, existing rows lose their available quantity before the
                // imported rows are appended.
                if (!isMulKtype)
                {
                    foreach (IHashObject item in oldData)
                    {
                        item["accountqty"] = null;
                    }
                }
                var isModified = 0;
                for (int i = 0, j = items.Count; i < j; i++)
                {
                    var rowData = (HashObject)items[i];
                    rowData["pricesource"] = "来自单据信息导入";
                    // A row without its own price takes "curmsaleprice2" as both price and
                    // strprice. A row with one copies strprice into "curmsaleprice". So a row that
                    // arrived with a blank price can still reach the price switch below through
                    // curmsaleprice2.
                    if (rowData["strprice"] == null || rowData["strprice"].ToString().Trim().Length == 0)
                    {
                        rowData["price"] = rowData["curmsaleprice2"];
                        rowData["strprice"] = rowData["curmsaleprice2"];
                        isModified = 0;
                    }
                    else
                    {
                        rowData["curmsaleprice"] = rowData["strprice"];
                        isModified = 1;
                    }
                    // A tax or discount that is null or blank falls back to the header's text.
                    if (rowData["tax"] == null)
                    {
                        rowData["tax"] = Form.Tax.Text.Trim();
                    }
                    if (rowData["tax"] != null && rowData["tax"].ToString().Trim().Length == 0)
                    {
                        rowData["tax"] = Form.Tax.Text.Trim();
                    }
                    if (rowData["discount"] == null)
                    {
                        rowData["discount"] = Form.Discount.Text.Trim();
                    }
                    if (rowData["discount"] != null && rowData["discount"].ToString().Trim().Length == 0)
                    {
                        rowData["discount"] = Form.Discount.Text.Trim();
                    }
                    var newrowData = ToRowData(rowData);
                    // The source row's warehouse and cargo are kept when present. Without a cargo,
                    // the warehouse's default cargo is filled in.
                    if (!string.IsNullOrEmpty(rowData.GetValue<string>("ktypeid")))
                    {
                        newrowData["ktypeid"] = rowData["ktypeid"];
                        newrowData["kfullname"] = rowData["kfullname"];
                    }
                    if (!string.IsNullOrEmpty(rowData.GetValue<string>("cargoid")))
                    {
                        newrowData["cargoid"] = rowData["cargoid"];
                        newrowData["cargofullname"] = rowData["cargofullname"];
                    }
                    else
                    {
                        //如果仓位为空，则取仓库的默认仓位
                        _InitFillCargoKid(newrowData, newrowData);
                    }

                    // A non-zero discount, tax or main-unit quantity overrides what ToRowData
                    // produced. A new quantity is recomputed through NewMqtyChange.
                    if (rowData.GetValue<Decimal>("discount", new decimal(0)) != new decimal(0))
                    {
                        newrowData["discount"] = rowData.GetValue<Decimal>("discount");
                    }
                    if (rowData.GetValue<Decimal>("tax", new decimal(0)) != new decimal(0))
                    {
                        newrowData["tax"] = rowData.GetValue<Decimal>("tax");
                    }
                    if (rowData.GetValue<Decimal>("mqty", new decimal(0)) != new decimal(0))
                    {
                        newrowData["mqty"] = rowData.GetValue<Decimal>("mqty");
                        GridCalcRunner.NewMqtyChange(newrowData);
                    }
                    // A non-zero strprice goes into one price field chosen by the setting: 0 uses
                    // curmsaleprice, 1 uses curmdiscountprice, 2 uses curmtaxprice. The other two
                    // fields are zeroed and the matching recompute runs. Example: setting 1 and
                    // strprice 8.5 give curmdiscountprice 8.5 and a run of
                    // CurmDiscountPriceChange. Any other setting leaves the prices as they were.
                    if (rowData.GetValue<Decimal>("strprice", new decimal(0)) != new decimal(0))
                    {
                        switch (UserConfig.SetSaleBillTempletPriceType)
                        {
                            case 0:
                                newrowData["curmsaleprice"] = rowData.GetValue<Decimal>("strprice", new decimal(0));
                                newrowData["curmdiscountprice"] = 0;
                                newrowData["curmtaxprice"] = 0;
                                GridCalcRunner.CurmSalePriceChange(newrowData);
                                break;
                            case 1:
                                newrowData["curmsaleprice"] = 0;
                                newrowData["curmdiscountprice"] = rowData.GetValue<Decimal>("strprice", new decimal(0));
                                newrowData["curmtaxprice"] = 0;
                                GridCalcRunner.CurmDiscountPriceChange(newrowData);
                                break;
                            case 2:
                                newrowData["curmsaleprice"] = 0;
                                newrowData["curmdiscountprice"] = 0;
                                newrowData["curmtaxprice"] = rowData.GetValue<Decimal>("strprice", new decimal(0));
                                GridCalcRunner.CurmTaxPriceChange(newrowData);
                                break;
                        }
                        newrowData["pricesource"] = "来自单据信息导入";
                    }

                    if(rowData.ContainsKey("referprice"))
                    {
                        newrowData["referprice"] = rowData.GetValue<decimal?>("referprice", new decimal(0));
                    }
                    newrowData["base"] = rowData.GetValue<string>("base", string.Empty);
                    
                    // For each row the cargo is settled, the warehouse and cargo are refreshed,
                    // unit quantities are computed, and the row is appended to the existing rows.
                    AppBillUtils.GetGoodsOnlyCargo(Pack, null, newrowData, newrowData);
                    doRefreshStockCargoData(newrowData);
                    ClientBillUtils.CalcUnitQty(newrowData);
                    oldData.Add(newrowData);
                }
                // The grid is rebound once, with the existing and imported rows together.
                Form.Grid.DataSource = oldData;


                // With a single warehouse, the header warehouse change is replayed over all rows.
                // IsTriggerOtherFunction is set only for that call and reset right after.
                if (!Pack._IfUseMulKtype)
                {
                    Pack.IsTriggerOtherFunction = true;
                    doKtypeChange(Form.Stock, null);
                    Pack.IsTriggerOtherFunction = false;
                }
                // With multiple warehouses, the available quantities are recomputed from the whole
                // form's saved data instead.
                if (Pack._IfUseMulKtype)//多仓多仓位
                {
                    var result = this.Form.SaveData();
                    doAccountQty(result);
                }
                // The temporary import rows are removed again once they have been merged.
                Service.DeleteImportInfo(UserInfo.UserID, "300");
            }
        }

        private void doRefreshStockCargoData(IHashObject rowdata)
        {
            var stock = rowdata.GetValue<string>("ktypeid");
            // Every branch takes the first entry of GetKtypeCargo as the row's cargo, so the
            // warehouse must return at least one cargo or the cargos[0] index fails. When both
            // isMulKtype and mngcargospace are on, the row is left unchanged.
            if (!isMulKtype && !UserConfig.mngcargospace)
            {
                if (!string.IsNullOrEmpty(stock))
                {
                    var cargos = Service.GetKtypeCargo(stock);
                    {
                        IHashObject temp = rowdata;
                        temp["ktypeid"] = stock;
                        temp["kfullname"] = rowdata.GetValue<string>("kfullname");
                        temp["cargoid"] = (cargos[0] as IHashObject).GetValue<int>("cargoid", 0);
                        temp["cargofullname"] = (cargos[0] as IHashObject).GetValue<string>("fullname", "");
                    }
                }
            }
            else if (isMulKtype && !UserConfig.mngcargospace)//启用多仓多仓位
            {
                {
                    IHashObject temp = rowdata;
                    var ktypeid = temp.GetValue<string>("ktypeid");
                    var cargos = Service.GetKtypeCargo(ktypeid);
                    temp["cargoid"] = (cargos[0] as IHashObject).GetValue<int>("cargoid", 0);
                    temp["cargofullname"] = (cargos[0] as IHashObject).GetValue<string>("fullname", "");
                }
            }
            else if (!isMulKtype && UserConfig.mngcargospace)
            {
                if (!string.IsNullOrEmpty(stock))
                {
                    var cargos = Service.GetKtypeCargo(stock);
                    {
                        IHashObject temp = rowdata;
                        var ktypeid = temp.GetValue<string>("ktypeid");
                        if (ktypeid != stock)
                        {
                            temp["ktypeid"] = stock;
                            temp["kfullname"] = rowdata.GetValue<string>("kfullname");
                            temp["cargoid"] = (cargos[0] as IHashObject).GetValue<int>("cargoid", 0);
                            temp["cargofullname"] = (cargos[0] as IHashObject).GetValue<string>("fullname", "");
                        }
                    }
                }
            }
        } 

        /// <summary>
        /// 导入单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doImportBill(object sender, EventArgs e)
        {
            // The bill is cloned with SaveData(true). New rows are added to the clone's details
            // list, which then replaces the form's data source.
            var bill = Form.SaveData(true).Clone();
            var billDetails = (IList)bill["details"];
            var action = ObjectFactory.Create<PageAction>(typeof(ImportBillAction));
            // The import dialog offers only these source bill types, with the current detail count
            // and subsite.
            action.PageParams["billtypes"] = "301,34,6,144,146,305,300,11,45,140,142,17,21,57,184,185,187,188,178,191,196,197,215,139,126";
            action.PageParams["billcount"] = billDetails.Count;
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.PageParams["issale"] = "1";
            action.PageParams["isservice"] = true;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                //往来单位
                var findBill = action.Form.SaveData();
                var items = (IList) findBill["SelectedItems1"];
                // The explain text is copied from each selected header. With several headers the
                // last one wins, and each header goes through AllowCurrenyTrac.
                for (int i = 0, j = items.Count; i < j; i++)
                {
                    var rowData = (HashObject) items[i];
                    bill["explain"] = rowData["explain"];
                    AllowCurrenyTrac(rowData);
                }
                //单据明细
                items = (IList)findBill["SelectedItems"];
                for (int i = 0, j = items.Count; i < j; i++)
                {
                    IHashObject rowData = (HashObject)items[i];
                    // Each selected row is normalised, laid over the _initDetailData defaults, and
                    // then given currency and assistant-unit values.
                    rowData = new StatUtils().doImportBillRowData(rowData);
                    var data = new HashObject();
                    _initDetailData(data);
                    var newrowdata = (IHashObject)data.CombineHash(rowData);
                    GridCalcRunner.CurrencyChange(newrowdata);
                    GridCalcRunner.SetAssistantUnit(newrowdata);
                    // Example: munit "box", munitrate 12.50000000 and unit "pcs" give "1 box =
                    // 12.5 pcs"; the format drops trailing zeros.
                    newrowdata["conversionrelationship"] = string.Format("1 {0} = {1} {2}", newrowdata.GetValue<string>("munit", ""), newrowdata.GetValue<decimal>("munitrate", new decimal(1)).ToString("0.########"), newrowdata.GetValue<string>("unit", ""));
                    // When the user lacks the cost-price check permission and the dialog's
                    // "noprice" is not set, the row is marked "nocostlimit".
                    if (!Limit.LIMIT_CHECKCOSTPRICE && !findBill.GetValue<bool>("noprice", false))
                    {
                        newrowdata["nocostlimit"] = true;
                    }
                    billDetails.Add(newrowdata);
                }
                // With a single warehouse, every warehouse and cargo field is cleared on all rows,
                // so ChangeGridKtype below can apply the header warehouse to them uniformly.
                if (!Pack._IfUseMulKtype)
                {
                    for (int i = 0; i < billDetails.Count; i++)
                    {
                        var item = (IHashObject)billDetails[i];
                        if (item.ContainsKey("ktypeid")) item["ktypeid"] = null;
                        if (item.ContainsKey("kfullname")) item["kfullname"] = null;
                        if (item.ContainsKey("ktypeid2")) item["ktypeid2"] = null;
                        if (item.ContainsKey("kfullname2")) item["kfullname2"] = null;
                        if (item.ContainsKey("outcargoid")) item["outcargoid"] = null;
                        if (item.ContainsKey("incargoid")) item["incargoid"] = null;
                        if (item.ContainsKey("cargofullnameout")) item["cargofullnameout"] = null;
                        if (item.ContainsKey("cargofullnamein")) item["cargofullnamein"] = null;
                        if (item.ContainsKey("cargoid")) item["cargoid"] = null;
                        if (item.ContainsKey("cargofullname")) item["cargofullname"] = null;
                    }
                }
                // Available quantity is cleared on every row, old and new, so doChangeAccountQty
                // below refills it.
                for (int i = 0; i < billDetails.Count; i++)
                {
                    var item = (IHashObject)billDetails[i];
                    if (item.ContainsKey("accountqty")) item["accountqty"] = null;
                }
                bill["details"] = billDetails;
                Form.DataSource = bill;
                // For an isyapi bill the cargo follows the header warehouse unless mngcargospace
                // is on. Otherwise the server is asked whether the bill code depends on the
                // warehouse number, and if it does a new code is fetched asynchronously.
                if (((object)Form.isyapi.Value).ToString() == "1")
                {
                    if (!UserConfig.mngcargospace)
                    {
                        doChangeCargoSpace(Form.Stock);
                    }
                }
                else
                {
                    Service.IfReGetBillCode((int)Pack.BillType, "仓库编号", new WebServiceSucceedEventHandler<bool>(delegate(bool result)
                    {
                        if (result)
                            ButtonClickRunner.doGetNewBillCode("GET");
                    }));
                }
                // The header warehouse, the quantities and then the prices are re-applied over all
                // rows, and the bill is marked modified.
                ChangeGridKtype(Form.Stock);
                doChangeAccountQty(Form.Stock);
                RefreshPrice(Form.Grid);
                _modified = true;
            };
        }
        /// <summary>
        /// 调入报价单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQuoteBillOrder(object sender, EventArgs e)
        {
            var bill = Form.SaveData().Clone();
            // A subsite is required on A8 installs and a customer always, before the quote picker
            // opens.
            if (AppUtilsClient.IsA8Version())
            {
                UIUtils.CheckError(string.IsNullOrEmpty(Form.Subsite.Value.ToString()), "请先选择分支机构！");
            }
            UIUtils.CheckError(string.IsNullOrEmpty(Form.Btype.Value.ToString()), "请先选择往来单位！");
            var billDetails = (IList)bill["details"];
            var action = ObjectFactory.Create<PageAction>(typeof(SelectDraftBillNewAction));
            action.PageParams["billType"] = 184;
            action.PageParams["OperateType"] = 184;
            action.PageParams["ktypeid"] = Form.Stock.Value;
            action.PageParams["dealbtypeid"] = Form.Btype.Value;
            if (AppUtilsClient.IsA8Version())
                action.PageParams["stypeid"] = Form.Subsite.Value;
            else
                action.PageParams["stypeid"] = "00001";
            action.PageParams["billcount"] = billDetails.Count;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e2)
            {
                var stockid = Form.Stock.Value.ToString();
                var stockname = Form.Stock.Text.ToString();
                var findBill = action.Form.SaveData();
                var items1 = (IList)((SelectDraftBillNewAction)action).Form.SelectedBill.Value;
                for (var i = 0; i < items1.Count; i++) AllowCurrenyTrac((IHashObject)items1[i]);
                var items = (IList)findBill["SelectedItems"];
                for (int i = 0, j = items.Count; i < j; i++)
                {
                    var rowData = new StatUtils().doImportBillRowData((HashObject)items[i]);
                    var data = new HashObject();
                    _initDetailData(data);
                    var newrowdata = (IHashObject)data.CombineHash(rowData);
                    // The quote's unused quantity becomes the row quantity, and the dependent
                    // amounts are recomputed at once.
                    newrowdata["qty"] = rowData["notuseqty"];
                    GridCalcRunner.NewQtyChange(newrowdata);
                    // The warehouse is inherited from the last existing detail row. A non-empty
                    // header warehouse overrides it.
                    if (billDetails.Count != 0)
                    {
                        newrowdata["ktypeid"] = ((IHashObject)billDetails[billDetails.Count - 1]).GetValue<string>("ktypeid") ?? "";
                        newrowdata["kfullname"] = ((IHashObject)billDetails[billDetails.Count - 1]).GetValue<string>("kfullname") ?? "";
                    }
                    if (!string.IsNullOrEmpty(stockid))
                    {
                        newrowdata["ktypeid"] = stockid;
                        newrowdata["kfullname"] = stockname;
                    }
                    if (!string.IsNullOrEmpty(newrowdata.GetValue<string>("ktypeid", "")))
                    {
                        // A row with a warehouse gets that warehouse's first cargo, so the
                        // warehouse must return at least one cargo.
                        IList cargodata = Service.GetKtypeCargo(newrowdata.GetValue<string>("ktypeid", ""));
                        newrowdata["cargoid"] = (cargodata[0] as IHashObject).GetValue<int>("cargoid", 0);
                        newrowdata["cargofullname"] = (cargodata[0] as IHashObject).GetValue<string>("fullname", "");
                    }
                    newrowdata["pricesource"] = "来自调入报价单";
                    GridCalcRunner.SetAssistantUnit(newrowdata);
                    newrowdata["conversionrelationship"] = string.Format("1 {0} = {1} {2}", newrowdata.GetValue<string>("munit", ""), newrowdata.GetValue<decimal>("munitrate", new decimal(1)).ToString("0.########"), newrowdata.GetValue<string>("unit", ""));
                    billDetails.Add(newrowdata);
                }
                items = (IList)findBill["SelectedBill"];
                for (int i = 0, j = items.Count; i < j; i++)
                {
                    HashObject rowData = (HashObject)items[i];
                    AllowCurrenyTrac(rowData);
                }
                // The header is filled from the first selected quote; SelectedBill must contain at
                // least one entry. Employee, department and customer are filled only where the
                // header is empty. Explain, comment, rate and sysrow are always overwritten.
                var findData = items[0] as IHashObject;
                bool ifExecuteEvent = false;
                if (string.IsNullOrEmpty(Form.Employee.Text))
                {
                    bill["etypeid"] = findData["etypeid"];
                    bill["efullname"] = Service.GetBaseFullName("employee", findData["etypeid"].ToString());
                }
                if (string.IsNullOrEmpty(Form.Department.Text))
                {
                    bill["dtypeid"] = findData["dtypeid"];
                    bill["dfullname"] = Service.GetBaseFullName("department", findData["dtypeid"].ToString());
                }
                if (string.IsNullOrEmpty(Form.Btype.Text))
                {
                    bill["dealbtypeid"] = findData["dealbtypeid"];
                    bill["dealbname"] = Service.GetBaseFullName("btype", findData["dealbtypeid"].ToString());
                    // Price locks and discount follow the customer only when the customer was
                    // taken from the quote.
                    SetPriceReadOnly(findData);
                    SetZk(findData);
                }
                bill["explain"] = findData["explain"];
                bill["comment"] = findData["comment"];
                bill["rate"] = findData["rate"];
                bill["sysrow"] = findData["sysrow"];
                bill["details"] = billDetails;
                // With multi-code enabled, the server rewrites the details with the customer's own
                // product codes.
                if (Pack.UserConfigHash.GetValue<string>("ifmulticode") == "1")
                {
                    var details = Service.GetCustomerCode(bill["dealbtypeid"].ToString(), (IList)bill["details"]);
                    bill["details"] = details;
                }
                doAccountQty(bill);
                IHashObject customS = null;
                // Custom header fields are read from the quote, keyed by the quote bill type and
                // id, and added to the bill.
                customS = this.CustomUtil.ImportCustomHeadData(BillType.SaleQuoteAsk, findData.GetValue<int>("billnumberid", -1), "", "", "", "", "", "");
                if (customS != null) foreach (var customInfo in customS) bill.Add(customInfo);
                Form.DataSource = bill;
                if (ifExecuteEvent)
                { Form.Employee.RaiseChange(); }
                _modified = true;
                // After a quote import the subsite and customer are locked; doRowDeleted unlocks
                // them when the grid is emptied.
                Form.Subsite.IsReadOnly = true;
                Form.Btype.IsReadOnly = true;
            };
        }

        public void DoUpFile(object sender, EventArgs e)
        {
            // The upload dialog opens only while its button is visible and enabled.
            if (!Form.btnUpFile.IsVisible ||!Form.btnUpFile.IsEnabled) return;
            IHashObject data = new HashObject();
            data["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            data["billtype"] = Form.BillType.Value;
            data["billindextype"] = 1;
            data["billnumberid"] = Form.BillNumberId.Value;
            data["guid"] = Pack.BillGuid;
            var upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            data.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            // On OK the attachment popup is rebuilt. It is recreated, and the form marked changed,
            // only when at least one file was reported.
            upAction.Form.Ok += (s1, e1) => {
                FloatingControlImplement.ClearInCludeFilePopup(Form);//删除附件
                var result = upAction.GetUpData;
                if (result.GetValue<Int32>("count", 0) > 0) { base.doFormChange(Form, null); FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.AttachmentFile); }
            };
        }
        #endregion

        public void doRowDeleted(object sender, EventArgs e)
        {
            // Once the last row is deleted, the subsite and customer become editable again; this
            // undoes the lock set by the quote import.
            if (Form.Grid.SaveData().Count == 0)
            {
                Form.Subsite.IsReadOnly = false;
                Form.Btype.IsReadOnly = false;
            }
        } 

        #region 其他事件处理方法
        private void SetZk(IHashObject data)
        {
            var master = Form.DataSource as IHashObject;
            //带出折扣
            var fc = Pack.Discount;
            // Uses the same gridtype "2" or "4" rule as SetBtypeAppend, but sets only the control
            // and the master discount, without the bill-discount recalculation.
            if (data.ContainsKey("salezekou") && data["salezekou"] != null && (master["gridtype"].ToString() == "2" || master["gridtype"].ToString() == "4"))
            {
                fc.Value = data["salezekou"];
                master["discount"] = data["salezekou"];
            }
        }

        private void SetPriceReadOnly(IHashObject loadBill)
        {
            var gridReadOnly = Form.hdnGridReadOnly.Value.ToString();
            // Editable unless the hidden read-only field is "1".
            var modified = gridReadOnly != "1";
            //cannotmodifyprice存在于返回的单据基本资料
            if (loadBill.GetValue<Boolean>("cannotmodifyprice", false))
            {
                // 明细列表中的价格和表体的价税合计
                Form.Grid.Columns["price"].IsReadOnly = true;
                Form.Grid.Columns["total"].IsReadOnly = true;
                // 表体价格类型
                Form.PriceType.IsReadOnly = true;
            }
            else
            {
                // Tax and discount are enabled only when the server does not lock them and the
                // bill is editable. "taxReadOnly" and "discountReadOnly" must be booleans in the
                // context.
                Form.Tax.IsEnabled = ((bool)ServerContext["taxReadOnly"]) ? false : modified;
                Form.Discount.IsEnabled = ((bool)ServerContext["discountReadOnly"]) ? false : modified;
                // The price type stays read-only without edit mode or without the
                // sale-price-choice permission.
                Form.PriceType.IsReadOnly = !modified || !Limit.LIMIT_SALEPRCECHOISE;
            }
        }

        public void doLoaded(object sender, EventArgs e)
        {
            Service.getLoadedData(delegate{});
            // This path can only disable deposit settlement, using the same condition as
            // _refreshUI; it never enables it.
            if ((int)(Form.BillNumberId.Value) == -1 || (!(Form.IfAudit.Value == null || ((bool)Form.IfAudit.Value)) && Convert.ToInt32(Form.FindControl<HiddenField>("AuaditValue").Value) != -9))
            {
                Form.PreSettle.IsEnabled = false;
            }
            #region 只读为1则返回
            // A read-only bill keeps its current state.
            if (Form.hdnGridReadOnly.Value.ToString() == "1") return;
            // For an isyapi bill, the header and search tools are locked and the delete column is
            // hidden. Every grid column except the whitelist is disabled, leaving warehouse,
            // cargo, sale price, base, item, goods number and quantities editable.
            // OtherTpyeSetContol repeats this block, so keep them the same.
            if (Form.isyapi.Value!=null && Form.isyapi.Value.ToString() == "1")
            {
                Form.Btype.IsReadOnly = true;
                Form.Denominated.IsReadOnly = true;
                Form.Currency.IsReadOnly = true;
                Form.BillCode.IsReadOnly = true;
                Form.BillDate.IsReadOnly = true;
                Form.Currency.IsReadOnly = true;
                Form.QueryPtype.IsEnabled = false;
                Form.btnImport.IsEnabled = false;
                Form.ImportBill.IsEnabled = false;
                Form.UserCodeOrFullName.IsReadOnly = true;
                Form.QueryFilter.IsReadOnly = true;
                Form.LoadQuoteAskBill.IsEnabled = false;
                (Form.Grid.FindColumn("deleteColumn") as RowDeleteColumn).IsVisible = false;
                string[] columnlist = new string[] { "ktypeid", "cargoid", "curmsaleprice", "base", "itemid", "goodsnumber", "mqty", "nqty" };
                foreach (var column in Form.Grid.Columns)
                    if (Array.IndexOf(columnlist, column.DataField) < 0)
                        column.IsEnabled = false;
                Form.entryCode.IsReadOnly = true;
            }
            #endregion
        }

        protected override void CurrencyChangeCustom(object sender, EventArgs e)
        {
            // A currency change recomputes the base-currency deposit first and then refreshes the
            // balances.
            DoPerTotalChange(Form.preTotal, null);
            GetYsYfTotal();
        }

        public void doSelectPrice(object sender, EventArgs e)
        {
            // Without the sale-price-choice permission the handler does nothing.
            if (!Limit.LIMIT_SALEPRCECHOISE)
            { }
            else
            {
                if (Form.Grid.IsReadOnly)
                {
                    return;
                }
                if (Form.Grid.Columns["curmsaleprice"].IsReadOnly)
                {
                    return;
                }
                var temp = Form.Grid.SelectedRowData;
                if (temp == null || !(temp.ContainsKey("typeid")))
                {
                    return;
                }
                // The price picker is skipped for gifts, stopped rows (billover 1), referenced
                // rows (isref > 0) and used rows.
                if (temp.GetValue<String>("isgift") == "1") return;
                if (temp.GetValue<Int32>("billover") == 1 || temp.GetValue<Int32>("isref") > 0 || temp.GetValue<Boolean>("ifused")) return;

                ClientBillUtils.SelecteSalePrePriceType(Form.Grid, Pack, GridCalcRunner, null);
            }
        }

        public void doStopDetails(object sender, EventArgs e)
        {
            var pdata = Form.Grid.SelectedRowData;
            if (pdata == null) return;
            var data = new HashObject();
            // The server call identifies the detail by the bill id, the bill type and the row's
            // orderid.
            var master = Form.SaveData();
            data["billnumberid"] = master["billnumberid"];
            data["orderbilltype"] = master["billtype"];
            data["orderid"] = pdata["orderid"];
            data["exectype"] = "Stop";
            // The reason dialog comes first, then a confirmation, then the server call, each
            // nested in the previous one's callback.
            var action = ObjFty.New<StopReasonAction>();
            action.ExecuteModal();
            action.Form.Ok += delegate(Object seder1, CancelEventArgs e1)
            {
                var result = action.Form.SaveData();
                var stopreason = result.GetValue<string>("stopreason","");
                MessageBoxConfirm.ConfirmOk("您确定中止该条明细？", delegate
                                                                    {
                                                                        Service.StopOrFreeDetails(data,stopreason,delegate(string result1)
                                                                        {
                                                                            MessageBox.Show(result1);
                                                                            // billover becomes 1 only when the server returns
                                                                            // exactly "中止成功". The stop reason is written, and
                                                                            // the row refreshed, whatever text came back.
                                                                            if (result1.Equals("中止成功")) pdata["billover"] = 1;
                                                                            pdata["stopreason"] = stopreason;
                                                                                    Form.Grid.ModifySelectedRowData(pdata);
                                                                                });
                                                                    });
                
            };
        }

        public void doFreeStopDetails(object sender, EventArgs e)
        {
            var pdata = Form.Grid.SelectedRowData;
            if (pdata == null) return;
            var data = new HashObject();
            var master = Form.SaveData();
            data["billnumberid"] = master["billnumberid"];
            data["orderbilltype"] = master["billtype"];
            data["orderid"] = pdata["orderid"];
            data["exectype"] = "Free";
            MessageBoxConfirm.ConfirmOk("您确定解除中止该条明细？", delegate
                                                                    {
                                                                        Service.StopOrFreeDetails(data,"",delegate(string result)
                                                                        {
                                                                            MessageBox.Show(result);
                                                                            // The row is cleared of billover and reason only
                                                                            // when the server returns exactly "解除中止成功". Changing
                                                                            // that server text breaks this match.
                                                                            if (result.Equals("解除中止成功"))
                                                                            {
                                                                                pdata["billover"] = 0;
                                                                                pdata["stopreason"] = "";
                                                                            }
                                                                            Form.Grid.ModifySelectedRowData(pdata);
                                                                        });
                                                                    });
        }

        public void DoPerTotalChange(object sender, EventArgs e)
        {
            var pSlected = (IHashObject)Form.Currency.SelectedItem;
            // With no currency selected, the base-currency totals are left as they are.
            if (pSlected == null)
            {
                return;
            }
            var rate = pSlected.GetValue<decimal>("rate", new decimal(0));
            // A basistype of 0 selects exchange rule 0; any other value selects rule 1.
            var basistype = (EXCHANGE_RATE_RULE)((int)((IHashObject)Pack.Form.FindControl<DropDownEdit>("Currency").SelectedItem)["basistype"] == 0 ? 0 : 1);
            var newq = new CurrencyRateUse();
            // The deposit and the received amount are both converted to base currency with the
            // selected rate and rule, and written through the data controller.
            var yzbTotal = newq.GetStandardMoney(Convert.ToDecimal(Form.preTotal.Value ?? 0), rate, basistype);
            Form.DataController.SetValue(Form.syspreTotal.DataField, yzbTotal);
            Form.DataController.SetValue(Form.TotalInmoney.DataField, new CurrencyRateUse().GetStandardMoney(Convert.ToDecimal(Form.NTotalInmoney.Value ?? 0), rate, basistype));
        }
        /// <summary>
        /// 行删除控制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Grid_SelectedRowDeleting(object sender, CancelEventArgs e)
        {
            // An isyapi bill never allows row deletion from the grid.
            if (((object)Form.isyapi.Value).ToString() == "1")
                e.Cancel = true;
            if (!isDelete)
                e.Cancel = true;
        }

        /// <summary>
        /// 头部控制删除列
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SaleOrderBillAction_Click(object sender, RowDeleteColumnClickEventArgs e)
        {
            if (!isDelete)
                e.Cancel = true;
        }
        /// <summary>
        /// 销售订单判断往来单位的综合授信额度是否满额
        /// </summary>
        public void JudgeCredit()
        {
            var currencyid = string.Empty;
            var psubsiteid = string.Empty;
            // Null settlement party or subsite values are sent as empty strings.
            currencyid = ((object)Form.Denominated.Value ?? "").ToString();
            psubsiteid = ((object)Form.Subsite.Value ?? "").ToString();
            var result = Service.JudgeCredit(currencyid, psubsiteid);
            // The warning appears only when the server reports 1 and the sales-order credit-limit
            // option is on.
            if (result == 1 && UserConfig.SaleOrderArLimit)
            {
                UIUtils.ShowMessage("该结算单位已达到或超过所设置的信用额度！");
            }
        }
        //根据分支机构的不同，对应不同的账户默认值
        protected override void StypeChangeHandle(object sender, EventArgs e)
        {
            // For an isyapi bill a subsite change only reselects the default account (mode 0).
            // Other bills run the base handling, then refresh balances and check credit.
            if (((object)Form.isyapi.Value).ToString() == "1")
            {
                SelectAtypeByStype(((object)((SelectorEdit)sender).Value).ToString(), (int)Pack.BillType, 0);
            }
            else
            {

                base.StypeChangeHandle(sender, e);
                GetYsYfTotal();
                JudgeCredit();
            }
        }

        internal void doBtypeChange(object sender, EventArgs e)
        {
            base.doBtypeChange(sender, e);
            // Credit is checked again only when the changed selector is the one named
            // "Denominated".
            if (((sender as XWSelectorEdit).Name).Equals("Denominated")) JudgeCredit();
        }
        /// <summary>
        /// 设置赠品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doCurmSalePriceChange(object sender, ColumnChangeEventArgs e)
        {
            base.doCurmSalePriceChange(sender, e);
            // A row whose "state" is "1" is switched to 0 once its sale price is changed.
            if ((e.RowData as HashObject).ContainsKey("state") && (e.RowData as HashObject)["state"].ToString() == "1")
                (e.RowData as HashObject)["state"] = 0;
        }

        /// <summary>
        /// 设置赠品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doMQtyChange(object sender, ColumnChangeEventArgs e)
        {
            base.doMQtyChange(sender, e);
            // The same reset happens when the main-unit quantity changes.
            if ((e.RowData as HashObject).ContainsKey("state") && (e.RowData as HashObject)["state"].ToString() == "1")
                (e.RowData as HashObject)["state"] = 0;
        }

        public override void OtherTpyeSetContol()
        {
            // Repeats the isyapi lock from doLoaded; see there for the column whitelist.
            if (Form.hdnGridReadOnly.Value.ToString() == "1") return;
            if (Form.isyapi.Value != null && Form.isyapi.Value.ToString() == "1")
            {
                Form.Btype.IsReadOnly = true;
                Form.Denominated.IsReadOnly = true;
                Form.Currency.IsReadOnly = true;
                Form.BillCode.IsReadOnly = true;
                Form.BillDate.IsReadOnly = true;
                Form.Currency.IsReadOnly = true;
                Form.QueryPtype.IsEnabled = false;
                Form.btnImport.IsEnabled = false;
                Form.ImportBill.IsEnabled = false;
                Form.UserCodeOrFullName.IsReadOnly = true;
                Form.QueryFilter.IsReadOnly = true;
                Form.LoadQuoteAskBill.IsEnabled = false;
                (Form.Grid.FindColumn("deleteColumn") as RowDeleteColumn).IsVisible = false;
                string[] columnlist= new string[]{"ktypeid","cargoid","curmsaleprice","base","itemid","goodsnumber","mqty","nqty"};
                foreach (var column in Form.Grid.Columns)
                if(Array.IndexOf(columnlist,column.DataField)<0)
                column.IsEnabled = false;
                Form.entryCode.IsReadOnly = true;
            }
        }

        protected override void ETypeChangeHandle(object sender, EventArgs e)
        {
            // For an isyapi bill an employee change reselects the account (mode 1) only when
            // subsites are in use. It then refreshes custom display data and re-raises the
            // department change. In every case the balances are refreshed at the end.
            if (((object)Form.isyapi.Value).ToString() == "1")
            {
                if (SysData.IfSType)
                {
                    SelectAtypeByStype(((object)Pack.Subsite.Value).ToString(), (int)Pack.BillType, 1);
                }
                CostomFieldUtils.UpdataDisplayData(Form);
                if (Pack.Department != null) { Pack.Department.RaiseChange(); }

            }
            else
            {

                base.ETypeChangeHandle(sender, e);
            }
            GetYsYfTotal();
        }

        internal void doKtypeChange(object sender, EventArgs e)
        {
            // For an isyapi bill the header warehouse is pushed to the grid rows. Then, in this
            // order: cargo (unless mngcargospace), available quantities, and prices. Each step
            // reads the values set by the one before.
            if (((object)Form.isyapi.Value).ToString() == "1")
            {
                ChangeGridKtype((SelectorEdit)sender);

                if (!UserConfig.mngcargospace)
                {
                    doChangeCargoSpace(sender);
                }
                doChangeAccountQty(sender);
                RefreshPriceAfterHeadSelected(sender, e);
            }
            else
            {
                base.doKtypeChange(sender, e);
            }

        }

        internal void doDataChange(object sender, EventArgs e)
        {
            // The base data-change handling runs only when isyapi is exactly "0".
            if (((object)Form.isyapi.Value).ToString() == "0")
            {
                base.doDataChange(sender, e);
            }
        }

        internal void CommentChange(object sender, ColumnChangeEventArgs e)
        {
            // Editing the comment marks a row's state as -1 when the row carries a "state" key.
            if ((e.RowData as HashObject).ContainsKey("state"))
            {
                (e.RowData as HashObject)["state"] = -1;
            }
        }

        internal void doArlimtQuery(object sender, EventArgs e)
        {
            // Forwards only when the assistant button is visible.
            if (Pack.BillAssistant.IsVisible) ButtonClickRunner.doArlimtQuery();
        }

        /// <summary>
        /// 往来单位明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoBtypeDetailClick(object sender, EventArgs e)
        {
            var laccount = "";
            laccount = Form.Btype.Value.ToString();
            // A customer must be selected before its edit page opens.
            UIUtils.CheckError(laccount == null || laccount == "", "没有选中往来单位！");
            var paction = ObjectFactory.Create<PageAction>(typeof(PtypeEditAction));
            BaseUtilsClient putils = new BaseUtilsClient((BaseIntf)null);
            
            // The customer record is opened through the shared base editor with type "B".
            putils.doEdit(Form, "B", laccount, false, "", "3");
        }

        internal void ImportProduceModel(object sender, EventArgs e)
        {
            // The template import runs only while its button is visible and enabled. It needs an
            // outbound warehouse, a customer and a settlement party.
            if (!Form.ProduceModel.IsVisible||!Form.ProduceModel.IsEnabled) return;
            
                UIUtils.CheckError(AppUtils.ObjIsNullOrEmpty(Form.Stock.Value), "出库仓库不能为空！");
                UIUtils.CheckError(AppUtils.ObjIsNullOrEmpty(Form.Btype.Value), "往来单位不能为空！");
                UIUtils.CheckError(AppUtils.ObjIsNullOrEmpty(Form.Denominated.Value), "结算单位不能为空！");


                var bill = Form.SaveData().Clone();
                var billDetails = (IList)bill["details"];

                var modelAction = ObjectFactory.Create<ImportProduceModelAction>(typeof(ImportProduceModelAction));
                modelAction.PageParams["TempName"] = "";
                modelAction.PageParams["PtypeId"] = "";
                // The header warehouse is passed to the template as both the inbound and the
                // outbound warehouse.
                modelAction.PageParams["instock"] = Form.Stock.Value.ToString();//在新增修改单据时把此两个参数传给导入生产模版界面
                modelAction.PageParams["outstock"] = Form.Stock.Value.ToString();
                modelAction.ExecuteModal();
                modelAction.Form.Ok += delegate(object cs, CancelEventArgs ce)
                {
                    var result = modelAction.Form.SaveData();
                    var items = (IList)result["SelectedItems"];
                    UIUtils.CheckError(items == null || items.Count == 0, "请选择商品");
                    // The grid's sort flag is cleared before rows are appended.
                    ClearGridSortFlag(Pack);
                    for (int i = 0, j = items.Count; i < j; i++)
                    {
                        IHashObject rowData = (HashObject)items[i];
                        rowData = new StatUtils().doImportBillRowData(rowData);
                        var data = new HashObject();
                        _initDetailData(data);
                        var newrowdata = (IHashObject)data.CombineHash(rowData);
                        // Server price info for this customer and header is copied onto the row
                        // before ComputePtypePrice uses it.
                        AttachPtypePriceInfo(newrowdata);//附加价格信息

                        ComputePtypePrice(newrowdata, newrowdata);
                        // With subsites and pricetype "1", a positive "sreferprice" wins over
                        // "preferprice"; otherwise "preferprice" is used. Example: sreferprice 0
                        // and preferprice 7 give referprice 7.
                        if (SysData.IfSType)
                        {
                            if (newrowdata.GetValue<String>("pricetype") == "1")
                            {
                                newrowdata["referprice"] = newrowdata.GetValue<decimal>("sreferprice") > new decimal(0) ? newrowdata["sreferprice"] : newrowdata["preferprice"];
                            }
                            else
                                newrowdata["referprice"] = newrowdata.GetValue<decimal>("preferprice");
                        }
                        else
                            newrowdata["referprice"] = newrowdata.GetValue<decimal>("preferprice");

                        //若出库仓库没有值就按0显示
                        if (String.IsNullOrEmpty(Form.Stock.Text))
                        {
                            newrowdata["accountqty"] = 0;//出库仓库为空时跟新仓库可用量为0
                            newrowdata["cargospace"] = String.Empty;//订单新库时清除仓位
                        }

                        GridCalcRunner.CurrencyChange(newrowdata);//将币种信息下传
                        GridCalcRunner.SetAssistantUnit(newrowdata);
                        newrowdata["conversionrelationship"] = string.Format("1 {0} = {1} {2}", newrowdata.GetValue<string>("munit", ""), newrowdata.GetValue<decimal>("munitrate", new decimal(1)).ToString("0.########"), newrowdata.GetValue<string>("unit", ""));

                        newrowdata["ktypeid"] = Form.Stock.Value;
                        newrowdata["kfullname"] = Form.Stock.Text.Trim();
                        newrowdata["isExistsCargo"] = false;//仓位编号是否有效
                        // The header warehouse is applied and its cargo derived. Under
                        // mngcargospace the cargo is cleared so GetGoodsOnlyCargo decides it per
                        // product.
                        doGridStockChangeToCargo(Form.Grid, newrowdata, null);
                        if (UserConfig.mngcargospace)
                        {
                            newrowdata["cargoid"] = null;
                            newrowdata["cargofullname"] = null;
                        }
                        AppBillUtils.GetGoodsOnlyCargo(Pack, null, newrowdata, newrowdata);//调用获取商品对应仓位信息

                        // A zero unit rate is replaced by 1 before QtyChange, so the quantity
                        // recompute never works with a zero rate.
                        if (newrowdata.GetValue<decimal>("munitrate") == new decimal(0)) newrowdata["munitrate"] = 1;
                        if (newrowdata.GetValue<decimal>("unitrate") == new decimal(0)) newrowdata["unitrate"] = 1;
                        GridCalcRunner.QtyChange(newrowdata);
                        newrowdata["pricesource"] = "来自生产模板导入";//设置单据明细的商品价格来源
                        billDetails.Add(newrowdata);
                    }
                    bill["details"] = billDetails;

                    // The bill is bound, read back through SaveData, given its available
                    // quantities, and bound again, so doAccountQty works on the form's own saved
                    // data.
                    Form.DataSource = bill;

                    var savedata = Form.SaveData();
                    doAccountQty(savedata);
                    Form.DataSource = savedata;
                };
        }

        /// <summary>
        /// 给往来单位下价格
        /// </summary>
        /// <param name="ptypeInfo"></param>
        private void AttachPtypePriceInfo(IHashObject ptypeInfo)
        {
            var hSearch = new HashObject();
            hSearch["ptypeid"] = ptypeInfo.GetValue<string>("typeid", string.Empty);
            hSearch["stypeid"] = Form.Subsite.Value;
            hSearch["btypeid"] = Form.Denominated.Value;
            hSearch["dealbtypeid"] = Form.Btype.Value;
            // The lookup is built from the product's typeid and main unit plus the header's
            // subsite, parties, currency, warehouse, employee, date and VIP card, with bill type
            // 300 and input price 0.
            hSearch["billtype"] = 300;
            hSearch["munitid"] = ptypeInfo.GetValue<int>("munitid", -1);
            hSearch["cid"] = Form.Currency.Value;
            hSearch["ktypeid"] = Form.Stock.Value;
            hSearch["etypeid"] = Form.Employee.Value;
            hSearch["billdate"] = Form.BillDate.Value;
            hSearch["vipcardno"] = Form.VipCardNo.Value;
            hSearch["inputprice"] = 0m;


            var hResult = Service.GetSinglePtypePriceInfo(hSearch);
            // The returned price fields are copied onto the row; a null result leaves the row
            // unchanged.
            if (hResult != null)
            {
                hResult.CopyTo(ptypeInfo);
            }
        }

        /// <summary>
        /// 行删除前检查
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoRowDeleting(object sender, DataGridRowDeletingEventArgs e)
        {
            if (e == null || e.RowData == null) return;
            var rowData = (IHashObject)e.RowData;
            // Stopped, referenced or used rows cannot be deleted. When the row index is known the
            // row is also disabled, then deletion is cancelled with a message.
            if (rowData.GetValue<int>("billover") == 1 || rowData.GetValue<int>("isref") >= 1 || rowData.GetValue<int>("ifused", 0) == 1)
            {
                if (e.RowIndex != -1)
                {
                    Form.Grid.SetRowEnabled(e.RowIndex, false);
                }
                MessageBox.Show("该行不能删除！");
                e.Cancel = true;
            }
        }

        protected override void Reload(IHashObject data)
        {
            // The audit flag set by LoadOrderBill is cleared only for a loaded order whose hidden
            // read-only value is "0".
            if (IsLoadOrder && Pack._auditFlag && Pack.hdnGridReadOnly != null && Pack.hdnGridReadOnly.Value != null && Pack.hdnGridReadOnly.Value.ToString() == "0")
            {
                Pack._auditFlag = false;
            }
            // IsLoadOrder is reset before the base reload, so _refreshUI during the reload no
            // longer forces the header lock.
            IsLoadOrder = false;
            base.Reload(data);
        }

        /// <summary>
        /// 商品详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoPtypeDetailClick(object sender, EventArgs e)
        {
            var data = Form.Grid.SelectedRowData;
            // A selected row with a non-empty "typeid" is required.
            UIUtils.CheckError(!(data != null && data.ContainsKey("typeid")) || data["typeid"].ToString() == "", "没有选中商品！");
            // The flag is written into the selected row object itself before it is copied into the
            // product page's params.
            data["ifptypedetail"] = "1";
            var action = ObjectFactory.Create<PageAction>(typeof(PtypeEditAction));
            data.CopyTo(action.PageParams);
            action.ExecuteModal();
        }

        /// <summary>
        /// 历史报价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doHistoryBj(object sender, EventArgs e)
        {
            new StatUtils().doHistoryBj(Form.Grid.SelectedRowData, Form.BillType.Value.ToString(), Form.Subsite.Value.ToString());
        }

        /// <summary>
        /// 历史库存先进
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doHistoryKcXj(object sender, EventArgs e)
        {
            new StatUtils().doHistoryKcXj(Form.Grid.SelectedRowData, Form.BillType.Value.ToString(), Form.Subsite.Value.ToString());
        }

        /// <summary>
        /// 比较详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBtnExplain(object sender, EventArgs e)
        {
            new StatUtils().doBtnExplain();
        }

        /// <summary>
        /// 条码
        /// </summary>
        /// <param name="sender"></param>
        ///<param name="e"></param>
        public void doPjtm(object sender, EventArgs e)
        {
            // This handler and the short handlers that follow are keyboard shortcuts. Each acts
            // only while its target control is visible and enabled.
            if (Form.entryCode.IsVisible && Form.entryCode.IsEnabled)
            {
                Form.entryCode.Focus();
            }
        }

        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAuditBill(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 条码带出单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doTmdh(object sender, EventArgs e)
        {
        }

        public void doGridFocus(object sender, EventArgs e)
        {
            Form.Grid.Focus();
        }
        public void doSaveDraft(object sender, EventArgs e)
        {
            // Saving a draft is done by clicking the draft-check button, so it follows that
            // button's enabled state.
            if (Form.VaildataDraft.IsEnabled) { Form.VaildataDraft.DoClick(); }
        }
        public void doSsFocus(object sender, EventArgs e)
        {
        }
        public void doStockInTimeQty(object sender, EventArgs e)
        {
            if (Form.StockQtyInTime.IsVisible)
            {
                doStockQtyInTime(sender,e);
            }
        }
        /// <summary>
        /// 载入草稿单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLoadDraftBill(object sender, EventArgs e)
        {
            if (Form.LoadDraft.IsVisible)
            {
                Form.LoadDraft.DoClick();
            }
        }

        public void doSendMsg(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 报价毛利
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBdMl(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 价格差价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doJgck(object sender, EventArgs e)
        {
            if (Form.StockPriceInfo.IsVisible && Form.StockPriceInfo.IsEnabled)
            {
                doPmPriceInfo(sender, e);
            }
        }

        /// <summary>
        /// 信用额度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doXyed(object sender, EventArgs e)
        {
            if (Form.ArlimitQuery.IsVisible && Form.ArlimitQuery.IsEnabled)
            {
                doArlimtQuery(sender, e);
            }
        }
        /// <summary>
        /// 价格调整单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doJgtz(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 品名详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doPjxq(object sender, EventArgs e)
        {
            if (Form.ptypeDetail.IsVisible && Form.ptypeDetail.IsEnabled)
            {
                DoPtypeDetailClick(sender, e);
            }
        }

        public void doTmhd(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 库存分布
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doKcfb(object sender, EventArgs e)
        {
            if (Form.StockDistribute.IsVisible && Form.StockDistribute.IsEnabled)
            {
                doStockDistribute(sender, e);
            }
        }

        /// <summary>
        /// 条码打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doTmdy(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 信息详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doXxxx(object sender, EventArgs e)
        {
            if (Form.ShowHeadDetail.IsVisible && Form.ShowHeadDetail.IsEnabled)
            {
                doShowHeadDetail(sender, e);
            }
        }

        /// <summary>
        /// 经济分析
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doJjfx(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 虚拟库存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doXnkcxj(object sender, EventArgs e)
        {
            if (Form.VirtualKcXj.IsVisible && Form.VirtualKcXj.IsEnabled)
            {
                doHistoryKcXj(sender, e);
            }
        }

        /// <summary>
        /// 历史销售情况
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLsxsqk(object sender, EventArgs e)
        {
            if (Form.HisSaleInof.IsVisible && Form.HisSaleInof.IsEnabled)
            {
                doShowHisSaleInfo(sender, e);
            }
        }

        /// <summary>
        /// 历史报价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLsbj(object sender, EventArgs e)
        {
            if (Form.HistoryBj.IsVisible && Form.HistoryBj.IsEnabled)
            {
                doHistoryBj(sender, e);
            }
        }

        /// <summary>
        /// 折扣
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doKlFocus(object sender, EventArgs e)
        {
            if (Form.Discount.IsVisible && Form.Discount.IsEnabled)
            {
                Form.Discount.Focus();
            }
        }

        /// <summary>
        /// 价格
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSelPrice(object sender, EventArgs e)
        {
            if (Form.PriceType.IsVisible && Form.PriceType.IsEnabled)
            {
                Form.PriceType.Focus();
            }
        }

        /// <summary>
        /// 单据导入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDrdjmx(object sender, EventArgs e)
        {
            if (Form.ImportBill.IsVisible && Form.ImportBill.IsEnabled)
            {
                doImportBill(sender, e);
            }
        }

        /// <summary>
        /// 订金结算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doPreSettle(object sender, EventArgs e)
        {
            // The base-currency deposit is recomputed first, so the settlement receives the
            // current converted totals.
            if (!Form.PreSettle.IsVisible || !Form.PreSettle.IsEnabled) return;
            DoPerTotalChange(Form.preTotal, EventArgs.Empty);
            new StatUtils().PreSettle(Form.SaveData(), "sale");
        }

        /// <summary>
        /// 行渲染
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCellRenderingOrder(object sender, DataGridCellRenderingEventArgs e)
        {
            // Base rendering runs first, then row rendering.
            doCellRendering(sender, e);
            doRowRenderingcall(sender,e);
            var data = e.RowData as IHashObject;
            if (data == null) return;
            // Orange is applied to stopped rows only when no color was set earlier. For example, a
            // fully reached row keeps the blue set in doRowRenderingcall.
            if ((e.RowData as IHashObject).GetValue<decimal>("billover") == 1 && e.TextColor == null)
                e.TextColor = "#FF8000";
        }

        public void doRowRenderingcall(object sender, DataGridCellRenderingEventArgs e)
        {
            var data = (IHashObject) e.RowData;
            if (data == null) return;
            decimal qty = data.GetValue<decimal>("qty");
            decimal reachqty = data.GetValue<decimal>("reachqty");
            var isref = data.GetValue<int>("isref");
            var ifUsedValue = data.GetValue<bool>("ifused");
            // Each row is re-enabled first, so a disabled state never carries over from an earlier
            // render of the same index.
            Form.Grid.SetRowEnabled(e.RowIndex,true);
            // Example: qty 10, reachqty 10, isref 0 gives blue and stays enabled. qty 10, reachqty
            // 4, isref 2 gives gray and disabled. A stopped row that is not fully reached gives
            // orange and disabled.
            if (reachqty > 0 && qty <= reachqty)
            { 
                e.TextColor = "blue";

                if (isref > 0) Form.Grid.SetRowEnabled(e.RowIndex, false);
            }
            else if (ifUsedValue)
            {
                e.TextColor = "blue";
                Form.Grid.SetRowEnabled(e.RowIndex, false);
            }
            else
            {
                var billOver = data.GetValue<decimal>("billover");
                if (billOver == 1)
                {
                    e.TextColor = "#FF8000";
                    Form.Grid.SetRowEnabled(e.RowIndex, false);
                }
                else if (isref > 0)
                {
                    e.TextColor = "gray";
                    Form.Grid.SetRowEnabled(e.RowIndex, false);
                }
                else
                {
                    // Black is only the fallback when no earlier renderer chose a color.
                    if(e.TextColor==null) e.TextColor = "#000000";
                }
            }
        }


        public override void DoChechBill(object sender, EventArgs e)
         {
                // The audit parameters carry the pack's audit value plus every field of the
                // current bill.
                var param = new HashObject();
                 //新增审批流程
                param["ifaudit"] = this.Pack.AuditValue;
                (Pack.Form.DataSource as IHashObject).CopyTo(param);
                // After the audit dialog returns, its data is given the bill id and a modal flag.
                // It then goes through SetAuditingFlag and LoadOrderBill, so the screen reloads
                // with the new audit state.
                new AuditBill().doAuditBillOk(param, (PageAction returnAction) =>
                {
                    var data = (returnAction as AuditingBillProcessAction).ReturnData;
                    data["billnumberid"] = Pack.BillNumberId.Value;
                    data["ismodal"] = Pack.Form.IsModal ? 1 : 0;
                    SetAuditingFlag(data);

                    LoadOrderBill(data);
                    Pack.Form.Focus();
                });
        }

        /// <summary>
        /// 查看上笔业务明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLsXsdd(object sender, EventArgs e)
        {
            // Forwards to the history-order lookup only while its button is visible and enabled.
            if (Form.HistoryOrder.IsVisible && Form.HistoryOrder.IsEnabled)
            {
                doHistoryOrder(sender, e);
            }
        }

        /// <summary>
        /// 上笔采购订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLsCgdd(object sender, EventArgs e)
        {
            // Forwards to the virtual-stock view only while the VkInof control is visible and
            // enabled.
            if (Form.VkInof.IsVisible && Form.VkInof.IsEnabled)
            {
                doShowVkInfo(sender, e);
            }
        }

        #endregion

    }
}
