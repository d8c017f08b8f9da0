/*
 * Event handlers and helpers for a goods bill form's detail grids, header controls and hotkeys.
 * Most handlers run a chain of early returns over bill type, user configuration, permissions and
 * row flags. Handlers that pass those checks hand the work to a shared runner (GridCalcRunner,
 * SerialPanelRunner, HotKeyRunner, ButtonClickRunner), to the service proxy, or to a modal page
 * action. Every handler reads and changes the shared Pack and Form state, such as bill type, grids
 * and header editors. Results from the service call, confirm dialogs and modal forms are written
 * back later in callbacks, so the row they touch is captured when the handler runs.
 */
namespace CarpaClient.Vch
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Carpa.Net;
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using Galbenia.Windows.Common;
    using Carpa.Collections;
    using CarpaClient.Vch.Extensions;
    using CarpaServer.Vch.Proxy;
    using CarpaServer.Common.Proxy;
    using CarpaClient.Report;
    using CarpaClient.Plug;
    using CarpaClient.Utils;

    #endregion Using Directives

    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
        where TForm : Galbenia.Windows.Controls.Form
        where TService : GoodsBillServiceProxy
    {
        /// <summary>
        /// Focus handler for a number editor. It does nothing while the editor's ReplaceText is
        /// empty. Otherwise it builds a prompt from the label with the full-width colon removed,
        /// then unsubscribes itself so the prompt appears only once for this subscription.
        /// </summary>
        public void noCostEditFocus(Object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(((NumberEdit)sender).ReplaceText)) return;
            NumberEdit edit = (NumberEdit)sender;
            string message = "是否编辑 " + edit.Label.Replace("：", string.Empty) + " ？";
            edit.GotFocus -= new EventHandler(this.noCostEditFocus);
            MessageBox.Confirm(message, (bool result) =>
            {
            });
        }
        public void doDisplayRowSerial(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 销售成本价单据：按当前行获取成本价并回填
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void GetSallBillCostPrice(Object sender, ColumnChangeEventArgs e)
        {
            // Cost prices are fetched only while the cost-sale checkbox is ticked, and only for a
            // selected row whose qty is non-empty.
            bool isCostBill = pack.costSaleCheck.IsChecked;
            if (!isCostBill) return;
            DataGrid grid = ((Column)sender).OwningGrid;
            // The row index is captured now. The asynchronous callback writes to this index even
            // if the selection moves before the service answers.
            int row = grid.SelectedRowIndex;
            Carpa.Collections.IHashObject data = grid.GetRowData(row);
            if (data == null) return;
            if (string.IsNullOrEmpty(data.GetValue<string>("qty"))) return;
            // The service receives the whole row. The five returned fields are copied back as
            // strings into the same row: expected cost price, cost amount, gross amount, profit
            // amount and profit rate.
            this.Service.GetSallBillCostPrice(data, (WebServiceSucceedEventHandler<IHashObject>)((IHashObject returndata) =>
            {
                grid.SetItemValue(row, "expcostprice", returndata.GetValue<string>("expcostprice"));
                grid.SetItemValue(row, "expcostamount", returndata.GetValue<string>("expcostamount"));
                grid.SetItemValue(row, "amountingross", returndata.GetValue<string>("amountingross"));
                grid.SetItemValue(row, "profitamount", returndata.GetValue<string>("profitamount"));
                grid.SetItemValue(row, "profitrate", returndata.GetValue<string>("profitrate"));
            }));
        }

        /// <summary>
        /// 自由项选择后：已录入盘点序列号时确认是否清除
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="data"></param>
        /// <param name="isInStock"></param>
        public virtual void AfterBillCustomItemTypeSelector(DataGrid grid, IList data, bool isInStock)
        {
            // data[0] is read without a count check, so callers must pass at least one selected
            // item.
            if (data == null) { return; }
            IHashObject selectedData = grid.SelectedRowData ?? new HashObject();//自选序列号要读取数据行信息
            IHashObject returndata = (IHashObject)data[0];
            // The prompt is shown only when the current row already has both a stock-check serial
            // and an itemid. In every other case the new selection is left as it is.
            if (selectedData == null || string.IsNullOrEmpty(selectedData.GetValue<string>("stockcheckserial")) || string.IsNullOrEmpty(selectedData.GetValue<string>("itemid")))
            {
                return;
            }
            MessageBox.Confirm("重新选择自由项后，是否清除已输入的盘点序列号？",
                            (result) =>
                            {
                                // On confirmation the current selected row is re-read rather than
                                // selectedData. The barcode and serial are cleared, item id,
                                // number and name are taken from the first selected item, and
                                // computenumber is reset to 0. On refusal nothing changes.
                                switch (result)
                                {
                                    case true:
                                        grid.SelectedRowData["itembar"] = string.Empty;
                                        grid.SelectedRowData["itemid"] = returndata.GetValue<string>("itemid");
                                        grid.SelectedRowData["itemno"] = returndata.GetValue<string>("itemno");
                                        grid.SelectedRowData["itemname"] = returndata.GetValue<string>("itemname");
                                        grid.SelectedRowData["stockcheckserial"] = string.Empty;
                                        grid.SelectedRowData["computenumber"] = 0;

                                        break; ;
                                    case false:
                                        break;
                                }
                            }
            );
        }

        /// <summary>
        /// Virtual hook for filling default values into a new row. It is a no-op here, so only
        /// overrides add behaviour.
        /// </summary>
        protected virtual void AddDefaultInfo(Carpa.Collections.IHashObject rowData, DataGrid grid)
        {
        }

        private void SeniorPricePlane(bool ifVipTrigger)
        {
            // The bill type is converted to its integer code and must appear in the
            // comma-separated list. Bills with the cost-sale checkbox ticked are also skipped, and
            // only the rest get header-level senior pricing.
            if (!Convert.ToString((int)this.Pack.BillType).CheckExists("45,46,305,215,11,12,160,140,142,141,402,403,300,313")) return;
            if (pack.costSaleCheck.IsChecked) return;
            this.ButtonClickRunner.doSeniorPriceForHeader(ifVipTrigger);
        }

        /// <summary>
        /// 价格跟踪：检查是否已选择结算单位或往来单位
        /// </summary>
        public void IsPriceTrackForImport()
        {
            // The initial "sale" is always overwritten on the next lines: buy-type price-track
            // bills take the "buy" branch and all others take "sale".
            string bill = "sale";
            bool ResultIsRight = false;
            // The list joins the buy and sale price-track bill types, so each branch checks the
            // current bill against both sets. The branch only decides which flag gates the check.
            System.Collections.IList list = this.GetPriceTrackBills();
            bill = BillTypeExt.IsPriceTrackBuyBill(Pack.BillType) ? "buy" : "sale";
            switch (bill)
            {
                case "sale":
                    // A flag of -1 disables price tracking for that side. In that case
                    // ResultIsRight stays false and no header check follows.
                    if (PriceTrackConfig.SaleBtypeFlag != -1)
                    {
                        if (CheckIsPriceTrack(list, ((int)this.Pack.BillType).ToString())) ResultIsRight = true;
                    }
                    break;

                case "buy":
                    if (PriceTrackConfig.BuyBtypeFlag != -1)
                    {
                        if (CheckIsPriceTrack(list, ((int)this.Pack.BillType).ToString())) ResultIsRight = true;
                    }
                    break;
            }

            if (ResultIsRight)
            {
                // pricetracktype 1 requires the settlement unit (Denominated) and type 2 requires
                // the trading unit (Btype). The empty control gets focus before the error is
                // reported. Any other type value adds no check.
                if (this.Pack.UserConfigObj.pricetracktype == 1 && string.IsNullOrEmpty(this.Pack.Denominated.Value.ToString()))
                {
                    CursorControl.CheckControl(this.Pack.Denominated);
                    UIUtils.CheckError(true, "请先选择结算单位！");
                }
                else if (this.Pack.UserConfigObj.pricetracktype == 2 && string.IsNullOrEmpty(this.Pack.Btype.Value.ToString()))
                {
                    CursorControl.CheckControl(this.Pack.Btype);
                    UIUtils.CheckError(true, "请先选择往来单位！");
                }
            }
        }

        /// <summary>
        /// 获取需要价格跟踪的单据列表
        /// </summary>
        /// <returns></returns>
        private System.Collections.IList GetPriceTrackBills()
        {
            // Buy types are added before sale types. A type that appears in both lists appears
            // twice, which does not affect the membership check.
            List<BillType> typechecklist = new List<BillType>();
            System.Collections.Generic.List<BillType> Buy = PriceTrackConfig.NeedBuyPriceTrackBillTypes;
            System.Collections.Generic.List<BillType> Sale = PriceTrackConfig.NeedSalePriceTrackBillTypes;
            typechecklist.AddRange(Buy);
            typechecklist.AddRange(Sale);
            return typechecklist;
        }
        /// <summary>
        /// 验证单据类型是否需要价格跟踪
        /// </summary>
        /// <param name="IsPriceTrackBillTypes">是否价格跟踪的单据类型</param>
        /// <param name="billType">单据id</param>
        /// <returns></returns>
        private bool CheckIsPriceTrack(System.Collections.IList IsPriceTrackBillTypes, string billType)
        {
            bool result = false;

            // A null or empty list, or an empty bill type string, yields false.
            if (IsPriceTrackBillTypes == null || IsPriceTrackBillTypes.Count == 0 || string.IsNullOrEmpty(billType))
                return result;

            foreach (var item in IsPriceTrackBillTypes)
            {
                // Each entry is cast to its enum integer and compared as text. For example, an
                // entry whose value is 11 matches only the string "11".
                if (((int)item).ToString() == billType)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
        public void doSelectCurmTaxPrice(Object sender, EventArgs e)
        {
            // Opening the sale tax-price picker needs the configuration switch, the price-choice
            // permission, an editable grid and curmtaxprice column, and a selected row with a
            // typeid.
            if (!UserConfig.PtypeTaxPreSalePrice) return;//数据库控制是否允许修改含税售价
            if (!Limit.LIMIT_SALEPRCECHOISE) return;


            XWNumberColumn column = sender as XWNumberColumn;
            if (column == null) return;
            DataGrid grid = column.OwningGrid;
            if (grid == null) return;
            if (grid.IsReadOnly) return;
            if (grid.Columns["curmtaxprice"].IsReadOnly) return;
            Carpa.Collections.IHashObject row = grid.SelectedRowData;

            if (row == null || !row.ContainsKey("typeid")) return;
            // Rows are skipped when they are gifts, finished, referenced, part of a modified POS
            // bill, combo coupon items on the listed sale bill types, or already written off.
            if (row.GetValue<string>("isgift") == "1") return;
            if (row.GetValue<int>("billover") == 1 || row.GetValue<int>("isref") > 0) return;
            if (Pack.IsModifyPosBill()) return;//POS变单修改的单据不能报价
            //组合活动赠品不用选择售价
            if (row.GetValue<int>("hascoupon") == 1 && (this.Pack.BillType == BillType.SaleBill || this.Pack.BillType == BillType.SaleRetailBill || this.Pack.BillType == BillType.StockTakingReceiveBill)) return;
            if (row.GetValue<int>("ifused") == 1) return;//已核销，不可修改
            // ClientBillUtils receives the grid, Pack and GridCalcRunner, so the picked price can
            // be applied through the same calculation runner.
            ClientBillUtils.SelecteSaleTaxPriceType(grid, Pack, GridCalcRunner);

        }

        public void doSelectCurmTaxPriceByBuyBills(Object sender, EventArgs e)
        {
            // This buy-side variant repeats the sale checks up to the billover/isref flags. It
            // does not check the POS, coupon or write-off conditions.
            if (!UserConfig.PtypeTaxPreBuyPrice) return;//数据库控制是否允许修改含税购价
            if (!Limit.LIMIT_SALEPRCECHOISE) return;

            XWNumberColumn column = sender as XWNumberColumn;
            if (column == null) return;
            DataGrid grid = column.OwningGrid;
            if (grid == null) return;
            if (grid.IsReadOnly) return;
            if (grid.Columns["curmtaxprice"].IsReadOnly) return;
            Carpa.Collections.IHashObject row = grid.SelectedRowData;
            if (row == null || !row.ContainsKey("typeid")) return;

            if (row.GetValue<string>("isgift") == "1") return;
            if (row.GetValue<int>("billover") == 1 || row.GetValue<int>("isref") > 0) return;
            ClientBillUtils.SelecteBuyTaxPriceType(grid, Pack, GridCalcRunner);
        }

        public void doQueryBill(Object sender, EventArgs e)
        {
            // The current bill's type and number id come from hidden fields. A missing field, a
            // null value or a blank value is sent as "-1" to the unified search page, which opens
            // modally.
            HiddenField dsBillType = Pack.Form.FindControl<HiddenField>("BillType");
            HiddenField dsBillNumberId = Pack.Form.FindControl<HiddenField>("BillNumberId");
            PageAction pa = ObjectFactory.Create<PageAction>(typeof(BillUniteSearchAction));
            pa.PageParams["billtype"] = (dsBillType == null || dsBillType.Value == null || string.IsNullOrWhiteSpace(dsBillType.Value.ToString())) ? "-1" : dsBillType.Value;
            pa.PageParams["billnumberid"] = (dsBillNumberId == null || dsBillNumberId.Value == null || string.IsNullOrWhiteSpace(dsBillNumberId.Value.ToString())) ? "-1" : dsBillNumberId.Value;
            pa.ExecuteModal();
        }

        public void onRowDelete(Object sender, EventArgs e)
        {
            // The first non-null grid is used, in the order Grid, GridOut, GridIn. This order
            // differs from GetXWGrid.
            DataGrid g = Pack.Grid;
            if (g == null) g = Pack.GridOut;
            if (g == null) g = Pack.GridIn;
            DataGrid grid = g;
            IList data = grid.SaveData();
            // Once no rows remain, the header selectors that were locked while rows existed are
            // unlocked so the bill header can change again.
            if (data.Count == 0)
            {
                if (this.Pack.BillType == BillType.StockAllot || this.Pack.BillType == BillType.ProductOutBill)
                {
                    // The Employee selector is re-enabled only for a non-super-admin user when
                    // BillEditEmployee is off. Subsite, department and both stocks are always
                    // re-enabled on these two bill types.
                    if (!UserInfo.IsSuperAdmin && !UserConfig.BillEditEmployee) ((XWSelectorEdit)Form.FindControl("Employee")).IsEnabled = true;
                    ((XWSelectorEdit)Form.FindControl("Subsite")).IsEnabled = true;
                    ((XWSelectorEdit)Form.FindControl("Department")).IsEnabled = true;
                    ((XWSelectorEdit)Form.FindControl("StockOut")).IsEnabled = true;
                    ((XWSelectorEdit)Form.FindControl("StockIn")).IsEnabled = true;
                    if (Form.FindControl("IsUseCarGo") != null) ((CheckBox)Form.FindControl("IsUseCarGo")).IsEnabled = true;
                }
                else
                {
                    ((XWSelectorEdit)Form.FindControl("Subsite")).IsReadOnly = false;
                    ((XWSelectorEdit)Form.FindControl("Btype")).IsReadOnly = false;
                    // Other bill types release subsite and trading unit by clearing IsReadOnly.
                    // The settlement unit is released only when that control exists on the form.
                    if (Form.FindControl("Denominated") != null) ((XWSelectorEdit)Form.FindControl("Denominated")).IsReadOnly = false;
                }
            }



        }

        public void InputBasicNumber(Object sender, EventArgs e)
        {
            if (this.Pack.IsModifyPosBill()) return;//POS变单修改的单据不能录入件数
            XWNumberColumn column = sender as XWNumberColumn;
            if (column == null) return;
            DataGrid grid = column.OwningGrid;
            if (grid == null) return;
            Carpa.Collections.IHashObject row = grid.SelectedRowData;
            if (row == null) return;
            // Piece-count entry is blocked for referenced rows on the three received-order types,
            // for used rows on received orders, and for coupon-priced or combo-coupon rows.
            if (row.GetValue<int>("isref") == 1 && (pack.BillType == BillType.ReceivedOrder || pack.BillType == BillType.ReceivedReturnOrder || pack.BillType == BillType.ReceivedRequestOrder)) return; //已引用的订单明细不能录入件数
            if (row.GetValue<int>("ifused") == 1 && pack.BillType == BillType.ReceivedOrder) return;//已使用的受订单明细不能录入件数
            if (row.GetValue<string>("pricesource", "") == "兑换券" ||
                ((this.Pack.BillType == BillType.SaleBill || this.Pack.BillType == BillType.SaleRetailBill || this.Pack.BillType == BillType.StockTakingReceiveBill)
                    && row.GetValue<int>("hascoupon") == 1)) return;//组合活动赠品不用输入件数

            // The event args carry the column's current value as both the old and the new value,
            // and use row index 0 when __rowIndex is missing. Only their RowData is used, in the
            // Ok callback.
            var e2 = new ColumnChangeEventArgs(row, row.GetValue<int>("__rowIndex", 0), column, row[column.DataField], row[column.DataField]);
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BasicNumberInputAction));
            action.PageParams["ptypeid"] = row["typeid"];
            ((PageAction<BasicNumberInputForm>)action).Form.Ok += (obj, result) =>
            {
                // After the modal closes with Ok, the quantity typed in the dialog is applied to
                // the captured row through GridCalcRunner.
                this.GridCalcRunner.UpBillData(e2.RowData, ((BasicNumberInputAction)action).qty);
            };
            action.ExecuteModal();
        }
        /// <summary>
        /// 序列号面板加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLoadSerial(Object sender, EventArgs e)
        {
            //序列号管理:开单
            if (sender != Pack.GridCombination && !Pack.UserConfigHash.GetValue<bool>("ifuseserial")) return;
            // The combination grid bypasses the ifuseserial switch. Rebate bills skip the check
            // that a row was previously selected.
            DataGrid grid = (DataGrid)sender;
            if (pack.BillType != BillType.RebateBill && grid.OldSelectedRowIndex < 0) return;
            DataGrid temp = Form.FindFirstControl<DataGrid>();
            // The serial panel serves only the form's first grid, or the grid named "Grid" on
            // stock-allot, product-out and price-adjust bills. Events from any other grid are
            // ignored.
            if (Pack.BillType == BillType.StockAllot || Pack.BillType == BillType.ProductOutBill || Pack.BillType == BillType.PriceAdjust)
            {
                temp = Form.FindControl<DataGrid>("Grid");
            }
            if (grid != temp) return;
            bool IsReadOnly = grid.IsReadOnly;
            // The child form is configured only while Pack.SerialPanel is null, and it takes its
            // read-only state from the grid. Multi-line entry stays hidden on stock-check profit,
            // stock-taking plan and rebate bills.
            if (Pack.SerialPanel == null)
            {
                Pack.SerialPanelRun.IsReadOnly = grid.IsReadOnly;
                SerialPanelForm form = (SerialPanelForm)Pack.SerialPanelRun.ChildForm;
                ((SerialPanelAction)form.Action).SerialPanelRunner = this.SerialPanelRunner;//序列号面板赋值：开单
                ((SerialPanelAction)form.Action).DealedGrid = grid;
                if (pack.BillType != BillType.StockCheckProfitBill && pack.BillType != BillType.StockTakingPlanBill && pack.BillType != BillType.RebateBill)
                {
                    form.MultInputSerial.IsVisible = !IsReadOnly;//多行录入序列号
                }
                else
                {
                    form.MultInputSerial.IsVisible = false;
                }
                form.DeletAllSerial.IsVisible = !IsReadOnly;
                form.SerialGrid.FindColumn("delete").IsVisible = !IsReadOnly;
                form.SerialGrid.FindColumn("delete").DesignVisible = !IsReadOnly;
                form.SerialGrid.IsModifyOnly = IsReadOnly;
                bool print_limit = BillPrintLimitUtils.GetPrintLimit(Pack.BillType);
                bool report_limit = BillPrintLimitUtils.GetReportLimit(Pack.BillType);

                //权限为读时，序列号导出判断权限为可读且单据排序为关闭时，可导出
                if (Pack.btnPrint.IsEnabled == false && report_limit && UserConfig.BillPrintOrder(Pack.BillType))
                {
                    report_limit = false;
                }
                form.SerialGrid.AllowExport = report_limit;
                Carpa.Collections.IHashObject row = grid.SelectedRowData;
                Button button = Form.FindControl<Button>("StockCheckWay");
                // Without a StockCheckWay button, serials load normally. If the button reads
                // serial stock-check, they load from the stockcheckserial field. If the button
                // shows any other text, nothing is loaded.
                if (button == null)
                {
                    this.SerialPanelRunner.SerialPanelLoadData(row);
                }
                else if (((ButtonBase)Form.FindControl<Button>("StockCheckWay")).Text == "序列号盘点")//按序列号盘点方式
                {
                    this.SerialPanelRunner.SerialPanelLoadData(row, "stockcheckserial");
                }
            }
        }
        /// <summary>
        /// 商品变化后：加载序列号面板、借货转换、表头控件启用及组合明细过滤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doPtypeChange(Object sender, ColumnChangeEventArgs e)
        {
            DataGrid grid = e.Column.OwningGrid;
            Carpa.Collections.IHashObject newRowData = grid.GetRowData(grid.SelectedRowIndex);
            // Bill-type comparisons below use the numeric code as text with AppUtils.ListContains.
            string bt = ((int)Pack.BillType).ToString();//避免各种地方都是用字符，带来风险
            if (AppUtils.ListContains("12,46,313,305", bt) && grid.Name.ToLower() != "gridcombination") doLoadSerial(grid, e);//加载序列号面板
            if (Pack.BillType == BillType.SaleConsign) this.SwitchBorrowToSale();//销售借货单转销售
            if (Pack.BillType == BillType.BuyConsign) this.SwitchBorrowToBuy();//购货借货单转购货
            // On stock-allot and product-out bills, rows are counted when both usercode and
            // fullname are filled. If rows exist but none is complete, the header selectors are
            // re-enabled, using the same rules as onRowDelete.
            if (Pack.BillType == BillType.StockAllot || Pack.BillType == BillType.ProductOutBill)
            {
                System.Collections.IList data = grid.SaveData();
                int nolenght = 0;
                foreach (Carpa.Collections.IHashObject billdata in data)
                {
                    if (!string.IsNullOrEmpty(billdata.GetValue<string>("usercode", string.Empty)) && !string.IsNullOrEmpty(billdata.GetValue<string>("fullname", string.Empty)))
                    {
                        nolenght++;
                    }
                }
                if (data != null && data.Count != 0 && nolenght == 0)//修改单据没有员工编号
                {
                    if (!UserInfo.IsSuperAdmin && !UserConfig.BillEditEmployee) ((XWSelectorEdit)Form.FindControl("Employee")).IsEnabled = true;
                    ((XWSelectorEdit)Form.FindControl("Subsite")).IsEnabled = true;
                    ((XWSelectorEdit)Form.FindControl("Department")).IsEnabled = true;
                    ((XWSelectorEdit)Form.FindControl("StockOut")).IsEnabled = true;
                    ((XWSelectorEdit)Form.FindControl("StockIn")).IsEnabled = true;
                    if (Form.FindControl("IsUseCarGo") != null) ((CheckBox)Form.FindControl("IsUseCarGo")).IsEnabled = true;
                }
            }
            if (!AppUtils.ListContains("12,46,313", bt)) return;
            // On the listed bill types, a complete change in the combination grid replaces the
            // main grid's DataSource with only the rows that share its pindexid. For example, if
            // the main grid holds pindexid values A, A and B and the changed row is A, only the
            // two A rows remain bound.
            if (grid.Name.ToLower() == "gridcombination" && !string.IsNullOrEmpty(newRowData.GetValue<string>("usercode", string.Empty)) && !string.IsNullOrEmpty(newRowData.GetValue<string>("fullname", string.Empty)))
            {
                var pIndexID = newRowData.GetValue<string>("pindexid", string.Empty);
                HashObjectList list = new HashObjectList();
                list.AddRange(((IList)Pack.Grid.SaveData()).Cast<IHashObject>().Where(item => item.GetValue<string>("pindexid") == pIndexID));
                Pack.Grid.DataSource = list;
            }
        }

        private DataGrid GetXWGrid()
        {
            // The first non-null grid is returned, in the order GridOut, GridIn, Grid, GridFy. The
            // result is null when all four are null.
            return Pack.GridOut ?? Pack.GridIn ?? Pack.Grid ?? Pack.GridFy;
        }

        private IHashObject GetVirtrualQtyParam()
        {
            IHashObject ht = new HashObject();
            ht.Add("operatorid", UserInfo.UserID);
            // The parameter object carries the current user and the subsite value, or an empty
            // string when Pack has no subsite control.
            ht.Add("stypeid", Pack.Subsite == null ? string.Empty : Pack.Subsite.Value);
            return ht;
        }

        public void doCtrlG(Object sender, EventArgs e)
        {
            // Hotkey handlers forward to HotKeyRunner, which holds the shortcut logic.
            this.HotKeyRunner.doCtrlG();
        }

        public void doCtrlShiftF2(Object sender, EventArgs e)
        {
        }

        public void doSelectGoodsNumber(Object sender, EventArgs e)
        {
            this.HotKeyRunner.doSelectGoodsNumber(sender, e);
        }

        /// <summary>
        /// F8快捷键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doF8(Object sender, EventArgs e)
        {
            this.HotKeyRunner.doF8(sender, e);
        }
        public void RateVisible()
        {
            // Nothing changes when no currency is selected.
            GoodsBillUI widgets = new GoodsBillUI(Form);
            IHashObject ht = (IHashObject)widgets.Currency.SelectedItem;
            if (ht != null)
            {
                // If the currency cid is 1, the rate is disabled but not read-only. Any other cid
                // makes the rate enabled and editable when foreign currency is on, and disabled
                // and read-only when it is off.
                widgets.ExchangeRate.IsEnabled = (SysData.IsForeignCurrency && ht["cid"].ToString().Trim() != "1");
                widgets.ExchangeRate.IsReadOnly = (!SysData.IsForeignCurrency && ht["cid"].ToString().Trim() != "1");
            }
        }
    }

}
