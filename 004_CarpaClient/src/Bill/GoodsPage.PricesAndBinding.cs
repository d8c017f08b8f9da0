/*
 * Fills in prices, units, discounts and tax rates on goods-bill rows, and prepares grid rows
 * before they are bound. GetRowTrackPrice works out a lookup voucher type and an expand string
 * from the bill type. It then applies the TrackPrice data already held under the row's resultData
 * to the price and discount columns. GetLastUnit, GetLastDiscount and GetLastTaxRate carry values
 * forward from a selection, a server lookup or an earlier grid row. DoBeforeDataBind and
 * DoGrid2BeforeDataBind walk every row of a grid's DataSource, fill display fields and then call
 * the overridable row hooks. DoDiscountChange and ModDefDis push the header default discount into
 * each eligible row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaServer.Bill.Proxy;
using Common = CarpaClient.Common;
using CarpaServer.Common;
using CarpaClient.Custom;
using CarpaClient.Bill;
using CarpaClient;
using CarpaServer.Common.Proxy;
using GraspControls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;
using DSFDesignfmServiceProxy = CarpaServer.Custom.Proxy.DSFDesignfmServiceProxy;

namespace CarpaClient.Bill
{
    /// <summary>
    /// 开单界面，供销存类单据继承
    /// </summary>
    public abstract partial class GoodsPage<S> : BillPage<S>
        where S : WebServiceProxy
    {
        /// <summary>
        /// 获取商品的价格，可重载
        /// </summary>
        /// <param name="rowData"></param>
        protected virtual void GetRowTrackPrice(IHashObject rowData)
        {
            IHashObject param = new HashObject();
            IHashObject data = new HashObject();
            string expandparam = string.Empty;
            // vchtype and expandparam are set by a chain of independent if blocks, not else-ifs. A
            // bill type matched by several helper groups ends with the values from the last block
            // that matches it.
            int vchtype = 0;
            if (VchTypeHelper.IsItemBill(VchModel.VchType))
            {
                vchtype = (int)VchType.销售单;
                expandparam = string.Empty;
            }
            // For 销售服务单 the bill date is appended after a comma. If no earlier block set
            // expandparam, the string starts with the comma.
            if (VchModel.VchType == VchType.销售服务单)
            {
                // 关联单据日期:是 取默认单据日期
                expandparam = expandparam + ","+ VchModel.BillDate;
            }
            if (VchTypeHelper.BillBuys(VchModel.VchType))
            {
                expandparam = "";
                vchtype = (int)VchType.采购单;
            }
            if (VchTypeHelper.BillOrders(VchModel.VchType))
            {
                expandparam = "";
                if (VchModel.VchType == VchType.销售订货单)
                {
                    vchtype = (int)VchType.销售单;
                }
                else
                {
                    vchtype = (int)VchType.采购单;
                }
            }
            if (VchTypeHelper.BillSales(VchModel.VchType))
            {
                if (VchModel.VchType == VchType.销售单)
                {
                    // For 销售单 the string is the VIP card id, or "0" when the card field is empty,
                    // then a comma and the bill date. Example: no card gives "0,<billdate>".
                    expandparam = (string.IsNullOrEmpty(Convert.ToString(Form.lblVipCardID.Value)) ? "0" :
                        Convert.ToString(Form.lblVipCardID.Value))+","+ // 会员卡号
                        VchModel.BillDate; // 关联单据日期:是 取默认单据日期

                }
                else
                {
                    // For other sales types the string is "0" when the card field is empty;
                    // otherwise it is the card id followed by a comma.
                    expandparam = (string.IsNullOrEmpty(Convert.ToString(Form.lblVipCardID.Value)) ? "0" :
                        Convert.ToString(Form.lblVipCardID.Value) + ",");
                       
                }
                // Return-type sales bills look up the purchase side; the outgoing sales types in
                // the next check look up the sale side.
                if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.销售退货单, VchType.零售退货单, VchType.特约代销退货结算单, VchType.购销退货并单))
                {
                    vchtype = (int)VchType.采购单;
                }
                if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.销售单, VchType.销售调拨转出单, VchType.销售配货单, VchType.零售发货单, VchType.无仓库零售发货单))
                {
                    vchtype = (int)VchType.销售单;
                }
            }
            if (VchTypeHelper.BillSwitchs(VchModel.VchType))
            {
                expandparam = "";
                if (VchModel.VchType == VchType.调拨转出单)
                {
                    vchtype = (int)VchType.销售单;
                }
                else
                {
                    vchtype = (int)VchType.采购单;
                }
            }
            if (VchTypeHelper.AskQuoteVchtypes(VchModel.VchType))
            {
                expandparam = "";
                if (VchModel.VchType == VchType.询价单)
                {
                    vchtype = (int)VchType.采购单;
                }
                else
                {
                    vchtype = (int)VchType.销售单;
                }
            }
            param["ptypeid"] = rowData.GetValue<string>("ptypeid");
            param["btypeid"] = CarpaClient.FormatData.ObjToString(Form.Btype.Value);
            param["ktypeid"] = CheckMutiKtype() && !rowData.GetValue<string>("ktypeid", string.Empty).Empty()
                ? rowData.GetValue<string>("ktypeid")
                : CarpaClient.FormatData.ObjToString(Form.Ktype.Value);
            param["unit"] = rowData.GetValue<int>("unit");
            param["expandparam"] = expandparam;
            param["vchtype"] = vchtype;
            // A missing resultData or TrackPrice entry gives an empty HashObject, so every later
            // GetValue falls back to its default, for example a traceprice of 0.
            IHashObject resultData = rowData.GetValue <IHashObject>("resultData", new HashObject());
            data = resultData.GetValue<IHashObject>("TrackPrice", new HashObject());


            #region 单据类型转换后，对一些属性作处理
            // When discounts are disabled, the track discount is forced to 1, except on inquiry
            // and quote bills.
            if (!IsDisDiscount())
            {
                if (!VchTypeHelper.CheckExists(VchModel.VchType, VchType.询价单, VchType.报价单))
                {
                    //如果带入促销价，则单据上的折扣必须是1
                    data["tracediscount"] = 1;
                }
            }
            if (VchTypeHelper.BillSales(VchModel.VchType))
            {
                //从扩展值中取促销单据编号
                if (VchModel.VchType == VchType.销售单 && !data.GetValue<string>("expandvalue", string.Empty).Empty())
                {
                    // The promotion bill code is the third comma-separated field of expandvalue.
                    // Example: "a,b,c" stores "c". A value with fewer than three fields would fail
                    // on the index.
                    rowData["promovchcode"] = data["expandvalue"].ToString().Split(',')[2];
                }
                //如果促销则带入促销价
                if (CarpaClient.FormatData.StringToInt32(rowData.GetValue("promovchcode", string.Empty), 0) != 0)
                {
                    // A row with a non-zero promotion code takes the track price with discount 1
                    // and the 促销价 status. It returns early, so none of the default-discount rules
                    // below touch it.
                    rowData[this.VchColConGetFeild("price")] = CarpaClient.FormatData.FormatPrice(data.GetValue<decimal>("traceprice", 0));
                    rowData["discount"] = 1;
                    rowData["pstutas"] = "促销价";
                    return;
                }
                else
                {
                    // Rows that are not promotional get their status cleared here, so a stale 促销价
                    // mark does not stay after the price is re-fetched.
                    rowData["pstutas"] = "";
                }
            }
            // Stock price adjustment and other-inbound bills keep whatever price the row already
            // has.
            if (!VchTypeHelper.CheckExists(VchModel.VchType, VchType.库存商品调价单, VchType.其他入库))
            {
                rowData[this.VchColConGetFeild("price")] = CarpaClient.FormatData.FormatPrice(data.GetValue<decimal>("traceprice", 0));
            }
            // On Money bills the discount is only rewritten when a default discount is set or the
            // system discount-follow switch applies; otherwise the row keeps its current discount.
            // Other bill types always get CheckDefDiscount with a base of 1.
            if (this.GoodsBill.BillType == BillType.Money)
            {
                //带入默认折扣
                if (VchModel.DefDiscount != 0 || this.CheckSysDisCountPursue())
                {
                    rowData["discount"] = CarpaClient.AppUtilsClient.CheckDefDiscount(VchModel.VchType, VchModel.DefDiscount, data.GetValue<decimal>("tracediscount", 0));
                }
            }
            else
            {
                rowData["discount"] = CarpaClient.AppUtilsClient.CheckDefDiscount(VchModel.VchType, VchModel.DefDiscount, 1);
            }
            if (VchTypeHelper.BillSales(VchModel.VchType) && !data.GetValue<string>("expandvalue", string.Empty).Empty())
            {
                // An expandvalue whose first field is "8" forces discount 1 on sales bills,
                // overriding the default discount just applied.
                if(data.GetValue<string>("expandvalue", string.Empty).Split(',')[0]=="8")
                {
                    rowData["discount"] = 1;
                }
            }
            // Disassembly and production bills always end with discount 1. This runs last, so it
            // overrides every earlier discount choice.
            if (VchModel.VchType == VchType.销售拆卸单 || VchTypeHelper.ProduceVchtype(VchModel.VchType))
            {
                rowData["discount"] = 1;
            }
            #endregion
        }

        /// <summary>
        /// 设置上次单位
        /// </summary>
        /// <param name="rowData"></param>
        /// <param name="selectRowData"></param>
        private void GetLastUnit(IHashObject rowData, IHashObject selectRowData)
        {

            int unit;
            // A unit carried by the picked selection ("@unit") is used directly. Without one, the
            // last-used unit is requested from the bill service.
            if (selectRowData.ContainsKey("@unit"))
            {
                unit = selectRowData.GetValue<int>("@unit");
                // A negative unit leaves the row untouched.
                if (unit >= 0)
                {
                    // The unit code is written first; then SetMixQty recalculates the mixed-unit
                    // quantity from the row's current qty under that unit.
                    ClientBillUtils.SetUcodeValue(rowData, unit, true);
                    //小票零售明细录入时没有取零售价，添加如下if
                    if (this.GoodsBill.BillType == BillType.Money && VchTypeHelper.RetailVchtypes(VchModel.VchType))
                    {
                        // Retail Money bills also copy preprice4 into retailprice, because detail
                        // entry on these bills does not otherwise fill the retail price.
                        rowData["retailprice"] = selectRowData.GetValue<string>("preprice4");
                    }
                    ClientBillUtils.SetMixQty(rowData, rowData.GetValue<string>("ptypeid"),
                                      Convert.ToDecimal(rowData.GetValue<decimal>("qty", 0)), unit, 1);
                }
            }
            else
            {
                IHashObject paramHashObject = new HashObject();
                paramHashObject["cmode"] = "R";
                paramHashObject["vchtype"] = this.VchModel.VchType;
                paramHashObject["ptypeid"] = rowData.GetValue<string>("ptypeid");
                paramHashObject["ucode"] = rowData.GetValue<int>("unit");
                // The request sends the read mode "R", the bill type, the goods id and the current
                // unit. A null or empty reply leaves the row unchanged.
                paramHashObject = this.BillService.GetLastUnit(paramHashObject);
                if (paramHashObject != null && paramHashObject.Count > 0)
                {
                    unit = paramHashObject.GetValue<int>("unit");
                    if (unit >= 0)
                    {
                        ClientBillUtils.SetUcodeValue(rowData, unit, true);
                        //小票零售明细录入时没有取零售价，添加如下if
                        if (this.GoodsBill.BillType == BillType.Money && VchTypeHelper.RetailVchtypes(VchModel.VchType))
                        {
                            rowData["retailprice"] = paramHashObject.GetValue<string>("preprice4");
                        }
                        ClientBillUtils.SetMixQty(rowData, rowData.GetValue<string>("ptypeid"),
                                          Convert.ToDecimal(rowData.GetValue<decimal>("qty", 0)), (unit < 0 ? 0 : unit), 1);
                    }
                }
            }

        }

        /// <summary>
        /// 得到上一行折扣。
        /// </summary>
        internal decimal GetLastDiscount()
        {
            // The fallback discount is 1. It is also what comes back when the grid has no saved
            // rows or discounts are disabled.
            decimal discount = 1;
            if (Form.Grid.SaveData().Count == 0 || !IsDisDiscount())
                return CarpaClient.FormatData.FormatDiscount(discount);

            // Any exception while reading the grid is swallowed, and the method returns the value
            // held so far, normally 1.
            try
            {
                // The value comes from the row just above the selected one. With the first row
                // selected there is no such row, so the result is 1.
                if (Form.Grid.SelectedRowIndex - 1 >= 0)
                {
                    if (Form.Grid.GetRowData(Form.Grid.SelectedRowIndex - 1) != null)
                    {
                        // Only bill types in the discount group copy the previous row's discount;
                        // a row without a discount value yields 1.
                        if (VchTypeHelper.DisCountVchtypes(VchModel.VchType))
                        {
                            discount = Form.Grid.GetRowData(Form.Grid.SelectedRowIndex - 1).GetValue<decimal>("discount", 1);
                        }
                    }
                }


            }
            catch
            {
            }
            return CarpaClient.FormatData.FormatDiscount(discount);
        }

        /// <summary>
        /// 得到上一行税率。
        /// </summary>
        internal decimal GetLastTaxRate(bool isEntryBarcode = false)
        {
            decimal taxrate = 0;
            // Bill types outside the discount group and Token bills always get a tax rate of 0.
            if (!VchTypeHelper.DisCountVchtypes(VchModel.VchType)
                || this.GoodsBill.BillType == BillType.Token)
            {
                return CarpaClient.FormatData.FormatTax(taxrate);
            }

            if (isEntryBarcode)
            {
                // Barcode entry walks forward from row 0 and stops at the first row that is null
                // or empty, keeping the last filled row. Example: rows 0 and 1 filled and row 2
                // empty gives row 1's taxrate. An empty grid gives 0.
                int index = 0;//从第0行开始查询 
                IHashObject rowData = Form.Grid.FindRowData(index++);
                while (rowData != null)
                {
                    IHashObject currentRowData = Form.Grid.FindRowData(index++);
                    if (currentRowData == null ||
                        currentRowData.Count == 0)
                    {
                        break;
                    }
                    rowData = currentRowData;
                }
                if (rowData != null)
                {
                    taxrate = rowData.GetValue<decimal>("taxrate");
                }
            }
            else
            {
                // Otherwise the tax rate comes from the row above the selected one, and stays 0
                // when that row does not exist.
                IHashObject rowData = Form.Grid.FindRowData(Form.Grid.SelectedRowIndex - 1);
                if (rowData != null)
                {
                    taxrate = rowData.GetValue<decimal>("taxrate");
                }
            }
            return CarpaClient.FormatData.FormatTax(taxrate);

        }

        internal bool CheckSysDisCountPursue()
        {
            // The listed bill types follow the purchase discount switch; all other bill types
            // follow the sales discount switch.
            List<int> vchtype = new List<int>() {(int)VchType.采购订货单,(int)VchType.采购报价单,(int)VchType.采购单,
                                                              (int)VchType.销售退货单,(int)VchType.特约代销进货单,(int)VchType.零售退货单,
                                                              (int)VchType.采购价格调整单};
            if (vchtype.Contains((int)VchModel.VchType))
            {
                return SysCon.BuyDiscount;
            }
            return SysCon.SaleDiscount;
        }

        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
            // The sender's control name tells the grids apart. "Grid" and "Grid2" are checked
            // further down, and the name is also stamped onto each row.
            string gridName = ((FrameworkElement)(sender as XWGrid)).Name;
            IList rowsData = (((DataGrid)(sender as XWGrid)).DataSource);
            decimal processingFeeInvoiceTotal = 0;  //工序委外发票总价

            // Custom field definitions are fetched once per bind and indexed by column name. A
            // duplicate column name keeps the last definition.
            DSFDesignfmServiceProxy d = new DSFDesignfmServiceProxy();
            IList si = d.GetDSFAllCustomFields();
            IDictionary<string, IHashObject> customCacheDict = new Dictionary<string, IHashObject>();
            foreach (var col in si)
            {
                customCacheDict[((IHashObject)col).GetValue<string>("columnname", "")] = (IHashObject)col;
            }
            foreach (IHashObject rowData in rowsData)
            {
                CarpaClient.Custom.CustomHelper.LoadCustomDetails(rowData, customCacheDict);
                // Every row is stamped with the page's bill type, except on whole-order
                // outsourcing and material-requirement bills, whose rows keep their own vchtype.
                if (VchModel.VchType != VchType.整单工序委外结算 && VchModel.VchType != VchType.整单工序委外订货单 && VchModel.VchType != VchType.物料需求明细)
                {
                    //整单工序委外及物料需求明细不重新赋值单据类型
                    rowData["vchtype"] = (int)VchModel.VchType;
                }
                // The listed accounting and production bill types only fill account display fields
                // from atypeid. The goods, unit and edition handling in the else branch is skipped
                // for them.
                if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.生产订单, VchType.工序委外单, VchType.拆卸单, VchType.原料出库单, VchType.商品出库单, VchType.生产退料单, VchType.生产领料单
                    , VchType.商品入库单, VchType.副产品入库单, VchType.商品生产转换单, VchType.成本调整单, VchType.费用单, VchType.其他收入单, VchType.收款单, VchType.付款单
                    , VchType.预收款单, VchType.预付款单, VchType.预收款单, VchType.预付款单, VchType.资产购置单))
                {
                    ClientBillUtils.SetAtypeValue(rowData, rowData.GetValue<string>("atypeid", string.Empty));
                }
                else if (VchModel.VchType == VchType.直接生产入库单 && gridName == "Grid")
                {
                    // Direct production inbound bills fill production-cost account fields, but
                    // only for the main grid.
                    ClientBillUtils.SetProdCostAtypeValue(rowData, rowData.GetValue<string>("atypeid", string.Empty));
                }
                else
                {
                    decimal qty = rowData.GetValue<decimal>("qty", 0);  //数量
                    decimal price = rowData.GetValue<decimal>("price", 0);  //单价
                    string ptypeid = rowData.GetValue<string>("ptypeid");       //商品编号
                    int unit = rowData.GetValue<int>("unit", 0);            //辅助计量系数
                    if (VchModel.VchType == VchType.整单工序委外结算 || VchModel.VchType == VchType.整单工序委外订货单)
                    {
                        // An empty goods id returns from the whole handler. Rows after it are left
                        // unprocessed, and DealRowDataAfter is not called for them.
                        if (ptypeid.Empty())
                        {
                            return;
                        }
                        rowData["ptypeid"] = ptypeid;
                        ClientBillUtils.SetPtypeValue(rowData);
                        // The bill-type display name is read from the cached vtype base info,
                        // using the row's own vchtype.
                        rowData["vfullname"] = CarpaClient.AppUtilsClient.GetbaseInfoCach("vtype", rowData.GetValue<string>("vchtype",string.Empty)).GetValue<string>("vfullname");//单据类型名称
                        if (rowData.ContainsKey("unit"))
                        {
                            string uname = string.Empty;
                            // Unit 0, 1 and 2 choose which ptype field holds the unit name. Any
                            // other unit gives an empty field name, so the name reads as empty.
                            switch (Convert.ToInt32(rowData["unit"]))
                            {
                                case 0:
                                    uname = "unit1";
                                    break;
                                case 1:
                                    uname = "uassname1";
                                    break;
                                case 2:
                                    uname = "uassname2";
                                    break;
                                default:
                                    uname = "";
                                    break;
                            }
                            IHashObject ptype = CarpaClient.AppUtilsClient.GetbaseInfoCach("ptype", ptypeid);
                            rowData["uname"] = ptype == null ? "" : ptype.GetValue<string>(uname, string.Empty);    //计量单位名称
                        }

                        // The row's invoice amount is formatted curqty times formatted price.
                        // Example: curqty 3 and price 2.5 give 7.5.
                        decimal tmpProcessingFeeInvoiceTotal = CarpaClient.FormatData.FormatTotal(CarpaClient.FormatData.FormatQty(rowData.GetValue<decimal>("curqty")) * CarpaClient.FormatData.FormatTotal(rowData.GetValue<decimal>("price")));

                        // For ptypetype "1" rows, outside modify state, the current quantity is
                        // reset to the remaining finnoqty and the total is recomputed. The
                        // outstanding total and quantity are then zeroed.
                        if (rowData.GetValue<string>("ptypetype", "0").Equals("1") && this.GoodsBillState.BillOpenState != BillOpenState.修改)
                        {
                            //最后一次结算汇总即使入库单据被锁定，依然可以修改工序委外结算单的setbillstate
                            rowData["curqty"] = rowData["finnoqty"];
                            tmpProcessingFeeInvoiceTotal = CarpaClient.FormatData.FormatTotal(CarpaClient.FormatData.FormatQty(rowData.GetValue<decimal>("curqty")) * CarpaClient.FormatData.FormatTotal(rowData.GetValue<decimal>("price")));//数量为最后需结算数类,汇总行最后的总价也管理数量
                            rowData["curtotal"] = tmpProcessingFeeInvoiceTotal;
                            rowData["nototal"] = "0";
                            rowData["noqty"] = "0";
                        }

                        // The invoice total accumulates across rows. In browse state the header
                        // field is refreshed after each row, so it ends holding the sum of all
                        // processed rows.
                        processingFeeInvoiceTotal += tmpProcessingFeeInvoiceTotal;
                        if (this.GoodsBillState.BillOpenState == BillOpenState.浏览)
                        {
                            (this.Form.ProcessingFeeInvoiceTotal).Value = CarpaClient.FormatData.FormatTotal(processingFeeInvoiceTotal);
                        }
                    }
                    else
                    {
                        //为兼容旧的客户端程序
                        CarpaClient.Vch.ClientBillUtils.SetPtypeValue(rowData, ptypeid, unit, false);
                        // SetMixQty is called with 0 in its last argument, where GetLastUnit
                        // passes 1.
                        CarpaClient.Vch.ClientBillUtils.SetMixQty(rowData, ptypeid, qty, unit, 0);
                    }

                    // The 专卖版 edition also binds the location column for each row.
                    if (SysData.TraDevVersion == (int)TraDevVersion.专卖版)
                    {
                        //绑定货位栏位信息
                        ClientBillUtils.SetKWtypeValue(rowData, rowData.GetValue<string>("kwtypeid", string.Empty));

                        // Draft 1 or any Draft above 3 counts as the main-bill state.
                        if ((VchModel.Draft == 1 || VchModel.Draft > 3))//如果是主单状态
                        {
                            //判断是否显示批次栏位
                            if (VchModel.VchCode != 0 && rowData.ContainsKey("ptypeid")
                                && ((CostModel)CarpaClient.AppUtilsClient.GetCostModel(rowData.GetValue<string>("ptypeid", string.Empty)) != CostModel.广州模式))
                            {
                                // On a saved bill (VchCode not 0), the batch id is cleared for
                                // goods whose cost model is not 广州模式.
                                rowData["goodsbatchid"] = string.Empty;
                            }
                        }
                    }
                }

                // Multi-stock bill types fill both warehouse displays. Stock-location displays are
                // added only when locations are switched on and the bill type supports them.
                if (CarpaClient.VchTypeHelper.MutilStocksVchtypes(VchModel.VchType))
                {
                    CarpaClient.Vch.ClientBillUtils.SetKtypeValue(rowData, rowData.GetValue<string>("ktypeid", string.Empty));
                    CarpaClient.Vch.ClientBillUtils.SetKtype2Value(rowData, rowData.GetValue<string>("ktypeid2", string.Empty));
                    if(SysCon.UseStockLocation&&VchTypeHelper.StockLocationVchtypes(VchModel.VchType))
                    {
                        CarpaClient.Vch.ClientBillUtils.SetSLtypeValue(rowData, rowData.GetValue<string>("sltypeid", string.Empty));
                        CarpaClient.Vch.ClientBillUtils.SetSLtype2Value(rowData, rowData.GetValue<string>("sltypeid2", string.Empty));
                    }
                }

                //销售出库单，在销售订货单列表中按“转销售发货并销售退货单”按钮，商品条码跟数量带入无反应，回差
                if (VchModel.VchType == VchType.销售出货单)
                {
                    if (VchModel.Draft == 1 || VchModel.Draft > 3)//如果是主单状态
                    {
                        // Only Grid2 rows of a 销售出货单 in main-bill state fetch the bill cost price,
                        // so the discounted amount can be worked out.
                        if (gridName=="Grid2")
                        {
                            GetBillCostPrice(rowData);//调用获取子单成本，修改开单自动计算折后金额
                        }
                    }
                }

                // The row is tagged with its grid name before the hook runs, so overrides of
                // DealRowDataAfter can tell which grid it came from.
                rowData["databind_gridname"] = gridName;
                DealRowDataAfter(rowData);
            }
        }

        /// <summary>
        /// 加载前，数据差异处理
        /// </summary>
        internal void DoGrid2BeforeDataBind(object sender, EventArgs e)
        {
            // For the second grid this only tags each row with the grid name and calls the
            // overridable DealGird2RowDataAfter hook.
            string gridName = ((FrameworkElement)(sender as XWGrid)).Name;
            IList rowsData = (((DataGrid)(sender as XWGrid)).DataSource);
            foreach (IHashObject rowData in rowsData)
            {
                rowData["databind_gridname"] = gridName;
                DealGird2RowDataAfter(rowData);
            }
        }


        /// <summary>
        /// 可重载
        /// </summary>
        /// <param name="rowData"></param>
        protected virtual void DealRowDataAfter(IHashObject rowData)
        { }
        /// <summary>
        /// 可重载
        /// </summary>
        /// <param name="rowData"></param>
        protected virtual void DealGird2RowDataAfter(IHashObject rowData)
        { }

        /// <summary>
        /// 默认折扣率变化修改DataGrid上折扣
        /// </summary>
        internal void DoDiscountChange(object sender, EventArgs e)
        {
            //客户来源为会员默认折扣率为100直接保存带成了默认折扣为1,修改表格不带入折扣
            if (VchTypeHelper.BillSales(VchModel.VchType) && CarpaClient.FormatData.ObjToDecimal(Form.DefDiscount.Value) == 0)
            {
                // On sales bills with no default discount, a non-zero VIP discount percentage
                // becomes the default discount. Example: 95 gives 0.95.
                if (CarpaClient.FormatData.ObjToDecimal(Form.vipdiscount.Value) != 0)
                {
                    this.Form.DefDiscount.Value = CarpaClient.FormatData.FormatDiscount(CarpaClient.FormatData.ObjToDecimal(Form.vipdiscount.Value) / 100);
                    this.Form.DefDiscount.Value = this.Form.DefDiscount.Value;   
                }
                else
                {
                    // With neither discount set, the default discount is set to 0, which makes
                    // ModDefDis change no rows.
                    this.Form.DefDiscount.Value = 0;
                }
            }
            // Only the main grid gets the header discount here.
            ModDefDis(Form.Grid);
        }

        internal void ModDefDis(GraspGrid grid)
        {
            // Audited bills are never changed.
            if (this.GoodsBillState.BillCurrentState == BillCurrentState.审核)
            {
                return;
            }

            //销售开单手工折扣权限
            if (VchModel.VchType == VchType.销售单 && !CarpaClient.Common.LimitUtils.Limit(894, OperatorLimit.审核, 0)) 
                return;

            //销售订货开单手工折扣权限
            if (VchModel.VchType == VchType.销售订货单 && !CarpaClient.Common.LimitUtils.Limit(796, OperatorLimit.审核, 0))
                return;

            // A hidden default-discount field means no rows are changed.
            if (!this.Form.DefDiscount.IsVisible)
            {
                return;
            }

            // The header value is parsed and formatted, then written back in normalized form. Text
            // that cannot be parsed becomes 0, and 0 stops the method.
            decimal discount = CarpaClient.FormatData.FormatDiscount(CarpaClient.FormatData.StringToDecimal(CarpaClient.FormatData.ObjToString(this.Form.DefDiscount.Value), 0));
            this.Form.DefDiscount.Value = discount;
            if (discount == 0)
            {
                return;
            }

            // Rows come from the grid's saved data; a null list means there is nothing to update.
            IList allRow = grid.SaveData();
            if (allRow == null)
            {
                return;
            }

            foreach (IHashObject rowData in allRow)
            {
                // Rows without goods, rows from promotions, rows with any status and pages with
                // discounts disabled are all skipped.
                if (rowData.GetValue<string>("ptypeid", string.Empty) == string.Empty)
                {
                    continue;
                }
                if (CarpaClient.FormatData.GetHashObject<int>(rowData, "promovchcode", 0) != 0)//禁止批量折扣
                {
                    continue;
                }

                if (CarpaClient.AppUtilsClient.BillStateToInt(rowData.GetValue<string>("pstutas")) != 0)//有状态的商品都不修改
                {
                    continue;
                }

                if (!IsDisDiscount())
                {
                    continue;
                }
                // Rows whose absolute price × qty × discount would exceed 1,000,000,000 are
                // skipped after a message. Example: price 50,000, qty 30,000 and discount 1 give
                // 1.5 billion, so that row is skipped.
                if (Math.Abs(rowData.GetValue<decimal>("price", 0) * rowData.GetValue<decimal>("qty", 0) * Convert.ToDecimal ( this.Form.DefDiscount.Value)) > 1000000000)
                {
                    CarpaClient.GraspMessageBox.Show("运算结果折后金额列超过允许的值，系统将自动还原为修改前的值。");
                    continue;
                }
                // The discount is stored first. SetRowComput then recalculates the columns that
                // depend on it, and ModifyRowData writes the row back at its stored __rowIndex.
                rowData["discount"] = Convert.ToDecimal(this.Form.DefDiscount.Value);
                //设置相关联的列数据
                CarpaClient.Vch.ClientBillUtils.SetRowComput(rowData, "discount", CarpaClient.FormatData.FormatDiscount(Convert.ToDecimal(this.Form.DefDiscount.Value)));//发生变化的是折扣列
                grid.ModifyRowData(rowData.GetValue<int>("__rowIndex"), rowData, true);
            }
        }

    }
}
