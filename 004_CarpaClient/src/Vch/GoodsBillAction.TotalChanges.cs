/*
 * Handles grid and header edits on goods bills: filling a row's cargo from its stock, colouring
 * grid cells, gating the unit dialog, and reacting to changes of the header settlement and
 * invoiced totals. The total handlers branch on bill type between one grid (the combination grid
 * for sales order and sales back bills) and the in/out grid pair. They scan rows for filled
 * completed or invoiced values, confirm with the user when any exist, then call
 * ChangeCompleteTotal or ChangeInvoiceTotal and store the value in nCompleteTotal or
 * nInvoiceTotal. NotMoreThanTotal and InvoiceMoreThanTotal compare header totals or summed row
 * quantities, and currency work runs through a service lookup with a callback.
 */
namespace CarpaClient.Vch
{
    #region

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Text.RegularExpressions;
    using System.Windows.Media.Animation;

    using Carpa.Collections;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;

    using CarpaServer.Common.Proxy;
    using CarpaServer.Vch.Proxy;

    using CarpaClient.Utils;
    using CarpaClient;
    using Math = System.Math;

    #endregion

    /// <summary>
    /// 商品相关的单据的后台脚本的基类
    /// </summary>
    /// <typeparam name="TForm">相应的Gaml窗口的类型</typeparam>
    /// <typeparam name="TService">服务调用的类型</typeparam>
    public abstract partial class GoodsBillAction<TForm, TService> : 
        BillBaseAction<TForm, TService>, 
        IGoodsService
        where TForm : Form
        where TService : GoodsBillServiceProxy
    {
        #region Methods

        /// <summary>
        /// 处理仓库到商品的转化
        /// </summary>
        /// <param name="row">数据对象</param>
        /// <param name="e">数据对象的改变事件</param>
        public virtual void doGridStockChangeToCargo(DataGrid grid, IHashObject row, ColumnChangeEventArgs e)
        {
            // The row's own stock id is taken first; the header stock editor fills it in below
            // only when the row has none and multi-stock mode is off.
            string ktypeid = row.GetValue<string>("ktypeid");

            // Prefers stockEdit and falls back to stockOutEdit; with neither present the method
            // returns before touching the row.
            XWSelectorEdit ctrl = (pack.stockEdit == null) ? pack.stockOutEdit : pack.stockEdit;

            if (ctrl == null)
                return;

            // Reads ktypeid from the row again, so the header value is used only when the row
            // field is null or empty and isMulKtype is false; with multiple stocks allowed, an
            // empty row stays empty and the cargo is cleared below.
            if (string.IsNullOrEmpty(row.GetValue<string>("ktypeid")) && isMulKtype == false)
            {
                // A null header value becomes string.Empty, which sends the row into the clearing
                // branch.
                ktypeid = ctrl.Value != null ? ctrl.Value.ToString() : string.Empty;
            }

            // A grid without a cargoid column has nowhere to show the cargo, so the row is left
            // unchanged.
            var  column = grid.FindColumn("cargoid");
            if (column == null)
                return;

            // An empty stock id resets the cargo to id 0 and an empty name.
            if (ktypeid == string.Empty)
            {
                row["cargoid"] = 0;
                row["cargofullname"] = string.Empty;
            }
            else
            {
                // Only the first entry of the service's list is used; its cargoid defaults to 0
                // and fullname to an empty string when the keys are absent.
                var list = this.Service.GetKtypeCargo(ktypeid);
                var ht = list[0] as IHashObject;
                row["cargoid"] = ht.GetValue<int>("cargoid", 0);
                row["cargofullname"] = ht.GetValue<string>("fullname", string.Empty);
            }
        }
        /// <summary>
        /// 文字颜色标红处理
        /// </summary>
        /// <param name="sender">事件的触发者</param>
        /// <param name="e">事件参数</param>
        public void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            var isEditModel = pack.Form.IsModal;
            var flagstr = pack.hdnGridReadOnly.Value.ToString();
            var flagstrvar = ServerContext.VariableExists("GridReadOnly") ? ServerContext["GridReadOnly"].ToString() : "0";
            var flag3 = ServerContext.VariableExists("similarmodel") ? (bool)ServerContext["similarmodel"] : false;
            var data = e.RowData as HashObject;
            // Read-only bills and rows not backed by a HashObject are skipped, leaving the cell's
            // TextColor as the grid set it.
            if ((BillState)ServerContext["billstate"] == BillState.ReadOnly)
                return;
            if (data == null)
                return;

            // Two row markers feed the colouring: a saveerror flag and any non-empty errorserial
            // text.
            var saveerror = data.GetValue<bool>("saveerror", false);
            var haveErrorSerial = !string.IsNullOrEmpty(data.GetValue<string>("errorserial", string.Empty));

            bool isChanged = false;
            var qty = data.GetValue<decimal>("qty", 0);

            if (string.IsNullOrEmpty(data.GetValue<string>("accountqty")))
                isChanged = false;

            var unitrate = data.GetValue<decimal>("unitrate", 0);
            // qty is brought into the unit accountqty uses before comparing: a row entered in the
            // second unit (isunittwo = 1) is multiplied by unitrate and passed through ToQty, e.g.
            // qty 2 with unitrate 12 compares as 24.
            if (data.GetValue<int>("isunittwo", 0) == 1)
            {
                qty = (qty * unitrate).ToQty();
            }
            // With an accountqty column, a row is marked changed when accountqty is below qty; a
            // missing or blank accountqty counts as 0, so any positive qty marks it, e.g. blank
            // accountqty and qty 5 gives 0 < 5.
            if (((DataGrid)sender).FindColumn("accountqty") != null)
            {
                var accountqty = 0M;
                if (data.ContainsKey("accountqty") && data["accountqty"] != null && !string.IsNullOrEmpty(data["accountqty"].ToString()))
                    accountqty = data.GetValue<decimal>("accountqty", 0);
                if (accountqty < qty)
                    isChanged = true;
                else
                    isChanged = false;
            }
            else
            {
                isChanged = false;
            }

            // On goods check and check adjust bills a visible factqty column replaces the
            // accountqty result with the same test against factqty; a hidden or absent factqty
            // column keeps the earlier result.
            if (
                (Pack.BillType == BillType.VchGoodsCheckBill) ||
                (Pack.BillType == BillType.VchGoodsCheckAdjustBill)
                )
            {
                if (((DataGrid)sender).FindColumn("factqty") != null)
                {
                    if (((DataGrid)sender).FindColumn("factqty").IsVisible)
                    {

                        var factqty = 0M;
                        if (data.ContainsKey("factqty") && data["factqty"] != null && !string.IsNullOrEmpty(data["factqty"].ToString()))
                            factqty = data.GetValue<decimal>("factqty", 0);
                        if (factqty < qty)
                            isChanged = true;
                        else
                            isChanged = false;
                    }
                }
            }
            
            // Rows whose isservice text is "1" are never coloured red or blue.
            var isService = false;

            if (data.GetValue<string>("isservice", string.Empty) != null)
                isService = data.GetValue<string>("isservice", string.Empty).Equals("1");
   
            // Red marks a save error, a quantity shortfall or a serial error, except on bills with
            // isini = 1 or isallchange = 1; blue then replaces red when the row has an error
            // serial, so serial errors show in blue.
            if ((PageParams.GetValue<string>("isini") != "1") && (saveerror || isChanged || haveErrorSerial) && !isService && PageParams.GetValue<int>("isallchange", 0) != 1)
            {
                e.TextColor = "red";
                if (haveErrorSerial)
                    e.TextColor = "blue";
            }
            else
            {
                // Otherwise the colour resets to the default, and a price source matching the
                // pattern below turns the text green.
                e.TextColor = null;
                if (((DataGrid)sender).FindColumn("pricesource") != null)
                {
                    var pricesource = string.Empty;
                    if (data.ContainsKey("pricesource") && data["pricesource"] != null)
                        pricesource = data.GetValue<string>("pricesource", string.Empty);
                    // The leading and trailing .* make the pattern match the text anywhere inside
                    // pricesource.
                    var rx = new Regex(".*简易促销.*");
                    if (rx.IsMatch(pricesource))
                    {
                        e.TextColor = "green";
                    }
                }
                if (((PageParams.GetValue<string>("isini") != "1") && (haveErrorSerial != false) && !isService) && PageParams.GetValue<int>("isallchange", 0) != 1)
                    e.TextColor = "blue";
            }
        }

        /// <summary>
        /// 判断一个销售单是否是下位机的商品销售单（有串码）
        /// </summary>
        /// <returns></returns>
        public virtual bool IsSerialPosBill()
        {
            // Reports no serial POS bill here; being virtual, derived bills can override it, and
            // selectUnit returns early whenever it is true.
            return false;
        }

        /// <summary>
        /// 选择单位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void selectUnit(object sender, EventArgs e)
        {
            // The sender is cast to a grid column, and the dialog works on that grid's currently
            // selected row.
            var grid = (sender as Column).OwningGrid;
            IList list;

            // Without a selected row there is nothing to change.
            if (grid.SelectedRowData == null)
                return;
            //如果是兑换券进入不提示修改的消息

            if (grid.SelectedRowData.GetValue<string>("pricesource", "") == "兑换券")
                return;

            // Coupon-bearing rows on sales, sales back and cash sales bills keep their unit; like
            // the price-source check above, this returns before any header validation, so no error
            // message appears.
            if ((Pack.BillType == BillType.VchSalesBill
                || Pack.BillType == BillType.VchSalesBackBill
                || Pack.BillType == BillType.VchCashSalesBill)
                && grid.SelectedRowData.GetValue<int>("hascoupon") == 1)
            {
                return;
            }

            //如果是POS机游览模式，则不弹消息
            if (this.IsSerialPosBill())
                return;

            //如果是POS机模式则直接返回,非POS机模式检查是否填了币种及往来单位和往来分支机构
            if (Pack.IsModifyPosBill())
            {
                return;
            }
            else
            {
                // Header checks come before the unit dialog: CheckError receives each failing
                // condition with its message, for a missing currency (only when a Currency control
                // exists), branch and, when present, settlement unit.
                if (Pack.Form.FindControl<DropDownEdit>("Currency") != null)
                    UIUtils.CheckError(Pack.Form.FindControl<DropDownEdit>("Currency").SelectedIndex == -1, "请选择币种！");

                // A null value is treated as empty text so the check runs instead of ToString
                // being called on null.
                var subsitevalue = Pack.Subsite.Value ?? (object)string.Empty;
                UIUtils.CheckError(subsitevalue.ToString() == string.Empty, "请选择分支机构！");

                if (Pack.Denominated != null)
                {
                    var denominatedValue = Pack.Denominated.Value ?? (object)string.Empty;
                    UIUtils.CheckError("" == denominatedValue.ToString(), "请选择结算单位！");
                }


            }
            // Rows lacking a user code or a full name, or whose unitstype is 0, are left without a
            // dialog.
            if ((grid.SelectedRowData.GetValue<string>("usercode", string.Empty) == string.Empty)
                || (grid.SelectedRowData.GetValue<string>("fullname", string.Empty) == string.Empty))
            {
                return;
            }
            if (grid.SelectedRowData.GetValue<int>("unitstype", 0) == 0)
            {
                return;
            }
            //当表格不是只读以及只读字段不允许修改时做相应判断
            if (pack.hdnGridReadOnly.Value.ToString() == "1" && OnlyGridCanModify || !pack.hdnGridReadOnly.Value.ToString().Equals("1"))
            {
                if (!grid.IsReadOnly)
                {
                    // A row with balancedforgoods = 1 goes to CheckError with its message; rows
                    // with isref above 0 or billover = 1 return without a message.
                    UIUtils.CheckError((grid.SelectedRowData.GetValue<int>("balancedforgoods", -1) == 1), "已按商品结算！");
                    if (((grid.SelectedRowData.GetValue<int>("isref", 0) > 0) || grid.IsReadOnly)
                            || (grid.SelectedRowData.GetValue<int>("billover", 0) == 1))
                    {
                        return;
                    }
                    // Price-track flags are refreshed from the service for the Btype and
                    // Denominated editor values just before the dialog, so GetPriceTrackBills and
                    // PriceHandler see current values; an editor with no value sends an empty id.
                    if (pack.Btype != null)
                    {
                        pack.BtypePriceTrackEnabled = Service.GetBtypePriceTrackEnabled((pack.Btype.Value != null) ? pack.Btype.Value.ToString() : string.Empty);

                        //如果是代销调价单,则往来单位和计价单位必须一致
                        if (Pack.BillType == BillType.VchDSChangePriceBill)
                        {
                            // On this bill type the Denominated flag first copies the Btype flag;
                            // because the Denominated block runs afterwards, a present Denominated
                            // editor then overwrites it with its own lookup.
                            Pack.DenominatedPriceTrackEnabled = Pack.BtypePriceTrackEnabled;
                        }

                    }
                    if (pack.Denominated != null)
                    {
                        pack.DenominatedPriceTrackEnabled = Service.GetBtypePriceTrackEnabled((pack.Denominated.Value != null) ? pack.Denominated.Value.ToString() : string.Empty);
                    }

                    // The price-track bill list and PriceHandler are handed to
                    // ClientBillUtils.SelectUnit together with the grid and pack.
                    list = GetPriceTrackBills();
                    ClientBillUtils.SelectUnit(grid, pack, list, PriceHandler);
                }
            }

        }

        /// <summary>
        /// 合计金额的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doNCompleteTotalChange(object sender, EventArgs e)
        {
            // Bill types whose editor value is among the listed codes use the in/out grid pair;
            // every other type takes the single-grid path.
            if (AppUtils.CheckExists(Pack.BillTypeEdit.Value.ToString(), "172,160,161"))
                DoubleGridTotalChange(sender);
            else
                OneGridTotalChange(sender);
        }

        /// <summary>
        /// 单表格结算金额处理
        /// </summary>
        /// <param name="sender"></param>
        public void OneGridTotalChange(object sender)
        {
            var isCleanData = false;
            var tips = "表头结算金额修改后表体已结算基本数量将全部清零，是否继续？";
            // Defaults to the main grid; sales order and sales back bills switch to the
            // combination grid for both the column check and the row scan.
            DataGrid grid = pack.Grid;
            IList gridData = grid.SaveData();
            if (Pack.BillType == BillType.VchSalesOrderBill||Pack.BillType == BillType.VchSalesBackBill)
            {
                grid = pack.GridCombination;
                gridData = pack.GridCombination.SaveData();
                
            }

                // Only a visible completeqty column triggers the row scan; otherwise the new total
                // is applied without asking.
                if (grid.FindColumn("completeqty") != null && grid.FindColumn("completeqty").IsVisible)
                {
                    // Stops at the first row whose completeqty text is non-empty, so one filled
                    // row is enough for the prompt; a value of "0" also counts because only
                    // emptiness is tested.
                    for (int i = 0; i < gridData.Count; i++)
                    {
                        var rowData = gridData[i] as IHashObject;
                        if (!string.IsNullOrEmpty(rowData.GetValue<string>("completeqty")))
                        {
                            isCleanData = true;
                            break;
                        }
                    }
                    // With filled rows the work moves into the confirmation callback, which gets
                    // the answer v; both branches pass the sender's value to ChangeCompleteTotal
                    // and store it in nCompleteTotal.
                    if (isCleanData)
                        MessageBox.Confirm(tips, (v) =>
                        {
                            if (v)
                            {
                                // The sender must be a NumberEdit; Convert.ToDecimal turns a null
                                // Value into 0, while nCompleteTotal receives the Value itself.
                                var ctrls = (NumberEdit)sender;

                                ChangeCompleteTotal(Convert.ToDecimal(ctrls.Value));
                                nCompleteTotal = ctrls.Value;
                            }
                            else
                            {
                                var ctrls = (NumberEdit)sender;

                                ChangeCompleteTotal(Convert.ToDecimal(ctrls.Value));
                                nCompleteTotal = ctrls.Value;
                            }
                           

                        });
                    else
                    {
                        // No filled rows, so the total is applied immediately without a prompt.
                        var ctrls = (NumberEdit)sender;

                        ChangeCompleteTotal(Convert.ToDecimal(ctrls.Value));
                        nCompleteTotal = ctrls.Value;
                    }
                }
                else
                {
                    var ctrls = (NumberEdit)sender;

                    ChangeCompleteTotal(Convert.ToDecimal(ctrls.Value));
                    nCompleteTotal = ctrls.Value;
                }
            
        }

        /// <summary>
        /// 双表格结算金额处理
        /// </summary>
        /// <param name="sender"></param>
        public void DoubleGridTotalChange(object sender)
        {
            var isCleanData = false;
            var tips = "表头结算金额修改后表体结算数量将全部清零，是否继续";
            // Both grids are read from pack directly, and their saved row data is taken once
            // before any check.
            DataGrid gridIn = pack.GridIn, gridOut = pack.GridOut;
            IList gridDataIn = pack.GridIn.SaveData(), gridDataOut = pack.GridOut.SaveData();
            
                // The scan runs when either grid shows completeqty; both grids are then scanned,
                // each loop stopping at its first filled row, and a hit in either sets
                // isCleanData.
                if ((gridIn.FindColumn("completeqty") != null && gridIn.FindColumn("completeqty").IsVisible)
                    || (gridOut.FindColumn("completeqty") != null && gridOut.FindColumn("completeqty").IsVisible))
                {
                    for (int i = 0; i < gridDataIn.Count; i++)
                    {
                        var rowData = gridDataIn[i] as IHashObject;
                        if (!string.IsNullOrEmpty(rowData.GetValue<string>("completeqty")))
                        {
                            isCleanData = true;
                            break;

                        }
                    }
                    for (int i = 0; i < gridDataOut.Count; i++)
                    {
                        var rowData = gridDataOut[i] as IHashObject;
                        if (!string.IsNullOrEmpty(rowData.GetValue<string>("completeqty")))
                        {
                            isCleanData = true;
                            break;
                        }
                    }

                    // As in OneGridTotalChange, the sender's value reaches ChangeCompleteTotal and
                    // nCompleteTotal from inside the confirmation callback.
                    if (isCleanData)
                        MessageBox.Confirm(tips, (v) =>
                        {
                            if (v)
                            {
                                var ctrls = (NumberEdit)sender;

                                ChangeCompleteTotal(Convert.ToDecimal(ctrls.Value));
                                nCompleteTotal = ctrls.Value;
                            }
                            else
                            {
                                var ctrls = (NumberEdit)sender;

                                ChangeCompleteTotal(Convert.ToDecimal(ctrls.Value));
                                nCompleteTotal = ctrls.Value;
                            }
                        });
                    else
                    {
                        var ctrls = (NumberEdit)sender;

                        ChangeCompleteTotal(Convert.ToDecimal(ctrls.Value));
                        nCompleteTotal = ctrls.Value;
                    }
                }
                else
                {
                    // Neither grid shows completeqty, so the total is applied immediately.
                    var ctrls = (NumberEdit)sender;

                    ChangeCompleteTotal(Convert.ToDecimal(ctrls.Value));
                    nCompleteTotal = ctrls.Value;
                }

        }

        /// <summary>
        /// 发票金额币种改变的处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ChangeChargeOffTotal(object sender, EventArgs e)
        {
            // The currency editor must hold a value, since ToString is called on it directly; the
            // lookup result is handled in ChargeOffTotalCurrencyLoaded, not here.
            var cury = Pack.Currency.Value.ToString();
            //查询本位币币种
            Service.GetAc_CurrencyBasisType(cury, ChargeOffTotalCurrencyLoaded);
            
        }

        /// <summary>
        /// 已开票金额处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doNInvoiceMoneyChange(object sender, EventArgs e)
        {
            // Transfer and change goods bills carry in and out grids, so they take the two-grid
            // path.
            if (pack.BillType == BillType.VchTransferGoodsBill || pack.BillType == BillType.VchChangeGoodsBill)
                DoubleGridInvoiceChange(sender);
            else
                OneGridInvoiceChange(sender);
            // Evaluated right away, before any confirmation answer, and from row quantities only;
            // if the form has no IfInvoice check box, a throwaway CheckBox takes the assignment so
            // no null check is needed.
            if (InvoiceMoreThanTotal())
                (pack.Form.FindControl<CheckBox>("IfInvoice") ?? new CheckBox()).IsChecked = true;
            else
                (pack.Form.FindControl<CheckBox>("IfInvoice") ?? new CheckBox()).IsChecked = false;
        }

        /// <summary>
        /// 单表格已开票金额处理
        /// </summary>
        /// <param name="sender"></param>
        public void OneGridInvoiceChange(object sender)
        {
            var tips = "表头已开票金额原币修改后表体已开票金额原币和已开票数量将全部清零，是否继续？";
            var isCleanData = false;
            //文本框的值发生改变时需要重新处理，否则会清空已开票金额和已开票数量，效果类似于已结算基本数量
            DataGrid grid = pack.Grid;
            // Sales order and sales back bills scan the combination grid instead of the main grid.
            IList gridData = grid.SaveData();

            if (Pack.BillType == BillType.VchSalesOrderBill||Pack.BillType == BillType.VchSalesBackBill)
            {
                grid = pack.GridCombination;
                gridData = pack.GridCombination.SaveData();
            }

                // A row counts as filled when either ninvoicemoney or invoiceqty has non-empty
                // text; unlike the settlement path there is no column-visibility check, so the
                // prompt depends on row data alone.
                for (int i = 0; i < gridData.Count; i++)
                {
                    var rowData = gridData[i] as IHashObject;
                    if (!string.IsNullOrEmpty(rowData.GetValue<string>("ninvoicemoney")) ||
                        !string.IsNullOrEmpty(rowData.GetValue<string>("invoiceqty")))
                    {
                        isCleanData = true;
                        break;
                    }
                }
                // Every path, prompted or not, passes the sender's value to ChangeInvoiceTotal and
                // stores it in nInvoiceTotal.
                if (isCleanData)
                    MessageBox.Confirm(tips, (v) =>
                    {

                        if (v)
                        {
                            var ctrls = (NumberEdit)sender;

                            ChangeInvoiceTotal(Convert.ToDecimal(ctrls.Value));
                            nInvoiceTotal = ctrls.Value;
                        }
                        else
                        {
                            var ctrls = (NumberEdit)sender;                        
                            ChangeInvoiceTotal(Convert.ToDecimal(ctrls.Value));
                            nInvoiceTotal= ctrls.Value;
                        }
                    });
                else
                {
                    var ctrls = (NumberEdit)sender;

                    ChangeInvoiceTotal(Convert.ToDecimal(ctrls.Value));
                    nInvoiceTotal = ctrls.Value;
                }
            
        }

        /// <summary>
        /// 双表格已开票金额处理
        /// </summary>
        /// <param name="sender"></param>
        public void DoubleGridInvoiceChange(object sender)
        {
            var tips = "表头已开票金额原币修改后表体已开票金额原币和已开票数量将全部清零，是否继续？";
            var isCleanData = false;
            //文本框的值发生改变时需要重新处理，否则会清空已开票金额和已开票数量，效果类似于已结算基本数量
            DataGrid gridIn = pack.GridIn, gridOut = pack.GridOut;
            IList gridDataIn = pack.GridIn.SaveData(), gridDataOut = pack.GridOut.SaveData();

                // In and out grids are scanned separately, each stopping at its first filled row;
                // a hit in either triggers the prompt.
                for (int i = 0; i < gridDataIn.Count; i++)
                {
                    var rowData = gridDataIn[i] as IHashObject;
                    if (!string.IsNullOrEmpty(rowData.GetValue<string>("ninvoicemoney")) ||
                        !string.IsNullOrEmpty(rowData.GetValue<string>("invoiceqty")))
                    {
                        isCleanData = true;
                        break;
                    }
                }
                for (int i = 0; i < gridDataOut.Count; i++)
                {
                    var rowData = gridDataOut[i] as IHashObject;
                    if (!string.IsNullOrEmpty(rowData.GetValue<string>("ninvoicemoney")) ||
                        !string.IsNullOrEmpty(rowData.GetValue<string>("invoiceqty")))
                    {
                        isCleanData = true;
                        break;
                    }
                }

                if (isCleanData)
                    MessageBox.Confirm(tips, (v) =>
                    {

                        if (v)
                        {
                            var ctrls = (NumberEdit)sender;

                            ChangeInvoiceTotal(Convert.ToDecimal(ctrls.Value));
                            nInvoiceTotal = ctrls.Value;
                        }
                        else
                        {
                            var ctrls = (NumberEdit)sender;

                            ChangeInvoiceTotal(Convert.ToDecimal(ctrls.Value));
                            nInvoiceTotal = ctrls.Value;
                        }
                    });
                else
                {
                    // Neither grid has invoiced values, so the total is applied without asking.
                    var ctrls = (NumberEdit)sender;

                    ChangeInvoiceTotal(Convert.ToDecimal(ctrls.Value));
                    nInvoiceTotal = ctrls.Value;
                }
        }
        /// <summary>
        /// 检查结算金额
        /// </summary>
        /// <returns></returns>
        public bool NotMoreThanTotal()
        {
            // This local hides the nCompleteTotal member; a null or unparsable header value stays
            // 0, because TryParse sets 0 on failure.
            decimal nCompleteTotal = 0;
            if(Pack.NCompleteTotal.Value!=null)
            decimal.TryParse(Pack.NCompleteTotal.Value.ToString(), out nCompleteTotal);
            decimal nChargeOffTotal = 0;
            if (pack.NChargeOffTotal.Value != null)
                decimal.TryParse(Pack.NChargeOffTotal.Value.ToString(), out nChargeOffTotal);
            var result = false;
           
                // Two-grid bills compare against the header TotalExMoney; an unparsable total is
                // treated as 0.
                if (pack.BillType == BillType.VchTransferGoodsBill || pack.BillType == BillType.VchChangeGoodsBill)
                {
                    decimal totalMoney = 0;
                    decimal.TryParse(pack.TotalExMoney.Value.ToString(), out totalMoney);
                    var mark = false;
                    IList gridDataIn = pack.GridIn.SaveData();
                    IList gridDataOut = pack.GridOut.SaveData();
                    // mark is set when any in or out row has a completeqty that parses to a
                    // non-zero number; decimal.Parse throws FormatException on non-numeric text
                    // there.
                    for (int i = 0; i < gridDataIn.Count; i++)
                    {
                        var rowData = gridDataIn[i] as IHashObject;
                        var value = rowData.GetValue<string>("completeqty",string.Empty);
                        if (!string.IsNullOrEmpty(value) && decimal.Parse(value) != 0)
                        {
                            mark = true;
                            break;
                        }
                    }
                    for (int i = 0; i < gridDataOut.Count; i++)
                    {
                        var rowData = gridDataOut[i] as IHashObject;
                        var value = rowData.GetValue<string>("completeqty", string.Empty);
                        if (!string.IsNullOrEmpty(rowData.GetValue<string>("completeqty"))&&decimal.Parse(value)!=0)
                        {
                            mark = true;
                            break;
                        }
                    }
                    // Non-negative total: true when settled plus charged-off reaches it, e.g. 60 +
                    // 40 >= 100. Negative total: true only when no row is marked and the sum is
                    // not a positive amount at least as large in magnitude, e.g. total −100 with
                    // sum 0 and no marked rows gives true.
                    if (totalMoney >= 0)
                        result = nCompleteTotal + nChargeOffTotal >= totalMoney;
                    else
                    {
                        if (!(nCompleteTotal + nChargeOffTotal > 0 && Math.Abs(nCompleteTotal + nChargeOffTotal) >= Math.Abs(totalMoney)))
                        {
                            var tip1 = mark;
                            if (!tip1)
                                result = true;
                        }
                    }
                }
                else
                {
                    // Single-grid bills rebuild the amount from rows instead of a header total;
                    // without nsaleprice or qty columns the check returns false.
                    IList list = pack.Grid.SaveData();
                    decimal money = 0, qty = 0, taxPrice = 0, rate = 0, discount = 0;
                    if (pack.Grid.FindColumn("nsaleprice") == null || pack.Grid.FindColumn("qty") == null)
                        return false;
                    if (list != null)
                        for (int i = 0; i < list.Count; i++)
                        {
                            var row = list[i] as IHashObject;
                            // Each row adds qty × nsaleprice × discount × (1 + tax/100) passed
                            // through ToTotal; missing or bad values become 0 through TryParse, so
                            // a row with no discount text adds 0. E.g. qty 2, price 50, discount
                            // 1, tax 13 gives 113.
                            decimal.TryParse(row.GetValue<string>("nsaleprice", "0"), out taxPrice);
                            decimal.TryParse(row.GetValue<string>("qty", "0"), out qty);
                            decimal.TryParse(row.GetValue<string>("discount"), out discount);
                            decimal.TryParse(row.GetValue<string>("tax"), out rate);
                            money += (qty * taxPrice * discount * (1 + rate / 100)).ToTotal();

                        }
                    // The sign test uses nCompleteTotal alone. Same sign or zero: true unless the
                    // sum is positive and at least |money|, e.g. money 113 with sum 50 gives true,
                    // sum 120 gives false. Opposite signs: true when the sum reaches money, e.g.
                    // money −113 with sum 10.
                    if (nCompleteTotal * money >= 0)
                    {
                        if (!(nCompleteTotal + nChargeOffTotal > 0 && Math.Abs(nCompleteTotal + nChargeOffTotal) >= Math.Abs(money)))
                        {

                            result = true;
                        }
                    }
                    else
                    {
                        if (nCompleteTotal + nChargeOffTotal >= money)
                        {
                            result = true;
                        }
                    }

                }
            
            return result;
        }

        /// <summary>
        /// 检查开票情况
        /// </summary>
        /// <returns></returns>
        public bool InvoiceMoreThanTotal()
        {
            var result = false;

            // For in/out bills each grid is summed on its own and both must be fully invoiced.
            if (pack.BillType == BillType.VchTransferGoodsBill || pack.BillType == BillType.VchChangeGoodsBill)
            {
                decimal miniQty = 0;
                decimal miniqty = 0;
                decimal maxQty = 0;
                decimal maxqty = 0;
                decimal crateMinqty = 0, crateMinQty = 0;
                decimal crateMaxqty = 0, crateMaxQty = 0;

                // Either grid lacking a qty column makes the check return false.
                if (pack.GridIn.FindColumn("qty") == null || pack.GridOut.FindColumn("qty") == null)
                    return false;


                if (pack.GridIn != null)
                {
                    // Sums qty and then invoiceqty over each grid's records, skipping rows
                    // GetRowData returns as null; unparsable values add 0.
                    for (var i = 0; i < pack.GridIn.RecordCount; i++)
                    {
                        var row = pack.GridIn.GetRowData(i);
                        if (row == null)
                            continue;
                        decimal.TryParse(row.GetValue<string>("qty", "0"), out miniqty);
                        miniQty += miniqty;
                    }
                    for (var i = 0; i < pack.GridIn.RecordCount; i++)
                    {
                        var row = pack.GridIn.GetRowData(i);
                        if (row == null)
                            continue;
                        decimal.TryParse(row.GetValue<string>("invoiceqty", "0"), out crateMinqty);
                        crateMinQty += crateMinqty;
                    }
                }
                if (pack.GridOut != null)
                {
                    for (var i = 0; i < pack.GridOut.RecordCount; i++)
                    {
                        var row = pack.GridOut.GetRowData(i);
                        if (row == null)
                            continue;
                        decimal.TryParse(row.GetValue<string>("qty", "0"), out maxqty);
                        maxQty += maxqty;
                    }
                    for (var i = 0; i < pack.GridOut.RecordCount; i++)
                    {
                        var row = pack.GridOut.GetRowData(i);
                        if (row == null)
                            continue;
                        decimal.TryParse(row.GetValue<string>("invoiceqty", "0"), out crateMaxqty);
                        crateMaxQty += crateMaxqty;
                    }
                }
                // False when either grid has both sums 0; otherwise true only when each grid's
                // invoiced sum reaches its quantity sum, e.g. in 10/10 with out 5/4 gives false.
                if ((miniQty == 0 && crateMinQty == 0) || (maxQty == 0 && crateMaxQty == 0))
                    result = false;
                else if (crateMinQty >= miniQty && crateMaxQty >= maxQty)
                    result = true;
                return result;

            }
            else
            {
                // Here miniQty totals qty and maxQty totals invoiceqty over the single grid.
                decimal miniQty = 0;
                decimal qty = 0;
                decimal maxQty = 0;
                decimal crateqty = 0;
                if (pack.Grid.FindColumn("qty") == null)
                    return false;
                if (pack.Grid != null)
                {
                    for (var i = 0; i < pack.Grid.RecordCount; i++)
                    {
                        var row = pack.Grid.GetRowData(i);
                        if (row == null)
                            continue;
                        decimal.TryParse(row.GetValue<string>("qty", "0"), out qty);
                        miniQty += qty;
                    }
                    for (var i = 0; i < pack.Grid.RecordCount; i++)
                    {
                        var row = pack.Grid.GetRowData(i);
                        if (row == null)
                            continue;
                        decimal.TryParse(row.GetValue<string>("invoiceqty", "0"), out crateqty);
                        maxQty += crateqty;
                    }
                }
                // False when both sums are 0; otherwise true when invoiced reaches quantity, e.g.
                // qty 8 with invoiceqty 8 gives true, with invoiceqty 6 false.
                if ((miniQty == 0 && maxQty == 0))
                    result = false;
                else if (maxQty >= miniQty)
                    result = true;
                return result;
            }
        }

        /// <summary>
        /// 结算金额修改
        /// </summary>
        /// <param name="totalMoney"></param>
        public void ChangeCompleteTotal(decimal totalMoney)
        {
            // The currency editor must be set before calling. The callback shows the completion
            // alert only when the lookup result is null; a non-null result produces no message.
            var cury = Pack.Currency.Value.ToString();
            //查询本位币币种
            Service.GetAc_CurrencyBasisType(cury, (result) =>
            {
               if(result==null)
                   MessageBox.Alert("结算金额计算完成！");
            });
        }

        /// <summary>
        /// 开票金额修改
        /// </summary>
        /// <param name="totalMoney"></param>
        public void ChangeInvoiceTotal(decimal totalMoney)
        {
            // Same flow as ChangeCompleteTotal: the invoice completion alert appears only when the
            // lookup returns null.
            var cury = Pack.Currency.Value.ToString();
            //查询本位币币种
            Service.GetAc_CurrencyBasisType(cury, (result) =>
            {
            if(result==null)
            MessageBox.Alert("开票金额计算完成！");
            });
        }

        /// <summary>
        /// 设置合计对象
        /// </summary>
        public void SetTotalMoney()
        {
            // Both header amounts are read before the lookup so the callback can use them;
            // Convert.ToDecimal gives 0 for a null value.
            var cury = Pack.Currency.Value.ToString();
            //查询本位币币种
            decimal nmoney = Convert.ToDecimal(pack.NCompleteTotal.Value);
            decimal ninvoiceMoney = Convert.ToDecimal(pack.NInvoiceMoney.Value);
            // In the callback each amount is divided by the currency's rate and passed through
            // ToTotal, e.g. 113 at rate 1.13 becomes 100; a rate of 0 raises
            // DivideByZeroException.
            Service.GetAc_CurrencyBasisType(cury, (result) =>
            {
                //结算金额
                nmoney = Convert.ToDecimal(nmoney / result.GetValue<decimal>("rate")).ToTotal();
                //已开票金额（原币）
                ninvoiceMoney = Convert.ToDecimal(ninvoiceMoney / result.GetValue<decimal>("rate")).ToTotal();
            });
        }
        #endregion
    }
}
