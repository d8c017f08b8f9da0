/*
 * Drives the client form for a sales return bill of combination (bundle) goods, which keeps two
 * linked grids: GridCombination (the upper grid) holds bundle rows and standalone goods, and Grid
 * (the lower grid) holds the goods lines behind them. A row in one grid belongs to a row in the
 * other when both carry the same pindexid, a key built from the goods typeid, a 1-based row
 * position and the current time to the millisecond. Selection, deletion, free-item edits and
 * serial selection all move data between the grids through that key. Quantity, price, discount and
 * tax edits run the base GoodsBillAction handler first. CombinationCalcRunner then either rolls
 * lines up into their bundle or spreads a bundle's totals over its lines. Emptying either grid
 * clears the other and unlocks the subsite, customer and currency selectors, and saving runs
 * CombinationPtypeSaveCheck before the base validation.
 */
using CarpaClient.Utils;
using SelneFen.Vch;
using CarpaClient.Vch.Extensions;
using CarpaClient.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaClient.Vch.PriceRules;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CarpaClient.Utils;
using System.Windows;
using CarpaClient.Plug;
using CarpaClient.QP.Vch;
using CarpaClient.QP.Stat;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
namespace CarpaClient.Vch
{
    /// <summary>
    /// 组合品销售退货
    /// </summary>
    public class CombinationSaleBackBillAction : GoodsBillAction<CombinationSaleBackBillForm, CombinationSaleBackBillServiceProxy>
    {
        public CombinationSaleBackBillAction(CombinationSaleBackBillForm form) : base(form)
        {
        }

        public CombinationSaleBackBillAction()
        {
        }

        protected override CombinationSaleBackBillForm CreateForm()
        {
            return GamlReader.LoadForm<CombinationSaleBackBillForm>("Vch/CombinationSaleBackBill.gaml");
        }

        /// <summary>
        /// Runs base.Initialize before anything else, then hooks the extra handlers this bill needs
        /// and sets the first round of locks from ServerContext and the loaded bill. The
        /// ServerContext entries cast here (IfStypeCanModify, bill) must be present with those
        /// types, or the casts throw.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            ((Galbenia.Windows.Controls.BaseTypeSelector)Form.Btype.Selector).AfterEnterPress = doBtypeSelectorEnterPress;
            // The selected-row delete and the delete column button are both cancelled by handlers
            // in this class while canDeleteColumn is false.
            Form.Grid.SelectedRowDeleting += Grid_SelectedRowDeleting;
            ((RowDeleteColumn)Form.Grid.FindColumn("deleteColumn")).Click += SaleOrderBillAction_Click;

            // When a draft that already has a subsite is loaded, subsite and customer stay locked
            // unless the server flag IfStypeCanModify allows changing them.
            if (!string.IsNullOrEmpty(Convert.ToString(Form.Subsite.Value)) && BillTypeExt.isLoadBillDraft(Pack.BillType) && !(bool)ServerContext["IfStypeCanModify"])
            {
                Pack.Subsite.IsReadOnly = true;
                Pack.Btype.IsReadOnly = true;
            }
            // A true cannotmodifyprice on the loaded bill (false when the key is absent) freezes
            // unit price, amount and the price-type selector; SetPriceReadOnly applies the same
            // rule again when a customer is picked later.
            IHashObject loadBill = (HashObject)ServerContext["bill"];
            if (loadBill.GetValue<bool>("cannotmodifyprice", false))
            {
                Form.Grid.Columns["price"].IsReadOnly = true;
                Form.Grid.Columns["total"].IsReadOnly = true;
                Form.PriceType.IsReadOnly = true;
            }

            //如果没有开通往来账，那么应收，应付总计进行隐藏
            Form.ystotal.IsVisible = Limit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL;
            // The receivable totals need the receivable limit and the payable totals need the
            // payable limit, while the combined receivable/payable total is shown only when both
            // limits are granted.
            Form.yustotal.IsVisible = Limit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL;
            Form.yftotal.IsVisible = Limit.LIMIT_PTYPE_PAYBALANCE_BILL;
            Form.yuftotal.IsVisible = Limit.LIMIT_PTYPE_PAYBALANCE_BILL;
            Form.ysyftotal.IsVisible = Limit.LIMIT_PTYPE_RECEIVABLEBALANCE_BILL && Limit.LIMIT_PTYPE_PAYBALANCE_BILL;

            //这里需要根据是否临时保存的对应记录, 从单据的付款信息中计算应收应付的金额
            if ((bool)(ServerContext["IsDraftBill"] ?? false) && !PageParams.GetValue<bool>("isallchange", false))
            {
                // A missing IsDraftBill entry counts as false, and a page opened for a whole-bill
                // change (isallchange) skips this recomputation even for a draft.
                GetYsYfTotal();
            }
            ////绑定事件
            Form.Grid.RowDeleting += RowDeleting;
            Form.GridCombination.AllowExport = false;
            Form.Grid.AllowExport = false;
            // The serial column's selector must be a SerialOutColumnSelector; pressing Enter in it
            // calls AfterSerialEnterPress, which re-runs the bundle or standalone recalculation
            // for the edited row.
            XWSelectorColumn col = Form.Grid.Columns["serialsel"] as XWSelectorColumn;
            ((CarpaClient.Common.SerialOutColumnSelector)col.Selector).AfterEnterPress = AfterSerialEnterPress;
            PriceHandler = SalePriceHandlerFacotry.Default.Create(Pack, this.GridCalcRunner);
        }
        /// <summary>
        /// Checks whether the grid that changed now holds only empty rows, and the first row with
        /// data ends the method. When it is empty, the subsite, customer and currency selectors
        /// become editable again and the other grid is emptied. Partner-less rows would otherwise
        /// fail the pindexid match in CombinationPtypeSaveCheck. Example: removing the last bundle
        /// row from GridCombination resets Grid to a new empty list.
        /// </summary>
        protected override void OnGridDataChange(object sender)
        {
            base.OnGridDataChange(sender);
            if (sender == Form.GridCombination)
            {
                for (int i = 0; i < Form.GridCombination.RowCount; i++)
                {
                    IHashObject hash = Form.GridCombination.FindRowData(i);
                    if (hash != null && hash.Count != 0) { return; }
                }
                Form.Subsite.IsReadOnly = false;
                Form.Btype.IsReadOnly = false;
                Form.Denominated.IsReadOnly = false;
                Form.Grid.DataSource = new HashObjectList();
            }
            else if (sender == Form.Grid)
            {
                for (int i = 0; i < Form.Grid.RowCount; i++)
                {
                    IHashObject hash = Form.Grid.FindRowData(i);
                    if (hash != null && hash.Count != 0) { return; }
                }
                Form.Subsite.IsReadOnly = false;
                Form.Btype.IsReadOnly = false;
                Form.Denominated.IsReadOnly = false;
                Form.GridCombination.DataSource = new HashObjectList();
            }
        }
        protected void RowDeleting(object sender, DataGridRowDeletingEventArgs e)
        {
            Grid_RowDeleting(sender, e);
            // The grid's selected row is read here, not e.RowData; the coupon check and the
            // rebuild both depend on that row being present.
            IHashObject RowData = Form.Grid.SelectedRowData;
            if (RowData != null)
            {
                //券单商品删除，限制
                if (RowData.GetValue<int>("hascoupon") == 1 && UserConfig.USECOUPONBILLBACKALL)
                {
                    // Coupon-bill goods are left untouched when the whole-return coupon setting is
                    // on; DoRowDeleting is the handler that cancels such deletes.
                    return;
                }

                //删除下表体的商品
                var topDatasource = Form.GridCombination.SaveData(false) ?? new HashObjectList();
                // A null result from SaveData(false) is treated as an empty list, so an empty grid
                // simply produces an empty upper data source.
                var downDatasource = Form.Grid.SaveData(false) ?? new HashObjectList();
                var deletedTopData = new HashObjectList();
                foreach (IHashObject gridRow in topDatasource)
                {
                    // Empty upper rows are skipped and therefore drop out of the rebuilt list.
                    if (gridRow == null || gridRow.Count <= 0) continue;
                    // Lines without __rowIndex get -1 and are kept unless e.RowIndex is also -1.
                    var orders = downDatasource.Cast<IHashObject>().Where(x => x.GetValue<int>("__rowIndex", -1) != e.RowIndex);
                    if (orders.Any(item => gridRow.GetValue<string>("pindexid") == item.GetValue<string>("pindexid")))
                    {
                        deletedTopData.Add(gridRow);
                    }
                }
                // Despite its name, deletedTopData holds the upper rows that remain, and it
                // replaces the upper grid's data as a whole.
                Form.GridCombination.DataSource = deletedTopData;
                if (deletedTopData.Count == 0)
                {
                    Form.Subsite.IsReadOnly = false;
                    Form.Btype.IsReadOnly = false;
                    Form.Denominated.IsReadOnly = false;
                }
            }
        }
        /// <summary>
        /// The Import button is hidden in every mode. The rest applies only to an opening unsettled
        /// bill (isini "1"): base setup runs, loading an existing sale bill is hidden, window and
        /// label titles switch to the opening unsettled combination sales return title, and the
        /// goods-number column accepts typed input.
        /// </summary>
        protected override void InitlizeIniBill()
        {
            this.Form.Import.IsVisible = false;

            //期初未结算进入
            if (this.PageParams.ContainsKey("isini") && this.PageParams.GetValue<string>("isini") == "1")
            {
                base.InitlizeIniBill();
                // FindControl may find no LoadSaleBill button; a throwaway Button is used instead,
                // so the next line never dereferences null.
                Button modeImp = this.Form.FindControl<Button>("LoadSaleBill") ?? new Button();
                modeImp.IsVisible = false;
                this.Form.Title = "期初未结算组合品销售退货单";
                this.Pack.lblTitle.Text = "期初未结算组合品销售退货单";

                ((SelectorColumn)(this.Form.Grid.FindColumn("goodsnumber") as XWSelectorColumn)).AllowHandInput = true;

                // Under useLanvatoType, NCompleteTotal is disabled. _refreshUI calls this method
                // after its batch enabling, so this setting overrides the batch.
                if (SysData.useLanvatoType)
                {
                    Form.NCompleteTotal.IsEnabled = false;
                }
            }
        }
        /// <summary>
        /// Seeds each new goods row after the base defaults. The row gets the bill-level discount
        /// from the form data (null when the form has none), zero input cost and zero hand cost,
        /// and no link to an old bill through oldid and oldbillnumberid.
        /// </summary>
        protected override void _initDetailData(IHashObject data)
        {
            base._initDetailData(data);
            HashObject formdata = (HashObject)this.Form.DataSource;
            data["discount"] = formdata.GetValue<decimal?>("discount");
            data["inputcostprice"] = 0;
            data["goodsnumberprice"] = -1;
            data["handzerocost"] = 0;
            data["oldid"] = null;
            data["oldbillnumberid"] = null;
        }
        /// <summary>
        /// Recomputes which controls are usable. pageIsReadOnly is true when the hidden
        /// hdnGridReadOnly value is anything other than "1", and it is then used as the enabled
        /// state: when true, header controls and buttons are enabled and both grids are editable. A
        /// whole-bill change (isallchange 1) forces it true. The steps after the region run later
        /// so that their settings win over the batch, with the opening-bill setup, the
        /// useLanvatoType lock and the coupon lock coming last.
        /// </summary>
        public override void _refreshUI()
        {
            #region 控制整单的状态
            string IsReadOnly = (this.Form.hdnGridReadOnly.Value).ToString();
            // Example: "1" gives false, so every listed control is disabled and both grids are
            // read-only; "0" or any other text gives true.
            bool pageIsReadOnly = IsReadOnly == "1" ? false : true;
            if (this.PageParams.GetValue<int>("isallchange", 0) == 1)
            {
                pageIsReadOnly = true;
            }
            IControl[] formControls = new IControl[]
            {
                this.Form.Tax,this.Form.Discount,this.Form.PriceType, this.Form.VipInput, this.Form.BillDate, this.Form.BillCode, this.Form.Employee,
            this.Form.Subsite, this.Form.Department, this.Form.Btype, this.Form.Stock, this.Form.Explain, this.Form.Comment, this.Form.ShowHeadDetail,this.Form.PriceAdjust,
            this.Form.UserCodeOrFullName, this.Form.QueryFilter, this.Form.QueryPtype,this.Form.Atype,this.Form.Preference,
            this.Form.TotalInmoney,this.Form.btnSendMessage, this.Form.LoadSaleBill, this.Form.LoadAuditBill, this.Form.LoadDraft, this.Form.VaildataDraft,
            this.Form.VaildataSave,this.Form.Denominated,this.Form.NCompleteTotal,this.Form.Atypeid1CanSelect,this.Form.Currency,
                this.Form.IfInvoice, this.Form.entryCode,this.Form.AlertDay,this.Form.StockInDeadline
            };
            this.BatchEnabled(formControls, pageIsReadOnly);
            // The whole-bill discount button needs both an editable page and a UserConfig.Gridtype
            // of 2 or 4.
            this.Form.btnAllDiscount.IsEnabled = pageIsReadOnly && (UserConfig.Gridtype == 2 || UserConfig.Gridtype == 4);
            this.Form.Grid.IsReadOnly = !pageIsReadOnly;
            this.Form.GridCombination.IsReadOnly = !pageIsReadOnly;

            // Close and audit work the other way round: they are available only when the page is
            // not editable.
            this.Form.btnClose.IsEnabled = !pageIsReadOnly;
            this.Form.auditBill.IsVisible = !pageIsReadOnly;
            this.Form.Currency.IsEnabled = pageIsReadOnly;
            // The query button needs a saved bill id other than -1 and the bill-check limit;
            // BillNumberId.Value must hold a boxed int for this cast.
            this.Form.btnQueryBill.IsVisible = (int)this.Form.BillNumberId.Value != -1 && Limit.LIMIT_BILLCENTEROT_BILLCHECK;
            #endregion

            // RateVisible runs only on an editable page.
            if (pageIsReadOnly) RateVisible();
            if (this.PageParams.GetValue<int>("isallchange", 0) == 1)
            {
                ControlUIWhenModifyPostedBill();
            }
            InitlizeIniBill();
            if (SysData.useLanvatoType)
            {
                UseLanvatoSetControlEnable();
            }
            // canLanvatoBalance must be present in ServerContext as a bool; its value alone
            // decides whether the balance button is enabled.
            Form.btnLanvatoBalance.IsEnabled = ((bool)ServerContext["canLanvatoBalance"]);
            if (Pack.IsHasCouponInfo())
            {
                UseCouponSetControlEnable();
            }
        }

        /// <summary>
        /// Enter in the customer selector applies the found customer's price locks, discount and
        /// price type; nothing happens when no customer was returned.
        /// </summary>
        public void doBtypeSelectorEnterPress(object sender, EnterPressEventArgs e, IHashObject result)
        {
            if (result == null) return;
            SetReadOnlyVal(result);
        }

        /// <summary>
        /// Handles a customer picked from the selector list. It does the same work as Enter and
        /// then recomputes the after-preference amount, because the discount may have changed line
        /// totals. The sender must be an XWSelectorEdit whose selector is a BKTypeSelector.
        /// </summary>
        public void doBtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            BKTypeSelector selector = (BKTypeSelector)(sender as XWSelectorEdit).Selector;
            IHashObject data = (IHashObject)selector.SelectedData;
            SetReadOnlyVal(data);
            doCalAfterPreference();
        }

        /// <summary>
        /// Asks the service to reprice every lower-grid line for the current price type and
        /// replaces the grid data when the reply arrives. It does nothing when the grid is empty or
        /// no price type is chosen. AppBillUtils.PriceType turns the numeric price type into the
        /// text the service expects.
        /// </summary>
        private void UpdatePrice()
        {
            System.Collections.IList Datasource = this.Form.Grid.SaveData();
            if (Datasource == null || Datasource.Count == 0) return;
            if (this.Form.PriceType.Value == null) return;
            string priceType = AppBillUtils.PriceType(Convert.ToInt32(this.Form.PriceType.Value));
            this.Service.GetPrice(Datasource, priceType
                , (System.Collections.IList Datasource_01) =>
                {
                    this.Form.Grid.DataSource = Datasource_01;
                }
                );
        }
        /// <summary>
        /// Applies a chosen customer in three steps: price locks, then discount and price type,
        /// then a server reprice when the customer may not change prices, so the lines match the
        /// price type that was just set.
        /// </summary>
        private void SetReadOnlyVal(IHashObject result)
        {
            SetPriceReadOnly(result);
            SetBtypeAppend(result);
            if (result.GetValue<bool>("cannotmodifyprice", false))
            {
                UpdatePrice();
            }
        }

        /// <summary>
        /// Copies a customer's sale discount and price type into the header. The discount is
        /// applied only when the customer has a non-null salezekou and the form data's gridtype is
        /// "2" or "4". It is then written to the form data, pushed to every line through a new
        /// GridCalcRunnerNew, and shown in the discount box.
        /// </summary>
        private void SetBtypeAppend(IHashObject result)
        {
            bool Cannotmodifyprice = result.GetValue<bool>("cannotmodifyprice", false);
            //客户折扣
            CombinationSaleBackBillForm form = this.Form;
            IHashObject distro = (IHashObject)Pack.Form.DataSource;
            NumberEdit discount = Pack.Discount;
            if (result.ContainsKey("salezekou") && result["salezekou"] != null && (distro["gridtype"].ToString() == "2" || distro["gridtype"].ToString() == "4"))
            {
                distro[discount.DataField] = result["salezekou"];
                new GridCalcRunnerNew(Pack)._doChangeBillDiscount(Convert.ToDecimal(result["salezekou"]));
                discount.Value = result["salezekou"];
            }
            //价格政策
            DropDownEdit priceType = Pack.PriceType;
            // A price value that is empty or "0" means the customer carries no price type, and the
            // grid and save buttons stay usable.
            if (!string.IsNullOrEmpty(Convert.ToString(result["price"])) && Convert.ToString(result["price"]) != "0")
            {
                bool isAlert = true;
                // The loop scans every item without stopping, so if several items match, the last
                // match is the one left selected.
                for (int i = 0, length = priceType.ItemCount; i < length; i++)
                {
                    ListItem item = priceType.Items[i];
                    if (item.Value.ToString() == result["price"].ToString())
                    {
                        priceType.Value = result["price"];
                        isAlert = false;
                    }

                }

                // The grid and the save and draft buttons stay usable when the price type was
                // found or the customer may edit prices. They are locked only when the price type
                // is missing and prices are fixed. Example: a price id absent from the list with
                // cannotmodifyprice true gives NoPriceLimitSet(false) and the missing-price-type
                // alert.
                this.NoPriceLimitSet(!isAlert || Cannotmodifyprice == false);
                UIUtils.CheckAlert(isAlert, ClientBillUtils.PriceAlertMsg(result.GetValue<string>("price")));//价格政策不存在提示
            }
            else
                this.NoPriceLimitSet(true);
        }
        /// <summary>
        /// true makes the lower grid editable and enables save and draft; false locks all three.
        /// </summary>
        private void NoPriceLimitSet(bool b) 
        {
            this.Form.Grid.IsReadOnly = !b;
            this.Form.VaildataSave.IsEnabled = b;
            this.Form.VaildataDraft.IsEnabled = b;
        }

        public override void LoadOldBill(string billnumberId, int billtype, string ktypeid, string idStr, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Forwards to the service's LoadOldSaleBill, inserting a fixed constant before the
            // caller's bill type and passing every other argument unchanged.
            this.Service.LoadOldSaleBill(billnumberId, 46, billtype, ktypeid, idStr, onSuccess);
        }
        public override void _doPtypeSelectorFillData(
            IHashObject rowData, IHashObject selectedData)
        {
            // After the base fills the row from the goods selector, ComputePtypePrice sets the
            // row's price from the selected goods data.
            base._doPtypeSelectorFillData(rowData, selectedData);

            ComputePtypePrice(rowData, selectedData);

        }
        public override void QueryPtypeVipDiscountPrice(System.Collections.IList bill, string vipCountType, decimal CardTypeDiscount, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            this.Service.QueryPtypeVipDiscountPrice(bill, vipCountType, CardTypeDiscount, onSuccess);
        }


        /// <summary>
        /// The payment term is checked only when the AlertDay box has text, and the allowed range
        /// is 0 to 9998. Example: 9999 or -1 shows the alert, focuses the box and stops the save,
        /// while 30 passes. The base checks run next, and the detail data check runs only if they
        /// pass, because &amp;&amp; short-circuits.
        /// </summary>
        protected override bool doSaveCheck(Bill data)
        {
            if (UIUtils.CheckAlert(!string.IsNullOrEmpty(Form.AlertDay.Text) && (data.alertday >= 9999 || data.alertday < 0), "收付款期限不能大于等于9999,且不能小于0！"))
            {
                Pack.AlertDay.Focus();
                return false;
            }
            return base.doSaveCheck(data) && CursorControl.CheckDetailsData(data, Form.Grid, this.Pack.BillType);
        }
        public void doShowHisSaleInfo(object sender, EventArgs e)
        {
            // Shows the sales history of the selected upper-grid row for the current customer,
            // subsite and bill type; each of these header values must be set, since ToString is
            // called on them directly.
            new StatUtils().doShowHisSaleInfo(this.Form.GridCombination.SelectedRowData, this.Form.Btype.Value.ToString(), this.Form, this.Form.Subsite.Value.ToString(), this.Form.BillType.Value.ToString());
        }
        public void doPreferenceChange(object sender, EventArgs e)
        {
            // Saves control values into the form data first, because doCalAfterPreference reads
            // npreferencemoney from the form's data source.
            base.Form.SaveData(true);
            doCalAfterPreference();
        }
        /// <summary>
        /// Sets afterpreference to the lower grid's ntaxtotal summary minus the preference amount,
        /// rounded to the digit count configured for totals. It returns early when the Preference
        /// box, the AfterPreference box or the ntaxtotal column is missing, and with no summary the
        /// field is set to an empty string. Example: a summary of 120.50 and a preference of 20
        /// give 100.50; a missing npreferencemoney counts as 0.
        /// </summary>
        private void doCalAfterPreference()
        {
            IHashObject FormDate = (IHashObject)Pack.Form.DataSource;
            if (Pack.Form.FindControl<NumberEdit>("Preference") == null) return;
            if (Pack.Form.FindControl<DataGrid>("Grid").FindColumn("ntaxtotal") == null) return;
            decimal? preference = FormDate.GetValue<decimal?>("npreferencemoney", 0);
            decimal? sumOfGrid = Pack.Form.FindControl<DataGrid>("Grid").FindColumn("ntaxtotal").SummaryValue;
            if (Pack.Form.FindControl<NumberEdit>("AfterPreference") == null) return;
            if (!sumOfGrid.HasValue)
            { FormDate["afterpreference"] = ""; Pack.Form.FindControl<NumberEdit>("AfterPreference").Value = FormDate["afterpreference"]; }
            else
            {
                FormDate["afterpreference"] = Math.roundTo(sumOfGrid - preference, DigitConfig.GetRountDigit(DigitType.Total));
                Pack.Form.FindControl<NumberEdit>("AfterPreference").Value = FormDate["afterpreference"];
            }

        }
        public void doSummaryChanged(object sender, EventArgs e)
        {
            // Keeps afterpreference in step whenever a grid summary changes.
            doCalAfterPreference();
        }
        /// <summary>
        /// 此方法按钮标准接口已经内置
        /// </summary>
        public void doStockInTimeQty(object sender, EventArgs e)
        {
            // The shortcut acts only while the stock-quantity button is visible, so it does
            // nothing where that button is hidden.
            if (this.Form.StockQtyInTime.IsVisible)
            {
                doStockQtyInTime(sender, e);
            }
        }
        public void doLsxsqk(object sender, EventArgs e)
        {
            // The history-sales shortcut requires the HisSaleInof button to be visible and enabled
            // and the bill assistant panel to be shown.
            if (this.Form.HisSaleInof.IsVisible && this.Form.HisSaleInof.IsEnabled && this.Form.BillAssistant.IsVisible)
            {
                doShowHisSaleInfo(sender, e);
            }
        }
        public void doJgck(object sender, EventArgs e)
        {
            // The price-lookup shortcut requires the StockPriceInfo button to be visible and
            // enabled.
            if (this.Form.StockPriceInfo.IsVisible && this.Form.StockPriceInfo.IsEnabled)
            {
                doPmPriceInfo(sender, e);
            }
        }
        public void doGridFocus(object sender, EventArgs e)
        {
            this.Form.Grid.Focus();
        }

        /// <summary>
        /// Reacts to a new stock in the header. The stock-info request answers through the lambda,
        /// which may fetch a new bill code and shows the stock's base info. The grid stock change,
        /// the cargo reset (skipped when cargo spaces are managed), the account quantity refresh
        /// and the price refresh are called directly after the request. The sender must be a
        /// SelectorEdit.
        /// </summary>
        public void doSaleBackKtypeChange(object sender, EventArgs e)
        {
            var sbSender = sender;
            this.Service.GetKtypeInfo(((SelectorEdit)sbSender).Value.ToString(), (int)Pack.BillType, "仓库编号",
                (re) =>
                {
                    // The billcode flag in the reply decides whether a new bill number is
                    // generated for this stock.
                    if (Convert.ToBoolean(re["billcode"])) ButtonClickRunner.doGetNewBillCode(((SelectorEdit)sbSender).Value.ToString());
                    this.Form.ktypeinfo.Value = re["baseinfo"];
                });
            ChangeGridKtype(((SelectorEdit)sbSender));
            if (!UserConfig.mngcargospace) doChangeCargoSpace(sbSender);
            doChangeAccountQty(sbSender);
            RefreshPriceAfterHeadSelected(sbSender, e);
        }
        /// <summary>
        /// Gets the default cargo space of the chosen stock through a direct service call. It
        /// writes that cargo's id and name to each row of both grids whose wxproperty is "0" or
        /// absent, while other rows keep their cargo. A missing cargoid becomes 0 and a missing
        /// name becomes empty text.
        /// </summary>
        public void doChangeCargoSpace(object sender)
        {
            SelectorEdit _sender = (SelectorEdit)sender;
            string ktypeid = _sender.Value.ToString();
            DataGrid _Grid = Form.Grid;
            DataGrid _Grid2 = this.Form.GridCombination;
            System.Collections.IList Datasource;
            IHashObject CargoHash = Service.GetRowInCargoSpace(ktypeid);
            int cargoid = CargoHash.GetValue<int>("cargoid", 0);
            string fullname = CargoHash.GetValue<string>("fullname", "");
            Datasource = _Grid.SaveData();
            foreach (IHashObject RowData in Datasource)
            {
                if (RowData.GetValue<string>("wxproperty", "0") == "0")
                {
                    if (RowData != null)
                    {
                        RowData["cargoid"] = cargoid;
                        RowData["cargofullname"] = fullname;
                    }
                }
            }

            var dd2 = _Grid2.SaveData();
            foreach (IHashObject RowData in dd2)
            {
                if (RowData.GetValue<string>("wxproperty", "0") == "0")
                {
                    if (RowData != null)
                    {
                        RowData["cargoid"] = cargoid;
                        RowData["cargofullname"] = fullname;
                    }
                }
            }
        }
        /// <summary>
        /// Opens the attachment upload dialog for this bill, but only when the upload button is
        /// visible and enabled and the assistant panel is shown. The dialog receives the read-only
        /// flag, bill type, bill id, a billindextype of 0 and the bill's guid. On OK the old file
        /// popup is cleared; when the dialog reports a count above 0, the form is marked changed
        /// and the popup is rebuilt.
        /// </summary>
        public void DoUpFile(object sender, EventArgs e)
        {
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled || !Form.BillAssistant.IsVisible) return;
            var PageParams = new HashObject();
            PageParams["readonly"] = this.Form.hdnGridReadOnly.Value.ToString();
            PageParams["billtype"] = this.Form.BillType.Value;
            PageParams["billindextype"] = 0;
            PageParams["billnumberid"] = this.Form.BillNumberId.Value;
            PageParams["guid"] = this.Pack.BillGuid;
            var upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            PageParams.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            upAction.Form.Ok += (s1, e1) =>
            {
                FloatingControlImplement.ClearInCludeFilePopup(this.Form);
                IHashObject upCountData = upAction.GetUpData;
                if (upCountData.GetValue<int>("count", 0) > 0)
                {
                    doFormChange(this.Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.LoadDraft);
                }
            };


        }
        protected override void SetPriceCanModify(IHashObject loadBill)
        {
            // A loaded bill goes through the same price-lock rule as a newly chosen customer.
            SetPriceReadOnly(loadBill);
        }
        /// <summary>
        /// With cannotmodifyprice, the price and amount columns and the price type are locked and
        /// nothing else changes. Otherwise an exchange coupon disables tax and discount; without
        /// one they follow the server's taxReadOnly and discountReadOnly flags and the page's
        /// editable state. The price type is read-only when the page is not editable or the
        /// price-choice limit is missing. pageIsReadOnly means the same as in _refreshUI: true when
        /// editable.
        /// </summary>
        private void SetPriceReadOnly(IHashObject loadBill)
        {
            string IsReadOnly = Convert.ToString(this.Form.hdnGridReadOnly.Value);
            bool pageIsReadOnly = IsReadOnly == "1" ? false : true;
            if (loadBill.GetValue<bool>("cannotmodifyprice", false))
            {
                this.Form.Grid.Columns["price"].IsReadOnly = true;
                this.Form.Grid.Columns["total"].IsReadOnly = true;
                this.Form.PriceType.IsReadOnly = true;
            }
            else
            {
                
                if(Pack.IsUseExchangeCoupon())
                {
                    Form.Tax.IsEnabled = false;
                    Form.Discount.IsEnabled = false;
                }
                else
                {
                    Form.Tax.IsEnabled = (bool)ServerContext["taxReadOnly"] ? false : pageIsReadOnly;
                    Form.Discount.IsEnabled = (bool)ServerContext["discountReadOnly"] ? false : pageIsReadOnly;
                }
                this.Form.PriceType.IsReadOnly = (!pageIsReadOnly || Limit.LIMIT_SALEPRCECHOISE == false);
            }
        }

        /// <summary>
        /// Once the form has loaded, an opening unsettled bill opened with a dr parameter starts
        /// the import immediately. getLoadedData is then called in every case, with an empty
        /// callback.
        /// </summary>
        public void doLoaded(object sender, EventArgs e)
        {
            //在加载完毕后调用导入的方法
            if (this.PageParams.ContainsKey("isini") && this.PageParams.GetValue<string>("isini") == "1" && this.PageParams.ContainsKey("dr"))
            {
                ImportData(sender, e);
            }

            this.Service.getLoadedData(() =>
            {
            });
        }

        /// <summary>
        /// Decides per cell, after the base rules, whether editing may start. Coupon rows cannot
        /// edit the listed goods, quantity, price, tax and free-item fields. When the bill has
        /// coupon info, a blank row cannot be edited at all, so goods must come in through the
        /// add-row button. In a whole-bill change, balanced-price goods cannot edit names or any
        /// price or amount field. In the lower grid, code, name and tax are never editable, and the
        /// serial column needs a row with a goods code.
        /// </summary>
        public override void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            base.doGridCellBeginEdit(sender, e);

            if (e.RowData != null && ((IHashObject)e.RowData).GetValue<int>("hascoupon") == 1 &&
                AppUtils.CheckExists(e.Column.DataField, "usercode,fullname,munit,mqty,curmsaleprice,nsaletotal,posqty,nsaleprice,unitrate,qty,nqty,completeqty,ninvoicemoney,invoicemoney,invoiceqty,discount,curmdiscountprice,ntotal,tax,curmtaxprice,ntaxmoney,ntaxtotal,isgift,combinationptypeid,itemid"))
            {
                e.Cancel = true;
            }
            else if (e.RowData == null && Pack.IsHasCouponInfo())
            {
                //没有数据，则使用【增加行】按钮进行增加商品（满足券规则的情况下）
                e.Cancel = true;
            }
            else
            {
                //如果是整单修改，并且平衡价的商品，控制一些不能修改的字段
                if (PageParams.GetValue<int>("isallchange", 0) == 1)
                {
                    // In a whole-bill change, the sending grid becomes currentGrid before the null
                    // check, and an empty row ends the method there, skipping the lower-grid
                    // checks below.
                    var rd = (HashObject)e.RowData;
                    var dataGrid = (DataGrid)sender;
                    currentGrid = dataGrid;
                    if (rd == null) return;
                    string dataField = e.Column.DataField;
                    if (rd.GetValue<int>("balancedforgoods", 0) == 1)
                    {
                        if (dataField == "fullname" || dataField == "usercode" || dataField == "curmsaleprice" ||
                            dataField == "nsaletotal"
                            || (dataField == "nsaleprice" || dataField == "curmdiscountprice" || dataField == "ntotal" ||
                                dataField == "tax" || dataField == "curmtaxprice")
                            || (dataField == "discount" || dataField == "ntaxtotal" || dataField == "total" ||
                                dataField == "discounttotal" || dataField == "taxtotal"))
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }

                // The grid name is compared in lower case; "grid" is the lower goods grid, so
                // these locks do not affect GridCombination.
                if (e.Column.OwningGrid.Name.ToLower().Equals("grid"))
                {
                    if (e.Column.DataField.ToLower().Equals("usercode")
                        || e.Column.DataField.ToLower().Equals("fullname")
                        || e.Column.DataField.ToLower().Equals("tax"))
                    {
                        e.Cancel = true;
                    }
                    else if (e.Column.DataField.ToLower().Equals("serialsel")
                             && (e.RowData == null || string.IsNullOrEmpty(((IHashObject)e.RowData).GetValue<string>("usercode"))))
                    {
                        e.Cancel = true;
                    }
                }
            }
        }
        /// <summary>
        /// On a currency change, an opening unsettled bill refills its collection/payment and
        /// invoice amounts. VIP card input stays enabled only while the currency equals the cid in
        /// ServerContext's sysrowcid entry; any other currency disables it.
        /// </summary>
        protected override void CurrencyChangeCustom(object sender, EventArgs e)
        {
            if (this.PageParams.ContainsKey("isini") && this.PageParams.GetValue<string>("isini") == "1")
            {
                //塞入收付款
                SetTotalMoney();
                SetInvoiceMoney();
            }
            HashObject serverCon = (HashObject)ServerContext["sysrowcid"];
            if (Form.Currency.Value.ToString() != serverCon["cid"].ToString())
                Form.VipInput.IsEnabled = false;
            else Form.VipInput.IsEnabled = true;

        }

        /// <summary>
        /// Opens the sale price picker for the selected row of the grid whose price column was
        /// used. It returns without a picker when the price-choice limit is missing, on an opening
        /// unsettled bill, or when the grid or its curmsaleprice column is read-only. It also
        /// returns when the row has no typeid, is a coupon row or a gift (isgift "1"), or is a
        /// balanced-price row in a whole-bill change.
        /// </summary>
        public void doSelectPrice(object sender, EventArgs e)
        {
            // The sender must be an XWNumberColumn; its owning grid decides which grid's row is
            // repriced.
            var grid = ((Column)(XWNumberColumn)sender).OwningGrid;
            if (!Limit.LIMIT_SALEPRCECHOISE) return;
            if (this.PageParams.GetValue<string>("isini") == "1") return;
            if (grid.IsReadOnly) return;
            if (grid.Columns["curmsaleprice"].IsReadOnly) return;
            var data = grid.SelectedRowData;
            if (data == null || !data.ContainsKey("typeid") || data.GetValue<int>("hascoupon") == 1)
                return;

            if (data.GetValue<string>("isgift") == "1") return;
            if (this.PageParams.GetValue<int>("isallchange", 0) == 1)
            {
                if (data.GetValue<int>("balancedforgoods", 0) == 1)
                {
                    //如果是平衡价商品，不能修改价格
                    return;
                }
            }
            ClientBillUtils.SelecteSalePrePriceType(grid, Pack, this.GridCalcRunner, (price, type) =>
                {
                    // The picked price goes through doCurmSalePriceChange, so bundle totals are
                    // recomputed as for a typed price. It is passed as both the old and the new
                    // value, together with the grid's previous selected row index.
                    this.doCurmSalePriceChange(sender, new Galbenia.Windows.Controls.ColumnChangeEventArgs(data, grid.OldSelectedRowIndex, (sender as Column), price, price));
                }
            );
        }
        public void doPjtm(object sender, EventArgs e)
        {
            if (this.Form.entryCode.IsVisible && this.Form.entryCode.IsEnabled)
            {
                this.Form.entryCode.Focus();
            }
        }
        /// <summary>
        /// Starts the opening-bill import. It reports an error when the account set is not
        /// activated, then registers a context holding the current user id to obtain an import id.
        /// The opening unsettled combination sales return template config is then sent under that
        /// id.
        /// </summary>
        public void ImportData(object sender, EventArgs e)
        {
            //判断是否激活
            Galbenia.Windows.Common.UIUtils.CheckError(!this.Service.IfValidateAccount(), "您的账套没有被激活，不允许导入数据，请确认后重试！");

            HashObject dataCtx = new HashObject();
            dataCtx.Add("UserID", UserInfo.UserID);
            string billId = CarpaClient.ImportOCX.ImportUtils.Add(dataCtx);
            CarpaClient.ImportOCX.ImportUtils.SendConfigData("期初未结算组合品销售退货单导入模板.xml", billId);
        }
        public void Grid_SelectedRowDeleting(object sender, CancelEventArgs e)
        {
            // Cancels removing the selected row while canDeleteColumn is false.
            if (!this.canDeleteColumn) e.Cancel = true;
        }
        /// <summary>
        /// 删除行完成后挑出商品合计的计算
        /// </summary>
        public void doRowDeleted(object sender, EventArgs e)
        {
            // Recomputes every bundle row's totals from its remaining goods lines once a delete
            // has finished.
            CombinationCalcRunner.PtypeTaxTotalChangeAll();
        }
        /// <summary>
        /// Called after a GridCombination row is deleted. It reads the selected upper row's
        /// pindexid and rebuilds the lower grid without the goods lines on that key, also dropping
        /// empty rows. Example: lower lines on P1, P1 and P2 with P1 selected leave only the P2
        /// line. When nothing is left, the header selectors unlock, and coupon rows are left alone
        /// while the whole-return coupon setting is on.
        /// </summary>
        public void doGridCombinationRowDeleted(object sender, EventArgs e)
        {
            IHashObject RD = this.Form.GridCombination.SelectedRowData;
            if (RD != null)
            {
                //券单商品删除，限制
                if (RD.GetValue<int>("hascoupon") == 1 && UserConfig.USECOUPONBILLBACKALL)
                {
                    return;
                }

                string saveData = RD.GetValue<string>("pindexid");
                //删除下表体的商品
                var Datasource = Form.Grid.SaveData();
                System.Collections.IList afterDatasource = new HashObjectList();
                foreach (IHashObject gridRow in Datasource)
                {
                    if (gridRow == null || gridRow.Count <= 0) continue;
                    // Lines without pindexid count as empty text and are kept, unless the deleted
                    // row's pindexid is itself empty text.
                    if (!gridRow.GetValue<string>("pindexid", "").Equals(saveData))
                    {
                        afterDatasource.Add(gridRow);
                    }
                }
                Form.Grid.DataSource = afterDatasource;
                if (afterDatasource.Count == 0)
                {
                    Form.Subsite.IsReadOnly = false;
                    Form.Btype.IsReadOnly = false;
                    Form.Denominated.IsReadOnly = false;
                }
            }
        }
        /// <summary>
        /// The delete column button follows the same canDeleteColumn rule as
        /// Grid_SelectedRowDeleting.
        /// </summary>
        public void SaleOrderBillAction_Click(object sender, RowDeleteColumnClickEventArgs e)
        {
            if (!this.canDeleteColumn) e.Cancel = true;
        }

        /// <summary>
        /// Handles clearing a lower goods line's bundle. When the line's combinationptypeid is
        /// empty, its bundle fields are blanked and it gets a fresh pindexid from its typeid, its
        /// 1-based row position and the current time, so it no longer matches its old bundle row.
        /// Example: typeid G1 at selected index 4 gives G1_5_ followed by the timestamp. If the
        /// line had an old pindexid, that bundle is recomputed from its remaining lines and the
        /// grid's selected row data is cleared.
        /// </summary>
        public void doCombinationPtypeChange(object sender, EventArgs e)
        {
            IHashObject normalGridSelected = Form.Grid.SelectedRowData;
            if (normalGridSelected == null || normalGridSelected.Count <= 0) return;
            if (string.IsNullOrEmpty(normalGridSelected.GetValue<string>("combinationptypeid")))
            {
                string oldPindex = normalGridSelected.GetValue<string>("pindexid", string.Empty);
                normalGridSelected["combinationptypeid"] = "";
                normalGridSelected["combinationpfullname"] = "";
                normalGridSelected["pindexid"] = normalGridSelected.GetValue<string>("typeid") + "_" + (Form.Grid.SelectedRowIndex + 1) + "_" + System.DateTime.Now.ToString("yyyyMMddHHmmssfff");
                Form.Grid.ModifySelectedRowData(normalGridSelected);


                if (string.IsNullOrEmpty(oldPindex)) return;
                CombinationCalcRunner.PtypeTaxTotalChange(oldPindex, true);
                Form.Grid.ClearSelectedRowData();
            }
        }
        /// <summary>
        /// For a GridCombination change, the bundle row's isgift is copied onto each goods line
        /// found for its pindexid, and each line is rewritten in the lower grid at its __rowIndex.
        /// The bundle's totals are then spread again with an old value of 0. For a lower-grid
        /// change, the owning bundle is recomputed from that line.
        /// </summary>
        public void onSelectChange(object sender, ColumnChangeEventArgs e)
        {
            base.onSelectChange(sender, e);
            if (e.Column.OwningGrid.Name.ToLower().Equals("gridcombination"))
            {
                System.Collections.IList ptypeInfo = this.CombinationCalcRunner.GetPtypeInfoByCombinationPtype((e.RowData as IHashObject).GetValue<string>("pindexid"));
                foreach (IHashObject obj in ptypeInfo)
                {
                    obj["isgift"] = (e.RowData as IHashObject)["isgift"];
                    Form.Grid.ModifyRowData(obj.GetValue<int>("__rowIndex"), obj, true);
                }
                this.CombinationCalcRunner.CombinationTaxTotalChange(e.RowData as IHashObject, 0);
            }
            else
            {
                this.CombinationCalcRunner.PtypeTaxTotalChange(e.RowData as IHashObject, true);
            }
        }

        /// <summary>
        /// Keeps the free-item fields itemid, iscombined, itemname and customitemfrom equal between
        /// linked rows. A lower-grid change is copied to upper rows with the same pindexid that are
        /// not bundles, meaning the standalone goods rows. A change on a standalone upper row is
        /// copied to its lower lines. Bundle rows never push their free items down, and rows
        /// without pindexid are ignored.
        /// </summary>
        public void doItemChange(object sender, ColumnChangeEventArgs e)
        {
            base.doItemChange(sender, e);
            DataGrid grid = e.Column.OwningGrid;
            IHashObject RD = grid.SelectedRowData;
            if (RD == null || RD.Count <= 0) return;
            string pindex = RD.GetValue<string>("pindexid", string.Empty);
            bool isCombinationProduct = RD.GetValue<int>("iscombinationproduct").Equals(1) ? true : false;
            if (string.IsNullOrEmpty(pindex)) return;
            if (grid.Name.ToLower().Equals("grid"))
            {
                System.Collections.IList Datasource = this.Form.GridCombination.SaveData();
                foreach (IHashObject obj in Datasource)
                {
                    if (!obj.GetValue<string>("pindexid", string.Empty).Equals(pindex)) continue;
                    if (obj.GetValue<int>("iscombinationproduct", 0).Equals(1)) continue;
                    // A blank itemid or iscombined on the source row is written as 0 rather than
                    // as empty text.
                    obj["itemid"] = string.IsNullOrEmpty(RD.GetValue<string>("itemid", "")) ? 0 : RD.GetValue<int>("itemid", 0);
                    obj["iscombined"] = string.IsNullOrEmpty(RD.GetValue<string>("iscombined", "")) ? 0 : RD.GetValue<int>("iscombined", 0);
                    obj["itemname"] = RD.GetValue<string>("itemname");
                    obj["customitemfrom"] = RD.GetValue<int>("customitemfrom", 0);
                    Form.GridCombination.ModifyRowData(obj.GetValue<int>("__rowIndex"), obj, true);
                }
            }
            else if (grid.Name.ToLower().Equals("gridcombination"))
            {
                if (isCombinationProduct) return;
                System.Collections.IList Datasource = this.Form.Grid.SaveData();
                foreach (IHashObject obj in Datasource)
                {
                    if (!obj.GetValue<string>("pindexid", string.Empty).Equals(pindex)) continue;
                    obj["itemid"] = string.IsNullOrEmpty(RD.GetValue<string>("itemid", "")) ? 0 : RD.GetValue<int>("itemid", 0);
                    obj["iscombined"] = string.IsNullOrEmpty(RD.GetValue<string>("iscombined", "")) ? 0 : RD.GetValue<int>("iscombined", 0);
                    obj["itemname"] = RD.GetValue<string>("itemname");
                    obj["customitemfrom"] = RD.GetValue<int>("customitemfrom", 0);
                    // Under serialRelation a free-item change also empties the line's serial; each
                    // updated line is then selected and passed to GetColumnAccount.
                    if (UserConfig.serialRelation)
                    {
                        obj["serial"] = string.Empty;
                    }
                    Form.Grid.ModifyRowData(obj.GetValue<int>("__rowIndex"), obj, true);
                    Form.Grid.SelectedRowIndex = obj.GetValue<int>("__rowIndex");
                    this.GetColumnAccount(this.Form.Grid, obj, "");
                }
            }
        }

        #region 输入条码回车后绑定商品
        /// <summary>
        /// Barcode entry always feeds the upper GridCombination. The text may carry a goods number
        /// after a space: "ABC 12" queries code ABC with goodsnumber 12, and with two spaces
        /// between them the goods number is empty text. Emptiness is tested before trimming, so
        /// text made only of spaces gets past the first check.
        /// </summary>
        public override void DoEntryCodeEnter(object sender, EnterPressEventArgs e)
        {
            if (((TextEdit)sender).Text == "") return;

            string val = ((TextEdit)sender).Text.Trim();
            string goodsnumber = "";
            if (val.Contains(" "))
            {
                string[] vals = val.Split(' ');
                val = vals[0];
                goodsnumber = vals[1];
            }
            #region 校验

            currentGrid = this.Form.GridCombination;
            //输入条码后查询商品信息，将商品资料绑定到grid
            HashObject parameters = PTypeUserCodeEnterPressRunner.MakeParams(this.Pack, "entrycode", val, currentGrid);
            // A Ktypeid in the query parameters is replaced by the header stock; only the base
            // query receives AfterCombinationEntryCodeEnter as its callback.
            if (parameters.ContainsKey("Ktypeid")) parameters["Ktypeid"] = this.Form.Stock.Value;
            parameters["goodsnumber"] = goodsnumber;
            if ((bool)ServerContext["IfUseEntryCodeEXT"]) EntryCodeRunner.DoQueryPtypeEntryCodeAndPtypeExt(parameters, sender, e, this.ToRowData);
            else EntryCodeRunner.DoQueryPtypeBaseInfoByAllData(parameters, sender, e, this.ToRowData, AfterCombinationEntryCodeEnter);
            #endregion
        }

        public void AfterCombinationEntryCodeEnter(System.Collections.IList data)
        {
            // Rows found by barcode are already row data, so the single-item path runs with the
            // entry-code flag set, which skips ToRowData and later returns focus to the barcode
            // box.
            AfterCombinationPtypeSelector(this.Form.GridCombination, data, false, null, true);
        }
        #endregion

        public override void AfterPTypeSelector(SelectorSelectedEventArgs e, DataGrid grid, System.Collections.IList data, bool ifMult)
        {
            // Only GridCombination selections get the bundle handling; every other grid keeps the
            // base behaviour.
            if (!grid.Name.ToLower().Equals("gridcombination"))
                base.AfterPTypeSelector(e, grid, data, ifMult);
            else AfterCombinationPtypeSelector(grid, data, ifMult);
        }

        /// <summary>
        /// Places goods chosen for GridCombination into both grids. In single mode, the chosen item
        /// replaces the selected upper row (its lower lines are removed) and takes over that row's
        /// price source. In multiple mode, the first item replaces the selected row and later ones
        /// are appended. A bundle adds its upper row and asks the server for its component lines,
        /// while plain goods add one upper row and one matching lower line. Lower lines are loaded
        /// in one batch through LoopGoodsNumberRunner.
        /// </summary>
        private void AfterCombinationPtypeSelector(
            DataGrid grid, System.Collections.IList data, bool ifMult, IHashObject combinationRowData = null, bool isCombinationEntryCodeTrriger = false)
        {

            Action afterOpera = () =>
            {
                if (isCombinationEntryCodeTrriger)
                {
                    this.Form.entryCode.Focus();
                }
            };

            string priceSource = string.Empty;

            if (!ifMult)
            {
                // Without a selected row a new empty HashObject is used, so the inherited pindexid
                // and price source start empty.
                var selectRowData = grid.SelectedRowData == null ? new HashObject() : grid.SelectedRowData.Clone();
                var data0 = data[0] as IHashObject;
                var RD = isCombinationEntryCodeTrriger ? data0 : ToRowData(data0);
                RD["pindexid"] = selectRowData.GetValue<string>("pindexid");
                // The price source of the bundle currently on that pindexid takes precedence, and
                // the new row's own pricesource is used only when none is found.
                priceSource = this.CombinationCalcRunner.GetPriceSource(selectRowData.GetValue<string>("pindexid"));
                if (string.IsNullOrEmpty(priceSource))
                {
                    priceSource = RD.GetValue<string>("pricesource", string.Empty);
                }
                ClearFullData(grid.SelectedRowData, RD);
                RD["ischangeserialsel"] = 1;
                // A checked cost-sale box forces the row's price source text to cost price.
                if (this.Pack.costSaleCheck != null && this.Pack.costSaleCheck.IsChecked)
                {
                    RD["pricesource"] = "成本价";
                }
                this.AddEmployeeInfo(RD, (this.Pack.Employee.Value).ToString());
                AddDefaultInfo(RD, grid);
                ////如果是组合
                if (RD.GetValue<int>("iscombinationproduct", 0).Equals(1))
                {
                    // A bundle scanned again may only update quantities, as
                    // IsUpdateByCombinationPtypeEntryCode decides; CombinationPtypeQtyChange then
                    // runs with an empty key and 0, and no rows are added.
                    if (isCombinationEntryCodeTrriger && this.IsUpdateByCombinationPtypeEntryCode())
                    {
                        this.CombinationCalcRunner.CombinationPtypeQtyChange("", 0);
                    }
                    else
                    {
                        // The quantity comes from the scanned data, 1 when absent, and 0 is turned
                        // into 1. Example: 3 stays 3, while 0 becomes 1.
                        RD["qty"] = data0.GetValue<decimal>("qty", 1) == 0 ? 1 : data0.GetValue<decimal>("qty", 1);
                        this.GridCalcRunner.QtyChange(RD);
                        CombinationGridAppendData(grid, RD, false);
                        // Components are fetched after the bundle row is appended, because the
                        // append gives RD its final pindexid, which GetCombinationPtypeInfo sends
                        // to the server for the component lines.
                        System.Collections.IList combinationPtypeInfo = GetCombinationPtypeInfo(RD);
                        HashObjectList RD_List = new HashObjectList();
                        RD_List = GridAppendData(combinationPtypeInfo, RD_List, RD);
                        if (RD_List != null && RD_List.Count > 0)
                        {
                            LoopGoodsNumberRunner.Run(Pack.Grid, RD_List, Pack, afterOpera);
                            this.SerialPanelRunner.doLoadSerial(grid);
                        }
                    }
                }
                else
                {
                    if (isCombinationEntryCodeTrriger && this.IsUpdateByCombinationPtypeEntryCode())
                    {
                        this.CombinationCalcRunner.CombinationPtypeQtyChange("", 0);
                    }
                    else
                    {
                        // Plain goods keep the resolved price source, get their own upper row, and
                        // go to the lower grid as a single line with the same pindexid.
                        RD["pricesource"] = priceSource;
                        CombinationGridAppendData(grid, RD, false);
                        HashObjectList RD_List = new HashObjectList();
                        RD_List.Add(RD);
                        LoopGoodsNumberRunner.Run(this.Form.Grid, RD_List, Pack, afterOpera);
                        this.SerialPanelRunner.doLoadSerial(grid);
                    }
                }
            }
            else
            {
                HashObjectList RD_List = new HashObjectList();
                int i = 0;
                // i counts every item, including items whose iscombinationproduct is neither 0 nor
                // 1 and which are skipped; i > 0 makes each item after the first append instead of
                // replacing the selected row.
                foreach (IHashObject datarow in data)
                {
                    HashObject RD = ToRowData(datarow);
                    RD["pindexid"] = datarow.GetValue<string>("pindexid");
                    priceSource = this.CombinationCalcRunner.GetPriceSource(datarow.GetValue<string>("pindexid"));
                    if (string.IsNullOrEmpty(priceSource))
                    {
                        priceSource = RD.GetValue<string>("pricesource", string.Empty);
                    }
                    if (datarow.GetValue<int>("iscombinationproduct", 0).Equals(1))
                    {
                        AfterPtypeOper(RD, datarow, data, RD_List, i);
                        // A bundle picked from a list always starts at quantity 1.
                        RD["qty"] = 1;
                        this.GridCalcRunner.QtyChange(RD);
                        CombinationGridAppendData(grid, RD, i > 0);
                        System.Collections.IList combinationPtypeInfo = GetCombinationPtypeInfo(RD);
                        GridAppendData(combinationPtypeInfo, RD_List, RD);
                    }
                    else if (datarow.GetValue<int>("iscombinationproduct", 0).Equals(0))
                    {
                        RD["pricesource"] = priceSource;
                        AfterPtypeOper(RD, datarow, data, RD_List, i);
                        // Plain goods that already belong to a bundle get no upper row of their
                        // own but still go to the lower list.
                        if (string.IsNullOrEmpty(RD.GetValue<string>("combinationptypeid", string.Empty)))
                        {
                            CombinationGridAppendData(grid, RD, i > 0);
                        }
                        RD_List.Add((IHashObject)RD);
                    }
                    i++;
                }

                // The lower grid is loaded once for all picked items, and serial data is then
                // reloaded.
                if (RD_List != null && RD_List.Count > 0)
                {
                    LoopGoodsNumberRunner.Run(Pack.Grid, RD_List, Pack, afterOpera);
                    this.SerialPanelRunner.doLoadSerial(grid);
                }
            }

            // afterOpera runs at the end in every branch, including the quantity-only update.
            afterOpera();
        }

        /// <summary>
        /// Puts a row into the given grid and assigns its pindexid. When replacing (a row is
        /// selected and isMult is false), the key uses the selected 1-based position, lower lines
        /// tied to the selected row's old pindexid are removed, and the selected row is
        /// overwritten. When appending, the key uses the grid's saved row count plus one,
        /// CheckCanAppend runs, and the row is appended. Example: typeid G1 appended to a grid with
        /// 3 saved rows gets G1_4_ plus the timestamp.
        /// </summary>
        private void CombinationGridAppendData(Galbenia.Windows.Controls.DataGrid grid, IHashObject rowdata, bool isMult)
        {
            IHashObject selectRow = grid.SelectedRowData;
            if (selectRow != null && !isMult)
            {
                rowdata["pindexid"] = rowdata.GetValue<string>("typeid") + "_" + (grid.SelectedRowIndex + 1) + "_" + System.DateTime.Now.ToString("yyyyMMddHHmmssfff");

                var topDatasource = this.Form.Grid.SaveData();
                var afterTopRows = new HashObjectList();

                // If the lower grid holds no lines, its data source is not reassigned.
                for (int i = 0; i < topDatasource.Count; i++)
                {
                    var item = topDatasource[i] as HashObject;
                    if (item == null || item.Count <= 0) continue;
                    if (!item.GetValue<string>("pindexid", string.Empty).Equals(selectRow.GetValue<string>("pindexid", string.Empty)))
                    {
                        afterTopRows.Add(item);
                    }

                    this.Form.Grid.DataSource = afterTopRows;
                }
                grid.ModifySelectedRowData(rowdata);
            }
            else
            {
                try
                {
                    rowdata["pindexid"] = rowdata.GetValue<string>("typeid") + "_" + (grid.SaveData().Count + 1) + "_" + System.DateTime.Now.ToString("yyyyMMddHHmmssfff");
                    grid.CheckCanAppend();

                    grid.AppendRowData(rowdata);
                }
                catch
                {
                    // A failed append re-enables the form by clearing IsTemporaryDisabled and
                    // rethrows the original exception to the caller.
                    this.Form.IsTemporaryDisabled = false;
                    throw;
                }
            }
        }

        #region 根据组合新品ID查出相应组合品下商品
        /// <summary>
        /// 根据组合新品ID查出相应组合品下商品
        /// </summary>
        /// <param name="RD"></param>
        /// <returns></returns>
        public System.Collections.IList GetCombinationPtypeInfo(IHashObject RD)
        {
            // Builds the server query for a bundle's component lines from the bundle row and the
            // header. It sends goods id, subsite (a fixed default id when none is chosen),
            // customer, stock, employee, bill date, the sale-back bill type, cargo-space use as 1
            // or 0, the bundle's pindexid and its quantity (1 when absent). The service returns
            // the list directly. Customer, stock, employee and date must be set, since their
            // values are turned into text without null checks.
            IHashObject data = new HashObject();
            data["ptypeid"] = RD.GetValue<string>("typeid");
            data["stypeid"] = this.Form.Subsite.Value == null ? "00001" : this.Form.Subsite.Value.ToString();
            data["btypeid"] = this.Form.Btype.Value.ToString();
            data["denominated"] = this.Form.Btype.Value.ToString();
            data["vipcardcode"] = "";
            data["ktypeid"] = this.Form.Stock.Value.ToString();
            data["cargoid"] = "";
            data["usecargo"] = UserConfig.mngcargospace ? 1 : 0;
            data["etypeid"] = this.Form.Employee.Value.ToString();
            data["billtype"] = (int)BillType.SaleBackBill;
            data["billdate"] = this.Form.BillDate.Value.ToString();
            data["pindexid"] = RD.GetValue<string>("pindexid", string.Empty);
            data["curcombinationqty"] = RD.GetValue<decimal>("qty", 1);
            return this.Service.QueryCombinationPtypeInfo(data);
        }
        /// <summary>
        /// 商品追加到表体
        /// </summary>
        /// <param name="data"></param>
        /// <param name="list"></param>
        /// <param name="combinationRowData"></param>
        /// <returns></returns>
        private HashObjectList GridAppendData(System.Collections.IList data, HashObjectList list, IHashObject combinationRowData = null)
        {
            // Turns the component lines from the server into lower-grid rows, adds them to list,
            // and returns that same list. Lines that are bundles themselves are skipped. Lines
            // with no combinationptypeid are standalone and also get an upper row.
            // CombinationCalcRunner.RemoveTotalDiffrence adjusts the spread totals before the rows
            // are added.
            string priceSource = string.Empty;
            //只取非组合品下的商品
            HashObjectList notCombinationProduct = new HashObjectList();
            int i = 0;
            foreach (IHashObject datarow in data)
            {
                HashObject RD = ToRowData(datarow);
                RD["pindexid"] = datarow.GetValue<string>("pindexid");
                //套餐商品的折扣，使用该商品的折扣
                if (datarow.GetValue<decimal>("vipdiscount", 0) > 0)
                {
                    RD["discount"] = datarow.GetValue<decimal>("vipdiscount", 0);
                }

                // With a bundle row given, every component takes the bundle's tax rate, and
                // AllTaxChange re-derives the row's tax-dependent amounts.
                if (combinationRowData != null && combinationRowData.Count > 0)
                {
                    RD["tax"] = combinationRowData.GetValue<decimal>("tax", 0);
                    this.GridCalcRunner.AllTaxChange(RD);
                }
                // Each component's price source comes from the bundle on its pindexid.
                priceSource = this.CombinationCalcRunner.GetPriceSource(datarow.GetValue<string>("pindexid"));

                if (datarow.GetValue<int>("iscombinationproduct", 0).Equals(0))
                {
                    RD["pricesource"] = priceSource;
                    AfterPtypeOper(RD, datarow, data, list, i);
                    if (string.IsNullOrEmpty(RD.GetValue<string>("combinationptypeid", string.Empty)))
                    {
                        this.CombinationGridAppendData(this.Form.GridCombination, RD, true);
                    }
                    else
                    {
                        // A component's quantity is its per-bundle quantity from the server
                        // (combinationqty). Its tax-inclusive total is set next, and
                        // TaxTotalChange and PriceChange then derive the remaining amounts and
                        // prices from it.
                        RD["combinationqty"] = datarow.GetValue<decimal>("combinationqty");
                        RD["combinationprice"] = datarow.GetValue<decimal>("combinationprice");
                        RD["qty"] = datarow.GetValue<decimal>("combinationqty");
                        this.GridCalcRunner.QtyChange(RD);
                        if (combinationRowData != null && combinationRowData.Count > 0)
                        {
                            RD["discount"] = combinationRowData.GetValue<decimal>("discount");
                            // With a bundle row, each line takes the bundle's discount and a share
                            // of its discounted total by totalrate, plus tax. Example:
                            // discounttotal 200, totalrate 0.25 and line tax 13 give 50 + 6.5 =
                            // 56.5.
                            decimal discounttotal = (combinationRowData.GetValue<decimal>("discounttotal"))
                                * datarow.GetValue<decimal>("totalrate");
                            RD["taxtotal"] = discounttotal + (discounttotal * RD.GetValue<decimal>("tax", 0) / 100);
                        }
                        else
                        {
                            // Without a bundle row, the line total is combinationqty ×
                            // combinationprice rounded as a total, times the line discount (1 when
                            // absent), plus tax. Example: 2 × 30 = 60, a discount of 0.9 gives 54,
                            // and a tax of 10 gives 59.4.
                            decimal total = CarpaClient.Utils.DigitConfigExtension.ToTotal(datarow.GetValue<decimal>("combinationqty") * datarow.GetValue<decimal>("combinationprice"))
                                * RD.GetValue<decimal>("discount", 1);
                            RD["taxtotal"] = total + total * RD.GetValue<decimal>("tax", 0) / 100;
                        }
                        this.GridCalcRunner.TaxTotalChange(RD);
                        this.GridCalcRunner.PriceChange(RD);
                    }
                    notCombinationProduct.Add((IHashObject)RD);
                }
                i++;
            }

            #region 调整组合品下商品分摊的总价

            // Only the rows returned by RemoveTotalDiffrence reach the list, and they are added
            // after any entries it already holds.
            var result = CombinationCalcRunner.RemoveTotalDiffrence(notCombinationProduct, combinationRowData);

            foreach (IHashObject item in result)
            {
                list.Add(item);
            }

            #endregion
            return list;
        }

        /// <summary>
        /// For goods marked nodefaultstock, each item after the first copies stock and cargo space
        /// from list[i - 1] into its source data and rebuilds RD from it. The tax rate RD held
        /// before is then put back, because the rebuild may overwrite it. The first item keeps its
        /// own stock, and every row is flagged ischangeserialsel.
        /// </summary>
        private void AfterPtypeOper(HashObject RD, IHashObject obj, System.Collections.IList data, HashObjectList list, int i)
        {
            //如果该商品不取默认仓库，沿用上一行商品的仓库和货位
            if (RD.GetValue<int>("nodefaultstock") == 1 && i != 0)
            {
                IHashObject datasource = RD.Clone();
                obj["ktypeid"] = list[i - 1].GetValue<string>("ktypeid");
                obj["kfullname"] = list[i - 1].GetValue<string>("kfullname");
                obj["cargoid"] = list[i - 1].GetValue<string>("cargoid");
                obj["cargofullname"] = list[i - 1].GetValue<string>("cargofullname");
                ToRowData(obj).CopyTo(RD);
                //更新回来税率
                RD["tax"] = datasource["tax"];
            }
            RD["ischangeserialsel"] = 1;
        }
        #endregion

        /// <summary>
        /// Called by the bundle selector when a lower line's bundle is changed; nothing happens if
        /// the new bundle id equals the selected line's current one. Otherwise the user confirms.
        /// On yes, the upper row that stood for the line on its own (same pindexid, not a bundle)
        /// is removed. If a bundle row of the new type exists, the line then takes its pindexid and
        /// bundle fields, and both the new and the old bundle are recomputed. On no, the line gets
        /// oldData back.
        /// </summary>
        public override void CombinationPtypeAfterRunner(IHashObject data, IHashObject oldData)
        {
            #region 更换所属组合品后，商品均摊金额成本等等发生了变化
            if (Form.Grid.SelectedRowData != null && data.GetValue<string>("combinationptypeid").Equals(Form.Grid.SelectedRowData.GetValue<string>("combinationptypeid")))
            {
                return;
            }

            Galbenia.Windows.Common.MessageBox.Ask("该商品更换所属组合品后，会自动重算上表体对应组合品的价格，请确认是否继续？"
                , new string[] { "是", "否" }, true, (result) =>
                {
                    if (result == 0)
                    {
                        var normalIndex = Form.Grid.SelectedRowData;
                        var topIndex = string.Empty;
                        topIndex = normalIndex.GetValue<string>("pindexid");

                        if (normalIndex == null || normalIndex.Count <= 0) return;
                        System.Collections.IList saveData = Form.GridCombination.SaveData();
                        if (saveData == null || saveData.Count <= 0) return;
                        string pindex = string.Empty;
                        IHashObject RD = new HashObject();
                        // If several bundle rows share the new typeid, the last one found supplies
                        // the pindexid.
                        foreach (IHashObject obj in saveData)
                        {
                            // Finds the pindexid of the target bundle row and keeps the row's
                            // own standalone entry from the bundle grid, so it can be removed
                            // there.
                            if (obj.GetValue<string>("typeid", string.Empty) == data.GetValue<string>("combinationptypeid")
                                && obj.GetValue<int>("iscombinationproduct", 0) == 1)
                            {
                                pindex = obj.GetValue<string>("pindexid");
                            }

                            //旧的商品条码，删除掉，填入新的组合ID下
                            if (obj.GetValue<string>("pindexid").Equals(topIndex)
                                && obj.GetValue<int>("iscombinationproduct", 0) != 1)
                            {
                                RD = obj;
                            }
                        }
                        saveData.Remove(RD);
                        Form.GridCombination.DataSource = saveData;
                        // Without a bundle row of the new type, the line keeps its old pindexid
                        // and fields, but its standalone upper row has already been removed.
                        if (string.IsNullOrEmpty(pindex))
                        {
                            return;
                        }
                        normalIndex["pindexid"] = pindex;
                        normalIndex["combinationptypeid"] = data.GetValue<string>("combinationptypeid");
                        normalIndex["combinationpfullname"] = data.GetValue<string>("combinationpfullname");
                        Form.Grid.ModifySelectedRowData(normalIndex);
                        this.CombinationCalcRunner.PtypeTaxTotalChange(pindex, true);
                        this.CombinationCalcRunner.PtypeTaxTotalChange(topIndex, true);
                    }
                    else
                    {
                        Form.Grid.ModifySelectedRowData(oldData);
                    }
                });
            #endregion

        }
        #region 整单数量输入变动
        public override void doQtyChange(object sender, ColumnChangeEventArgs e)
        {
            // After the base quantity handling, the old quantity is parsed from e.OldValue and is
            // 0 when missing or not a number. Bundle rows and bundle components first rescale
            // quantities, which only takes effect in GridCombination, and prices are then
            // recomputed with the old value.
            base.doQtyChange(sender, e);
            decimal oldValue;
            decimal.TryParse((e.OldValue ?? string.Empty).ToString(), out oldValue);
            if (((Column)sender).OwningGrid.SelectedRowData.GetValue<string>("iscombinationproduct", string.Empty) == "1"
                || !string.IsNullOrEmpty(((Column)sender).OwningGrid.SelectedRowData.GetValue<string>("combinationptypeid", string.Empty)))
            {
                //计算组合品数量
                CalcCombinationQty(((Column)sender).OwningGrid, oldValue);
            }

            CalcCombinationPrice(((Column)sender).OwningGrid, true, oldValue);
        }
        #endregion

        #region 整单辅数量输入变动
        public override void doMQtyChange(object sender, ColumnChangeEventArgs e)
        {
            // Same flow as doQtyChange, applied to the auxiliary-unit quantity.
            base.doMQtyChange(sender, e);
            decimal oldValue;
            decimal.TryParse((e.OldValue ?? string.Empty).ToString(), out oldValue);
            if (((Column)sender).OwningGrid.SelectedRowData.GetValue<string>("iscombinationproduct", string.Empty) == "1"
                || !string.IsNullOrEmpty(((Column)sender).OwningGrid.SelectedRowData.GetValue<string>("combinationptypeid", string.Empty)))
            {
                //计算组合品数量
                CalcCombinationQty(((Column)sender).OwningGrid, oldValue);
            }
            CalcCombinationPrice(((Column)sender).OwningGrid, true, oldValue);
        }
        #endregion

        #region 销售商品单价(原币/不含税单价)
        public void doNSalePriceChange(object sender, ColumnChangeEventArgs e)
        {
            // This and the following price, amount, tax and discount handlers share one pattern:
            // the base recalculates the edited line first, then CalcCombinationPrice keeps bundle
            // and component amounts consistent.
            base.doNSalePriceChange(sender, e);
            CalcCombinationPrice(((Column)sender).OwningGrid);
        }
        #endregion

        #region 零售商品单价(原币/含税单价)
        public void doCurmSalePriceChange(object sender, ColumnChangeEventArgs e)
        {
            base.doCurmSalePriceChange(sender, e);
            CalcCombinationPrice(((Column)sender).OwningGrid);
        }
        #endregion

        #region 不含税金额(本币)
        public void doNSaleTotalChange(object sender, ColumnChangeEventArgs e)
        {
            base.doNSaleTotalChange(sender, e);
            CalcCombinationPrice(((Column)sender).OwningGrid);
        }
        #endregion

        #region 含税单价
        public void doCurmDiscountPriceChange(object sender, ColumnChangeEventArgs e)
        {
            base.doCurmDiscountPriceChange(sender, e);
            CalcCombinationPrice(((Column)sender).OwningGrid);
        }
        #endregion

        #region 金额(原币/不含税)
        public void doNTotalChange(object sender, ColumnChangeEventArgs e)
        {
            base.doNTotalChange(sender, e);
            CalcCombinationPrice(((Column)sender).OwningGrid);
        }
        #endregion

        #region 顺序税单价(原币/含税)
        public void doTaxPriceChange(object sender, ColumnChangeEventArgs e)
        {
            base.doTaxPriceChange(sender, e);
            CalcCombinationPrice(((Column)sender).OwningGrid);
        }
        #endregion

        #region 税额(本币)
        public void doTaxTotalChange(object sender, ColumnChangeEventArgs e)
        {
            base.doTaxTotalChange(sender, e);
            CalcCombinationPrice(((Column)sender).OwningGrid);
        }
        #endregion

        #region 折扣(本币)
        public void doDiscountChange(object sender, ColumnChangeEventArgs e)
        {
            base.doDiscountChange(sender, e);
            CalcCombinationPrice(((Column)sender).OwningGrid);
        }
        #endregion

        #region 组合品数量、价格的计算
        /// <summary>
        /// Only edits in GridCombination rescale component quantities; CombinationPtypeQtyChange
        /// receives an empty key and the old quantity.
        /// </summary>
        private void CalcCombinationQty(DataGrid grid, decimal oldValue = 0)
        {
            if (grid.Name.ToLower().Equals("gridcombination"))
            {
                this.CombinationCalcRunner.CombinationPtypeQtyChange(string.Empty, oldValue);
            }
        }

        /// <summary>
        /// An edit in GridCombination spreads the selected upper row's totals onto its lines, using
        /// oldValue. An edit in the lower grid rolls the line up into its bundle and updates the
        /// price source only when asked. Either way, a row that is neither a bundle nor a component
        /// then gets NormalPtypeChange with its grid's lower-case name. Example: a standalone upper
        /// row runs CombinationTaxTotalChange and then NormalPtypeChange("gridcombination", null).
        /// </summary>
        private void CalcCombinationPrice(DataGrid grid, bool updatePriceSource = true, decimal oldValue = 0)
        {
            if (grid.Name.ToLower().Equals("gridcombination"))
            {
                this.CombinationCalcRunner.CombinationTaxTotalChange(grid.SelectedRowData, oldValue);
            }
            else
            {
                this.CombinationCalcRunner.PtypeTaxTotalChange(grid.SelectedRowData, updatePriceSource);

            }
            IHashObject RD = grid.SelectedRowData;
            if (RD.GetValue<string>("iscombinationproduct", string.Empty) != "1" && RD.GetValue<string>("combinationptypeid", string.Empty).IsNullOrEmpty())
            {
                //防止修改整单后再商品栏修改表头不触动组合品价格等变更问题。
                this.CombinationCalcRunner.NormalPtypeChange(grid.Name.ToLower(), null);
            }

        }
        public void doChangeBillDiscount(object sender, EventArgs e)
        {
            // A header discount reaches every line through the base handler, and every bundle is
            // then recomputed with no row given.
            base.doChangeBillDiscount(sender, e);
            this.CombinationCalcRunner.CombinationTaxTotalChange();
        }
        public void doChangeBillTax(object sender, EventArgs e)
        {
            // A bill tax change recomputes every bundle the same way, after the base has re-taxed
            // the lines.
            base.doChangeBillTax(sender, e);

            //将表体总体的数据都改变
            this.CombinationCalcRunner.CombinationTaxTotalChange();
        }
        #endregion
        public override void doVaildata(object sender, EventArgs e)
        {
            // The bundle checks run before the base validation, and any failure stops here without
            // running the base.
            if (!this.CombinationPtypeSaveCheck()) return;
            base.doVaildata(sender, e);
        }
        /// <summary>
        /// Validates the upper grid row by row and then both grids together, showing an alert and
        /// returning false at the first problem. Each row needs a free item when it has
        /// customitemid, a quantity above 0, a bundle template that is active, audited and not
        /// deleted, a chosen goods item, and an auxiliary quantity and sale price. The bundle
        /// template check costs one server call per bundle row. Row numbers in messages count from
        /// 1, while focusing uses i - 1.
        /// </summary>
        private bool CombinationPtypeSaveCheck()
        {
            int i = 0;
            System.Collections.IList gridDatasource = this.Form.GridCombination.SaveData();
            foreach (IHashObject obj in gridDatasource)
            {
                i++;
                //验证自由项必填性
                if (!string.IsNullOrEmpty(obj.GetValue<string>("customitemid", string.Empty)))
                {
                    if (UIUtils.CheckAlert(!obj.ContainsKey("itemid"), string.Format("单据上表体第{0}行自由项数据不能为空！", i)))
                    {
                        CursorControl.FocusColumn(this.Form.GridCombination, "itemid", i - 1);
                        // Only the free-item failures re-enable the whole form; the other failures
                        // leave its state unchanged.
                        this.Pack.Form.IsEnabled = true;
                        return false;
                    }
                    if (UIUtils.CheckAlert(string.IsNullOrEmpty(obj.GetValue<string>("itemid", "")), string.Format("单据上表体第{0}行自由项数据不能为空！", i)))
                    {
                        CursorControl.FocusColumn(this.Form.GridCombination, "itemid", i - 1);
                        this.Pack.Form.IsEnabled = true;
                        return false;
                    }
                }
                //验证商品数量大于0
                if (obj.GetValue<decimal?>("qty") == null || obj.GetValue<decimal?>("qty") == 0)
                {
                    // A null or zero quantity fails here; a negative one gets its own message in
                    // the next check.
                    Galbenia.Windows.Common.UIUtils.CheckAlert(true, string.Format("上表体第{0}行商品未填写数量，请确认后重试！", i));

                    Form.GridCombination.FindColumn("qty").Focus();
                    return false;
                }
                if (UIUtils.CheckAlert(obj.GetValue<decimal>("qty", 0) < 0, "上表体第{0}行商品数量小于0，请确认后重试！", i))
                {
                    Form.GridCombination.FindColumn("qty").Focus();
                    return false;
                }
                if (obj.GetValue<int>("iscombinationproduct").Equals(1))
                {
                    // The service reports the bundle template's isstop, ischeck and deleted flags;
                    // missing flags default so that the row passes.
                    IHashObject hash = Service.CheckCombinationPtypeValid(obj.GetValue<string>("typeid"));
                    if (hash.GetValue<int>("isstop", 0).Equals(1))
                    {
                        Galbenia.Windows.Common.UIUtils.CheckAlert(true, string.Format("上表体第{0}行组合品模板被停用，请确认后重试！", i));

                        Form.GridCombination.FindColumn("usercode").Focus();
                        return false;
                    }
                    if (hash.GetValue<int>("ischeck", 0).Equals(0))
                    {
                        Galbenia.Windows.Common.UIUtils.CheckAlert(true, string.Format("上表体第{0}行组合品模板未审核，请确认后重试！", i));

                        Form.GridCombination.FindColumn("usercode").Focus();
                        return false;
                    }
                    if (hash.GetValue<int>("deleted", 0).Equals(1))
                    {
                        Galbenia.Windows.Common.UIUtils.CheckAlert(true, string.Format("上表体第{0}行商品被停用，请确认后重试！", i));

                        Form.GridCombination.FindColumn("usercode").Focus();
                        return false;
                    }
                }
                if (string.IsNullOrEmpty(obj.GetValue<string>("typeid", string.Empty)))
                {
                    Galbenia.Windows.Common.UIUtils.CheckAlert(true, string.Format("上表体第{0}行未选择商品！", i));

                    Form.GridCombination.FindColumn("usercode").Focus();
                    return false;
                }

                if (obj.GetValue<decimal?>("mqty") == null)
                {
                    Galbenia.Windows.Common.UIUtils.CheckAlert(true, string.Format("上表体第{0}行未输入商品销售数量！", i));

                    Form.GridCombination.FindColumn("mqty").Focus();
                    return false;
                }
                if (obj.GetValue<decimal?>("curmsaleprice") == null)
                {
                    Galbenia.Windows.Common.UIUtils.CheckAlert(true, string.Format("上表体第{0}行未输入商品销售单价！", i));

                    Form.GridCombination.FindColumn("curmsaleprice").Focus();
                    return false;
                }
            }

            decimal? topTaxToal = 0;
            decimal? bottomTaxTotal = 0;
            topTaxToal = this.Form.GridCombination.FindColumn("ntaxtotal").SummaryValue;
            bottomTaxTotal = this.Form.Grid.FindColumn("ntaxtotal").SummaryValue;
            // The summaries are compared as nullable decimals, so two nulls count as equal while a
            // null against a number does not. Example: 100.00 above against 99.99 below fails the
            // save.
            if (topTaxToal != bottomTaxTotal)
            {
                Galbenia.Windows.Common.UIUtils.CheckAlert(true, "上下表体金额合计存在差异，请确认后重试！");
                return false;
            }
            System.Collections.IList downDatasource = this.Form.Grid.SaveData();
            // The empty-grid checks come after the total comparison, so an empty grid is reported
            // only when the totals already agreed.
            if (gridDatasource == null || gridDatasource.Count <= 0)
            {
                Galbenia.Windows.Common.UIUtils.CheckAlert(true, "上表体没有任何数据，请确认！");
                return false;
            }
            else if (downDatasource == null || downDatasource.Count <= 0)
            {
                Galbenia.Windows.Common.UIUtils.CheckAlert(true, "下表体没有任何数据，请确认！");
                return false;
            }
            string notMatch = string.Empty;
            // Names of lower lines whose pindexid is missing or not found above are gathered into
            // one message, with the trailing comma trimmed. Example: unmatched lines A and B are
            // listed as A,B.
            foreach (IHashObject obj in downDatasource)
            {
                bool ifexist = false;
                foreach (IHashObject data in gridDatasource)
                {
                    // A lower line with a null pindexid never matches, not even an upper row whose
                    // pindexid is also null.
                    if (obj.GetValue<string>("pindexid") != null && obj.GetValue<string>("pindexid", string.Empty).Equals(data.GetValue<string>("pindexid")))
                    {
                        ifexist = true;
                        break;
                    }
                }
                if (!ifexist)
                {
                    notMatch = notMatch + obj.GetValue<string>("fullname") + ",";
                }
            }
            if (!string.IsNullOrEmpty(notMatch))
            {
                Galbenia.Windows.Common.UIUtils.CheckAlert(true, "商品【" + notMatch.TrimEnd(new char[] { ',' }) + "】在上表体中不存在，请确认后重试！");
                return false;
            }
            return true;
        }
        protected override void StypeChangeHandle(object sender, EventArgs e)
        {
            // A subsite change recomputes receivables and payables after the base handling.
            base.StypeChangeHandle(sender, e);
            this.GetYsYfTotal();
        }
        #region 人员变化中计算收付款问题
        protected override void ETypeChangeHandle(object sender, EventArgs e)
        {
            // An employee change also recomputes receivables and payables after the base handling.
            base.ETypeChangeHandle(sender, e);
            this.GetYsYfTotal();
        }
        #endregion

        #region 暂存单恢复是重新计算收付款
        protected override void BindDraftBillComplete(IHashObject billInfo)
        {
            // Restoring a draft recomputes receivables and payables once the base has bound the
            // draft.
            base.BindDraftBillComplete(billInfo);
            this.GetYsYfTotal();

        }
        #endregion
        /// <summary>
        /// 数据绑定完成后的操作
        /// </summary>
        protected override void InitlizeDataGrid(DataGrid[] dataGrids)
        {
            // After the base setup, each XWGrid whose combinationptypeid column uses a
            // CombinationPtypeSelector gets this Pack and CombinationPtypeAfterRunner, so a bundle
            // change in that column runs the confirm-and-recompute flow. Grids without that column
            // or selector are skipped.
            base.InitlizeDataGrid(dataGrids);
            foreach (DataGrid grid in dataGrids)
            {
                XWGrid XWGrid = grid as XWGrid;
                if (XWGrid == null) continue;

                Column column = grid.FindColumn("combinationptypeid");

                if (column is XWSelectorColumn)
                {
                    var cols = ((XWSelectorColumn)column).Selector as CarpaClient.Common.CombinationPtypeSelector;
                    if (cols == null) continue;
                    cols.Pack = this.Pack;
                    cols.CombinationPtypeAfterRunner = CombinationPtypeAfterRunner;
                    cols.IsGridSelector = true;
                }
            }
        }
        /// <summary>
        /// 公用的序列号选择后执行的方法
        /// </summary>
        public override void AfterSerialRunner___(System.Collections.IList multData, DataGrid grid, SelectorSelectedEventArgs e)
        {
            // For the lower grid, each selected serial item is stamped with the selected line's
            // pindexid and bundle id and name before the base runs. Afterwards, a line in a bundle
            // recomputes that bundle without changing its price source, and any other line gets
            // the standalone recalculation.
            if (grid == this.Form.Grid)
            {
                var normalIndex = this.Form.Grid.SelectedRowData;
                if (normalIndex != null)
                {
                    foreach (IHashObject item in multData)
                    {
                        //多条序列号传给后台之前需要保存组合品的信息
                        item["pindexid"] = normalIndex.GetValue<string>("pindexid", string.Empty);
                        item["combinationptypeid"] = normalIndex.GetValue<string>("combinationptypeid", string.Empty);
                        item["combinationpfullname"] = normalIndex.GetValue<string>("combinationpfullname", string.Empty);
                    }
                }
            }
            base.AfterSerialRunner___(multData, grid, e);

            if (!string.IsNullOrEmpty(grid.SelectedRowData.GetValue<string>("combinationptypeid", string.Empty)))
            {
                CalcCombinationPrice(this.Form.Grid, false);
            }
            else
            {
                //防止修改整单后再商品栏修改表头不触动组合品价格等变更问题。
                this.CombinationCalcRunner.NormalPtypeChange("grid", null);
            }
        }
        /// <summary>
        /// 开窗选取完成后Action需要执行的事件
        /// </summary>
        public void AfterSerialEnterPress(object sender, EventArgs e, IHashObject result)
        {
            // Same follow-up as after serial selection, decided by the selected row of the grid
            // that owns the serial selector, while the bundle recompute always targets the lower
            // grid.
            if (!string.IsNullOrEmpty(((sender as XWSelectorEdit).Selector.OwningGrid as DataGrid).SelectedRowData.GetValue<string>("combinationptypeid", string.Empty)))
            {
                CalcCombinationPrice(this.Form.Grid, false);
            }
            else
            {
                //防止修改整单后再商品栏修改表头不触动组合品价格等变更问题。
                this.CombinationCalcRunner.NormalPtypeChange("grid", null);
            }
        }

        public override void DoDeleteIsQtyZero(object sender, EventArgs e)
        {
            // Zero-quantity rows are removed from GridCombination. For each one, the row is
            // selected first so that doGridCombinationRowDeleted reads its pindexid and drops its
            // lower lines.
            DeleteQtyZeroRow(Form.GridCombination, (rowIndex) =>
            {
                Form.GridCombination.SelectedRowIndex = rowIndex;
                doGridCombinationRowDeleted(this.Form.GridCombination, new EventArgs());
            });
        }

        /// <summary>
        /// Cancels deleting a coupon-bill row while the whole-return coupon setting is on; a null
        /// event or null row data lets the delete go ahead unchanged.
        /// </summary>
        public void DoRowDeleting(object sender, DataGridRowDeletingEventArgs e)
        {
            if (e == null)
            {
                return;
            }

            if (e.RowData == null)
            {
                return;
            }

            var cur = e.RowData as HashObject;

            //优惠券单据商品只能一起删除，不允许增减和修改
            if (cur.GetValue<int>("hascoupon") == 1 && UserConfig.USECOUPONBILLBACKALL)
            {
                e.Cancel = true;
            }
        }
    }
}
