/*
 * Adds four jobs to the bill page for goods. It chooses which cell of the selected grid row gets
 * focus after a goods line is entered, fills the price-lookup parameters on a goods object, and
 * recomputes a row's price or total from a discount calculation. A nested class connects the
 * form's key commands to handlers. Focus logic runs as one chain: SetGridRowFocus queues work on
 * the dispatcher, tries SetSltypeFocus, then checks empty warehouse and location cells for each
 * voucher type, then SetProdateOrBlocknoFocus, then SetTraDevVersionFocus, and finally
 * SetQtyFocus. Each stage returns right after its first FocusSelectedRowColumn call.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Galbenia.Windows.Controls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using CarpaServer.Proxy;
using CarpaClient.Bill;
using CarpaClient;
using Galbenia.Windows.Common;
using CarpaServer.Bill.Proxy;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using CarpaClient.BillRunner;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill
{
    /// <summary>
    /// 单据功能基类
    /// </summary>
    public abstract partial class GoodsPage<S> : BillPage<S> where S : Carpa.Net.WebServiceProxy
    {
        protected Carpa.Collections.IHashObject CustomHeaderModifyData = new Carpa.Collections.HashObject();
        protected  DispatcherTimer _timer = new DispatcherTimer();

        #region 确定光标位置
        /// <summary>
        /// 确定光标位置(数量)
        /// </summary>
        public override void SetGridRowFocus(Galbenia.Windows.Controls.DataGrid grid)
        {

            ((UIElement)grid).Dispatcher.BeginInvoke( delegate
            {
                // The row is read when the queued delegate runs, not when SetGridRowFocus was
                // called, so it reflects the selection at that later time. It may be null, and
                // each check below guards for that.
                IHashObject tempData = grid.SelectedRowData;
                // 首选检测是否存在不是商品行的场景
                if (this.SetSltypeFocus(grid))
                {
                    return;
                }

                 //启用货位
                 if (SysCon.UseStockLocation
                     && VchTypeHelper.StockLocationVchtypes(this.VchModel.VchType)
                     && SysData.TraDevVersion == 4 && tempData != null && tempData.GetValue<int>("kwmancode", 0) == 1)//手动引用货位
                 {
                     // Reached only when locations are used, the voucher type allows them,
                     // TraDevVersion is 4 and the row's kwmancode is 1. tempData is already
                     // non-null here, so only an empty kwusercode sends focus to that cell.
                     if ((tempData == null || CustomString.Empty(tempData.GetValue<string>("kwusercode", string.Empty))))
                     {
                         grid.FocusSelectedRowColumn("kwusercode");
                         return;
                     }
                 }

                // True only when TraDevVersion is 4, the page mode for this voucher type and grid
                // name is "I", and the row's kwmancode is 1. Unlike the block above, it does not
                // depend on SysCon.UseStockLocation. It also needs the kwusercode column to be
                // visible before it takes focus.
                bool _IsModifyTraDevVersion = (SysData.TraDevVersion == 4
                                                               && Other.TradeversionManager.GetPgCMode(this.VchModel.VchType,((FrameworkElement)grid).Name,Action.cmode) == "I"
                                                               && tempData != null && tempData.GetValue<int>("kwmancode", 0) == 1); //如果商品为手动引用值，则需要录入

                if (_IsModifyTraDevVersion && ClientBillUtils.GirdColumnIsVisible(grid, "kwusercode"))
                {
                    if ((tempData == null || CustomString.Empty(tempData.GetValue<string>("kwusercode", string.Empty))))
                    {
                        grid.FocusSelectedRowColumn("kwusercode");
                        return;
                    }
                }

                // Chooses which header warehouse decides whether each line needs its own
                // warehouse: Ktype2 for production and stock-count vouchers, Ktype for all others.
                // True means that header field is empty. Example: a stock-count voucher with a
                // blank Ktype2 gives true, so an empty kusercode cell takes focus below.
                bool _IstoreyFocus = (VchTypeHelper.ProduceVchtype(this.VchModel.VchType) || VchTypeHelper.PhysicalStocksVchtypes(this.VchModel.VchType)) ? CustomString.Empty(FormatData.ObjToString(this.Form.Ktype2.Value)) : CustomString.Empty(FormatData.ObjToString(this.Form.Ktype.Value));

                // Adjustment vouchers check the second warehouse, then the first warehouse, then
                // the location. They end at quantity and never reach the batch/date or
                // trade-version steps.
                if (VchTypeHelper.BillChanges(this.VchModel.VchType) || this.VchModel.VchType == VchType.ZJLXTZD)//附加流程调整单
                {
                    // True when the header Ktype2 is empty, meaning each line must carry its own
                    // ktypeid2usercode.
                    bool _Istoreyout = CustomString.Empty(FormatData.ObjToString(this.Form.Ktype2.Value));

                    if (_Istoreyout && ClientBillUtils.GirdColumnIsVisible(grid, "ktypeid2usercode"))
                    {
                        if ((tempData == null || CustomString.Empty(tempData.GetValue<string>("ktypeid2usercode", string.Empty))))
                        {
                            grid.FocusSelectedRowColumn("ktypeid2usercode");
                            return;
                        }
                    }

                    if (_IstoreyFocus && ClientBillUtils.GirdColumnIsVisible(grid, "kusercode"))
                    {
                        if ((tempData == null || CustomString.Empty(tempData.GetValue<string>("kusercode", string.Empty))))
                        {
                            grid.FocusSelectedRowColumn("kusercode");
                            return;
                        }
                    }


                    //货位为空时定位到货位单元格
                    if (ClientBillUtils.GirdColumnIsVisible(grid, "slfullname"))
                    {
                        if ((tempData == null || CustomString.Empty(tempData.GetValue<string>("slfullname", string.Empty))))
                        {
                            // The location cell receives focus only if its column is a tab stop.
                            // Otherwise control falls through to SetQtyFocus.
                            if (grid.FindColumn("slfullname").IsTabStop)
                            {
                                grid.FocusSelectedRowColumn("slfullname");
                                return;
                            }
                        }
                    }


                    SetQtyFocus(grid);
                    return;
                }

                // Confirmation vouchers BFQR and TFQR check the warehouse name first, then the
                // second location name. When both are filled or not focusable, they end at
                // quantity.
                if (this.VchModel.VchType == VchType.BFQR || this.VchModel.VchType == VchType.TFQR)
                {
                    //仓库为空时定位到仓库单元格
                    if (ClientBillUtils.GirdColumnIsVisible(grid, "kfullname"))
                    {
                        if ((tempData == null || CustomString.Empty(tempData.GetValue<string>("kfullname", string.Empty))))
                        {
                            if (grid.FindColumn("kfullname").IsTabStop)
                            {
                                grid.FocusSelectedRowColumn("kfullname");
                                return;
                            }
                        }
                    }

                    //货位为空时定位到货位单元格
                    if (ClientBillUtils.GirdColumnIsVisible(grid, "sl2fullname"))
                    {
                        if ((tempData == null || CustomString.Empty(tempData.GetValue<string>("sl2fullname", string.Empty))))
                        {
                            if (grid.FindColumn("sl2fullname").IsTabStop)
                            {
                                grid.FocusSelectedRowColumn("sl2fullname");
                                return;
                            }
                        }
                    }

                    SetQtyFocus(grid);
                    return;
                }

                // Double-grid vouchers branch on the grid's Name. "Grid" uses _IstoreyFocus, and
                // "Grid2" uses _Istoreyout.
                if (VchTypeHelper.BillDoubleGrid(this.VchModel.VchType))
                {
                    // For HBCKTZ the Grid2 test reads the header Ktype. Every other double-grid
                    // type reads Ktype2.
                    bool _Istoreyout = this.VchModel.VchType == VchType.HBCKTZ ? CustomString.Empty(FormatData.ObjToString(this.Form.Ktype.Value)) : CustomString.Empty(FormatData.ObjToString(this.Form.Ktype2.Value));
                    if (grid.Name == "Grid")
                    {
                        if (_IstoreyFocus && ClientBillUtils.GirdColumnIsVisible(grid, "kusercode"))
                        {
                            if (((tempData == null || CustomString.Empty(tempData.GetValue<string>("kusercode", string.Empty)))))
                            {
                                grid.FocusSelectedRowColumn("kusercode");
                                return;
                            }
                        }

                        SetProdateOrBlocknoFocus(grid);
                        return;
                    }

                    if (grid.Name == "Grid2")
                    {

                        if (_Istoreyout && ClientBillUtils.GirdColumnIsVisible(grid, "kusercode"))
                        {
                            if ((tempData == null || CustomString.Empty(tempData.GetValue<string>("kusercode", string.Empty))))
                            {
                                grid.FocusSelectedRowColumn("kusercode");
                                return;
                            }
                        }

                        // With the header warehouse set on Grid2, an editable and visible prodate
                        // cell takes focus ahead of the batch rules. The IsReadOnly lookup runs
                        // only after the visibility check succeeds.
                        if (!_Istoreyout
                            && ClientBillUtils.GirdColumnIsVisible(grid, "prodate")
                            && !grid.Columns["prodate"].IsReadOnly)
                        {
                            grid.FocusSelectedRowColumn("prodate");//第一次输入
                            return;//将光标放在生成日期列
                        }

                        SetProdateOrBlocknoFocus(grid);
                        return;

                    }
                }

                // Single-grid vouchers end here, as do double-grid vouchers whose grid is named
                // neither "Grid" nor "Grid2": the line warehouse first, then the batch/date chain.
                if (_IstoreyFocus && ClientBillUtils.GirdColumnIsVisible(grid, "kusercode"))
                {
                    if ((tempData == null || CustomString.Empty(tempData.GetValue<string>("kusercode", string.Empty))))
                    {
                        grid.FocusSelectedRowColumn("kusercode");
                        return;
                    }
                }

                SetProdateOrBlocknoFocus(grid);
                return;

            } );

        }
        /// <summary>
        /// 单据批次与生产日期是否可编辑
        /// </summary>
        private void SetProdateOrBlocknoFocus(DataGrid grid)
        {
            // Only goods-order voucher types offer manual batch entry. For them, an editable
            // visible prodate wins over blockno, and blockno wins over the trade-version step. All
            // other types go straight to SetTraDevVersionFocus.
            if (VchTypeHelper.BillGoodsOrder(this.VchModel.VchType))//手动批次  订货单可以录入批次
            {
                if (ClientBillUtils.GirdColumnIsVisible(grid, "prodate") && !grid.Columns["prodate"].IsReadOnly)
                {
                    grid.FocusSelectedRowColumn("prodate");//将光标放在生成日期列
                    return;
                }
                else if (ClientBillUtils.GirdColumnIsVisible(grid, "blockno") && !grid.Columns["blockno"].IsReadOnly)
                {
                    grid.FocusSelectedRowColumn("blockno");//将光标放在批次列
                    return;
                }
                else
                {
                    this.SetTraDevVersionFocus(grid);
                    return;
                }
            }
            else
            {
                this.SetTraDevVersionFocus(grid);
                return;
            }
        }

        /// <summary> 
        /// 出库表格中仓库启用货位且货位为空时，将光标定位到货位列
        /// </summary>
        /// <returns>已定位到货位列时返回 true</returns>
        public bool SetSltypeFocus(DataGrid grid)
        {
            // Returns false at once when storage locations are off, so the caller goes on with its
            // own rules.
            if (SysCon.UseStockLocation)
            {
                IHashObject tempData = grid.SelectedRowData;
                // Defaults to the first location column. XSJHD, XSTHD and ZJLXTZD switch to
                // sl2fullname and read warehouse ktypeid2 below.
                var tempStrSLName = "slfullname";
                    // Only rows in the outgoing grid, as ShowBillHelper.IsOutGrid judges it for
                    // this voucher type and grid name, are checked. Any other grid returns false.
                    if (tempData != null && ShowBillHelper.IsOutGrid(this.VchModel.VchType,((FrameworkElement)grid).Name))
                    {
                        string tempValue = "";

                        if (this.VchModel.VchType == VchType.XSJHD || this.VchModel.VchType == VchType.XSTHD  || this.VchModel.VchType == VchType.ZJLXTZD)
                        {
                            tempStrSLName = "sl2fullname";
                        }
                        if (this.VchModel.VchType == VchType.XSJHD
                       || this.VchModel.VchType == VchType.XSTHD 
                       || this.VchModel.VchType == VchType.ZJLXTZD)
                        {
                            tempValue = tempData.GetValue<string>("ktypeid2", string.Empty);
                            // The line's own warehouse is used only when it is non-empty and
                            // CheckMutiKtype allows several warehouses. Otherwise the header
                            // Ktype2 is used. Example: a row whose ktypeid2 is "" takes the header
                            // Ktype2 value.
                            if (string.IsNullOrEmpty(tempValue) || !ClientBillUtils.CheckMutiKtype((int)this.VchModel.BillType, this.VchModel.VchType, 0))
                            {
                                tempValue = this.Form.Ktype2.Value.ToString();
                            }
                        }
                        else
                        {
                            tempValue = tempData.GetValue<string>("ktypeid", string.Empty);
                            if (string.IsNullOrEmpty(tempValue) || !ClientBillUtils.CheckMutiKtype((int)this.VchModel.BillType, this.VchModel.VchType, 0))
                            {
                                // HBRKTZ and stock-count vouchers take the header Ktype2 as their
                                // fallback. All other types take the header Ktype.
                                if (this.VchModel.VchType == VchType.HBRKTZ || VchTypeHelper.PhysicalStocksVchtypes(this.VchModel.VchType))
                                {
                                    tempValue = this.Form.Ktype2.Value.ToString();    //Tag：盘点当入入库单保存不进去
                                }
                                else
                                {
                                    tempValue = this.Form.Ktype.Value.ToString();
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(tempValue))
                        {
                            // Looks up the warehouse in the base-info cache. A usesl value whose
                            // text is "1" means that warehouse uses storage locations.
                            bool tempStorge = ((object)AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", tempValue, "usesl")).ToString() == "1";

                            //新增逻辑 出库单在录入时，如果表格中存在为空的则定位该列
                            string tempSLTypeID = tempData.GetValue<string>(tempStrSLName == "slfullname" ? "sltypeid" : "sltypeid2", string.Empty);
                            // The id column is paired with the display column: sltypeid goes with
                            // slfullname, and sltypeid2 goes with sl2fullname. An empty id means
                            // no location has been chosen yet.
                            if (tempStorge && string.IsNullOrEmpty(tempSLTypeID))
                            {
                                // A hidden location column gives false even when the location is
                                // missing, so the caller's later rules still run.
                                if (ClientBillUtils.GirdColumnIsVisible(grid, tempStrSLName))
                                {
                                    grid.FocusSelectedRowColumn(tempStrSLName);
                                    return true;
                                }
                            }
                        }
                    }
                    
                }

            return false;
        }

        /// <summary>
        /// 单据数量确定后光标位置
        /// </summary>
        private void SetTraDevVersionFocus(DataGrid grid)
        {
            //补订单
            if (SysData.TraDevVersion == 2)
            {
                // TraDevVersion 2: a null or empty row returns without focusing any cell. Quantity
                // is not used as a fallback in this case.
                IHashObject tempDataObject = grid.SelectedRowData;
                if (tempDataObject == null || tempDataObject.Count == 0)
                {
                    return;
                }
                Galbenia.Windows.Controls.Column tempPgHolinqty = grid.FindColumn("pgholinqty");
                // The rules below apply only when the pgholinqty column exists and is visible.
                // Otherwise control falls through to quantity at the end.
                if (tempPgHolinqty != null && tempPgHolinqty.IsVisible)
                {
                    if (VchTypeHelper.MxmInputVchtypes(this.VchModel.VchType) || this.VchModel.VchType == VchType.XSLJD)
                    {
                        //手动选时 定位到期初后面的数量
                        if (tempDataObject.GetValue<int>("pgmancode", 0) == 2)
                        {
                            // 焦点不含后面的价格、金额、折扣价、折扣金额
                            if ((VchTypeHelper.BillDoubleGrid(this.VchModel.VchType) && grid.Name == "Grid") && VchTypeHelper.CheckExists(this.VchModel.VchType, VchType.XSTFD))
                            {
                                // On the first grid of double-grid XSTFD vouchers, manual mode
                                // goes to quantity instead of pgholinqty.
                                this.SetQtyFocus(grid);
                                return;
                            }

                            grid.FocusSelectedRowColumn("pgholinqty");
                            return;
                        }
                    }

                    //系统计算的时候，预订单，手动报价则定位到“期初报价”列
                    if (tempDataObject.GetValue<int>("pgmancode", 0) == 1)
                    {
                        // pgmancode 1 sends focus to price for any voucher type. A row with
                        // pgmancode 2 on a type outside the manual-input group matches neither
                        // branch, leaves this block and ends at quantity.
                        grid.FocusSelectedRowColumn("price");
                        return;
                    }
                }
            }

            // 追单
            if (SysData.TraDevVersion == 3)
            {
                // TraDevVersion 3: quote vouchers and YJGBD always go to quantity.
                if (VchTypeHelper.AskQuoteVchtypes(this.VchModel.VchType) || this.VchModel.VchType == VchType.YJGBD)
                {
                    this.SetQtyFocus(grid);
                    return;
                }

                //手动报价商品进行数量确定后，定位焦点在价格行处
                IHashObject tempDataObject = grid.SelectedRowData;
                // As in the version 2 block, a missing or empty row returns without any focus
                // change.
                if (tempDataObject == null || tempDataObject.Count == 0)
                {
                    return;
                }

                // Needs manual quoting (snmancode 1) and a positive quantity. Example: qty 0 fails
                // this test and ends at quantity, while qty 5 with a visible price column focuses
                // price.
                if (tempDataObject.GetValue<int>("snmancode", 0) == 1 && tempDataObject.GetValue<decimal>("qty", 0) > 0)
                {
                    Galbenia.Windows.Controls.Column tempPrice = grid.FindColumn("price");
                    if (tempPrice != null && tempPrice.IsVisible)
                    {
                        grid.FocusSelectedRowColumn("price");
                        return;
                    }
                }
            }

            //数字跳转到已定义的多列位置(数量)
            this.SetQtyFocus(grid);
            return;
        }
        /// <summary>
        /// 单据数量确定后光标位置
        /// </summary>
        private void SetQtyFocus(Galbenia.Windows.Controls.DataGrid grid)
        {
            // This system setting forces plain quantity and skips both secondary quantity columns.
            if (SysCon.SysSecQtyNotFocus)
            {
                grid.FocusSelectedRowColumn("qty");
                return;
            }

            // May be null. It is passed to GetSecQtyCanModify unchanged, and that method decides
            // whether the secondary quantities are editable.
            IHashObject tempDataObject = grid.SelectedRowData;
            //数量1，数量2
            //为单据录入多列  如果存在单据将焦点定位到上次指定位置
            Galbenia.Windows.Controls.Column tempSecQtyColumn1 = grid.FindColumn("secqty1");
            // secqty1 is preferred over secqty2 when both are visible and modifiable. When neither
            // qualifies, focus ends at qty.
            if (tempSecQtyColumn1 != null && tempSecQtyColumn1.IsVisible && ClientBillUtils.GetSecQtyCanModify(tempDataObject, "secqty1", this.VchModel.VchType, grid.Name))
            {
                grid.FocusSelectedRowColumn("secqty1");
                return;
            }
            Galbenia.Windows.Controls.Column tempSecQtyColumn2 = grid.FindColumn("secqty2");
            if (tempSecQtyColumn2 != null && tempSecQtyColumn2.IsVisible && ClientBillUtils.GetSecQtyCanModify(tempDataObject, "secqty2", this.VchModel.VchType, grid.Name))
            {
                grid.FocusSelectedRowColumn("secqty2");
                return;
            }
            grid.FocusSelectedRowColumn("qty");
        }

        #endregion

        #region 获取条码随行数据
        /// <summary>
        /// 获取条码随行数据
        /// </summary>
        private void GetOneTrackPriceParams(ref IHashObject ptypeObj)
        {
            // Writes two keys on ptypeObj: expandparam (text) and salevchtype (a voucher-type
            // code, 0 if no group matches). The blocks are separate ifs, so a type in several
            // groups keeps the values of the last block that matched.
            string tempExpandValue = string.Empty; //查询参数

            //向gridmodel写入调价方案值
            int tempSaleVchtypeValue = 0;
            //采购商品验货单
            if (VchTypeHelper.BillBuys(this.VchModel.VchType))
            {
                tempExpandValue = "";
                tempSaleVchtypeValue = (int)VchType.CGJHSD;
            }

            //订单
            if (VchTypeHelper.BillOrders(this.VchModel.VchType))
            {
                tempExpandValue = "";
                if (this.VchModel.VchType == VchType.XSDD)
                {
                    tempSaleVchtypeValue = (int)VchType.XSSHD;
                }
                else
                {
                    tempSaleVchtypeValue = (int)VchType.CGJHSD;
                }
            }

            //销售
            if (VchTypeHelper.BillSales(this.VchModel.VchType))
            {
                if (this.VchModel.VchType == VchType.XSSHD)
                {
                    // XSSHD builds "card,date", with "0" used when no VIP card is set. Example: no
                    // card gives "0," followed by the bill date.
                    tempExpandValue = string.IsNullOrEmpty(Convert.ToString(this.Form.lblVipCardID.Value)) ? "0" : Convert.ToString(this.Form.lblVipCardID.Value);
                    tempExpandValue += "," + this.VchModel.BillDate;
                }
                else { tempExpandValue = string.IsNullOrEmpty(Convert.ToString(this.Form.lblVipCardID.Value)) ? "0" : Convert.ToString(this.Form.lblVipCardID.Value) + ","; }
                // These sales types map to the purchase code CGJHSD, and the list below maps to
                // XSSHD. A sales type in neither list keeps whatever an earlier block set, or 0.
                if (VchTypeHelper.CheckExists(this.VchModel.VchType, VchType.JHTHD, VchType.JMXSD, VchType.ZFXSD, VchType.CFXSD))
                {
                    tempSaleVchtypeValue = (int)VchType.CGJHSD;
                }
                if (VchTypeHelper.CheckExists(this.VchModel.VchType, VchType.XSSHD, VchType.QTKD, VchType.ZZD, VchType.TSXSD, VchType.YCD))
                {
                    tempSaleVchtypeValue = (int)VchType.XSSHD;
                }
            }
	
	    //转换单
            if (VchTypeHelper.BillSwitchs(this.VchModel.VchType))
            {
                tempExpandValue = "";
                if (this.VchModel.VchType == VchType.ZJHZD)
                {
                    tempSaleVchtypeValue = (int)VchType.XSSHD;
                }
                else
                {
                    tempSaleVchtypeValue = (int)VchType.CGJHSD;
                }
            }

            //报价单
            if (VchTypeHelper.AskQuoteVchtypes(this.VchModel.VchType))
            {
                tempExpandValue = "";
                if (this.VchModel.VchType == VchType.BJD)
                {
                    tempSaleVchtypeValue = (int)VchType.CGJHSD;
                }
                else
                {
                    tempSaleVchtypeValue = (int)VchType.XSSHD;
                }
            }
            //商品，其他入库单，其他出库单
            if (VchTypeHelper.IsItemBill(this.VchModel.VchType))
            {
                // Item-type bills reset both values, overriding any earlier block that matched.
                tempSaleVchtypeValue = (int)VchType.XSSHD;
                tempExpandValue = string.Empty;
            }

            //订货单和销售订单要传日期值
            if (this.VchModel.VchType == VchType.DHD || this.VchModel.VchType == VchType.XSDD)
            {
                // Appends to whatever was built above. An order voucher whose expand value was
                // reset to "" therefore ends up as "," followed by the bill date.
                tempExpandValue += "," + this.VchModel.BillDate;
            }
            // ptypeObj is passed by ref, but only its keys are written here; the reference itself
            // is never replaced.
            ptypeObj["expandparam"] = tempExpandValue;
            ptypeObj["salevchtype"] = tempSaleVchtypeValue;
        }
        #endregion

        #region 优惠成本价
        /// <summary>
        /// 优惠成本价
        /// </summary>
        /// <param name="data"></param>
        /// <param name="rowData"></param>
        public override void GetCommissionTotal(Carpa.Collections.IHashObject data, Carpa.Collections.IHashObject rowData)
        {
            //获取优惠价钱
            Carpa.Collections.IHashObject tempReturnObj = CalculateData.GetComOthInPutPrice(data);
            // returnvalue is the computed amount. tag selects how it is applied: 0 writes it as
            // row totals, and any other value writes it as prices.
            decimal tempResult = tempReturnObj.GetValue<decimal>("returnvalue");//计算出来的金额类金额（优惠，归提 等）
            decimal tempTag = tempReturnObj.GetValue<decimal>("tag");//传入的单据类型

            //单据行
            if (tempTag == 0)
            {
                // Both totals are first written as -1, then overwritten. Order matters: total is
                // set before discounttotal, which copies the already formatted total back out of
                // the row.
                ClientBillUtils.SetRowComput(rowData, VchColConGetFeild("total"), -1);
                ClientBillUtils.SetRowComput(rowData, VchColConGetFeild("discounttotal"), -1);
                ClientBillUtils.SetRowComput(rowData, VchColConGetFeild("total"), FormatData.FormatTotal(tempResult));
                ClientBillUtils.SetRowComput(rowData, VchColConGetFeild("discounttotal"), rowData.GetValue<decimal>(VchColConGetFeild("total"), 0));
            }
            else //单据价格
            {
                // The price is formatted first. discountprice then reads the formatted price back
                // from the row, so the two end up equal.
                ClientBillUtils.SetRowComput(rowData, VchColConGetFeild("price"), FormatData.FormatPrice(tempResult));
                ClientBillUtils.SetRowComput(rowData, VchColConGetFeild("discountprice"), FormatData.FormatPrice(rowData.GetValue<decimal>(VchColConGetFeild("price"), 0)));
            }
        }
        #endregion


        private IList<string> configColumnName = new List<string>();

        private IList<string> specialAddColumn = new List<string>();


        #region 单据快捷键
        /// <summary>
        /// 快捷键类
        /// </summary>
        internal partial class HotKeyRunner
        {

            /// <summary>
            /// Back reference to the page that owns this runner. Handlers read voucher type, bill
            /// state and form controls through it.
            /// </summary>
            private GoodsPage<S> GoodsPageAction;//单据窗口类

            /// <summary>
            /// 单据方法类
            /// </summary>
            private GoodsBasePageAction Action { get; set; }

            /// <summary>
            /// The order matters: Action must be copied from the page before HotKeyRegister runs,
            /// because registration subscribes through Action.Form.
            /// </summary>
            internal HotKeyRunner(GoodsPage<S> action)
            {
                GoodsPageAction = action; //当前窗口对象
                this.Action = GoodsPageAction.Action;//单据方法类对象
                this.HotKeyRegister();//注册快捷键
            }

            /// <summary>
            /// This constructor registers no keys and leaves both references unset.
            /// </summary>
            internal HotKeyRunner() { }

            /// <summary>
            /// 快捷键注册
            /// </summary>
            private void HotKeyRegister()
            {
                // Each call adds a handler. Building a second runner for the same page would
                // subscribe every key a second time.
                this.Action.Form.KeyF1.Execute += new EventHandler(this.DoKeyF1);//F1
                this.Action.Form.KeyF5.Execute += new EventHandler(this.DoKeyF5);//F5
                this.Action.Form.KeyF6.Execute += new EventHandler(this.DoKeyF6);//F6
                this.Action.Form.KeyF8.Execute += new EventHandler(this.DoKeyF8);//F8
                this.Action.Form.KeyF9.Execute += new EventHandler(this.DoKeyF9);//F9
                this.Action.Form.KeyF11.Execute += new EventHandler(this.DoKeyF11);//F11
                this.Action.Form.KeyF12.Execute += new EventHandler(this.DoKeyF12);//F12
                this.Action.Form.KeyCtrlG.Execute += new EventHandler(this.DoKeyCtrlG);//Ctrl + G
                this.Action.Form.KeyCtrlShiftL.Execute += new EventHandler(this.DoKeyCtrlShiftL);//Ctrl + Shift + L
                this.Action.Form.KeyCtrlShiftN.Execute += new EventHandler(this.DoKeyCtrlShiftN);//Ctrl + Shift + N
                this.Action.Form.KeyCtrlD.Execute += new EventHandler(this.DoKeyCtrlD);//Ctrl + d 
                this.Action.Form.KeyCtrlU.Execute += new EventHandler(this.DoKeyCtrlU);//Ctrl + U
                this.Action.Form.KeyIns.Execute += new EventHandler(this.DoKeyIns);//Ins
                this.Action.Form.KeyF2.Execute += new EventHandler(this.DoKeyF2);//F2
                this.Action.Form.KeyF4.Execute += new EventHandler(this.DoKeyF4);//F4
                // F7 and F3 go straight to page methods instead of runner methods.
                this.Action.Form.KeyF7.Execute += new EventHandler(this.GoodsPageAction.DoDisGoosExecute);//F7
                this.Action.Form.KeyF3.Execute += new EventHandler(this.GoodsPageAction.DoDisArAp);//F3
            }

            /// <summary>
            /// 暂存
            /// </summary>
            public void DoKeyF8(object sender, System.EventArgs e)
            {
                //不需要使用暂存的快捷键 的单据类型
                if (VchTypeHelper.OrderVchtypes(GoodsPageAction.VchModel.VchType) || VchTypeHelper.AskQuoteVchtypes(GoodsPageAction.VchModel.VchType) || VchTypeHelper.InvoiceBillVchtypes(GoodsPageAction.VchModel.VchType)
                    || VchTypeHelper.PhysicalStocksVchtypes(GoodsPageAction.VchModel.VchType)//盘点
                    || GoodsPageAction.VchModel.VchType == VchType.YJGBD || GoodsPageAction.VchModel.VchType == VchType.YFJGBD)
                {
                    // Order, quote, invoice, stock-count, YJGBD and YFJGBD vouchers ignore the
                    // draft key.
                    return;
                }

                if (GoodsPageAction.VchModel.VchType == VchType.ZJTCKD)//自动统仓库单时暂存快捷键无效
                {
                    return;
                }


                // Read-only and display-only bills ignore the draft key.
                if (Action.GoodsBillState.BillOpenState == BillOpenState.ReadOnly || Action.GoodsBillState.BillOpenState == BillOpenState.OnlyDisplay)
                {
                    return;
                }

                if (GoodsPageAction.VchModel.VchType == VchType.TDKD)
                {
                    return;
                }


                // IsKeyPressed is shared with F12. While it is true, both save-draft and submit
                // presses return early, so only one queued save or submit starts.
                if ((bool)GoodsPageAction.Form.IsKeyPressed.Value) return;
                GoodsPageAction.Form.IsKeyPressed.Value = true;
                // Focus moves to the Quit control, and the draft call is queued with BeginInvoke,
                // so it runs after this handler returns.
                GoodsPageAction.Form.Quit.Focus();
                GoodsPageAction.Form.Dispatcher.BeginInvoke(() =>
                {
                    Action.TargetPageAction.GoodsBill.BillDraft();
                });
            }

            /// <summary>
            /// 快捷键CTRL+G 采集处理
            /// </summary>
            public void DoKeyCtrlG(object sender, System.EventArgs e)
            {
                GoodsPageAction.DoCollectionProcess(sender, e);
            }

            /// <summary>
            /// 快捷键CTRL+SHIFT+L 前单据
            /// </summary>
            public void DoKeyCtrlShiftL(object sender, System.EventArgs e)
            {
                if (this.Action.Form.ForwardBill.IsVisible)
                {
                    GoodsPageAction.DoForwardBill(sender, e);
                }
            }

            /// <summary>
            /// 快捷键CTRL+SHIFT+N 后单据
            /// </summary>
            public void DoKeyCtrlShiftN(object sender, System.EventArgs e)
            {
                if (this.Action.Form.NextBill.IsVisible)
                {
                    GoodsPageAction.DoNextBill(sender, e);
                }
            }

            /// <summary>
            /// 快捷键CTRL+D 条码单(辅助条码)
            /// </summary>
            public void DoKeyCtrlD(object sender, System.EventArgs e)
            {
                if (this.Action.Form.ViewCodeBill.IsVisible)
                {
                    GoodsPageAction.DoViewCodeBill(sender, e);
                }
            }

            /// <summary>
            /// 快捷键F12 提交
            /// </summary>
            public void DoKeyF12(object sender, System.EventArgs e)
            {
                // Unlike F8, only the ReadOnly state blocks submit here. A display-only bill is
                // not rejected at this point.
                if (GoodsPageAction.GoodsBillState.BillOpenState == BillOpenState.ReadOnly || (bool)GoodsPageAction.Form.IsKeyPressed.Value)
                    return;

                if (GoodsPageAction.VchModel.VchType == VchType.AUTOSALECHACKT || GoodsPageAction.VchModel.VchType == VchType.AUTOSALECHACKR)
                {
                    return;
                }

                if (GoodsPageAction.VchModel.VchType == VchType.TDKD)
                {
                    return;
                }

                // The flag is set before the submit is queued, so a second F12 or F8 press before
                // it runs does nothing.
                GoodsPageAction.Form.IsKeyPressed.Value = true;
                GoodsPageAction.Form.Quit.Focus();
                GoodsPageAction.Form.Dispatcher.BeginInvoke(() =>
                {
                    Action.TargetPageAction.GoodsBill.BillPass();
                });
            }

            /// <summary>
            /// 快捷键F1 帮助
            /// </summary>
            public void DoKeyF1(object sender, System.EventArgs e)
            {
                // Raises a click on the help button, so whatever handles that button's click also
                // handles F1.
                this.Action.Form.BillHelp.DoClick();
            }

            /// <summary>
            /// 快捷键F11 打印
            /// </summary>
            public void DoKeyF11(object sender, System.EventArgs e)
            {
                // Raises a click on the print button, so printing by key and by mouse share one
                // path.
                this.Action.Form.XWPrint.DoClick();
            }

            /// <summary>
            /// 快捷键F6 配货明细
            /// </summary>
            public void DoKeyF6(object sender, System.EventArgs e)
            {
                // Forwards straight to the page's distribution-detail handler, passing the key's
                // sender and arguments unchanged.
                GoodsPageAction.DoPtypeDistribution(sender, e);
            }

            /// <summary>
            /// 快捷键F5 条码编号切换
            /// </summary>
            public void DoKeyF5(object sender, System.EventArgs e)
            {
                // Forwards straight to the page's barcode/number switch handler, passing the key's
                // sender and arguments unchanged.
                GoodsPageAction.DoPtypeCodeSwith(sender, e);
            }
        }
        #endregion
    }
}
