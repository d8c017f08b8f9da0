/*
 * Decides whether a cell in a goods bill's item grids may enter edit mode, reacts to cell clicks,
 * and sets up the form title, the logging and the first columns. GridCellBeginEdit uses the shared
 * GoodsBill.isGridClickCell flag as a gate. Several early checks raise the flag, and a prior
 * GridCellClick on "Grid" may already have raised it; if it is still down, the handler leaves
 * e.Cancel unchanged. Past the gate, per-column rules set e.Cancel from the voucher type, bill
 * state, row codes and system settings, and most exit paths clear the flag. InitColumns clears the
 * grids, loads the configured column names and then adds lookup columns, unless the page is opened
 * for viewing.
 */
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;
namespace CarpaClient.Bill
{
    #region 引用的命名空间

    using System;
    using System.Windows;
	using CarpaClient.Common;
    using CarpaClient;
    using CarpaClient.Common;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient.Bill;
    using Carpa.Collections;
    using CarpaServer.Common.Proxy;
    using CarpaServer.Proxy;
    using CarpaServer.Common.Proxy;
    using CarpaServer.Bill.Proxy;

    #endregion

    /// <summary>
	/// Summary description for GoodsPage.
	/// </summary>
	public abstract partial class GoodsPage<S> : BillPage<S> where S : WebServiceProxy { 	
        #region 单元格已开始编辑

        /// <summary>
        /// 单元格已开始编辑
        /// </summary>
		internal virtual void GridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // When LimitUtils.Limit(403, Disable) returns false, the flag is raised so the column
            // rules below run; limit 846 does the same for voucher types where
            // SaleTotalDisplayVchtypes is true.
            if (!LimitUtils.Limit(403, OperatorLimit.Disable))
            {
                GoodsBill.isGridClickCell = true;
            }
            if (VchTypeHelper.SaleTotalDisplayVchtypes(VchModel.VchType))
            {
                if (!LimitUtils.Limit(846, OperatorLimit.Disable))
                {
                    GoodsBill.isGridClickCell = true;
                }
            }
            // Rows that are not an IHashObject, or that are empty, end the handler here without
            // touching e.Cancel or clearing the flag.
            IHashObject row = e.RowData as IHashObject;
            if (row == null || row.Count == 0)
            {
                return;
            }
            // With stock locations on, rows whose ptypetype is "1" are cancelled outright for the
            // four location columns (first and second location code and name).
            if (row.GetValue<string>("ptypetype", "0") == "1" && SysCon.UseStockLocation)
            {//组装件库位不允许修改
                if (e.Column.DataField == "slusercode" || e.Column.DataField == "slfullname" || e.Column.DataField == "sl2usercode" || e.Column.DataField == "sl2fullname")
                {
                    e.Cancel = true;
                    return;
                }
            }
            //查看状态进不能编辑
            string gridName = (sender as XWGrid).Name;
            // BillStateToInt maps pstutas to an int; states 1, 2 and 4 are treated alike in this
            // method, both to open the gate here and later to lock tax, price and discount
            // columns.
            int billState = AppUtilsClient.BillStateToInt(row.GetValue<string>("pstutas", string.Empty));
            if (GoodsBill.isTcChangeCell || billState == 1 || billState == 2 || billState == 4)
            {
                GoodsBill.isGridClickCell = true;
            }
            // Opening in the ViewCodeInto state under TraDevVersion 3 also raises the flag.
            if (GoodsBillState.BillOpenState == BillOpenState.ViewCodeInto && SysData.TraDevVersion == 3)
            {
                GoodsBill.isGridClickCell = true;
            }
            //单据活动中类型为1的行不允许编辑
            if (VchTypeHelper.IsItemBill(VchModel.VchType) && row.GetValue<int>("typestate", 0) == 1)
            {
                GoodsBill.isGridClickCell = true;
            }

            // 组装拆卸组装件数量不要求能校验
            VchType[] noQtyEdits = new VchType[] { VchType.OtherStoreIn, VchType.StockLoss, VchType.OtherStoreOut, VchType.Sale, VchType.Assembly, VchType.Disassembly, VchType.StockOverflow, VchType.RequestProcess, VchType.ProductionOrder, VchType.RequestOutStock };
            // For the voucher types in noQtyEdits, any open state other than Edit raises the flag;
            // in Edit these types need one of the other conditions.
            if (VchTypeHelper.CheckExists(VchModel.VchType, noQtyEdits) && GoodsBillState.BillOpenState != BillOpenState.Edit)
            {
                GoodsBill.isGridClickCell = true;
            }

            // cmode "FF" raises the flag, and it is also the only way past the view-mode check
            // below.
            if (Action.cmode == @"FF")
            {
                GoodsBill.isGridClickCell = true;
            }
            // Gate: if no condition raised the flag, the handler returns with e.Cancel unchanged
            // and none of the column rules apply.
            if (!GoodsBill.isGridClickCell)
            {
                GoodsBill.isGridClickCell = false;
                return;
            }
            // 查看模式
            if (GoodsBillState.BillCurrentState == BillCurrentState.View || GoodsBillState.BillCurrentState == BillCurrentState.ViewApprove)
            {
                // 如果是由订单生成的操作中单据，允许在生单后修改商品数量,必须是操作中的单据才能进行此操作
                if (Action.cmode != @"FF")
                {
                    // In the View or ViewApprove state the flag is cleared and the handler returns
                    // without cancelling, unless cmode is "FF".
                    GoodsBill.isGridClickCell = false;
                    return;
                }
            }
            if (row == null && VchModel.VchType != VchType.ProcessReturnStock && VchModel.VchType != VchType.ProcessInventoryIn)
            {
                GoodsBill.isGridClickCell = false;
                return;
            }
            // secqty1 and secqty2 are cancelled when GetSecQtyCanModify rejects this row, column,
            // type and owning grid; otherwise they fall through to the later rules.
            if (e.Column.DataField == @"secqty1" || e.Column.DataField == @"secqty2")
            {
                if (!ClientBillUtils.GetSecQtyCanModify(row, e.Column.DataField, VchModel.VchType, e.Column.OwningGrid.Name))
                {
                    e.Cancel = true;
                    return;
                }
            }
            // blockno skips every later rule and leaves e.Cancel as it is.
            if (e.Column.DataField == @"blockno")
            {//-------------------批次信息的默认规则-------------
                return;
            }
            // Every branch for qty and acceptqty returns, so the later rules never see these
            // columns.
            if (e.Column.DataField == @"qty" || e.Column.DataField == @"acceptqty")
            {
                // 根据是否是无明细类型，设置其是否允许修改
                if (SysData.TraDevVersion == 2 && !VchTypeHelper.NoDetailVchtypes(VchModel.VchType))
                {
                    // Under version 2 for types with detail, focus does not move to the next
                    // column and pgmancode decides; for example, a SalInvoice row with pgmancode 1
                    // and costmode SubGoodsCombination is locked, while the same row with any
                    // other costmode is editable.
                    e.NeedFocusNextColumn = false;
                    int pgmancode = row.GetValue<int>("pgmancode", 0);
                    if (VchModel.VchType == VchType.SalInvoice)
                    {
                        int costmode = row.GetValue<int>("costmode", 0);
                        // 如果为子商品组合商品则不允许修改
                        if (pgmancode != 0 && costmode == (int)CarpaServer.Common.Proxy.CostModel.SubGoodsCombination)
                        {
                            e.Cancel = true;
                            return;
                        }
                        else
                        {
                            e.Cancel = false;
                            return;
                        }
                    }
                    else if (pgmancode == 2)
                    {
                        // With pgmancode 2 the cell is editable only for MxmInput types or
                        // OtherStoreIn; WareHouseMove and StockCheck in "Grid", and HistoryStock
                        // in "Grid2", are then locked whatever this line decided.
                        e.Cancel = !VchTypeHelper.MxmInputVchtypes(VchModel.VchType) && !(VchModel.VchType == VchType.OtherStoreIn);

                        if ((VchModel.VchType == VchType.WareHouseMove || VchModel.VchType == VchType.StockCheck) && gridName == "Grid")
                        {
                            e.Cancel = true;

                        }

                        if (VchTypeHelper.CheckExists(VchModel.VchType, new VchType[] { VchType.HistoryStock }) && gridName == "Grid2")
                        {
                            e.Cancel = true;
                        }

                        return;
                    }
                    // Other pgmancode values are locked only when pgmancode is 1 and the type is
                    // not an order type, so pgmancode 0 stays editable; RequestReturnProcess in
                    // "Grid" is always reopened.
                    e.Cancel = row.GetValue<int>("pgmancode", 0) == 1 && !VchTypeHelper.OrderVchtypes(VchModel.VchType);
                    // 请求返修单据可以修改商品数量
                    if (gridName == "Grid" && VchModel.VchType == VchType.RequestReturnProcess)
                    {
                        e.Cancel = false;
                    }
                    return;
                }
                // Under version 3, SN types are locked when snmancode is 1. SalInvoice rows that
                // are not SubGoodsCombination, the four part-processing types, and
                // RequestReturnProcess in "Grid" are then reopened; the last assignment wins.
                if (SysData.TraDevVersion == 3)
                {
                    if ((VchTypeHelper.SNInPutVchtypes(VchModel.VchType) || VchTypeHelper.SnSaleVchtypes(VchModel.VchType)))
                    {
                        e.Cancel = row.GetValue<int>("snmancode", 0) == 1;
                        // 如果商品不为子商品组合商品则允许修改数量
                        if (VchModel.VchType == VchType.SalInvoice && (e.RowData as IHashObject).GetValue<int>("costmode", 0) != (int)CostModel.SubGoodsCombination)
                        {
                            e.Cancel = false;
                        }

                        // 备件加工单需求修改
                        if (VchTypeHelper.CheckExists(VchModel.VchType, new VchType[] { VchType.PartRemove, VchType.PartView, VchType.PartRework, VchType.PartAssemble }))
                        {
                            e.Cancel = false;
                        }

                        if (VchModel.VchType == VchType.RequestReturnProcess && gridName == "Grid")
                        {
                            e.Cancel = false;
                        }

                        return;
                    }
                }
                // Every remaining case for these quantity columns is editable.
                e.Cancel = false;
                return;
            }
            else if (e.Column.DataField == @"pgholqty")
            {
                // pgholqty is never editable.
                e.Cancel = true;
                return;
            }
            else if (e.Column.DataField == @"pgholinqty")
            {
                // pgholinqty is editable only for pgmancode 2 rows. With MxmInput types, && binds
                // tighter than ||, so the lock applies to (WareHouseMove, StockCheck or
                // RequestReturnProcess in "Grid") or (HistoryStock in "Grid2"); OtherStoreIn also
                // allows it, and every other case is locked.
                e.NeedFocusNextColumn = false;
                int pgmancode = row.GetValue<int>("pgmancode", 0);
                VchType[] vts = new VchType[] { VchType.OtherStoreIn };
                if (pgmancode == 2 && VchTypeHelper.MxmInputVchtypes(VchModel.VchType))
                {
                    if ((VchModel.VchType == VchType.WareHouseMove || VchModel.VchType == VchType.StockCheck || VchModel.VchType == VchType.RequestReturnProcess) && gridName == "Grid" || VchModel.VchType == VchType.HistoryStock && gridName == "Grid2")
                    {
                        e.Cancel = true;
                        return;
                    }
                    e.Cancel = false;//是多明细单据，而且是多属性货品，则可用

                    if (VchTypeHelper.CheckExists(VchModel.VchType, new VchType[] { VchType.WareHouseMove }) && gridName == "Grid")
                    {
                        e.Cancel = true;
                    }

                    if (VchTypeHelper.CheckExists(VchModel.VchType, new VchType[] { VchType.HistoryStock }) && gridName == "Grid2")
                    {
                        e.Cancel = true;
                    }
                    return;
                }
                else if (pgmancode == 2 && VchTypeHelper.CheckExists(VchModel.VchType, vts))
                {
                    e.Cancel = false;//是多明细单据，而且是多属性货品，则可用
                    return;
                }
                e.Cancel = true;
                return;
            }
            else if (e.Column.DataField == @"sideqty")//辅数量
            {
                // sideqty is locked for ptypetype 1 but does not return, so later rules can still
                // change e.Cancel.
                e.Cancel = row.GetValue<int>("ptypetype", 0) == 1;//组装类型是1的时候不允许修改
            }
            if (e.Column.DataField == @"curqty")
            {
                // curqty gets the same ptypetype lock; for the two process-inventory types the
                // handler returns here and keeps that decision.
                if (row  !=null&& row.ContainsKey("ptypetype"))
                {
                    e.Cancel = row.GetValue<int>("ptypetype", 0) == 1;//组装类型是1的时候不允许修改
                }
                if (VchModel.VchType == VchType.ProcessInventoryIn || VchModel.VchType == VchType.ProcessReturnStock)
                {
                    return;
                }
            }
            if (SysData.TraDevVersion == 4)//KW模块
            {
                if (e.Column.DataField == "kwusercode" || e.Column.DataField == "kwfullname")
                {
                    // Under version 4, the kw columns are editable only when kwmancode equals
                    // ManaCode.Must, and the handler returns either way.
                    int kwmancode = row.GetValue<int>("kwmancode", 0);
                    if (kwmancode != (int)Carpa.Model.Interface.ManaCode.Must)
                    {
                        e.Cancel = true;
                    }

                    return;
                }
            }

            if (SysCon.UseStockLocation)
            {
                if (e.Column.DataField == "slusercode" || e.Column.DataField == "slfullname" || e.Column.DataField == "sl2usercode" || e.Column.DataField == "sl2fullname")
                {
                    // First-location columns (names without "2") take the warehouse from the row's
                    // ktypeid. When that is empty, or the bill does not use several warehouses,
                    // they fall back to the header: production and switch bills use KtypeID for
                    // the main grid and KtypeID2 otherwise, the listed types use KtypeID2, and all
                    // others use KtypeID.
                    if (!e.Column.DataField.Contains("2"))
                    {
                        string ktypeid = row.GetValue<string>("ktypeid", "");
                        if (string.IsNullOrEmpty(ktypeid) || !ClientBillUtils.CheckMutiKtype((int)VchModel.BillType, VchModel.VchType))
                        {
                            if (VchTypeHelper.BillProduces(VchModel.VchType) || VchTypeHelper.BillSwitchs(VchModel.VchType))
                            { ktypeid = e.Column.OwningGrid.Name == Form.Grid.Name ? VchModel.KtypeID : VchModel.KtypeID2; }
                            else if (VchModel.VchType == VchType.Adjustment || VchModel.VchType == VchType.BillBarter || VchModel.VchType == VchType.BillAppendix || VchModel.VchType == VchType.RequestReturnStock || VchModel.VchType == VchType.ProcessReturnOut)
                            { ktypeid = VchModel.KtypeID2; }
                            else
                            { ktypeid = VchModel.KtypeID; }
                        }
                        // A cached ktype whose usesl is "0" locks the column; an empty ktypeid or
                        // any other usesl leaves it for the next rules.
                        if (!string.IsNullOrEmpty(ktypeid) && AppUtilsClient.GetbaseInfoCach("ktype", ktypeid).GetValue<string>("usesl", string.Empty) == "0")
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                    else
                    {
                        // Second-location columns use the row's ktypeid2 and fall back to the
                        // header KtypeID2, which ProcessAssignCollection and SaleCustomer always
                        // use.
                        string ktypeid = row.GetValue<string>("ktypeid2", "");
                        if (string.IsNullOrEmpty(ktypeid) || !ClientBillUtils.CheckMutiKtype((int)VchModel.BillType, VchModel.VchType) || VchModel.VchType == VchType.ProcessAssignCollection || VchModel.VchType == VchType.SaleCustomer)
                        {
                            ktypeid = VchModel.KtypeID2;
                        }
                        if (!string.IsNullOrEmpty(ktypeid) && AppUtilsClient.GetbaseInfoCach("ktype", ktypeid).GetValue<string>("usesl", string.Empty) == "0")
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }

            // 赠品
            if (!VchTypeHelper.LargessVchtypes(VchModel.VchType) && VchModel.VchType != VchType.CombinationBill && !VchTypeHelper.AskQuoteVchtypes(VchModel.VchType))
            {
                // Types that are not largess, combination or ask-quote types end here with the
                // cell editable, which overrides any lock from sideqty or curqty above; only those
                // three kinds reach the tax and price rules.
                e.Cancel = false;
                return;
            }

            // taxrate, and invocetotal on no-tax BackSale, BackSalInvoic or BackExpressPayment
            // bills, are locked in bill states 1, 2 and 4.
            if (e.Column.DataField == @"taxrate" || (GoodsBill.BillType == BillType.NoTaxType && (VchTypeHelper.CheckExists(VchModel.VchType, new VchType[] { VchType.BackSale, VchType.BackSalInvoic, VchType.BackExpressPayment }) && e.Column.DataField == "invocetotal")))
            {
                e.Cancel = billState == 1 || billState == 2 || billState == 4;
            }
            else if (e.Column.DataField == @"price" || e.Column.DataField == @"total" || e.Column.DataField == @"discount" || e.Column.DataField == @"discountprice" || e.Column.DataField == @"discounttotal" || e.Column.DataField == @"hantaxprice" || e.Column.DataField == @"hantaxtotal")
            {
                // Sale-like types check limit 796 (Sale) or 894 for the discount fields, and 795
                // or 405 for the other price fields. The cell is locked in states 1, 2 or 4, or
                // when the limit returns false; for example, Sale price in state 0 with Limit(795)
                // true leaves e.Cancel unchanged.
                if (VchModel.VchType == VchType.Sale || VchModel.VchType == VchType.BackSale || VchModel.VchType == VchType.BackExpressPayment)
                {
                    if (e.Column.DataField == @"discount" || e.Column.DataField == @"discountprice" || e.Column.DataField == @"discounttotal")
                    {
                        int limitNo = (VchModel.VchType == VchType.Sale) ? 796 : 894;
                        // 如果为修改或者为修改批复的时候
                        if (billState == 1 || billState == 2 || billState == 4 || !LimitUtils.Limit(limitNo, OperatorLimit.Disable))
                        {
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        int limitNo1 = (VchModel.VchType == VchType.Sale) ? 795 : 405;
                        if (billState == 1 || billState == 2 || billState == 4 || !LimitUtils.Limit(limitNo1, OperatorLimit.Disable))
                        {
                            e.Cancel = true;
                        }
                    }

                    // Unless isTcChangeCell is set, the flag is cleared and the handler returns
                    // here.
                    if (!GoodsBill.isTcChangeCell)
                    {
                        GoodsBill.isGridClickCell = false;
                        return;
                    }
                }
                else if (VchModel.VchType == VchType.SaleCustomer && !LimitUtils.Limit(750, OperatorLimit.Disable))
                {
                    // SaleCustomer is locked when limit 750 returns false.
                    e.Cancel = true;
                    if (!GoodsBill.isTcChangeCell)
                    {
                        GoodsBill.isGridClickCell = false;
                        return;
                    }
                }
                else if (billState == 1 || billState == 2 || billState == 4 || FormatData.GetHashObject<decimal>(row, "promovchcode", 0m) > 0)
                {
                    // States 1, 2 or 4, or a positive promovchcode, lock the price fields; for
                    // example, state 3 with promovchcode 0 reaches the else branch and becomes
                    // editable.
                    e.Cancel = true;
                    if (!GoodsBill.isTcChangeCell)
                    {
                        GoodsBill.isGridClickCell = false;
                        return;
                    }
                }
                else
                {
                    e.Cancel = false;
                }
            }
            // Clearing the flag means the next begin-edit has to raise it again through the checks
            // at the top.
            GoodsBill.isGridClickCell = false;
        }

        #endregion

        #region  单元格点击

        /// <summary>
        /// 单元格点击
        /// </summary>
		internal virtual void GridCellClick(object sender, DataGridCellClickEventArgs e)
        {
            // Raises the shared flag when the selected grid is "Grid", which lets a later
            // GridCellBeginEdit pass its gate.
            if (GoodsBillState.SelectGridName.Equals("Grid"))
            {
                GoodsBill.isGridClickCell = true;
            }
            // Any open tooltip popup is closed before a new tip may be shown.
            if (GraspControls.GraspToolTipService.PopupIsOpen())
            {
                GraspControls.GraspToolTipService.DeInitTips();
            }
            GraspControls.GraspGrid grid = sender as GraspControls.GraspGrid;
            Point mousePoint = grid.MousePoint;
            // Only expression text columns show a tip, placed at the mouse point the grid
            // recorded.
            if (e.Column is GraspControls.GraspExpressionTextColumn)
            {
                BillColumn.TipShowGotFocus((GraspControls.GraspGrid)grid, e.Column as GraspControls.GraspExpressionTextColumn, mousePoint);
            }
        }

        #endregion

        #region 初始化部分

        /// <summary>
        /// 初始化单据
        /// </summary>
        protected virtual void InitTitle()
        {
            // The creator shown in the title is the current user when InputNo is empty, otherwise
            // efullname from the cached etype of InputNo.
            Form.Title = string.Format("{0}【制单人：{1}】", GoodsBill.FormTitle, CustomString.Empty(VchModel.InputNo) ? UserInfo.UserName : AppUtilsClient.GetbaseInfoCach("etype", VchModel.InputNo).GetValue<string>(@"efullname"));
            Form.lblTitle.Text = GoodsBill.FormTitle;
            //补充：只有查看单据时，附件上查关联单据才可见
            Form.ForwardBill.IsVisible = GoodsBillState.BillCurrentState == BillCurrentState.View;
            Form.NextBill.IsVisible = GoodsBillState.BillCurrentState == BillCurrentState.View;
            Form.ViewCodeBill.IsVisible = GoodsBillState.BillCurrentState == BillCurrentState.View;
            // The header modify data is bound to the form first and then gets the current vchcode.
            Form.CustomHeaderModifyData.Value = CustomHeaderModifyData;
            CustomHeaderModifyData["vchcode"] = VchModel.VchCode;
            // A new bill is logged as "进入"; view and edit are logged as "查看" with the page's
            // vchcode and, except for invoice types, its number.
            switch (GoodsBillState.BillOpenState)
            {
                case BillOpenState.New:
                    CarpaClient.Common.BusinessComm.WriteLog(GoodsBill.FormTitle, "进入");
                    break;
                case BillOpenState.View:
                case BillOpenState.Edit:
                    string number = "";
                    if (!VchTypeHelper.InvoiceBillVchtypes(VchModel.VchType))
                    {
                        number = "单据号：" + PageParams.GetValue<string>("number", string.Empty);
                    }
                    CarpaClient.Common.BusinessComm.WriteLog(GoodsBill.FormTitle, "查看", number, PageParams.GetValue<int>(@"vchcode", 0));
                    break;
            }

            // For bills that are not new, a non-empty HHMSG shows a message whose callback closes
            // the browser, and returns before the proxy call and the FullPromo check.
            if (GoodsBillState.BillOpenState != BillOpenState.New)
            {
                BusineesChildProxy busProxy = new BusineesChildProxy();
                if (!string.IsNullOrEmpty(SysData.HHMSG))
                {
                    CarpaClient.GraspMessageBox.Show(SysData.HHMSG, () =>
                    {
                        CarpaClient.Common.SystemCommon.CloseBrowse(new MainServiceProxy());
                    });

                    return;
                }
                // The waiting indicator is off during InterfaceToLog and is turned back on in its
                // callback.
                busProxy.EnableShowWaiting = false;
                busProxy.InterfaceToLog(() =>
                {
                    busProxy.EnableShowWaiting = true;
                });
            }

            // FullPromo is only made visible here, never hidden.
            if (VchTypeHelper.FullPromoVchTypes(VchModel.VchType))
            {
                Form.FullPromo.IsVisible = true;
            }
        }

        /// <summary>
        /// 汇总改变事件
        /// </summary
        public virtual void GridSummaryChange()
        {
            // do nothing 
        }

      

        /// <summary>
        /// 加载数据
        /// </summary>
       public override void LoadBillDataInitForm()
        {
            // 整单折扣类型
            Form.DefDiscount.DecimalScale = DitDefInfo.DitDiscount;
            // The discount scale is set before LoadBillData, so it is in place when the data
            // loads.
            LoadBillData();
        }

        /// <summary>
        /// 初始化列
        /// </summary>
        public override void InitColumns()
        {
            // isView and vchtype come from the page parameters; some checks below use this vchType
            // and others use VchModel.VchType.
            bool view = PageParams.GetValue<bool>(@"isView", false);
            VchType vchType = (VchType)PageParams.GetValue<int>(@"vchtype", 0);

            // The main grid is always cleared; Grid2 is cleared only for double-grid types or
            // RequestProductionIn.
            ClearAll("Grid", view);

            //限制双表格内容
            if (VchTypeHelper.BillDoubleGrid(VchModel.VchType) || vchType == VchType.RequestProductionIn)
            {
                ClearAll("Grid2", PageParams.GetValue<bool>(@"isView", false));
            }
            // Any exception from GetConfigColumnName ends setup with no columns added and
            // IsAddAllColumn left unset.
            try
            {
                GetConfigColumnName((int)vchType, PageParams.GetValue<int>("vchcode", 0));
            }
            catch
            {
                return;
            }
            // 含税单据是全部列，不含税时是部分列
            IsAddAllColumn = GoodsBill.BillType != BillType.NoTaxType ? true : false;
            // In view mode the whole-bill discount is shown only for no-tax bills when
            // IsDisDiscount is true, and no lookup columns are added.
            if (view)
            {
                if (GoodsBill.BillType != BillType.NoTaxType)
                {
                    Form.DefDiscount.IsVisible = false;//如果是含税状态,不显示整比折扣
                }
                else
                {
                    Form.DefDiscount.IsVisible = IsDisDiscount();
                }
                return;
            }
            else
            {
                // In edit mode the discount is hidden when IsDisDiscount is false; otherwise its
                // visibility is left as it was.
                if (!IsDisDiscount())
                {
                    Form.DefDiscount.IsVisible = false;
                }
            }

            // Expense and processing-cost bills get only the atype lookup column, and Preempt or
            // UnPreempt get only the ptype column.
            if (VchTypeHelper.BillExpenses(vchType) || VchTypeHelper.BillProdCost(vchType))
            {                // 其他费用单与加工费用单只能与往来单位核算
                AddColCon(BillColumn.AtypeXWBaseInfoColumn(string.Empty, "ausercode,afullname", true), "Grid");
            }
            else if (VchTypeHelper.CheckExists(vchType, new VchType[] { VchType.Preempt, VchType.UnPreempt }))
            {
                AddColCon(BillColumn.PtypeXWBaseInfoColumn(string.Empty, "pusercode,pfullname,unit2", true), "Grid");
            }
            else
            {
                // Other bills get ptype when pfullname is configured or the bill is an item bill,
                // ktype when CheckMutiKtype holds, and a location column when locations are on and
                // CheckMutiSLtype holds; PartReworkProcess gets neither ktype nor location.
                if ((IsContainsColumn("pfullname") || VchTypeHelper.IsItemBill(VchModel.VchType)))
                {
                    AddColCon(BillColumn.PtypeXWBaseInfoColumn(string.Empty, "pusercode,pfullname,unit2", true), "Grid");
                }
                if (CheckMutiKtype() && VchModel.VchType != VchType.PartReworkProcess)
                {
                    AddColCon(BillColumn.KtypeXWBaseInfoColumn(string.Empty, "kusercode,kfullname,unit2", true), "Grid");
                }
                if (SysCon.UseStockLocation && CheckMutiSLtype() && VchModel.VchType != VchType.PartReworkProcess)
                {

                    AddColCon(BillColumn.SltypeXWBaseInfoColumn(string.Empty, "slusercode,slfullname", true), "Grid");

                }
                if (vchType == VchType.RequestProductionIn)
                {
                    // RequestProductionIn also gets a ptype column added directly to Grid2 rather
                    // than through AddColCon.
                    Form.Grid2.Columns.Add(BillColumn.PtypeXWBaseInfoColumn(string.Empty, "pusercode,pfullname,unit2", true));
                }
                // KW模块
                if (SysData.TraDevVersion == 4)
                {
                    // Under version 4, the kw column is added except for NoKwType types,
                    // PartReworkProcess and RequestProductionIn.
                    if (!VchTypeHelper.NoKwTypeVchtypes(vchType) && vchType != VchType.PartReworkProcess && vchType != VchType.RequestProductionIn)
                    {
                        AddColCon(BillColumn.KwtypeXWBaseInfoColumn(string.Empty, "kwusercode,kwfullname", true), "Grid");
                    }
                }
            }
        }

        #endregion
    }
}
