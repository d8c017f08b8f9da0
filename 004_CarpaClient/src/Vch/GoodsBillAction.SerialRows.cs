/*
 * Merges serial-number entries returned from a serial panel into a bill's goods detail grid, with
 * a pricing helper and a display helper beside it. ReturnToAllData walks the existing detail rows
 * looking for one with the same goods type. Pack.CompareGoodsDimension then decides whether the
 * entry overwrites that row ("Cover") or only adds its serial to it ("Equal"), and in both cases
 * the quantity follows the number of serials. When no row takes the entry, it becomes a new
 * one-unit row appended to the grid. CoyData copies item, batch, location and cost fields from an
 * entry onto a row, and doSeniorPriceForFreeItem reprices a row through the senior price plan,
 * using a VIP card price when a card number is entered.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Vch.Extensions;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
#endregion

namespace CarpaClient.Vch
{
    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
        where TForm : Form
        where TService : GoodsBillServiceProxy
    {
        /// <summary>
        /// 将得到的数据返回到明细
        /// </summary>
        /// <param name="griddata">明细数据集合</param>
        /// <param name="res">得到的返回数据</param>
        private void ReturnToAllData(IList griddata, IHashObject res,
                                     SerialPanelRunner panl, DataGrid grid,
                                     IHashObject rowData, int havecargo,
                                     HashObject parameters, int rowIndex = -1)
        {
            // Set to 1 once an existing row has absorbed the entry; while it stays 0, the entry is
            // appended as a new row after the loop.
            int isCover = 0;
            for (int i = 0; i < griddata.Count; i++)
            {
                IHashObject current = (IHashObject)griddata[i];
                // Null or empty rows and the row at rowIndex are skipped; with the default of -1
                // no row is excluded, since grid indexes start at 0.
                var canDealWith = current != null && current.Count > 0 && rowIndex != i;
                if (canDealWith)
                {
                    // A row with no typeid yet counts as the same type as the entry, so it can
                    // absorb the entry as well.
                    if (string.IsNullOrEmpty(current.GetValue<string>("typeid", string.Empty)) ||
                        current.GetValue<string>("typeid", string.Empty) ==
                        res.GetValue<string>("typeid", string.Empty))
                    {
                        // Only the results "Cover" and "Equal" change the row; any other result
                        // leaves it untouched and the loop moves on to the next row.
                        string MaterialType = Pack.CompareGoodsDimension(current, res, parameters);

                        #region 如果是满维度覆盖                            

                        if (MaterialType == "Cover")
                        {
                            // All fields of res are copied onto the row first, then CoyData
                            // re-applies the item, batch, location and cost fields from res, so
                            // the row carries the entry's dimensions.
                            res.CopyTo(current);
                            CoyData(current, res);

                            // The local serial holds the row's serials as read here, before the
                            // merge below; the modify check and the quantity further down use this
                            // local.
                            string serial = current.GetValue<string>("serial", string.Empty);
                            if (current.ContainsKey("serial") && !string.IsNullOrEmpty(serial))
                            {
                                // Serials are joined with the separator я, so row "A1" plus entry
                                // "B2" becomes "A1яB2"; an identical serial is not added twice,
                                // and a row without serials simply takes the entry's.
                                if (serial != res.GetValue<string>("serial"))
                                    current["serial"] = string.Format("{0}я{1}", serial, res["serial"]);
                            }
                            else
                            {
                                current["serial"] = res["serial"];
                            }
                            // When Pack reports that this row's serial data may not be modified,
                            // the quantity and cost totals are left as they are.
                            if (!Pack.IsCannotModifySerialRowData(panl, PageParams, current, serial))
                            {
                                //商品数量跟序列号数量加减数量要保持一致
                                current["qty"] = serial.Split('я').Length;
                                // With SysData.Costing equal to 3, the cost total is unit cost
                                // times the new quantity, e.g. 2 serials at a costprice of 50 give
                                // 100.
                                if (SysData.Costing == 3)
                                {
                                    current["costtotal"] = current.GetValue<decimal>("costprice") * current.GetValue<decimal>("qty");
                                }
                                if (Pack.BillType == BillType.采购入库单)
                                {
                                    current["costtotal"] = string.IsNullOrEmpty(current.GetValue<string>("price"))
                                                               ? current.GetValue<decimal>("price") * current.GetValue<decimal>("qty")
                                                               : rowData.GetValue<decimal>("costprice") * current.GetValue<decimal>("qty");
                                }
                                new GridCalcRunnerNew(Pack).NewQtyChange(current);
                            }

                            // Every row this method touches, whether merged or appended, gets
                            // ischangeserialsel set to 1.
                            current["ischangeserialsel"] = 1;
                            // With serial management on and a serial count that no longer matches
                            // the quantity, an alert is raised and the method returns before the
                            // row is written back to the grid.
                            if (UserConfig.mngSerial && !panl.CheckQtyAndSerialByNewSer(current))
                            {
                                UIUtils.CheckAlert(true, "执行促销后，序列号的个数必须与商品数量一致");
                                return;
                            }

                            // When the cost-price sale check box is ticked, the row's price source
                            // is set to cost price.
                            if ((bool)pack.costSaleCheck.Value) //勾选则
                                current["pricesource"] = "成本价";

                            // For bill types outside this list the wxproperty value is cleared.
                            if (Pack.BillType != BillType.其他入库单 && Pack.BillType != BillType.生产领料单 &&
                                Pack.BillType != BillType.委外加工出库单 && Pack.BillType != BillType.商品拆分单 &&
                                Pack.BillType != BillType.其他出库单 && Pack.BillType != BillType.部品报废单 &&
                                Pack.BillType != BillType.部品发料单 && Pack.BillType != BillType.完工入库单 &&
                                Pack.BillType != BillType.委外加工退料单 && Pack.BillType != BillType.部品退料单 &&
                                Pack.BillType != BillType.成品退货单 && (current.GetValue<string>("validdate", string.Empty) != null ||
                                    current.GetValue<string>("validdate", string.Empty) != string.Empty))
                            {
                                current["wxproperty"] = null;
                            }
                            // Purchase stock-in with the allot-cost option set to "1", goods split
                            // bills and purchase orders take their total from the cost total; for
                            // split bills and orders the price becomes the row's costprice.
                            if ((Pack.BillType == BillType.采购入库单 && UserConfig.IfUsePAllotCostPrice == "1") || Pack.BillType == BillType.商品拆分单 || Pack.BillType == BillType.采购订单)
                            {
                                current["total"] = current["costtotal"];
                                if (Pack.BillType == BillType.采购入库单)
                                {
                                    current["price"] = string.IsNullOrEmpty(current.GetValue<string>("price"))
                                                           ? current.GetValue<decimal>("price")
                                                           : rowData.GetValue<decimal>("costprice");
                                }
                                else
                                {
                                    current["price"] = current["costprice"];
                                }
                            }
                            // costprice and goodscostprice are then set from rowData, replacing
                            // what CoyData copied from res.
                            current["costprice"] = rowData["costprice"];
                            // An existing goodsnumberprice is kept only when neither its text nor
                            // its decimal form is -1; a missing key yields the defaults "-1" and
                            // -1, so 12.5 is kept but an absent value falls back to rowData's
                            // costprice, or 0.
                            current["goodsnumberprice"] =
                                (current.GetValue<string>("goodsnumberprice", "-1") != "-1" &&
                                 current.GetValue<decimal>("goodsnumberprice", -1) != -1)
                                    ? current["goodsnumberprice"]
                                    : rowData.GetValue<decimal>("costprice", 0);
                            current["goodscostprice"] = rowData["costprice"];
                            // Season order bills recompute beforetotal as beforeprice times the
                            // new quantity, with a missing beforeprice counting as 0.
                            if (Pack.BillType == BillType.季节订货单)
                            {
                                current["beforetotal"] = current.GetValue<decimal>("beforeprice", 0) * current.GetValue<decimal>("qty");
                            }

                            // The changed row is written back at index i, and the loop stops, so
                            // one entry updates at most one row.
                            grid.ModifyRowData(i, current);//需要替换下已经有得数据


                            isCover = 1;
                            break;
                        }
                        #endregion
                        #region 如果是全部一样,则进行序列号多个串+

                        if (MaterialType == "Equal")
                        {
                            // Unlike the Cover branch, the row keeps its own fields and only the
                            // serial list grows, e.g. "A1яA2" plus "A3" gives "A1яA2яA3" and a
                            // quantity of 3.
                            if (current.ContainsKey("serial") && !string.IsNullOrEmpty(current.GetValue<string>("serial")))
                            {
                                if (current.GetValue<string>("serial") != res.GetValue<string>("serial"))
                                    current["serial"] = string.Format("{0}я{1}", current["serial"], res["serial"]);
                            }
                            else
                            {
                                current["serial"] = res.GetValue<string>("serial", string.Empty);
                            }
                            string serial = current.GetValue<string>("serial", string.Empty);
                            if (!Pack.IsCannotModifySerialRowData(panl, PageParams, current, serial))
                            {
                                //商品数量跟序列号数量加减数量要保持一致
                                current["qty"] = serial.Split('я').Length;
                                // Here the calculation runner is called before the cost totals are
                                // set, the reverse of the order in the Cover branch.
                                new GridCalcRunnerNew(Pack).NewQtyChange(current);
                                if (SysData.Costing == 3)
                                {
                                    current["costtotal"] = current.GetValue<decimal>("costprice") * current.GetValue<decimal>("qty");
                                }
                                if (Pack.BillType == BillType.采购入库单)
                                {
                                    current["costtotal"] = string.IsNullOrEmpty(current.GetValue<string>("price"))
                                                               ? current.GetValue<decimal>("price") * current.GetValue<decimal>("qty")
                                                               : res.GetValue<decimal>("costprice") * current.GetValue<decimal>("qty");
                                }
                            }

                            current["ischangeserialsel"] = 1;
                            if (UserConfig.mngSerial && !panl.CheckQtyAndSerialByNewSer(current))
                            {
                                // The alert is raised only when serial management is on and the
                                // count check fails; the row is then not written back.
                                UIUtils.CheckAlert(UserConfig.mngSerial, "执行促销后，序列号的个数必须与商品数量一致");
                                return;
                            }

                            if ((bool)pack.costSaleCheck.Value) //勾选则
                                current["pricesource"] = "成本价";

                            if (Pack.BillType != BillType.其他入库单 && Pack.BillType != BillType.生产领料单 &&
                                Pack.BillType != BillType.委外加工出库单 && Pack.BillType != BillType.商品拆分单 &&
                                Pack.BillType != BillType.其他出库单 && Pack.BillType != BillType.部品报废单 &&
                                Pack.BillType != BillType.部品发料单 && Pack.BillType != BillType.完工入库单 &&
                                Pack.BillType != BillType.委外加工退料单 && Pack.BillType != BillType.部品退料单 &&
                                Pack.BillType != BillType.成品退货单 && (current.GetValue<string>("validdate", string.Empty) != null ||
                                    current.GetValue<string>("validdate", string.Empty) != string.Empty))
                            {
                                current["wxproperty"] = null;
                            }

                            if ((Pack.BillType == BillType.采购入库单 && UserConfig.IfUsePAllotCostPrice == "1") ||
                                  Pack.BillType == BillType.商品拆分单 
                                  || Pack.BillType == BillType.采购订单)
                            {
                                current["total"] = current["costtotal"];
                                if (Pack.BillType == BillType.采购入库单)
                                {
                                    current["price"] = string.IsNullOrEmpty(current.GetValue<string>("price"))
                                                           ? current.GetValue<decimal>("price")
                                                           : res.GetValue<decimal>("costprice");
                                }
                                else
                                    current["price"] = current["costprice"];
                            }
                            current["costprice"] = rowData["costprice"];
                            current["goodsnumberprice"] =
                                (current.GetValue<string>("goodsnumberprice", "-1") != "-1" &&
                                 current.GetValue<decimal>("goodsnumberprice", -1) != -1)
                                    ? current["goodsnumberprice"]
                                    : rowData.GetValue<decimal>("costprice", 0);
                            current["goodscostprice"] = rowData["costprice"];
                            // Location and warehouse fields keep the row's own values and fall
                            // back to rowData only when they are empty.
                            current["cargoid"] = !string.IsNullOrEmpty(current.GetValue<string>("cargoid"))
                                                     ? current["cargoid"]
                                                     : rowData["cargoid"];
                            current["cargofullname"] = !string.IsNullOrEmpty(current.GetValue<string>("cargofullname"))
                                                           ? current["cargofullname"]
                                                           : rowData["cargofullname"];
                            current["ktypeid"] = !string.IsNullOrEmpty(current.GetValue<string>("ktypeid"))
                                                     ? current["ktypeid"]
                                                     : rowData["ktypeid"];
                            current["kfullname"] = !string.IsNullOrEmpty(current.GetValue<string>("kfullname"))
                                                       ? current["kfullname"]
                                                       : rowData["kfullname"];
                            if (Pack.BillType == BillType.季节订货单)
                            {
                                current["beforetotal"] = current.GetValue<decimal>("beforeprice", 0) * current.GetValue<decimal>("qty");
                            }
                            grid.ModifyRowData(i, current);//需要替换下已经有得数据


                            isCover = 1;
                            break;
                        }

                        #endregion
                    }
                }
            }//遍历完集合
            // No existing row absorbed the entry, so res itself is turned into a new detail row.
            if (isCover == 0)
            {
                grid.CheckCanAppend();
                // validData is a snapshot taken before res is changed, and the fields below are
                // read from it rather than from res.
                var validData = res.Clone();
                res["billtype"] = (int)Pack.BillType;
                // Stock count and count summary bills also carry the employee fields over to the
                // new row.
                if (pack.BillType == BillType.盘点单 || pack.BillType == BillType.盘点汇总单)
                {
                    res["etypeid"] = validData.GetValue<string>("etypeid");
                    res["eusercode"] = validData.GetValue<string>("eusercode");
                    res["efullname"] = validData.GetValue<string>("efullname");
                }
                res["itemid"] = validData["itemid"];
                res["itemname"] = validData["itemname"];
                res["iscombined"] = validData["iscombined"];
                res["cargoid"] = validData["cargoid"];
                res["producedate"] = validData["producedate"];
                res["validdate"] = validData["validdate"];
                res["cargofullname"] = validData["cargofullname"];
                res["goodsnumber"] = validData["goodsnumber"];
                res["costprice"] = validData["costprice"];
                res["goodsnumberprice"] = (res.GetValue<string>("goodsnumberprice", "-1") != "-1" && res.GetValue<decimal>("goodsnumberprice", -1) != -1)
                                              ? res["goodsnumberprice"]
                                              : validData.GetValue<decimal>("costprice", 0);
                res["goodscostprice"] = validData["costprice"];
                // With a cost price present and SysData.Costing equal to 3, the cost total is unit
                // cost times the entry's qty; otherwise it is cleared.
                if (validData["costprice"] != null && SysData.Costing == 3)
                {
                    res["costtotal"] = validData.GetValue<decimal>("costprice", 0) * validData.GetValue<decimal>("qty");
                }
                else
                {
                    res["costtotal"] = null;
                }
                res["serial"] = validData["serial"];
                res["ischangeserialsel"] = 1;
                // Each appended entry starts as one unit, matching its single serial.
                res["qty"] = 1;
                // The out-slot is the entry's slot. The in-slot is filled below only when a target
                // warehouse editor is present and a warehouse is selected in it.
                res["outcargoid"] = validData["cargoid"];
                res["cargofullnameout"] = validData["cargofullname"];
                res["tax"] = validData["tax"];
                // The cost total is computed again after the runner call, now from the quantity on
                // res.
                new GridCalcRunnerNew(Pack).NewQtyChange(res);
                if (validData["costprice"] != null && SysData.Costing == 3)
                {
                    res["costtotal"] = validData.GetValue<decimal>("costprice", 0) * res.GetValue<decimal>("qty");
                }
                else
                {
                    res["costtotal"] = null;
                }
                // With a target warehouse chosen, its id and name fill the second warehouse
                // fields, and the default location the service returns for that id fills the
                // in-slot.
                if (Pack.stockInEdit != null && Pack.stockInEdit.Value != null)
                {
                    string stockName = Pack.stockInEdit.Text;
                    string stockId = Pack.stockInEdit.Value.ToString();
                    res["ktypeid2"] = stockId;
                    res["kfullname2"] = stockName;
                    IHashObject defaultCargo = Service.GetDefaultCargo(stockId);
                    res["incargoid"] = defaultCargo.GetValue<string>("cargoid");
                    res["cargofullnamein"] = defaultCargo.GetValue<string>("cargofullname");
                }

                // The same serial-versus-quantity check applies to the new row; when it fails,
                // nothing is appended.
                if (UserConfig.mngSerial && !panl.CheckQtyAndSerialByNewSer(res))
                {
                    UIUtils.CheckAlert(UserConfig.mngSerial, "执行促销后，序列号的个数必须与商品数量一致");
                    return;
                }

                if ((bool)pack.costSaleCheck.Value) //勾选则
                    res["pricesource"] = "成本价";

                if (Pack.BillType != BillType.其他入库单 && Pack.BillType != BillType.生产领料单 &&
                    Pack.BillType != BillType.委外加工出库单 && Pack.BillType != BillType.商品拆分单 &&
                    Pack.BillType != BillType.其他出库单 && Pack.BillType != BillType.部品报废单 &&
                    Pack.BillType != BillType.部品发料单 && Pack.BillType != BillType.完工入库单 &&
                    Pack.BillType != BillType.委外加工退料单 && Pack.BillType != BillType.部品退料单 &&
                    Pack.BillType != BillType.成品退货单 && (res.GetValue<string>("validdate", string.Empty) != null ||
                        res.GetValue<string>("validdate", string.Empty) != string.Empty))
                {
                    res["wxproperty"] = null;
                }
                // For these bill types the new row's total is set to the unit cost price, which
                // equals cost times quantity while qty is 1.
                if ((Pack.BillType == BillType.采购入库单 && UserConfig.IfUsePAllotCostPrice == "1") || Pack.BillType == BillType.商品拆分单 || Pack.BillType == BillType.采购订单)
                {
                    res["total"] = res.GetValue<decimal>("costprice");
                    res["price"] = res["costprice"];
                }
                if (Pack.BillType == BillType.季节订货单)//季节订货单需要带回
                {
                    res["beforetotal"] = res.GetValue<decimal>("beforeprice", 0) * res.GetValue<decimal>("qty");
                }
                // The POS-bill check runs only after every field is prepared, right before the row
                // is appended.
                UIUtils.CheckError(Pack.IsModifyPosBill(), "pos单据不能选择跟本商品维度不一样的商品,请重新选择");
                grid.AppendRowData(res);
                // After appending, the grid selection is set to firstrowindex.
                grid.SelectedRowIndex = firstrowindex;
            }
        }

        private void doSeniorPriceForFreeItem(IHashObject selectedData)
        {
            // Repricing is skipped when the cost-price sale toggle is checked, on POS bills, and
            // for rows whose price source is "兑换券".
            if (((ToggleButton)pack.costSaleCheck).IsChecked == true) return;
            if (Pack.IsPosBill()
                || selectedData.GetValue<string>("pricesource", "") == "兑换券")
            {
                return;
            }
            string vipcardno = string.Empty;
            // The card number is read only when the VIP card editor holds a value; otherwise it
            // stays empty and no VIP lookup is made.
            if (Pack.VipCardNo != null && Pack.VipCardNo.Value != null) vipcardno = Pack.VipCardNo.Value.ToString();
            IHashObject priceplanDataWithCusVipPrice = selectedData;
            if (!string.IsNullOrEmpty(vipcardno))
            {

                // With a card number, the price plan receives the service's VIP discount price for
                // this card; without one, the row itself is passed as both arguments.
                priceplanDataWithCusVipPrice = Service.QueryPtypeVipDiscountPriceByCardNo(selectedData, vipcardno);
            }
            var runnerNew = new GridCalcRunnerNew(Pack);
            runnerNew.SeniorPricePlane(selectedData, priceplanDataWithCusVipPrice);

        }

        /// <summary>
        /// Copies an entry's item, batch, dates, location, warehouse and prices onto a row. The
        /// entry's costprice seeds costprice, goodsnumberprice, goodscostprice and beforeprice, its
        /// cargo also fills the out-slot, and recsaleprice is read as a nullable decimal.
        /// </summary>
        private void CoyData(IHashObject current, IHashObject rowData)
        {
            current["itemid"] = rowData["itemid"];
            current["itemname"] = rowData["itemname"];
            current["iscombined"] = rowData["iscombined"];
            current["cargoid"] = rowData["cargoid"];
            current["producedate"] = rowData["producedate"];
            current["validdate"] = rowData["validdate"];
            current["cargofullname"] = rowData["cargofullname"];
            current["goodsnumber"] = rowData["goodsnumber"];
            current["costprice"] = rowData["costprice"];
            current["recsaleprice"] = rowData.GetValue<decimal?>("recsaleprice");
            current["goodsnumberprice"] = rowData["costprice"];
            current["goodscostprice"] = rowData["costprice"];
            current["outcargoid"] = rowData["cargoid"];
            current["cargofullnameout"] = rowData["cargofullname"];
            current["beforeprice"] = rowData["costprice"];
            current["ktypeid"] = rowData["ktypeid"];
        }

        #region  已领未领弹窗 序列号

        public void doViewOutSerial(object sender, SelectorShortcutPressEventArgs e)
        {
        }

        public void doViewOutSerial(object sender, SelectorDoubleClickEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// 序列号行标识
        /// </summary>
        public virtual void doGetSNDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            // The display text for the serial column is produced by SerialRunner.
            this.SerialRunner.doGetSNDisplayText(sender, e);
        }
    }
}
