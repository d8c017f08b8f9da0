/*
 * Runs the sales goods-exchange bill page, which has an inbound-stock grid (GridIn) and an
 * outbound-stock grid (GridOut) under one header. Initialize and _refreshUI set which controls can
 * be edited, from server context flags, user limits and the hidden read-only field, and
 * InitlizeIniBill adds the opening-balance settings when the page is opened with isini = "1".
 * Choosing a customer goes through SetReadOnlyVal, which locks or unlocks price editing, applies
 * the customer's discount and default price type, and can re-fetch grid prices from the server.
 * Summary changes recompute the exchange difference (outbound minus inbound) and the amount after
 * preference. Gift toggling, price pickers and header-driven price refreshes act on whichever grid
 * raised the event. doChangeRowState reads the grid that doLoadSerial recorded in tempgrid, so
 * doLoadSerial has to run first.
 */
using System;
using SelneFen.Vch;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Controls;
using CarpaClient.QP.Vch;
using CarpaClient.Common;
using CarpaClient.ImportOCX;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaClient.Vch.Extensions;
using CarpaClient.Vch.PriceRules;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 销售换货单页面
    /// </summary>
    public partial class SaleGoodsExchangeBillAction : GoodsBillAction<SaleGoodsExchangeBillForm, SaleGoodsExchangeBillServiceProxy>
    {
        /// <summary>
        /// Grid that last raised doLoadSerial. doChangeRowState reads it to know which grid's
        /// selected row to toggle as a gift, and does nothing while it is still null.
        /// </summary>
        private Galbenia.Windows.Controls.DataGrid tempgrid;

        /// <summary>
        /// 页面控件初始化
        /// </summary>
        public override void Initialize()
        {
            // The base setup runs first, and the code below then tightens the controls it
            // prepared.
            base.Initialize();

            ((BaseTypeSelector)Form.Btype.Selector).AfterEnterPress = this.doBtypeSelectorEnterPress;

            // Bill header values supplied by the server. Its cannotmodifyprice flag and salezekou
            // discount drive the price locking below.
            IHashObject detail = (IHashObject)ServerContext["bill"];

            // Branch and customer are locked only when all three hold: a branch is already set,
            // the bill type loads a draft, and the server flag IfStypeCanModify is false.
            // ServerContext must hold a bool under that key, or the cast throws.
            if (!string.IsNullOrEmpty(Convert.ToString(Form.Subsite.Value)) && BillTypeExt.isLoadBillDraft(Pack.BillType) && !(bool)ServerContext["IfStypeCanModify"])
            {
                Pack.Subsite.IsReadOnly = true;
                Pack.Btype.IsReadOnly = true;
            }

            {
                // When the customer forbids price changes, the price and total columns of both
                // grids, the price type and the money-entry button are locked. The customer's
                // salezekou discount is written to the Discount control's text and value and to
                // this header's discount field.
                if (detail.GetValue<bool>("cannotmodifyprice", false))
                {
                    //不允许修改价格
                    Form.GridIn.Columns["price"].IsReadOnly = true;
                    // Total is locked as well as price, since editing a total would otherwise
                    // change the unit price indirectly.
                    Form.GridIn.Columns["total"].IsReadOnly = true;
                    Form.GridOut.Columns["price"].IsReadOnly = true;
                    Form.GridOut.Columns["total"].IsReadOnly = true;
                    Form.PriceType.IsReadOnly = true;
                    Form.btnInputMoney.IsEnabled = false;
                    Form.Discount.Text = detail.GetValue<string>("salezekou");
                    ((EditControl)Form.Discount).Value = detail.GetValue<string>("salezekou");
                    detail["discount"] = detail.GetValue<string>("salezekou");
                }
            }
            // 调价规则
            PriceHandler = SalePriceHandlerFacotry.Default.Create(Pack, GridCalcRunner); //增加后台调过价后传到前台进行处理
        }


        /// <summary>
        /// 当前页面状态为期初销售时设置一些默认值
        /// </summary>
        protected override void InitlizeIniBill()
        {
            // Does nothing unless the page parameter isini is exactly "1". This matters because
            // _refreshUI calls this method on every refresh, so the opening-bill settings are
            // re-applied each time.
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1")
            {
                base.InitlizeIniBill();

                // LoadBuyBill may not exist on the form. The throwaway button lets the next line
                // run without a null check and changes nothing on the page.
                Button button = Form.FindControl<Button>("LoadBuyBill") ?? new Button();

                button.IsVisible = false;

                // Completed quantity is shown in both grids only for opening-balance bills.
                Pack.GridIn.Columns["completeqty"].IsVisible = true;
                Pack.GridOut.Columns["completeqty"].IsVisible = true;

                Form.IsNeedTransport.IsVisible = false;

                Form.Title = "期初未结算销售换货单";
                Pack.lblTitle.Text = "期初未结算销售换货单";
                // Import stays visible only if it already was and the user holds the opening-bill
                // import limit.
                Form.Import.IsVisible = Form.Import.IsVisible && Limit.LIMIT_INI_BILLS_IMPORT;
                // For opening bills, goods numbers can be typed by hand. This is applied only
                // where the column really is an XWSelectorColumn.
                if (Form.GridOut.FindColumn("goodsnumber") is XWSelectorColumn)
                    (Form.GridOut.FindColumn("goodsnumber") as XWSelectorColumn).AllowHandInput = true;
                if (Form.GridIn.FindColumn("goodsnumber") is XWSelectorColumn)
                    (Form.GridIn.FindColumn("goodsnumber") as XWSelectorColumn).AllowHandInput = true;

                Form.Import.IsVisible = false;
                Form.IsNeedTransport.IsVisible = false;
                (Form.GridOut.FindColumn("sendedqty") as XWNumberColumn).IsVisible = false;

                // Under useLanvatoType the uncompleted total cannot be edited. Because _refreshUI
                // enables NCompleteTotal first and calls this method afterwards, this disable is
                // the one that takes effect.
                if (SysData.useLanvatoType) Form.NCompleteTotal.IsEnabled = false;
            }
        }


        /// <summary>
        /// 初始化明细的数据
        /// </summary>
        /// <param name="data"></param>
        protected override void _initDetailData(IHashObject data)
        {
            // Base defaults are applied first, so the header-derived values below override any
            // that overlap.
            base._initDetailData(data);

            // 根据表头赋值
            IHashObject header = (IHashObject)Form.DataSource;
            // New rows take tax and discount from the header. Both come through as null when the
            // header has no value.
            data["tax"] = header.GetValue<decimal?>("tax");
            data["discount"] = header.GetValue<decimal?>("discount");
            data["inputcostprice"] = 0;
            data["goodsnumberprice"] = -1;
            data["handzerocost"] = 0;
        }

        /// <summary>
        /// 刷新客户端按钮可用性状态
        /// </summary>
        public override void _refreshUI()
        {
            SaleGoodsExchangeBillForm form = Form;

            // A value of "1" marks the bill as view-only. Any other value, including an empty
            // string, allows input.
            string readOnly = ((EditControl)form.hdnGridReadOnly).Value.ToString();
            bool canInput = readOnly != "1";
            //根据判断.整单操作保存、草稿、整单操作删除是否可用
            IControl[] enabled = new IControl[] {
                    form.Tax, form.Discount, form.PriceType, form.BillDate, form.BillCode, 
                    form.Employee, form.Subsite, form.Department, form.Btype, form.StockIn, form.StockOut, 
                    form.Explain, form.Comment, form.ShowHeadDetail, form.GridSelect, form.UserCodeOrFullName, 
                    form.QueryFilter, form.QueryPtype, form.Atype, form.Preference, form.TotalInmoney, form.btnInputMoney, 
                    form.btnSendMessage, form.LoadAuditBill, form.LoadDraft, form.VaildataDraft, form.VaildataSave, 
                    form.Denominated, form.NCompleteTotal, form.Atypeid1CanSelect, form.Currency, form.entryCodeIn, 
                    form.entryCodeOut, form.IfInvoice, form.RefreashAccountQty, form.LoadBuyBill, form.AlertDay,
                    form.warehouseoutday, form.linkAddr, form.linkMan, form.linkTel, form.IsNeedTransport,
                    form.StockInDeadline
                };
            // Every header control in the list follows canInput together. The grids follow it as
            // well, while the audit and close controls take the opposite state.
            BatchEnabled(enabled, canInput);
            form.GridIn.IsReadOnly = !canInput;
            form.auditBill.IsVisible = !canInput;
            form.GridOut.IsReadOnly = !canInput;
            form.btnClose.IsEnabled = !canInput;

            // Query-bill is shown only when BillNumberId is not -1 and the user holds the
            // bill-check limit. The value must be a boxed int for the cast to succeed.
            form.btnQueryBill.IsVisible = (int)form.BillNumberId.Value != -1 && Limit.LIMIT_BILLCENTEROT_BILLCHECK;

            if (canInput)
                RateVisible();

            // Opening-bill overrides run after the generic enabling above, so their hidden and
            // disabled settings win over BatchEnabled.
            InitlizeIniBill();

            // These three controls are disabled after BatchEnabled, so under useLanvatoType they
            // stay off even on an editable bill.
            if (SysData.useLanvatoType)
            {
                Form.Atype.IsEnabled = false;
                Form.TotalInmoney.IsEnabled = false;
                Form.Preference.IsEnabled = false;
            }
            // ServerContext must hold a bool under canLanvatoBalance, or the cast throws.
            Form.btnLanvatoBalance.IsEnabled = (bool)ServerContext["canLanvatoBalance"];

        }

        /// <summary>
        /// 选择商品后刷新商品价
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="selectedData"></param>
        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            // The base fills the row from the selected goods first, and ComputePtypePrice then
            // derives the row price from those filled values.
            base._doPtypeSelectorFillData(rowData, selectedData);
            ComputePtypePrice(rowData, selectedData);
        }

        public void doBtypeSelectorEnterPress(object sender, EnterPressEventArgs e, IHashObject result)
        {
            // An Enter press without a selected customer is ignored.
            if (result == null) return;
            SetReadOnlyVal(result);
        }

        public void doBtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // The sender must be an XWSelectorEdit whose selector is a BKTypeSelector. Otherwise
            // the casts give null and the following lines throw.
            var oSelector = (sender as XWSelectorEdit).Selector as BKTypeSelector;
            IHashObject selectedData = (IHashObject)oSelector.SelectedData;
            SetReadOnlyVal(selectedData);
        }


        /// <summary>
        /// Sends every inbound row and the price-type code to the server, and replaces the grid's
        /// data with the rows that come back in the callback. It returns early when the grid is
        /// empty or no price type is chosen.
        /// </summary>
        private void UpdatePriceIn()
        {
            var rows = Form.GridIn.SaveData();
            if (rows == null || rows.Count == 0) return;
            if (Form.PriceType.Value == null) return;
            string typeID = AppBillUtils.PriceType(Convert.ToInt32(Form.PriceType.Value));
            // The reply arrives asynchronously, and assigning DataSource replaces the whole grid,
            // so edits made before the reply are overwritten.
            Service.GetPrice(rows, typeID, (Datasource) =>
            {
                Form.GridIn.DataSource = Datasource;
            });
        }

        /// <summary>
        /// Outbound counterpart of UpdatePriceIn, with the same empty-grid and no-price-type exits.
        /// </summary>
        private void UpdatePriceOut()
        {
            var rows = Form.GridOut.SaveData();
            if (rows == null || rows.Count == 0) return;
            if (Form.PriceType.Value == null) return;
            string typeID = AppBillUtils.PriceType(Convert.ToInt32(Form.PriceType.Value));
            Service.GetPrice(rows, typeID, (Datasource) =>
            {
                Form.GridOut.DataSource = Datasource;
            });
        }

        /// <summary>
        /// Applies a customer choice in order: lock or unlock price controls, apply discount and
        /// default price type, then re-fetch prices for both grids when the customer forbids price
        /// changes. The re-fetch therefore runs after SetBtypeAppend may have changed the price
        /// type.
        /// </summary>
        private void SetReadOnlyVal(IHashObject result)
        {
            SetPriceReadOnly(result);
            SetBtypeAppend(result);
            if (result.GetValue<bool>("cannotmodifyprice", false))
            {
                UpdatePriceIn();
                UpdatePriceOut();
            }
        }

        private void SetBtypeAppend(IHashObject result)
        {
            SaleGoodsExchangeBillForm form = Form;
            // The header must contain gridtype, or ToString throws. Only gridtype "2" or "4"
            // accepts the customer discount.
            IHashObject detail = (IHashObject)Pack.Form.DataSource;
            bool cannotmodifyprice = result.GetValue<bool>("cannotmodifyprice", false);
            NumberEdit discount = Pack.Discount;
            #region 折扣

            //客户选择后更新折扣
            // 取得当前控件的原单据头值
            if (result.ContainsKey("salezekou") && result["salezekou"] != null &&
                (detail["gridtype"].ToString() == "2" || detail["gridtype"].ToString() == "4"))
            {
                // 更新新的折扣值
                detail[discount.DataField] = result["salezekou"];
                //设置了往来单位的折扣后，需要判断是否调用单据级折扣，刷新行表格的+折扣行
                GridCalcRunner._doChangeBillDiscount(Convert.ToDecimal(result["salezekou"]));
                // The header field is set and the bill-level discount is recalculated before the
                // control shows the new value.
                discount.Value = result["salezekou"];
            }
            #endregion

            #region 价格类型

            // 由于此事件中保存了表头，因此这里直接更新价格类型，而不向表头发起刷新。
            // 再次选择数据后取得默认价格类型显示。
            DropDownEdit priceType = Pack.PriceType;
            // An empty or "0" price value means the customer has no default price type, so the
            // grids and save buttons are simply unlocked.
            if (!string.IsNullOrEmpty(Convert.ToString(result["price"])) &&
                Convert.ToString(result["price"]) != "0")
            {
                // Stays true unless some list item's value equals the customer's price type. The
                // loop does not break, so every matching item sets Value again.
                bool failedFound = true;
                for (int i = 0, c = priceType.ItemCount; i < c; i++)
                {
                    ListItem item = priceType.Items[i];
                    if (item.Value.ToString() == result["price"].ToString())
                    {
                        priceType.Value = result["price"];
                        failedFound = false;
                    }
                }
                // Example: customer price type "3" is not in the list and cannotmodifyprice is
                // true. Both arguments are false, so the grids lock and saving is disabled, and
                // the alert below shows. If the type is found, everything stays unlocked and no
                // alert appears.
                NoPriceLimitSet(!failedFound || !cannotmodifyprice);
                UIUtils.CheckAlert(failedFound, ClientBillUtils.PriceAlertMsg(result.GetValue<string>("price")));
            }
            else
                NoPriceLimitSet(true);

            #endregion
        }

        /// <summary>
        /// Passing true unlocks both grids and the save and draft buttons. Passing false locks all
        /// four, which blocks saving the bill.
        /// </summary>
        private void NoPriceLimitSet(bool b)
        {
            Form.GridIn.IsReadOnly = !b;
            Form.GridOut.IsReadOnly = !b;
            Form.VaildataSave.IsEnabled = b;
            Form.VaildataDraft.IsEnabled = b;
        }

        /// <summary>
        /// 获取已审核单据的服务器方法， 子类需覆盖 此方法
        /// </summary>
        /// <param name="billnumberId"></param>
        /// <param name="billtype"></param>
        /// <param name="ktypeid"></param>
        /// <param name="idStr"></param>
        /// <param name="onSuccess"></param>
        public override void LoadOldBill(string billnumberId, int billtype, string ktypeid, string idStr, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The exchange bill loads approved source bills through the service's LoadOldBuyBill
            // call.
            Service.LoadOldBuyBill(billnumberId, billtype, ktypeid, idStr, onSuccess);
        }

        /// <summary>
        /// 保存前确认可用性
        /// </summary>
        /// <param name="data"></param>
        protected override bool doSaveCheck(Bill data)
        {
            // The payment-term day count is checked only when its text is non-empty. For example,
            // 9999 and -1 are rejected and focus returns to the field, while 0 to 9998 pass.
            if (UIUtils.CheckAlert(!string.IsNullOrEmpty(Form.AlertDay.Text)
                    && (data.alertday >= 9999 || data.alertday < 0)
                    , "收付款期限不能大于等于9999,且不能小于0！"))
            {
                Pack.AlertDay.Focus();
                return false;
            }
            // The base check runs first, then inbound rows with code 1, then outbound rows with
            // code 2. The && chain stops at the first failure.
            return base.doSaveCheck(data) &&
                CursorControl.CheckDetailsData(data, Form.GridIn, Pack.BillType, 1) &&
                CursorControl.CheckDetailsData(data, Form.GridOut, Pack.BillType, 2);
        }

        /// <summary>
        /// 表格统计值变化之后，检测发生了变化的值，通知自定义价格刷新。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSummaryChanged(object sender, EventArgs e)
        {
            SaleGoodsExchangeBillForm form = Form;

            FXGrid gridOut = form.GridOut;
            FXGrid gridIn = form.GridIn;
            IHashObject data = (IHashObject)form.DataSource;
            if (data == null) { return; }
            // The ntaxtotal sums are the default, kept for gridtype "1" and for any gridtype other
            // than "2" and "3".
            var valNtaxtotalOrNoTaxTotalIn = gridIn.FindColumn("ntaxtotal").SummaryValue;
            var valNtaxtotalOrNoTaxTotalOut = gridOut.FindColumn("ntaxtotal").SummaryValue;

            if (data.GetValue<string>("gridtype") == "1")
            {
                valNtaxtotalOrNoTaxTotalIn = gridIn.FindColumn("ntaxtotal").SummaryValue;
                valNtaxtotalOrNoTaxTotalOut = gridOut.FindColumn("ntaxtotal").SummaryValue;

            }
            else if (data.GetValue<string>("gridtype") == "2")
            {
                valNtaxtotalOrNoTaxTotalIn = gridIn.FindColumn("ntotal").SummaryValue;
                valNtaxtotalOrNoTaxTotalOut = gridOut.FindColumn("ntotal").SummaryValue;
            }
            else if (data.GetValue<string>("gridtype") == "3")
            {
                valNtaxtotalOrNoTaxTotalIn = gridIn.FindColumn("nsaletotal").SummaryValue;
                valNtaxtotalOrNoTaxTotalOut = gridOut.FindColumn("nsaletotal").SummaryValue;
            }
            // A grid with no summary value counts as 0, so an empty grid does not turn the
            // difference into null.
            if (!valNtaxtotalOrNoTaxTotalIn.HasValue) { valNtaxtotalOrNoTaxTotalIn = 0; }
            if (!valNtaxtotalOrNoTaxTotalOut.HasValue) { valNtaxtotalOrNoTaxTotalOut = 0; }

            // The exchange difference is outbound minus inbound, rounded to 2 places. Example:
            // outbound 150.456 and inbound 100 give 50.46.
            data["totalexmoney"] = Math.roundTo((valNtaxtotalOrNoTaxTotalOut - valNtaxtotalOrNoTaxTotalIn), 2);
            form.TotalExMoney.Value = data["totalexmoney"];
            // The after-preference amount depends on TotalExMoney, so it is recomputed right after
            // that value is set.
            doCalAfterPreference();
        }

        /// <summary>
        /// 明细表初始化完数据，通知界面刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doInitReportDetailData(object sender, ReportInitDetailDataEventArgs e)
        {
            //扩展套打数据内容  20110629
            DataGrid grid = e.Grid;
            IHashObject data = e.Data;
            // Print data for each row is labelled by grid: rows from GridOut get "出库" and rows
            // from any other grid get "入库". This overwrites gridtype only in the row data handed
            // to printing.
            data["gridtype"] = (grid == Form.GridOut ? "出库" : "入库");
        }

        //优惠金额发生变化，刷新优惠后金额
        public void doPreferenceChange(object sender, EventArgs e)
        {
            //优惠发生改变，应该先自动保存表头再计算
            Form.SaveData(true);
            // Runs after the header save, so the npreferencemoney value it reads reflects the edit
            // just made.
            doCalAfterPreference();
        }
        /// <summary>
        /// 计算优惠后金额
        /// </summary>
        private void doCalAfterPreference()
        {
            IHashObject data = (IHashObject)Pack.Form.DataSource;
            // Takes the text shown in TotalExMoney, with empty text counted as 0, and subtracts
            // npreferencemoney, with a missing value counted as 0. Example: 50.46 - 5 gives 45.46.
            // Non-numeric text makes Convert throw.
            decimal valZero = Form.TotalExMoney.Text.Length == 0 ? 0 : Convert.ToDecimal(Form.TotalExMoney.Text);
            decimal valTow = data.GetValue<decimal>("npreferencemoney", 0);
            decimal val = valZero - valTow;
            data["afterpreference"] = val;
            // The form must contain a NumberEdit named AfterPreference, or this line throws.
            Pack.Form.FindControl<NumberEdit>("AfterPreference").Value = val;

        }


        public void doStockInTimeQty(object sender, EventArgs e)
        {
            // The stock-in-time query runs only while that panel is visible.
            if (Form.StockQtyInTime.IsVisible)
            {
                doTwoStockQtyInTime(sender, e);
            }
        }
        public void doGridFocus(object sender, EventArgs e)
        {
            Form.GridIn.Focus();
        }

        public void DoUpFile(object sender, EventArgs e)
        {
            // Upload opens only when the upload button is both visible and enabled and the bill
            // assistant is visible.
            if (!Form.btnUpFile.IsVisible ||
                !Form.btnUpFile.IsEnabled ||
                !Form.BillAssistant.IsVisible)
                return;

            // These values are copied into the upload page's parameters so that it can attach
            // files to this bill by number and guid.
            IHashObject param = new HashObject();
            param["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            param["billtype"] = Form.BillType.Value;
            param["billindextype"] = 0;
            param["billnumberid"] = Form.BillNumberId.Value;
            param["guid"] = Pack.BillGuid;

            QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            param.CopyTo(upAction.PageParams);

            upAction.ExecuteModal();
            upAction.Form.Ok += (s1, e1) =>
            {
                // On OK, the file popup is cleared. When at least one file was uploaded, the form
                // is marked changed and the popup is rebuilt in draft state.
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                IHashObject arg = upAction.GetUpData;
                if (arg.GetValue<int>("count", 0) > 0)
                {
                    base.doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.DRAFT);
                }
            };
        }

        /// <summary>
        /// Price locking is decided from the loaded bill first, and then the customer discount from
        /// the same bill is applied.
        /// </summary>
        protected override void SetPriceCanModify(IHashObject loadBill)
        {

            #region 价格处理
            /*
             * 增加系统参数后判断没有价格选项的时候不允许修改价格相关参数，谨防导入历史价格
             */
            SetPriceReadOnly(loadBill);
            #endregion

            SetZk(loadBill);// 取得往来单位折扣信息
        }

        /// <summary>
        /// 将往来单位信息带到当前的界面 
        /// </summary>
        private void SetZk(IHashObject data)
        {
            IHashObject detail = (IHashObject)Form.DataSource;
            NumberEdit discount = Pack.Discount;
            // Same gridtype "2" or "4" rule as SetBtypeAppend. Here the bill-level discount is not
            // recalculated; only the control and header field are set.
            if (data.ContainsKey("salezekou") && data["salezekou"] != null && (detail["gridtype"].ToString() == "2" || detail["gridtype"].ToString() == "4"))
            {
                discount.Value = data["salezekou"];
                detail["discount"] = data["salezekou"];
            }
        }

        private void SetPriceReadOnly(IHashObject loadBill)
        {
            // newBill here means editable: true whenever the hidden read-only value is not "1".
            string readOnly = Convert.ToString(Form.hdnGridReadOnly.Value);
            bool newBill = readOnly != "1";
            // When prices are locked, the method returns early and leaves Tax and Discount
            // enablement as it was.
            if (loadBill.GetValue<bool>("cannotmodifyprice", false))
            {
                //不允许修改价格
                Form.GridIn.Columns["price"].IsReadOnly = true;
                Form.GridIn.Columns["total"].IsReadOnly = true;
                Form.GridOut.Columns["price"].IsReadOnly = true;
                Form.GridOut.Columns["total"].IsReadOnly = true;
                Form.PriceType.IsReadOnly = true;
                Form.btnInputMoney.IsEnabled = false;
                return;
            }
            // Tax and Discount are disabled whenever the server marks them read-only. Otherwise
            // they follow editability. Both server flags must be bools, or the casts throw.
            Form.Tax.IsEnabled = (bool)ServerContext["taxReadOnly"] ?  false : newBill;
            Form.Discount.IsEnabled = (bool)ServerContext["discountReadOnly"] ? false : newBill;
            // Price type can be edited only on an editable bill whose user holds the sale price
            // choice limit.
            Form.PriceType.IsReadOnly = (!newBill || !Limit.LIMIT_SALEPRCECHOISE);
            //综合录入框是否可用
            Form.btnInputMoney.IsEnabled = newBill;
        }

        public void doLoaded(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 切换币种后自动计算期初对应原币的应收应付款及往来单位信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void CurrencyChangeCustom(object sender, EventArgs e)
        {
            // Currency changes recompute receivables and prepayments only for opening-balance
            // bills.
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1")//期初
            {
                SetTotalMoney();     //计算期初应收应付款
                SetInvoiceMoney();  //计算期初预收款
            }
        }

        public override void ClearFullData(IHashObject newData, IHashObject fullData)
        {
            base.ClearFullData(newData, fullData);

            // When either object is null, only the base clearing applies.
            if (newData == null || fullData == null) return;

            //当清理数据时需要保留 库存的信息
            if (!fullData.ContainsKey("cargoid") && newData.ContainsKey("cargoid"))
            {
                fullData["cargoid"] = newData["cargoid"];
                fullData["cargofullname"] = newData["cargofullname"];
            }
        }

        public void ImportData(object sender, EventArgs e)
        {
            // The error is raised through UIUtils.CheckError when the service reports that the
            // account is not validated.
            UIUtils.CheckError(!Service.IfValidateAccount(), "您的账套没有被激活，不允许导入数据，请确认后重试！");
            IHashObject args = new HashObject();
            args.Add("UserID", UserInfo.UserID);
            // Registers the user id with the import helper. The returned path is then used to send
            // the opening exchange-bill import template.
            string strPath = ImportUtils.Add(args);

            ImportUtils.SendConfigData("期初未结算销售换货单导入模板.xml", strPath);
        }

        /// <summary>
        /// 使条码框获取焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doPjtm(object sender, EventArgs e)
        {
            if (Form.entryCodeIn.IsVisible && Form.entryCodeIn.IsEnabled)
            {
                Form.entryCodeIn.Focus();
            }
        }

        /// <summary>
        /// 自动汇总页签头部渲染
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoLeftCornerHeaderRendering(object sender, DataGridLeftCornerHeaderRenderingEventArgs e)
        {
            string gridName = (sender as DataGrid).Name;
            Label label = new Label();
            // Only the grid named GridIn is labelled "入库". Any other grid name gets "出库".
            label.Text = gridName == "GridIn" ? "入库" : "出库";
            label.FontSize = 14;
            label.BoldFont = true;
            label.Name = "lbcp" + gridName;
            e.Content = label;
        }

        /// <summary>
        /// Inbound gift toggle. When isgift is "1", quantities are zeroed if mqty is 0 or missing,
        /// discount is set to 1 and recalculated, and then total is set to 0 and recalculated,
        /// which leaves the row free of charge. Example: mqty 3 keeps its quantity but its total
        /// becomes 0.
        /// </summary>
        internal void onSelectChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject data = e.RowData as IHashObject;
            if (data.GetValue<string>("isgift", "") == "1")//赠品变为选中
            {
                if (data.GetValue<decimal>("mqty") == 0 || data.GetValue<decimal?>("mqty") == null)
                {
                    if (data.ContainsKey("mqty")) data["mqty"] = 0;
                    if (data.ContainsKey("qty")) data["qty"] = 0;
                }
                data["discount"] = 1;
                data["isgift"] = "1";
                GridCalcRunner.AllDiscountChange(data);
                data["total"] = 0;
                GridCalcRunner.TotalChange(data);
                // The gift row is written back at the event's row index, so the grid shows the
                // recalculated values.
                Form.GridIn.ModifyRowData(e.RowIndex, data, true);
            }
            else if (data.GetValue<string>("isgift") == "0")//赠品恢复
            {
                data["isgift"] = "0";
                // Restoring a gift row writes it at the grid's selected row index, not the event
                // row, and prices are not recalculated.
                Form.GridIn.ModifyRowData(Pack.GridIn.SelectedRowIndex, data, true);
            }
        }

        /// <summary>
        /// Outbound counterpart of onSelectChange, with the same zeroing and recalculation order
        /// applied to GridOut.
        /// </summary>
        internal void onSelectChange2(object sender, ColumnChangeEventArgs e)
        {
            IHashObject data = e.RowData as IHashObject;
            if (data.GetValue<string>("isgift", "") == "1")//赠品变为选中
            {
                //赠品数量、数量框数量赋值为0
                if (data.GetValue<decimal>("mqty") == 0 || data.GetValue<decimal?>("mqty") == null)
                {
                    if (data.ContainsKey("mqty")) data["mqty"] = 0;
                    if (data.ContainsKey("qty")) data["qty"] = 0;
                }
                data["discount"] = 1;
                data["isgift"] = "1";
                GridCalcRunner.AllDiscountChange(data);
                data["total"] = 0;
                GridCalcRunner.TotalChange(data);
                Form.GridOut.ModifyRowData(e.RowIndex, data, true);
            }
            else if (data.GetValue<string>("isgift") == "0")//赠品恢复
            {
                data["isgift"] = "0";
                Form.GridOut.ModifyRowData(Pack.GridOut.SelectedRowIndex, data, true);
            }
        }

        /// <summary>
        /// Toggles the gift state of the selected row in the grid recorded by doLoadSerial.
        /// Read-only bills are left alone, and nothing happens when no grid or row is selected.
        /// </summary>
        internal void doChangeRowState(object sender, EventArgs e)
        {
            if (Form.hdnGridReadOnly != null)
                if (Form.hdnGridReadOnly.Value.ToString() == "1")
                    return;
            // 第一时间保存当前触发事件的 Grid 的引用
            XWGrid grid = (XWGrid)tempgrid;
            if (grid == null) return;
            var data = grid.SelectedRowItem as IHashObject;
            if (data == null) return;

            // A missing or "0" isgift makes the row a gift and "1" restores it. Any other value
            // leaves the row unchanged.
            if (data.GetValue<string>("isgift") == "0" || data.GetValue<string>("isgift") == null)//赠品变为选中
            {
                //赠品数量、数量框数量赋值为0
                if (data.GetValue<decimal>("mqty") == 0 || data.GetValue<decimal?>("mqty") == null)
                {
                    if (data.ContainsKey("mqty")) data["mqty"] = 0;
                    if (data.ContainsKey("qty")) data["qty"] = 0;
                }
                data["discount"] = 1;
                data["isgift"] = "1";
                GridCalcRunner.AllDiscountChange(data);
                data["total"] = 0;
                GridCalcRunner.TotalChange(data);
                grid.ModifyRowData(grid.SelectedRowIndex, data, true);
                // After a row becomes a gift, focus moves to its isgift column.
                grid.FindColumn("isgift").Focus();//选中赠品
            }
            else if (data.GetValue<string>("isgift") == "1")//赠品恢复
            {
                data["isgift"] = "0";
                grid.ModifyRowData(grid.SelectedRowIndex, data, true);
            }
        }

        internal void doLoadSerial(object sender, EventArgs e)
        {
            //第一时间记录触发事件对象
            tempgrid = (DataGrid)sender;
            base.doLoadSerial(sender, e);
        }

        /// <summary>
        /// 查看商品可用调价规则列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ShowPriceRule1(object sender, EventArgs e)
        {
            // Requires the pricestyle context to have istoppolicy equal to "1". The header must
            // also have an outbound stock, an employee and a branch before rules can be listed.
            UIUtils.CheckError((ServerContext["pricestyle"] as IHashObject).GetValue<string>("istoppolicy") != "1", "没有启用高级价格！");
            if (Form.StockOut.Value == null || string.IsNullOrEmpty(Form.StockOut.Value.ToString()) ||
                Form.Employee.Value == null || string.IsNullOrEmpty(Form.Employee.Value.ToString()) ||
                Form.Subsite.Value == null || string.IsNullOrEmpty(Form.Subsite.Value.ToString()))
            {
                UIUtils.CheckError(true, "表头信息不完整,无法取价！");
                return;
            }
            IHashObject headData = Form.SaveData();
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PriceRuleListShowPageAction));
            action.PageParams["ktypeid"] = Form.StockOut.Value;
            // The employee id sent is the logged-in user's id, not the header's Employee value.
            action.PageParams["etypeid"] = UserInfo.UserID;
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.PageParams["cid"] = Form.Currency.Value;
            action.PageParams["vipcardtypeid"] = headData.GetValue<string>("vipcardtypeid");
            action.PageParams["dealbtypeid"] = headData.GetValue<string>("dealbtypeid");
            action.PageParams["btypeid"] = headData.GetValue<string>("btypeid");
            action.PageParams["billtype"] = (int)Pack.BillType;
            // A branch id shorter than 3 characters is rejected with the branch prompt.
            UIUtils.CheckError(Form.Subsite.Value == null || Form.Subsite.Value.ToString().Length < 3, "请选择分支机构！");
            action.ExecuteModal();
        }

        public void doInSelectPrice(object sender, EventArgs e)
        {
            //入库表格只读不弹出选择窗口
            if (Form.GridIn.IsReadOnly)
            {
                return;
            }
            SelectPrice(true);
        }

        public void doOutSelectPrice(object sender, EventArgs e)
        {
            //出库库表格只读不弹出选择窗口
            if (Form.GridOut.IsReadOnly)
            {
                return;
            }
            SelectPrice(false);
        }

        /// <summary>
        /// Opens the sale price-type chooser for the selected row. It exits first when the user
        /// lacks the price choice limit, on opening bills, when curmsaleprice is read-only, when no
        /// row or typeid is selected, or when the row is a gift.
        /// </summary>
        private void SelectPrice(bool ifInGridSelectPrice)
        {
            if (!Limit.LIMIT_SALEPRCECHOISE)
            {
                return;
            }
            //期初的时候不需要弹出
            if (PageParams.GetValue<string>("isini") == "1") return;

            //先判断该单据是否允许修改价格 by 20110905 bug:10801
            if (ifInGridSelectPrice)
            {
                if (Form.GridIn.Columns["curmsaleprice"].IsReadOnly)
                {
                    return;
                }
            }
            else
            {
                if (Form.GridOut.Columns["curmsaleprice"].IsReadOnly)
                {
                    return;
                }
            }

            //判断选择行的合法性
            IHashObject data = null;
            if (ifInGridSelectPrice)
                data = Form.GridIn.SelectedRowData;
            else
                data = Form.GridOut.SelectedRowData;

            if (data == null || !data.ContainsKey("typeid"))
            {
                return;
            }

            if (data.GetValue<string>("isgift") == "1") return;
            ClientBillUtils.SelecteSalePrePriceType(ifInGridSelectPrice ? Form.GridIn : Form.GridOut, Pack, GridCalcRunner);
        }

        internal void doInSelectCurmTaxPrice(object sender, EventArgs e)
        {
            // Tax-inclusive price chooser for the inbound grid. It needs the PtypeTaxPreSalePrice
            // setting and the price choice limit, an editable grid and curmtaxprice column, and a
            // selected non-gift row with a typeid.
            if (!UserConfig.PtypeTaxPreSalePrice) return;
            DataGrid grid = null;
            grid = Pack.GridIn;
            if (!Limit.LIMIT_SALEPRCECHOISE)
            {
                return;
            }
            if (grid.IsReadOnly)
            {
                return;
            }
            if (grid.Columns["curmtaxprice"].IsReadOnly)
            {
                return;
            }
            IHashObject data = grid.SelectedRowData;
            if (data == null || !data.ContainsKey("typeid"))
            {
                return;
            }
            if (data.GetValue<string>("isgift") == "1") return;
            //启用往来，已业务部分退货的数据不允许修改价格
            if (data.GetValue<int>("billover") == 1 || data.GetValue<int>("isref") > 0)
            {
                return;
            }
            ClientBillUtils.SelecteSaleTaxPriceType(grid, Pack, GridCalcRunner);
        }

        internal void doOutSelectCurmTaxPrice(object sender, EventArgs e)
        {
            // Outbound counterpart of doInSelectCurmTaxPrice, with the same guards applied to
            // GridOut.
            if (!UserConfig.PtypeTaxPreSalePrice) return;
            DataGrid grid = null;
            grid = Pack.GridOut;
            if (!Limit.LIMIT_SALEPRCECHOISE)
            {
                return;
            }
            if (grid.IsReadOnly)
            {
                return;
            }
            if (grid.Columns["curmtaxprice"].IsReadOnly)
            {
                return;
            }
            IHashObject data = grid.SelectedRowData;
            if (data == null || !data.ContainsKey("typeid"))
            {
                return;
            }
            if (data.GetValue<string>("isgift") == "1") return;
            //启用往来，已业务部分退货的数据不允许修改价格
            if (data.GetValue<int>("billover") == 1 || data.GetValue<int>("isref") > 0)
            {
                return;
            }
            ClientBillUtils.SelecteSaleTaxPriceType(grid, Pack, GridCalcRunner);
        }

        public void doSalesManChange(object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = e.Column.OwningGrid;
            // Only clearing the salesman is handled here: the row's follow-up user code, name and
            // id are all blanked. A non-empty value is left as entered.
            if (e.Value == null || string.IsNullOrEmpty(e.Value.ToString()))
            {
                //firstName为空时系统清空body 的跟单人信息
                IHashObject _rowData = grid.GetRowData(e.RowIndex);
                _rowData["eusercode"] = "";
                _rowData["efullname"] = "";
                _rowData["etypeid"] = "";
                grid.ModifyRowData(e.RowIndex, _rowData, true);
            }
        }

        protected override void StypeChangeHandleComplete(object sender, EventArgs e)
        {
            // Once a branch change finishes, reference prices are refreshed in both grids.
            RefreshReferPrice();
        }

        protected override void ETypeChangeHandle(object sender, EventArgs e)
        {
            base.ETypeChangeHandle(sender, e);
            // Employee details are fetched from the server and written into both grids. The header
            // Employee value must not be null, or ToString throws.
            var detail = Service.GetEmployeeInfo(Pack.Employee.Value.ToString());
            // 刷新表体信息
            this.AddEmployeeInfo(Pack.GridIn, detail);
            this.AddEmployeeInfo(Pack.GridOut, detail);
        }

        protected override void ETypeChangeHandleComplete(object sender, EventArgs e)
        {
            RefreshReferPrice();
        }

        // 刷新参考价
        private void RefreshReferPrice()
        {
            // Reference prices are refreshed for both grids against the current branch. The branch
            // value must not be null.
            this.RefreshReferprice(Pack.GridIn, Pack.Subsite.Value.ToString());
            this.RefreshReferprice(Pack.GridOut, Pack.Subsite.Value.ToString());
        }

        protected override void BindDraftBillComplete(IHashObject billInfo)
        {
            base.BindDraftBillComplete(billInfo);
            var detailsIn = billInfo.GetValue<IList>("detailsin");
            // Drafts with no inbound rows skip the locking below.
            if (detailsIn == null || detailsIn.Count == 0) { return; }
            var detailIn = detailsIn.Cast<IHashObject>().First();
            // When the first inbound row came from an old bill (oldbillnumberid above 0), the
            // settlement unit stays editable while customer and branch are locked.
            if (detailIn.GetValue<int>("oldbillnumberid", 0) > 0)
            {
                Pack.Denominated.IsReadOnly = false;
                Pack.Btype.IsReadOnly = true;
                Pack.Subsite.IsReadOnly = true;
            }
        }
        /// <summary>
        /// 结算单位切换时刷新价格
        /// </summary>
        
        public void doDenominatedChange(object sender, EventArgs e)
        {
            RefreshPriceAfterHeadSelected(sender, e);
            // The flag is reset after the refresh. The next settlement-unit change then uses its
            // own "结算单位" wording unless the flag has been set again in the meantime.
            changeFromBtype = false;
        }

        
        /// <summary>
        /// Refreshes grid prices after a header selector changes. It exits early when the
        /// selector's value is empty, when IsTriggerOtherFunction is set, or when the
        /// selectbillheadrefreshprice setting is off. The sender must be a selector edit.
        /// </summary>
        public override void RefreshPriceAfterHeadSelected(object sender, EventArgs e)
        {
            // 保存表体
            IList inRows, outRows;
            DataGrid inGrid;
            DataGrid outGrid;
            // A missing grid is replaced by a new empty DataGrid, so the SaveData calls below have
            // an object to run on.
            inGrid = Pack.GridIn ?? new DataGrid();
            outGrid = Pack.GridOut ?? new DataGrid();
            inRows = inGrid.SaveData();
            outRows = outGrid.SaveData();

            if (string.IsNullOrEmpty((((SelectorEdit)sender).Value ?? "").ToString()) || Pack.IsTriggerOtherFunction || !UserConfig.selectbillheadrefreshprice) { return; }//必须选择设置单据头后再自动设置表体默认值
            string curControlName = (sender as XWSelectorEdit).Name;
            //判断关键字为仓库的时候，不能提示修改单据头后是否刷新表体行的商品价格。20151122
            Dictionary<string, string> dicReferprice = new Dictionary<string, string>();
            dicReferprice.Add("Btype", "往来单位");
            dicReferprice.Add("Denominated", "结算单位");
            dicReferprice.Add("Stock", "仓库");
            dicReferprice.Add("StockOut", "出库仓库");
            dicReferprice.Add("StockIn", "入库仓库");
            dicReferprice.Add("Subsite", "分支机构");
            //当前控件表格表体商品为空才提示刷新，不为空则根据策略引擎刷新
            if ((curControlName == "StockIn" && (inGrid == null || inRows.Count == 0))
                || (curControlName == "StockOut" && (outGrid == null || outRows.Count == 0))
                || ((inGrid == null || inRows.Count == 0) && (outGrid == null || outRows.Count == 0))
                || !dicReferprice.ContainsKey(curControlName))
            { return; }
            //提示信息
            string showMsg = string.Empty;
            //需求上的逻辑为当选择往来单位的时候，提示会变成往来单位修改后
            if (changeFromBtype && curControlName == "Denominated")
            {
                showMsg = "往来单位";
            }
            else if (!changeFromBtype && curControlName == "Denominated")
            {
                showMsg = dicReferprice[curControlName];
            }
            else if (dicReferprice.ContainsKey(curControlName))
            {
                showMsg = dicReferprice[curControlName];
            }
            // Customer and settlement-unit changes always qualify here. Stock changes qualify only
            // when BillTypeChecke returns false for both 1 and 2. Branch changes qualify only when
            // BillTypeChecke(…, 2) is false and the bill is not a cost change sheet.
            if ((!string.IsNullOrEmpty(showMsg) && !AppUtils.CheckExists(showMsg, "仓库,出库仓库,分支机构,入库仓库"))
                || (AppUtils.CheckExists(showMsg, "仓库,出库仓库,入库仓库")
                && !BillTypeChecke(Pack.BillType, 1) && !BillTypeChecke(Pack.BillType, 2))
                || (AppUtils.CheckExists(showMsg, "分支机构") && !BillTypeChecke(Pack.BillType, 2)
                && Pack.BillType != BillType.COST_CHANGE_SHEET))
            {
                // When the change was raised by code, prices refresh without asking. Otherwise the
                // user confirms first. StockIn refreshes only the inbound grid, StockOut only the
                // outbound grid, and other fields refresh both.
                if (Pack.IsTriggerControlChange)
                {
                    //调用新的策略
                    if (curControlName == "StockIn")
                    {
                        RefreshPrice(inGrid);
                    }
                    else if (curControlName == "StockOut")
                    {
                        RefreshPrice(outGrid);
                    }
                    else
                    {
                        RefreshPrice(inGrid);
                        RefreshPrice(outGrid);
                    }
                }
                else
                {
                    var Message = "更改单据头" + showMsg + "后，是否自动刷新表体商品价格信息？";
                    MessageBoxConfirm.ConfirmOk(
                        Message, delegate
                        {
                            //调用新的策略
                            if (curControlName == "StockIn")
                            {
                                RefreshPrice(inGrid);
                            }
                            else if (curControlName == "StockOut")
                            {
                                RefreshPrice(outGrid);
                            }
                            else
                            {
                                RefreshPrice(inGrid);
                                RefreshPrice(outGrid);
                            }
                        }
                    );
                }
            }
        }
        #region 重载
        public SaleGoodsExchangeBillAction(SaleGoodsExchangeBillForm form):base(form)
        {
        }

        public SaleGoodsExchangeBillAction()
        {
        }

        protected override SaleGoodsExchangeBillForm CreateForm()
        {
            // The form layout is read from the Vch/SaleGoodsExchangeBill.gaml definition.
            return GamlReader.LoadForm<SaleGoodsExchangeBillForm>("Vch/SaleGoodsExchangeBill.gaml");
        }
        #endregion
    }


}
