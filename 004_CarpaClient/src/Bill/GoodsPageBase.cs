/*
 * Builds the focus tooltip for goods bill grids and reacts to edits in the warehouse, location and
 * stock-location columns. TipShowGotFocus filters by bill type, column caption and the
 * BubbleConfig options. It then resolves the row's product and warehouse and queries BillService
 * in order: GetOrderStock, GetPtypeGoodsBatch for batch-costed products, then GetTipInfo. It
 * formats the returned figures and hands them to SetAirToolTip before starting the tooltip. The
 * column-change handlers clear linked id, code and name fields as one group and write the row back
 * through ModifySelectedRowData.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using GraspControls;
using CarpaServer.Proxy;
using System.Windows.Controls;
using CarpaServer.Common.Proxy;
using Newtonsoft.Json;
using Galbenia.Windows.Common;
using System.Windows;
using CarpaServer.Bill.Proxy;
using Carpa.Silverlight; 
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill
{
    public abstract partial class GoodsPage<S> : BillPage<S>
        where S : WebServiceProxy
    {
        #region 单据表格相关类及方法

        public partial class BillColumns : IDisposable
        {
            #region 显示提示框

            /// <summary>
            /// 表格焦点事件显示提示框
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="column"></param>
            /// <param name="mousePoint"></param>
            public void TipShowGotFocus(object sender, GraspExpressionTextColumn column, Point mousePoint)
            {
                // ShowTipTime is in seconds (it is multiplied by 1000 below), so zero or a
                // negative value turns the tooltip off before any other work.
                if (SysData.ShowTipTime <= 0)
                {
                    return;
                }
                // For these four production bill types, the expense grid gets no tooltip; their
                // other grids continue to the checks below.
                if (VchTypeHelper.CheckExists(GoodsPageAction.VchModel.VchType, new VchType[] { VchType.Vch圆织米坯生产入库单, VchType.Vch圆织米坯生产退货单, VchType.Vch匹染整生产入库单, VchType.Vch匹染整生产退货单 }) &&
                    column.OwningGrid.Name.Equals("ExpenseGrid"))
                {
                    return;
                }
                //生产单据,不显示小提示框
                if (VchTypeHelper.PhysicalStocksVchtypes(GoodsPageAction.VchModel.VchType))
                {
                    return;
                }
                // The delivery quantity column of the XTF delivery bill is excluded even though
                // its caption is in the quantity list below.
                if (column.Caption.Equals("配送数量") && GoodsPageAction.VchModel.VchType == VchType.VchXtf配送单)
                {
                    return;
                }
                // For these two piece-dyeing bill types the tooltip is suppressed in every grid,
                // not only in ExpenseGrid as in the first check.
                if (VchTypeHelper.CheckExists(GoodsPageAction.VchModel.VchType, new VchType[] { VchType.Vch匹染整生产入库单, VchType.Vch匹染整生产退货单 }))
                {
                    return;
                }
                // Only TipDuration and TipText are set later, so font, size, colours and callout
                // shape keep whatever AirTooltipsProperties provides by default.
                var properties = new AirTooltipsProperties();

                // A null selection means no row is focused, so there is no product to describe.
                var row = column.OwningGrid.SelectedRowData;
                if (row == null)
                {
                    return;
                }

                // tipBmcx is exactly the union of tipDj (8 price captions) and tipShl (6 quantity
                // captions). A caption outside it shows nothing, and for a caption inside it the
                // subset decides which block of lines is built later.
                var tipBmcx = new[] { "数量", "副单位数量", "完工数量", "要货数量", "配送数量", "配送退货数量", "单价", "折后单价", "含税单价", "入库单价", "调整前单价", "调整后单价", "配送单价", "配送退货单价" };//表格字段
                var tipDj = new[] { "单价", "折后单价", "含税单价", "入库单价", "调整前单价", "调整后单价", "配送单价", "配送退货单价" };
                var tipShl = new[] { "数量", "副单位数量", "完工数量", "要货数量", "配送数量", "配送退货数量" };

                if (Array.IndexOf(tipBmcx, column.Caption) != -1)
                {
                    // BubbleConfig maps option keys to booleans; the loop stops at the first
                    // enabled option, and with none enabled no service call is made.
                    var SetInfoObject = SysData.BubbleConfig;
                    var isConfigOption = false;
                    foreach (var item in SetInfoObject.Keys)
                    {
                        if (SetInfoObject.GetValue<bool>(item, false))
                        {
                            isConfigOption = true;
                            break;
                        }
                    }
                    if (isConfigOption)
                    {
                        var ptypeid = column.OwningGrid.SelectedRowData.GetValue<String>("ptypeid", String.Empty);
                        if (GoodsPageAction.BillService.IsPtypetype(ptypeid))
                        {
                            return;
                        }
                        // FsModes becomes 1 only on job-selection bill types whose product uses
                        // the Fps cost model. The row's batch fields are captured here so that
                        // batch rows can be matched later.
                        var FsModes = 0;
                        var blockNo = string.Empty;
                        var prodate = string.Empty;
                        var costPrice = string.Empty;
                        var endDate = string.Empty;

                        if (VchTypeHelper.SelectJobVchtypes(GoodsPageAction.VchModel.VchType))
                        {
                            if (!string.IsNullOrEmpty(ptypeid) && AppUtilsClient.GetCostModel(ptypeid) == CostModel.Fps)
                            {
                                FsModes = 1;
                                blockNo = column.OwningGrid.SelectedRowData.GetValue<string>("blockno", string.Empty);
                                prodate = column.OwningGrid.SelectedRowData.GetValue<string>("prodate", string.Empty);
                                costPrice = column.OwningGrid.SelectedRowData.GetValue<string>("costprice", string.Empty);
                                endDate = column.OwningGrid.SelectedRowData.GetValue<string>("usefulenddate", string.Empty);
                            }
                        }

                        // The warehouse comes from the row first, then the header Ktype if
                        // visible, else Ktype2. The bill-type overrides below then win over that
                        // choice, and an empty result ends up as "00000".
                        var ktypeid = column.OwningGrid.SelectedRowData.GetValue<string>("ktypeid", String.Empty);
                        if (string.IsNullOrEmpty(ktypeid))
                        {
                            if (GoodsPageAction.Form.Ktype.IsVisible)
                            {
                                ktypeid = GoodsPageAction.Form.Ktype.Value.ObjToString();
                            }
                            else if (GoodsPageAction.Form.Ktype2.IsVisible)
                            {
                                ktypeid = GoodsPageAction.Form.Ktype2.Value.ObjToString();

                            }
                        }
                        // Minor repair pick bills and their returns always take the row's second
                        // warehouse, replacing whatever was resolved above.
                        if (VchTypeHelper.CheckExists(GoodsPageAction.VchModel.VchType, new VchType[] { VchType.Vch小修领料单, VchType.Vch小修领料退货单 }))
                        {
                            ktypeid = column.OwningGrid.SelectedRowData.GetValue<String>("ktypeid2", String.Empty);
                        }
                        // Entrusted processing bills always use the header Ktype2, even when the
                        // row or Ktype already supplied a warehouse.
                        if (GoodsPageAction.VchModel.VchType == VchType.VchXtf委托加工单)
                        {
                            ktypeid = GoodsPageAction.Form.Ktype2.Value.ObjToString();
                        }

                        // The request bill's main grid and the purchase order's Grid2 query
                        // without a warehouse. For example, row ktypeid "0001" on a request bill
                        // in Grid is cleared here and then sent as "00000".
                        if ((GoodsPageAction.VchModel.VchType == VchType.VchXtf要货单 && GoodsPageAction.GoodsBillState.SelectGridName.Equals("Grid")) ||
                            (GoodsPageAction.VchModel.VchType == VchType.VchXtf采购订货单 && GoodsPageAction.GoodsBillState.SelectGridName.Equals("Grid2"))
                            )
                        {
                            ktypeid = string.Empty;
                        }

                        if (string.IsNullOrEmpty(ktypeid))
                        {
                            // The service receives "00000" instead of an empty string whenever no
                            // warehouse was resolved.
                            ktypeid = "00000";
                        }
                        // A row without a product ends here, before any stock query is sent.
                        if (ptypeid.Equals(string.Empty))
                        {
                            return;
                        }

                        // The stock query uses mode "N", passes the selected product as fiptypeid
                        // and sends sumqty as "0".
                        var param = new HashObject();
                        param.Add("cmode", "N");
                        param.Add("ktypeid", ktypeid);
                        param.Add("fiptypeid", ptypeid);
                        param.Add("ptypeid", "00000");                    //若不为空则会生成多条记录
                        param.Add("operator", UserInfo.UserID);

                        param.Add("sumqty", "0");
                        var OrderStock = GoodsPageAction.BillService.GetOrderStock(param); //以父商品从要货，采购，配送中心取数
                        // A null or empty stock result ends without a tooltip.
                        if (OrderStock == null)
                        {
                            return;
                        }
                        if (OrderStock.Count == 0)
                        {
                            return;
                        }

                        // result becomes the request for GetTipInfo. It is seeded with the
                        // product, the row's unit and the resolved warehouse.
                        var result = new HashObject();
                        result.Add("ptypeid", ptypeid);
                        result.Add("unitid", column.OwningGrid.SelectedRowData.GetValue<String>("unit", String.Empty));
                        result.Add("ktypeid", ktypeid);
                        // Stock columns are renamed into the tip keys: jexistqty to jhddnum,
                        // xexistqty to xsddnum, bakqty to cgnum and xyqty to xlkcnum. num, unum,
                        // cbprice and zdprice are sent as "0".
                        foreach (IHashObject item in OrderStock)
                        {
                            result.Add("qty", item.GetValue<string>("qty", String.Empty));
                            result.Add("total", item.GetValue<string>("total", String.Empty));
                            result.Add("num", "0");
                            result.Add("unum", "0");
                            result.Add("jhddnum", item.GetValue<string>("jexistqty", String.Empty));
                            result.Add("xsddnum", item.GetValue<string>("xexistqty", String.Empty));
                            result.Add("cgnum", item.GetValue<string>("bakqty", String.Empty));
                            result.Add("xlkcnum", item.GetValue<string>("xyqty", String.Empty));
                            result.Add("cbprice", "0");
                            result.Add("zdprice", "0");
                        }

                        // For Fps products, qty and total are replaced by sums over batch rows
                        // whose production date, job number and price (both parsed by
                        // StringToPrice, default 0) match the row. For example, matching batches
                        // of 5 and 3 with totals 50 and 30 give qty 8 and total 80.
                        if (FsModes == 1)
                        {
                            var param2 = new HashObject();
                            param2.Add("cmode", "R");
                            param2.Add("dbname", "GoodsStocks");
                            param2.Add("ptypeid", ptypeid);
                            param2.Add("btypeid", string.Empty);
                            param2.Add("ktypeid", ktypeid);
                            param2.Add("custom1", string.Empty);
                            param2.Add("operatorid", UserInfo.UserID);

                            // The batch lookup runs in mode "R" against "GoodsStocks" for this
                            // product and warehouse, with empty btypeid and custom1.
                            var oid = GoodsPageAction.BillService.GetPtypeGoodsBatch(param2); //从商品要货根据条件，需要考虑OID取数
                            decimal OIDUsableQty = 0;
                            decimal OIDMoney = 0;
                            if (oid.Count > 0)
                            {
                                foreach (IHashObject item in oid)
                                {
                                    if (item.GetValue<string>("outfactorydate", string.Empty).Equals(prodate)
                                        && item.GetValue<string>("jobnumber", string.Empty).Equals(blockNo)
                                        && item.GetValue<string>("price", string.Empty).StringToPrice(0.000000M) == costPrice.StringToPrice(0.000000M)
                                        )
                                    {
                                        OIDUsableQty = OIDUsableQty + item.GetValue<decimal>("qty", 0.000000M);
                                        OIDMoney = OIDMoney + item.GetValue<decimal>("total", 0.000000M);
                                    }
                                }

                                // With batch rows present but none matching, qty and total become
                                // 0. With no batch rows at all, the figures from GetOrderStock
                                // stay.
                                result["qty"] = OIDUsableQty;
                                result["total"] = OIDMoney;
                            }
                        }

                        // row2 supplies every figure shown below, read by key: cbprice, zdprice,
                        // num, unum, jhddnum, xsddnum, cgnum, xlkcnum.
                        var row2 = GoodsPageAction.BillService.GetTipInfo(result);
                        var TipCalloutText = string.Empty;

                        var ptypefullname = string.Empty;
                        // The full name comes from the cached base info. Names over 40 characters
                        // get one line break after the 40th character; for example, a 55-character
                        // name becomes 40 characters, a newline, then 15.
                        var FormatPtypefullname = AppUtilsClient.GetbaseInfoCach("ptype", ptypeid).GetValue<string>("pfullname", string.Empty);
                        if (FormatPtypefullname.Length <= 40)
                        {
                            ptypefullname = FormatPtypefullname;
                        }
                        else if (FormatPtypefullname.Length > 40)
                        {
                            ptypefullname += FormatPtypefullname.Substring(0, 40);
                            ptypefullname += "\n";
                            ptypefullname += FormatPtypefullname.Substring(40, FormatPtypefullname.Length - 40);
                        }

                        // The product caption is framed with a leading newline and a blank line
                        // after it, ahead of the figure lines.
                        String FormatptypeCaption = "\n 商品：" + ptypefullname + " \n\n";
                        var SingleProductInfo = string.Empty;
                        // Because the two caption lists split tipBmcx with no overlap, exactly one
                        // of these branches runs. Each line inside appears only when its
                        // BubbleConfig key is enabled.
                        if (Array.IndexOf(tipDj, column.Caption) != -1)
                        {
                            if (SetInfoObject.GetValue<bool>("cbprice"))
                            {
                                // Without the cost-price operator permission checked by
                                // LimitUtils.Limit, the cost line still appears but its value is
                                // masked as ***.
                                if (!LimitUtils.Limit(403, OperatorLimit.CostPrice, 0))
                                {
                                    SingleProductInfo += " 成本单价：*** \n";
                                }
                                else
                                {
                                    SingleProductInfo += " 成本单价：" + row2.GetValue<decimal>("cbprice").PriceToString() + " \n";
                                }
                            }
                            if (SetInfoObject.GetValue<bool>("zdprice"))
                            {
                                SingleProductInfo += " 最低售价：" + row2.GetValue<decimal>("zdprice").PriceToString() + " \n";
                            }
                        }
                        else if (Array.IndexOf(tipShl, column.Caption) != -1)
                        {
                            if (SetInfoObject.GetValue<bool>("num"))
                            {
                                SingleProductInfo += " 库存数量：" + row2.GetValue<decimal>("num").QtyToString() + " \n";
                            }
                            // The secondary-unit stock line also requires TraDevVersion to equal
                            // 1.
                            if (SysData.TraDevVersion == 1 && SetInfoObject.GetValue<bool>("unum"))
                            {
                                SingleProductInfo += " 副单位数量：" + row2.GetValue<decimal>("unum").QtyToString() + " \n";
                            }
                            if (SetInfoObject.GetValue<bool>("jhddnum"))
                            {
                                SingleProductInfo += " 进货订单数量：" + row2.GetValue<decimal>("jhddnum").QtyToString() + " \n";
                            }
                            if (SetInfoObject.GetValue<bool>("xsddnum"))
                            {
                                SingleProductInfo += " 销售订单数量：" + row2.GetValue<decimal>("xsddnum").QtyToString() + " \n";
                            }
                            if (SetInfoObject.GetValue<bool>("cgnum"))
                            {
                                SingleProductInfo += " 草稿数量：" + row2.GetValue<decimal>("cgnum").QtyToString() + " \n";
                            }
                            if (SetInfoObject.GetValue<bool>("xlkcnum"))
                            {
                                SingleProductInfo += " 虚拟库存数量：" + row2.GetValue<decimal>("xlkcnum").QtyToString() + " \n";//可用库存
                            }
                        }
                        // When no option for this caption's branch is enabled, no tooltip appears,
                        // although the service calls above have already run.
                        if (SingleProductInfo.Equals(string.Empty))
                        {
                            return;
                        }

                        TipCalloutText = FormatptypeCaption + SingleProductInfo;
                        // Seconds become milliseconds here; ShowTipTime 3 gives a TipDuration of
                        // 3000.
                        properties.TipDuration = SysData.ShowTipTime * 1000;
                        properties.TipText = TipCalloutText;

                        // The properties are attached to the element before Start, so the tooltip
                        // service starts with this text and duration already on it.
                        SetAirToolTip(sender as FrameworkElement, properties);
                        GraspToolTipService.Start(sender as FrameworkElement, mousePoint);
                    }
                }
            }

            /// <summary>
            /// 设置airTooltip
            /// </summary>
            /// <param name="element"></param>
            /// <param name="properties"></param>
            protected void SetAirToolTip(FrameworkElement element, AirTooltipsProperties properties)
            {
                // Every field of properties is copied onto the matching GraspToolTipService
                // attached property of the element, including the default styling values.
                element.SetValue(GraspToolTipService.TipTextFontFamilyProperty, properties.TextFontFamily);
                element.SetValue(GraspToolTipService.TipTextFontSizeProperty, properties.TextFontSize);
                element.SetValue(GraspToolTipService.TipTextForegroundProperty, properties.TextForeground);
                element.SetValue(GraspToolTipService.TipTextMarginProperty, properties.TextMargin);
                element.SetValue(GraspToolTipService.TipCalloutStyleProperty, properties.TipCalloutStyle);
                element.SetValue(GraspToolTipService.TipCalloutStrokeProperty, properties.TipCalloutStroke);
                element.SetValue(GraspToolTipService.TipCalloutFillProperty, properties.TipCalloutFill);
                element.SetValue(GraspToolTipService.TipCalloutArrowHeightProperty, properties.TipCalloutArrowHeight);
                element.SetValue(GraspToolTipService.TipMaxWidthProperty, properties.TipMaxWidth);
                element.SetValue(GraspToolTipService.TipMinWidthProperty, properties.TipMinWidth);
                element.SetValue(GraspToolTipService.TipMaxHeightProperty, properties.TipMaxHeight);
                element.SetValue(GraspToolTipService.TipMinHeightProperty, properties.TipMinHeight);
                element.SetValue(GraspToolTipService.TipDurationProperty, properties.TipDuration);
                element.SetValue(GraspToolTipService.TipTextProperty, properties.TipText);
            }

            #endregion

            /// <summary>
            /// 失去焦点
            /// </summary>
            internal void column_LostFocus(object sender, EventArgs e)
            {
                // Only expression text columns carry the changeMethodPath and oldValue members
                // used below.
                if (!(sender is GraspExpressionTextColumn))
                {
                    return;
                }

                // Any exception from the lookup, the decimal conversion or DoChange is caught and
                // dropped, so the lost focus ends quietly.
                try
                {
                    var column = (GraspExpressionTextColumn)sender;
                    var grid = column.OwningGrid;
                    var row = grid.SelectedRowIndex;

                    var rowData = grid.GetRowData(row);
                    if (rowData == null)
                    {
                        return;
                    }
                    // The event args carry the cell's current value together with the value the
                    // column recorded as oldValue.
                    var ea = new ColumnChangeEventArgs(rowData, row, column,
                        rowData[column.DataField], column.oldValue);

                    // A nonzero changeMethodPath is reset to 0 with no change raised. An equal
                    // decimal value also skips; Convert.ToDecimal(null) is 0, so an old null and a
                    // new 0 count as unchanged.
                    if (column.changeMethodPath != 0 || FormatData.GetHashObject<decimal>(rowData, column.DataField, 0.000000M) == Convert.ToDecimal(column.oldValue))
                    {
                        column.changeMethodPath = 0;
                        return;
                    }
                    // The marker is set to 2 before DoChange runs, so it is already nonzero during
                    // that call.
                    column.changeMethodPath = 2;
                    DoChange(sender, ea);

                }
                catch
                {
                }
            }

            //修改库位编码，名称
            internal void OnKwTypeColumnChange(object sender, ColumnChangeEventArgs e)
            {
                var grid = e.Column.OwningGrid;
                // With no selected row, an empty HashObject stands in, and the Count check below
                // then stops the handler.
                var row = grid.SelectedRowData ?? new HashObject();
                if (String.IsNullOrEmpty(Convert.ToString(e.Value)))
                {
                    #region 当清除数据时

                    // Clearing either the location code or the name clears code, name and id
                    // together, so no id is left without its text.
                    if (e.Column.DataField == "kwfullname" || e.Column.DataField == "kwusercode")
                    {
                        row["kwusercode"] = string.Empty;
                        row["kwfullname"] = string.Empty;
                        row["kwtypeid"] = string.Empty;
                        grid.ModifySelectedRowData(row);
                    }
                    #endregion
                }

                // When a value was entered rather than cleared, the row is not written back here,
                // but the product detail below is still recalculated for item bills.
                if (row.Count == 0)
                {
                    return;
                }
                //处理商品收发数据
                if (VchTypeHelper.IsItemBill(GoodsPageAction.VchModel.VchType))
                {
                    // The product receive/issue detail is recalculated from the row, with null as
                    // the second argument.
                    GoodsPageAction.CalPtypeDetail(row, null);
                }
            }

            /// <summary>
            /// Clearing handles three warehouse field groups: the plain one, the "2"-suffixed one
            /// and the ktypeid2name/usercode one. The last two both clear ktypeid2, and with stock
            /// locations enabled each also clears its stock-location fields.
            /// </summary>
            internal void OnKtypeColumnChange(object sender, ColumnChangeEventArgs e)
            {
                var grid = e.Column.OwningGrid;
                if (String.IsNullOrEmpty(Convert.ToString(e.Value)))
                {
                    #region 当清除数据时

                    var row = grid.SelectedRowData;
                    if (e.Column.DataField == "kusercode" || e.Column.DataField == "kfullname")
                    {
                        row["kfullname"] = string.Empty;
                        row["kusercode"] = string.Empty;
                        row["ktypeid"] = string.Empty;


                        if (SysCon.UseStockLocation)
                        {
                            row["slfullname"] = string.Empty;
                            row["slusercode"] = string.Empty;
                            row["sltypeid"] = string.Empty;
                        }
                        //加工类单据加工后倉库

                        if (VchTypeHelper.BillProduces(GoodsPageAction.VchModel.VchType) && grid.Name == "Grid2") //加工后
                        {
                            // The processed-goods grid of processing bills keeps the cleared row
                            // but returns before cost price is recalculated.
                            grid.ModifySelectedRowData(row);
                            return;
                        }

                        // After the primary warehouse is cleared the cost price is fetched again.
                        // Rows with a non-empty maxerrorvalue then have price reset to 0 through
                        // SetRowComput.
                        GoodsPageAction.GetBillCostPrice(row);   //借还料单用到
                        if (!CustomString.Empty(row.GetValue<string>("maxerrorvalue")))
                        {
                            ClientBillUtils.SetRowComput(row, "price", 0.000000M);
                        }

                    }
                    if (e.Column.DataField == "kusercode2" || e.Column.DataField == "kfullname2")
                    {
                        row["kfullname2"] = string.Empty;
                        row["kusercode2"] = string.Empty;
                        row["ktypeid2"] = string.Empty;
                        if (SysCon.UseStockLocation)
                        {
                            row["slfullname2"] = string.Empty;
                            row["slusercode2"] = string.Empty;
                            row["sltypeid2"] = string.Empty;
                        }
                    }
                    if (e.Column.DataField == "ktypeid2usercode" || e.Column.DataField == "ktypeid2name")
                    {
                        row["ktypeid2name"] = string.Empty;
                        row["ktypeid2usercode"] = string.Empty;
                        row["ktypeid2"] = string.Empty;

                        if (SysCon.UseStockLocation)
                        {
                            row["sl2fullname"] = string.Empty;
                            row["sl2usercode"] = string.Empty;
                            row["sltypeid2"] = string.Empty;
                        }
                    }

                    // One write-back covers whichever groups were cleared above, and also runs
                    // when no group matched.
                    grid.ModifySelectedRowData(row);

                    #endregion
                }
                else
                {
                    // Entering a value only acts on the primary warehouse columns, and only for
                    // lend and job-selection bill types.
                    var rowData = e.RowData as IHashObject;

                    if (e.Column.DataField == "kusercode" || e.Column.DataField == "kfullname")
                    {
                        if (VchTypeHelper.BillProduces(GoodsPageAction.VchModel.VchType) && grid.Name == "Grid2") //加工后
                        {
                            return;
                        }

                        if (VchTypeHelper.BillLends(GoodsPageAction.VchModel.VchType) || VchTypeHelper.SelectJobVchtypes(GoodsPageAction.VchModel.VchType))
                        {
                            GoodsPageAction.GetBillCostPrice(rowData);

                            // A line amount above 1,000,000,000 zeroes the price. For example, qty
                            // 20000 at price 60000 gives 1.2e9, so price becomes 0.
                            if (rowData.GetValue<decimal>("qty") * rowData.GetValue<decimal>("price") > 1000000000)
                            {
                                rowData["price"] = 0;
                            }
                            // The row is written back only in this branch; other bill types get no
                            // write-back here.
                            grid.ModifySelectedRowData(rowData);
                        }
                    }
                }
            }

            /// <summary>
            /// Only clearing is handled: emptying any code or name clears code, name and id of its
            /// group, and entering a value does nothing here. The "2"-suffixed group and the "sl2"
            /// group both clear sltypeid2.
            /// </summary>
            internal void OnSltypeColumnChange(object sender, ColumnChangeEventArgs e)
            {
                var grid = e.Column.OwningGrid;
                if (String.IsNullOrEmpty(Convert.ToString(e.Value)))
                {
                    #region 当清除数据时

                    var row = grid.SelectedRowData;
                    if (e.Column.DataField == "slusercode" || e.Column.DataField == "slfullname")
                    {
                        row["slfullname"] = string.Empty;
                        row["slusercode"] = string.Empty;
                        row["sltypeid"] = string.Empty;
                    }
                    if (e.Column.DataField == "slusercode2" || e.Column.DataField == "slfullname2")
                    {
                        row["slfullname2"] = string.Empty;
                        row["slusercode2"] = string.Empty;
                        row["sltypeid2"] = string.Empty;
                    }
                    if (e.Column.DataField == "sl2usercode" || e.Column.DataField == "sl2fullname")
                    {
                        row["sl2fullname"] = string.Empty;
                        row["sl2usercode"] = string.Empty;
                        row["sltypeid2"] = string.Empty;
                    }
                    // The row is written back even when the cleared column belongs to none of the
                    // three groups.
                    grid.ModifySelectedRowData(row);
                    #endregion
                }
            }
        }

        #endregion  
    }
}
