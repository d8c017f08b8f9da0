/*
 * Handles a finished cell edit in a goods bill grid. It checks the edited row against the bill
 * type and the edited column, and rejects the edit when a derived amount would pass 1,000,000,000
 * or a required value is missing. A rejection puts the old value back, using the selected row or
 * e.RowData, and usually shows a message. If the edit passes, the row goes to
 * GridRowCalculateHandler.ChangeCloumn to recompute the dependent columns and is then written back
 * to the grid. Several bill types return early or take their own branch first. The handler works
 * with GoodsPageAction through the shared bill type, the IsFeeEdit flag and
 * GoodsBill.gridChangeStatus, which is set true only at the very end of the full path.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.Proxy;
using System.Xml.Serialization;
using GraspControls;
using GProgressBar;
using System.Windows.Browser;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CarpaClient.Custom;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

namespace CarpaClient.Bill
{
    /// <summary>
    /// 商品类单据
    /// </summary>
    public abstract partial class GoodsPage<S> : BillPage<S> where S : WebServiceProxy
    {
        /// <summary>
        /// 单据栏目处理类
        /// </summary>
        public partial class BillColumns : IDisposable
        {
            /// <summary>
            /// Receives the column that raised the change as sender. Apart from the rollback paths,
            /// which read e.RowData, all work uses the grid's currently selected row rather than
            /// the row in the event. e supplies OldValue, Value, RowData and Column.
            /// </summary>
            public void DoChange(object sender, ColumnChangeEventArgs e)
            {
                // Runs before every early return, so it applies to every change, including the
                // bill types that skip recalculation below.
                CustomHelper.RemoveTag(sender, e);
                if (sender is GraspExpressionTextColumn)
                {
                    GraspExpressionTextColumn column = sender as GraspExpressionTextColumn;
                    // Maps 2 to 0 and any other value to 1. So 2 becomes 0, while 0 and 1 both
                    // become 1.
                    column.changeMethodPath = column.changeMethodPath == 2 ? 0 : 1;
                }

                //领料退料单数量回写前端计算
                if (GoodsPageAction.VchModel.VchType == VchType.BillReqTBack
                    || GoodsPageAction.VchModel.VchType == VchType.BillReqTMatch
                    || GoodsPageAction.VchModel.VchType == VchType.BillFromProdBack)
                {
                    // For these three bill types the handler stops after the tag and path steps,
                    // so no row value is checked or recomputed here.
                    return;
                }
                #region grid变动
                // Casts the sender to Column and its owning grid to this DataGrid type. A sender
                // of any other type throws at this point.
                DataGrid grid = ((DataGrid)((Column)sender).OwningGrid);
                // The index and the data are both taken from the current selection. Every later
                // write goes back to this same row.
                int row = grid.SelectedRowIndex;
                IHashObject _data = grid.SelectedRowData as IHashObject;
                if (_data == null || _data.Count == 0)
                {
                    // A missing or empty selected row leaves nothing to compute.
                    return;
                }
                // The data field of the edited column. Almost every branch below is chosen by this
                // string.
                string column1 = ((Column)sender).DataField;
                //柜台列表合计栏发生变化以后，重新对合计栏借贷方进行计算
                if(VchType.ShopCounterList == GoodsPageAction.VchModel.VchType)
                {
                    // The two totals are read as decimals with 0 as the fallback and stored back.
                    // The row is then written and the handler returns, so counter lists never
                    // reach the goods calculation.
                    decimal debitTotal = FormatData.GetHashObject<decimal>(_data, "debittotal", 0);
                    decimal lenderTotal = FormatData.GetHashObject<decimal>(_data, "lendertotal", 0);
                    _data["debittotal"] = debitTotal;
                    _data["lendertotal"] = lenderTotal;
                    grid.ModifySelectedRowData(_data);
                    return;
                }
                // For capital construction outbound bills the edited row is not recalculated.
                // Instead, labour and overhead totals are summed over every row of the grid.
                if (GoodsPageAction.VchModel.VchType == VchType.BillOthBuiOut)//基建出库单特殊处理。
                {
                    //基建出库单做中止时，不参与计算。
                    if (grid.Name == "Grid2")
                    {
                        // Edits in Grid2 of this bill type are left out of the summing.
                        return;
                    }
                    decimal alllaborAndDirectCost = 0;  //劳务成本和直接人工之和
                    decimal manufactureCost = 0;        //制造费用

                    // SaveData returns all rows of the grid, so the sums cover the whole grid, not
                    // just the edited row.
                    var items = grid.SaveData();
                    foreach (IHashObject item in items)
                    {
                        // An empty total string counts as 0, which avoids converting an empty
                        // string to decimal.
                        decimal _total = string.IsNullOrEmpty(item.GetValue<string>("total")) ? 0 : item.GetValue<decimal>("total");
                        // Rows are matched by the exact afullname text. The two labour-type names
                        // share one sum, and continue skips the overhead test for them.
                        if (item.GetValue<string>("afullname", string.Empty).Equals("劳务成本") || item.GetValue<string>("afullname", string.Empty).Equals("直接人工"))
                        {
                            alllaborAndDirectCost += _total;
                            continue;
                        }
                        if (item.GetValue<string>("afullname", string.Empty).Equals("制造费用"))
                        {
                            manufactureCost += _total;
                        }
                    }
                    // Both sums are formatted with FormatData.FormatTotal and shown in the form's
                    // ChangeQty1 and ChangeTotal1 boxes. The handler then returns without touching
                    // the row.
                    GoodsPageAction.Form.ChangeQty1.Text = FormatData.FormatTotal(alllaborAndDirectCost).ToString();
                    GoodsPageAction.Form.ChangeTotal1.Text = FormatData.FormatTotal(manufactureCost).ToString();
                    return;
                }
                // Compares the stored value and the old value as strings. If they match, for
                // example old 5 and stored "5", nothing changed and the handler stops.
                if (_data.GetValue<string>(column1, string.Empty) == e.OldValue.ToString())
                {
                    return;
                }


                // Each of the three values falls back to 0 when its string is empty, so a blank
                // cell never reaches the decimal conversion.
                decimal price = string.IsNullOrEmpty(_data.GetValue<string>("price", string.Empty)) ? 0 : _data.GetValue<decimal>("price", 0);
                decimal qty = string.IsNullOrEmpty(_data.GetValue<string>("qty", string.Empty)) ? 0 : _data.GetValue<decimal>("qty", 0);
                decimal discount = string.IsNullOrEmpty(_data.GetValue<string>("discount", string.Empty)) ? 0 : _data.GetValue<decimal>("discount", 0);
                string ptypeid = _data.GetValue<string>("ptypeid", string.Empty);
                // The zero-priced-goods flag is recomputed on every change and stored on the row.
                // The total and discounttotal checks below read it to allow a zero quantity.
                _data["zeroptypetype"] = ClientBillUtils.IsCalZeroPtypeType(GoodsPageAction.VchModel.VchType, ptypeid, qty);
                // Expense bills have their total stored back and the row written here. The handler
                // does not return, so processing still goes on to the blank-row test.
                if (VchTypeHelper.BillExpenses(GoodsPageAction.VchModel.VchType))
                {
                    decimal total = FormatData.GetHashObject<decimal>(_data, "total", 0);
                    _data["total"] = total;

                    grid.ModifySelectedRowData(_data);
                }
                // Runs after the expense step, so an expense row without a goods id has already
                // been written once.
                if (CustomString.Empty(ptypeid))
                {
                    return; //空白行不做计算
                }

                // Rows whose bill state reads as 1 only get a quantity-driven recompute through
                // SetRowComput and are written back. None of the limit checks below apply to them.
                if (ClientBillUtils.BillStateToInt(_data) == 1)
                {
                    ClientBillUtils.SetRowComput(_data, "qty", qty);
                    if (GoodsPageAction.VchModel.VchType == VchType.BillOutWorkFee && column1 == "feetotal")
                    {
                        // For outsourced work fee bills a feetotal edit raises IsFeeEdit only for
                        // the duration of the ModifyRowData call. The flag is cleared right after
                        // the call.
                        GoodsPageAction.IsFeeEdit = true;
                    }

                    grid.ModifyRowData(row, _data, true);

                    //重置属性
                    if (GoodsPageAction.IsFeeEdit)
                    {
                        GoodsPageAction.IsFeeEdit = false;
                    }

                    //组合商品数量只能录入正整数
                    if (VchTypeHelper.IsItemBill(GoodsPageAction.VchModel.VchType))
                    {
                        if (_data.GetValue<int>("typestate", 0) == 1)
                        {
                            // A negative quantity is forced to 1, the row is written, and a
                            // message is shown.
                            if (qty < 0)
                            {
                                _data["qty"] = 1;
                                grid.ModifyRowData(row, _data, true);
                                GraspMessageBox.Show("组合商品数量只支持正整数！");
                                GoodsPageAction.CalPtypeDetail(_data);
                                return;
                            }

                            // A quantity from 0 up to, but not including, 1 is silently raised to
                            // 1. For example, 0.5 becomes 1.
                            if (qty >= 0 && qty < 1)
                            {
                                _data["qty"] = 1;
                                grid.ModifyRowData(row, _data, true);
                                GoodsPageAction.CalPtypeDetail(_data);
                                return;
                            }
                            // Otherwise the typed value is rounded to a whole number and stored as
                            // a string. For example, 2.4 becomes "2".
                            _data["qty"] = (Convert.ToDouble(e.Value)).ToString("0");
                            grid.ModifyRowData(row, _data, true);
                        }

                        GoodsPageAction.CalPtypeDetail(_data);
                    }

                    return;
                }

                //直接计算的列数
                if (column1 == "pgholinqty" || column1 == "acceptqty")
                {
                    // These two columns are handled without any check or recompute here, and the
                    // row is left as it is.
                    return;
                }

                if (column1 == "qty")
                {
                    // Production finish bills handle a zero quantity specially. Grid2 clears
                    // noCalcFlag instead, and a zero in the main grid is refused.
                    if (VchTypeHelper.BillProdFins(GoodsPageAction.VchModel.VchType))
                    {
                        if (grid.Name == "Grid2")
                        {
                            GoodsPageAction.PageParams["noCalcFlag"] = false;
                        }
                        else if (qty == 0)
                        {
                            ((NumberColumn)(grid.FindColumn("qty") as GraspExpressionTextColumn)).DisplayEmptyForZero = false;
                            // DisplayEmptyForZero is switched off just before this, so the refused
                            // 0 stays visible while the message is shown.
                            string mes = "数量不能为0！";
                            MessageBoxShowClosedHandler msgCloseDel = null;
                            if (msgCloseDel == null)
                            {
                                // The row update is deferred into this closure, which runs when
                                // the message box closes. It captures _data, row and e, sets the
                                // quantity to 1, recomputes, writes the row, and restores
                                // DisplayEmptyForZero.
                                msgCloseDel = new MessageBoxShowClosedHandler(() =>
                                {
                                    _data["qty"] = 1;
                                    ClientBillUtils.RowComput(_data, "qty");
                                    grid.ModifyRowData(row, _data, true);
                                    ((NumberColumn)(grid.FindColumn("qty") as GraspExpressionTextColumn)).DisplayEmptyForZero = true;
                                    GoodsPageAction.GoodsBill.gridChangeStatus = false;
                                    // The previous quantity and unit are stored on the row before
                                    // ComBomQty is called with it.
                                    _data["oldqty"] = FormatData.ObjToDecimal(e.OldValue);
                                    _data["oldunit"] = _data.GetValue<int>("unit", 0);
                                    GoodsPageAction.ComBomQty(_data);
                                });
                            }
                            GraspMessageBox.Show(mes, msgCloseDel);
                            return;
                        }
                    }

                    //合成单汇总行计算金额为0且数量为0
                    if (VchTypeHelper.BillComFins(GoodsPageAction.VchModel.VchType))
                    {
                        // On an assembly finish bill's summary grid, a zero quantity with a
                        // non-zero total is refused. The quantity is recomputed as 0 and the user
                        // is asked to enter a quantity first.
                        if (grid.Name == "Grid2" && qty == 0 && _data.GetValue<decimal>("total", 0) != 0)
                        {
                            ClientBillUtils.SetRowComput(_data, "qty", 0);
                            grid.ModifyRowData(row, _data, true);
                            GraspMessageBox.Show("请先录入数量！");
                            GoodsPageAction.GoodsBill.gridChangeStatus = false;
                            return;
                        }
                    }

                    // Item bills apply the same whole-number rule here. Unlike the earlier branch,
                    // a valid quantity does not end the handler.
                    if (VchTypeHelper.IsItemBill(GoodsPageAction.VchModel.VchType))
                    {
                        if (_data.GetValue<int>("typestate", 0) == 1)
                        {
                            // diao is cleared for every typestate-1 row before the quantity test.
                            _data["diao"] = false;
                            if (qty < 0)
                            {
                                _data["qty"] = 1;
                                grid.ModifyRowData(row, _data, true);
                                GraspMessageBox.Show("组合商品数量只支持正整数！");
                                GoodsPageAction.GoodsBill.gridChangeStatus = false;
                                GoodsPageAction.CalPtypeDetail(_data);
                                return;
                            }

                            if (qty >= 0 && qty < 1)
                            {
                                _data["qty"] = 1;
                                grid.ModifyRowData(row, _data, true);
                                GoodsPageAction.GoodsBill.gridChangeStatus = false;
                                GoodsPageAction.CalPtypeDetail(_data);
                                return;
                            }
                            _data["qty"] = (Convert.ToDouble(e.Value)).ToString("0");
                            // Reads the rounded quantity back, so the limit checks below use, for
                            // example, 2 rather than 2.4.
                            qty = _data.GetValue<decimal>("qty", 0);

                            grid.ModifyRowData(row, _data, true);
                            GoodsPageAction.GoodsBill.gridChangeStatus = false;
                        }
                    }
                }

                // A total cannot be entered while the quantity is 0, unless the row is flagged as
                // zero-priced goods. The old total is restored.
                if (column1 == "total" && qty == 0 && (!_data.GetValue<bool>("zeroptypetype", false)))
                {
                    _data["total"] = e.OldValue;
                    grid.ModifyRowData(row, _data, true);
                    GraspMessageBox.Show("请先录入数量！");
                    GoodsPageAction.GoodsBill.gridChangeStatus = false;
                    return;
                }

                if (column1 == "discountprice" || column1 == "discounttotal")
                {
                    // A discount price or discount total needs a unit price. Both columns are
                    // reset to 0 when price is 0.
                    if (price == 0)
                    {
                        _data["discountprice"] = _data["discounttotal"] = 0;
                        grid.ModifyRowData(row, _data, true);
                        GraspMessageBox.Show("请先录入单价！");
                        GoodsPageAction.GoodsBill.gridChangeStatus = false;
                        return;
                    }
                }

                if (column1 == "discountprice")
                {
                    decimal discountprice = CustomString.Empty(_data.GetValue<string>("discountprice", string.Empty)) ? 0 : _data.GetValue<decimal>("discountprice", 0);
                    // price is non-zero here because the check above returned on 0. With price 20,
                    // a discount price of 25 gives 1.25 and passes, while 250 gives 12.5 and is
                    // refused because it exceeds 10.
                    decimal discount1 = discountprice / price;
                    if (discount1 > 10 || discount1 < 0)
                    {
                        // The rollback writes e.RowData, not _data, through ModifySelectedRowData.
                        // If RowData is not a hash object, the handler returns without rolling
                        // back.
                        IHashObject temp1 = e.RowData as IHashObject;
                        if (temp1 == null)
                        {
                            return;
                        }

                        temp1["discountprice"] = e.OldValue;
                        grid.ModifySelectedRowData(temp1);
                        GraspMessageBox.Show("运算结果折扣列超过允许的值，系统将自动还原为修改前的值！");
                        GoodsPageAction.GoodsBill.gridChangeStatus = false;
                        return;
                    }

                    // The limit is applied to the absolute discount price times the quantity.
                    if (Math.Abs(discountprice) * qty > 1000000000)
                    {
                        IHashObject temp = e.RowData as IHashObject;
                        if (temp == null)
                        {
                            return;
                        }
                        temp["discountprice"] = e.OldValue;
                        grid.ModifySelectedRowData(temp);
                        GraspMessageBox.Show("运算结果折后金额超过允许的值，系统将自动还原为修改前的值！");
                        GoodsPageAction.GoodsBill.gridChangeStatus = false;
                        return;
                    }
                }

                //数量和单价
                if (column1 == "qty" || column1 == "price")
                {
                    // On load-and-ship bills a quantity edit keeps the total and derives the price
                    // from it. A quantity of 0 zeroes the total instead.
                    if (GoodsPageAction.VchModel.VchType == VchType.BillLoadRShip && column1.Equals("qty"))
                    {
                        if (qty == 0)
                        {
                            ClientBillUtils.SetRowComput(_data, "total", 0);
                        }
                        else
                        {
                            if (qty * price <= 1000000000)
                            {
                                // For example, total 100 and quantity 4 give price 25, formatted
                                // by FormatPrice. The local price changes too, so the checks below
                                // use the derived price.
                                price = (string.IsNullOrEmpty(_data.GetValue<string>("total", string.Empty)) ? 0 : _data.GetValue<decimal>("total", 0)) / qty;
                                _data["price"] = FormatData.FormatPrice(price);
                            }
                        }
                    }
                    if (GoodsPageAction.VchModel.VchType == VchType.BillLoadRShip && column1.Equals("price") && grid.Name.Equals("Grid"))
                    {//表头的价格不能计算明细的金额
                        // A price edited in the header grid of a load-and-ship bill must not
                        // recompute detail amounts, so nothing further happens.
                        return;
                    }
                    // amount is the line amount. amount1 is price times discount, which is the
                    // actual price according to the trailing note.
                    decimal amount = qty * price;
                    decimal amount1 = price * discount; //实际价格=单价*折扣
                    decimal taxrate = CustomString.Empty(_data.GetValue<string>("taxrate", string.Empty)) ? 0 : _data.GetValue<decimal>("taxrate", 0);

                    // The same temp row serves every rollback in this block. The checks run in
                    // order, and the first limit exceeded decides the message.
                    IHashObject temp = e.RowData as IHashObject;
                    if (Math.Abs(amount) > 1000000000)
                    {
                        if (temp == null)
                        {
                            return;
                        }
                        temp[column1] = e.OldValue;
                        grid.ModifySelectedRowData(temp);
                        GraspMessageBox.Show("运算结果金额列超过允许的值，系统将自动还原为修改前的值!");
                        GoodsPageAction.GoodsBill.gridChangeStatus = false;
                        return;
                    }

                    // The reference-price limit applies only to rows that carry a scprice key.
                    if (_data.ContainsKey("scprice"))
                    {
                        decimal cost1 = CustomString.Empty(_data.GetValue<string>("scprice", string.Empty)) ? 0 : _data.GetValue<decimal>("scprice", 0);
                        if (Math.Abs(cost1 * qty) > 1000000000)
                        {
                            if (temp == null)
                            {
                                return;
                            }

                            temp[column1] = e.OldValue;
                            grid.ModifySelectedRowData(temp);
                            GraspMessageBox.Show("运算参考金额列超过允许的值，系统将自动还原为修改前的值!");
                            GoodsPageAction.GoodsBill.gridChangeStatus = false;
                            return;
                        }
                    }

                    // Production-type bills and load-and-ship bills skip the discounted and
                    // tax-inclusive limits.
                    if (!VchTypeHelper.ProduceVchtype(GoodsPageAction.VchModel.VchType) && GoodsPageAction.VchModel.VchType != VchType.BillLoadRShip)
                    {
                        if (Math.Abs(amount1) > 1000000000 || Math.Abs(amount1 * qty) > 1000000000)
                        {
                            if (temp == null)
                            {
                                return;
                            }
                            temp[column1] = e.OldValue;
                            grid.ModifySelectedRowData(temp);
                            GraspMessageBox.Show("运算结果折后金额列超过允许的值，系统将自动还原为修改前的值!");
                            GoodsPageAction.GoodsBill.gridChangeStatus = false;
                            return;
                        }

                        // The tax-inclusive amount is price × (1 + taxrate/100) × qty. For
                        // example, price 100, taxrate 13 and qty 3 give 339.
                        if (Math.Abs(price * (1 + taxrate / 100) * qty) > 1000000000)
                        {
                            if (temp == null)
                            {
                                return;
                            }
                            temp[column1] = e.OldValue;
                            grid.ModifySelectedRowData(temp);
                            GraspMessageBox.Show("运算结果含税金额列超过允许的值，系统将自动还原为修改前的值!");
                            GoodsPageAction.GoodsBill.gridChangeStatus = false;
                            return;
                        }
                    }

                    //设置成本单价
                    if (column1 == "qty")
                    {
                        // The first matching bill-type group decides whether the cost price is
                        // fetched for temp. Some groups also require SelectJobVchtypes, and
                        // production bills fetch it only from the main grid.
                        if (VchTypeHelper.BillChanges(GoodsPageAction.VchModel.VchType)) //形态转换单
                        {
                            if (VchTypeHelper.SelectJobVchtypes(GoodsPageAction.VchModel.VchType))
                            {
                                GoodsPageAction.GetBillCostPrice(temp);
                            }
                        }
                        else if (VchTypeHelper.BillComOths(GoodsPageAction.VchModel.VchType))  //合成拆卸
                        {
                            if (VchTypeHelper.SelectJobVchtypes(GoodsPageAction.VchModel.VchType))
                            {
                                GoodsPageAction.GetBillCostPrice(temp);
                            }
                        }
                        else if (VchTypeHelper.BillComFins(GoodsPageAction.VchModel.VchType))    //合成单
                        {
                            GoodsPageAction.GetBillCostPrice(temp);
                        }
                        else if (VchTypeHelper.BillLends(GoodsPageAction.VchModel.VchType))
                        {
                            if (VchTypeHelper.SelectJobVchtypes(GoodsPageAction.VchModel.VchType))
                            {
                                GoodsPageAction.GetBillCostPrice(temp);
                            }
                        }
                        else if (VchTypeHelper.BillProdDraws(GoodsPageAction.VchModel.VchType))
                        {
                            if (VchTypeHelper.SelectJobVchtypes(GoodsPageAction.VchModel.VchType))
                            {
                                GoodsPageAction.GetBillCostPrice(temp);
                            }
                        }
                        else if (VchTypeHelper.BillProdFins(GoodsPageAction.VchModel.VchType))
                        {
                            GoodsPageAction.GetBillCostPrice(temp);
                        }
                        else if (VchTypeHelper.BillProduces(GoodsPageAction.VchModel.VchType))
                        {
                            if (grid.Name == "Grid")
                            {
                                GoodsPageAction.GetBillCostPrice(temp);
                            }
                        }
                        else if (VchTypeHelper.BillBuys(GoodsPageAction.VchModel.VchType))                       //采购单据
                        {
                            // Scans the main form grid, not necessarily the edited one, for a
                            // retailprice column. The result is stored on the row as
                            // hasretailcolumn.
                            bool isHasRetailPriceColumn = false;                                                 //标识grid中包含零售列
                            foreach (Column col1 in GoodsPageAction.Form.Grid.Columns)
                            {
                                if (col1.DataField.Equals("retailprice")) //增加零售列金额运算
                                {
                                    isHasRetailPriceColumn = true;
                                    break;
                                }
                            }

                            _data["hasretailcolumn"] = isHasRetailPriceColumn;
                            if (isHasRetailPriceColumn)
                            {
                                // The retail amount is the quantity times the retail price. An
                                // empty retail price counts as 0.
                                decimal Amountretail = qty * (CustomString.Empty(_data.GetValue<string>("retailprice", string.Empty)) ? 0 : _data.GetValue<decimal>("retailprice", 0)); //零售金额=零售单价*数量
                                if (Amountretail > 1000000000)
                                {
                                    temp[column1] = e.OldValue;
                                    grid.ModifySelectedRowData(temp);
                                    GraspMessageBox.Show("运算结果零售金额列超过允许的值，系统将自动还原为修改前的值!");
                                    GoodsPageAction.GoodsBill.gridChangeStatus = false;
                                    return;
                                }
                            }
                        }
                    }

                    if (VchTypeHelper.IsItemBill(GoodsPageAction.VchModel.VchType) && column1 == "price")
                    {
                        // On item bills a price edit also updates the goods detail before the
                        // general recalculation.
                        GoodsPageAction.CalPtypeDetail(_data);
                    }
                }

                if (column1 == "scprice")
                {
                    decimal scprice = CustomString.Empty(_data.GetValue<string>("scprice", string.Empty)) ? 0 : _data.GetValue<decimal>("scprice", 0);

                    IHashObject temp = e.RowData as IHashObject;
                    // The reference amount is scprice times quantity, and it is limited like the
                    // others.
                    if (Math.Abs(scprice * qty) > 1000000000)
                    {
                        if (temp == null)
                        {
                            return;
                        }

                        temp[column1] = e.OldValue;
                        grid.ModifySelectedRowData(temp);
                        GraspMessageBox.Show("运算结果参考金额列超过允许的值，系统将自动还原为修改前的值!");
                        GoodsPageAction.GoodsBill.gridChangeStatus = false;
                        return;
                    }
                }

                if (column1 == "discounttotal")
                {
                    decimal discounttotal = CustomString.Empty(_data.GetValue<string>("discounttotal", string.Empty)) ? 0 : _data.GetValue<decimal>("discounttotal", 0);
                    // A discount total cannot be entered while the quantity is 0, unless the row
                    // is flagged as zero-priced goods.
                    if (qty == 0 && (!_data.GetValue<bool>("zeroptypetype", false)))
                    {
                        _data[column1] = e.OldValue;
                        grid.ModifyRowData(row, _data, true);
                        GraspMessageBox.Show("请先录入数量！");
                        return;
                    }

                    if (_data.GetValue<bool>("zeroptypetype", false))
                    {
                        // Zero-priced rows divide by a quantity of 1 for this ratio only. The
                        // quantity is set back to 0 right after.
                        qty = 1;
                    }
                    // The discount is discounttotal / qty / price, and 0 when price is 0. For
                    // example, 90 / 10 / 10 gives 0.9.
                    decimal discount1 = price == 0 ? 0 : ((discounttotal / qty) / price);
                    if (_data.GetValue<bool>("zeroptypetype", false))
                    {
                        qty = 0;
                    }
                    if (discount1 > 10 || discount1 < 0)
                    {
                        IHashObject temp1 = e.RowData as IHashObject;
                        if (temp1 == null)
                        {
                            return;
                        }

                        temp1["discounttotal"] = e.OldValue;
                        grid.ModifySelectedRowData(temp1);
                        GraspMessageBox.Show("运算结果折扣列超过允许的值，系统将自动还原为修改前的值!");
                        GoodsPageAction.GoodsBill.gridChangeStatus = false;
                        return;
                    }
                }

                if (column1 == "discount")
                {
                    decimal discountprice = CustomString.Empty(_data.GetValue<string>("discountprice", string.Empty)) ? 0 : _data.GetValue<decimal>("discountprice", 0); //折扣价
                    decimal newDiscount = CustomString.Empty(_data.GetValue<string>("discount", string.Empty)) ? 0 : _data.GetValue<decimal>("discount", 0);
                    IHashObject temp = e.RowData as IHashObject;

                    // The discounted amount is the new discount times price times quantity.
                    if (Math.Abs(newDiscount * price * qty) > 1000000000)
                    {
                        if (temp == null)
                        {
                            return;
                        }
                        temp["discount"] = e.OldValue;
                        grid.ModifySelectedRowData(temp);
                        GraspMessageBox.Show("运算结果折后金额列超过允许的值，系统将自动还原为修改前的值!");
                        GoodsPageAction.GoodsBill.gridChangeStatus = false;
                        return;
                    }
                    if (temp == null)
                    {
                        return;
                    }
                    // If the event row holds an empty discount, the working row's discount is set
                    // to 1 before the recalculation.
                    if (CustomString.Empty(temp.GetValue<string>("discount", string.Empty)))
                    {
                        _data["discount"] = 1;
                    }
                }

                if (column1 == "taxrate")
                {
                    decimal discountprice = CustomString.Empty(_data.GetValue<string>("discountprice", string.Empty)) ? 0 : _data.GetValue<decimal>("discountprice", 0);
                    decimal taxrate = CustomString.Empty(_data.GetValue<string>("taxrate", string.Empty)) ? 0 : _data.GetValue<decimal>("taxrate", 0);
                    IHashObject temp = e.RowData as IHashObject;
                    // The tax-inclusive check here uses the discount price rather than the unit
                    // price.
                    if (Math.Abs(discountprice * (1 + taxrate / 100) * qty) > 1000000000)
                    {
                        if (temp == null)
                        {
                            return;
                        }

                        temp["taxrate"] = e.OldValue;
                        grid.ModifySelectedRowData(temp);
                        GraspMessageBox.Show("运算结果含税金额列超过允许的值，系统将自动还原为修改前的值!");
                        GoodsPageAction.GoodsBill.gridChangeStatus = false;
                        return;
                    }

                    if (temp == null)
                    {
                        return;
                    }
                }

                if (column1 == "feetotal")
                {
                    decimal feetotal = CustomString.Empty(_data.GetValue<string>("feetotal", string.Empty)) ? 0 : _data.GetValue<decimal>("feetotal", 0);
                    decimal discounttotal = CustomString.Empty(_data.GetValue<string>("discounttotal", string.Empty)) ? 0 : _data.GetValue<decimal>("discounttotal", 0);
                    // The stock-in amount checked is the discount total plus the fee total.
                    decimal total = discounttotal + feetotal;
                    if (GoodsPageAction.VchModel.VchType == VchType.BillOutWorkFee)
                    {
                        // On outsourced work fee bills IsFeeEdit stays raised through
                        // ChangeCloumn. It is cleared on rollback or at the end of the handler.
                        GoodsPageAction.IsFeeEdit = true;
                    }

                    if (Math.Abs(total) > 1000000000)
                    {
                        IHashObject temp = e.RowData as IHashObject;
                        if (temp == null)
                        {
                            return;
                        }
                        temp["feetotal"] = e.OldValue;
                        grid.ModifySelectedRowData(temp);

                        if (GoodsPageAction.IsFeeEdit)
                        {
                            GoodsPageAction.IsFeeEdit = false;
                        }
                        GraspMessageBox.Show("运算结果入库金额列超过允许的值，系统将自动还原为修改前的值!");
                        GoodsPageAction.GoodsBill.gridChangeStatus = false;
                        return;
                    }
                }

                if (column1 == "mentotal" || column1 == "produretotal")
                {
                    // column1 is whichever of the two columns was edited, and N_column1 is the
                    // other one. The local named mentotal therefore holds the edited value in both
                    // cases.
                    string N_column1 = column1 == "mentotal" ? "produretotal" : "mentotal";
                    decimal mentotal = FormatData.GetHashObject<decimal>(_data, column1, 0);
                    decimal produretotal = FormatData.GetHashObject<decimal>(_data, N_column1, 0);
                    // A negative value in the edited column is clamped to 0, both locally and on
                    // the row.
                    if (mentotal < 0)
                    {
                        mentotal = 0;
                        _data[column1] = 0;
                    }
                    decimal total = mentotal + produretotal;
                    IHashObject temp = e.RowData as IHashObject;
                    if (Math.Abs(total) > 1000000000)
                    {
                        if (temp == null)
                        {
                            return;
                        }
                        // Instead of a rollback, the total is capped and the price derived from
                        // it. For example, 900,000,000 plus 200,000,000 is capped to
                        // 1,000,000,000, and with qty 4 the price becomes 250,000,000. No message
                        // is shown and ChangeCloumn is skipped.
                        temp["total"] = 1000000000M;
                        decimal qty_ = temp.GetValue<decimal>("qty", 0);
                        if (!qty_.Equals(0))
                        {
                            temp["price"] =temp.GetValue<decimal>("total", 0) / temp.GetValue<decimal>("qty");
                        }

                        grid.ModifySelectedRowData(temp);
                        return;
                    }
                }

                if (column1 == "total")
                {
                    decimal amount = FormatData.GetHashObject<decimal>(_data, "total", 0);
                    decimal taxrate = CustomString.Empty(_data.GetValue<string>("taxrate", string.Empty)) ? 0 : FormatData.GetHashObject<decimal>(_data, "taxrate", 0);
                    decimal discount1 = CustomString.Empty(_data.GetValue<string>("discount", string.Empty)) ? 0 : FormatData.GetHashObject<decimal>(_data, "discount", 0);
                    IHashObject temp = e.RowData as IHashObject;

                    // A total edit is checked twice, first as tax-inclusive (total × (1 +
                    // taxrate/100)) and then as discounted (total × discount).
                    if (Math.Abs(amount * (1 + taxrate / 100)) > 1000000000)
                    {
                        if (temp == null)
                        {
                            return;
                        }
                        temp["total"] = e.OldValue;
                        grid.ModifySelectedRowData(temp);

                        GraspMessageBox.Show("运算结果含税金额列超过允许的值，系统将自动还原为修改前的值!");
                        GoodsPageAction.GoodsBill.gridChangeStatus = false;
                        return;
                    }

                    if (Math.Abs(amount * discount1) > 1000000000)
                    {
                        if (temp == null)
                        {
                            return;
                        }
                        temp["total"] = e.OldValue;
                        grid.ModifySelectedRowData(temp);

                        GraspMessageBox.Show("运算结果折后金额列超过允许的值，系统将自动还原为修改前的值!");
                        GoodsPageAction.GoodsBill.gridChangeStatus = false;
                        return;
                    }
                }

                //装车出货单特殊处理
                if (GoodsPageAction.VchModel.VchType == VchType.BillLoadRShip && grid.Name.Equals("Grid"))
                {
                    // The header grid of a load-and-ship bill always uses a discount of 1 before
                    // recalculating.
                    _data["discount"] = 1;//表头屏蔽折扣栏
                    GridRowCalculateHandler.ChangeCloumn(column1, _data);
                }
                //装车出货折数量换算系数计算
                else if (GoodsPageAction.VchModel.VchType == VchType.BillLoadRShip && grid.Name == "Grid2")
                {
                    if (column1 == "qty")
                    {
                        // In Grid2 of a load-and-ship bill, a quantity edit resets the mixed-unit
                        // quantity. The row is then recalculated as though the total column had
                        // been edited.
                        ClientBillUtils.SetMixQty(_data, string.Empty, 0, 0, 0);
                        GridRowCalculateHandler.ChangeCloumn("total", _data);
                    }
                    else
                    {
                        GridRowCalculateHandler.ChangeCloumn(column1, _data);
                    }
                }
                else
                {
                    // The general path. ChangeCloumn can leave an error text in maxerrorvalue.
                    GridRowCalculateHandler.ChangeCloumn(column1, _data);
                    if (!CustomString.Empty(_data.GetValue<string>("maxerrorvalue")))
                    {
                        // When an error text is present, the column named by e.Column is restored
                        // to its old value and the text is shown as the message.
                        _data[e.Column.DataField] = e.OldValue;
                        grid.ModifySelectedRowData(_data);
                        GraspMessageBox.Show(_data.GetValue<string>("maxerrorvalue"));
                        GoodsPageAction.GoodsBill.gridChangeStatus = false;
                        return;
                    }
                }

                // Runs after the column recalculation and before the single write-back, so the
                // grid receives one row with every value updated.
                CalcASKQUOCkTotal(_data);
                grid.ModifyRowData(row, _data, true);

                if (VchTypeHelper.IsItemBill(GoodsPageAction.VchModel.VchType))
                {
                    // Item bills refresh the goods detail after every successful recalculation.
                    GoodsPageAction.CalPtypeDetail(_data);
                }

                //委外接收改数量时做组合商品数量运算
                if (GoodsPageAction.VchModel.VchType == VchType.BillWmreCv && grid.Name == "Grid" && column1 == "qty")
                {
                    // For outsourced receipts, a quantity change in the main grid hands the old
                    // quantity and unit to ComBomQty.
                    _data["oldqty"] = FormatData.ObjToDecimal(e.OldValue);
                    _data["oldunit"] = _data.GetValue<int>("unit", 0);
                    GoodsPageAction.ComBomQty(_data);
                }
                if (e.Column.DataField == "qty")
                {
                    // A quantity edit calls SetCellCancel on the grid and sets isTcChangeCell
                    // true. The Grid2 visibility test sets the same value.
                    GoodsPageAction.SetCellCancel(grid);
                    GoodsPageAction.GoodsBill.isTcChangeCell = true;
                    if (GoodsPageAction.Form.Grid2.IsVisible)
                    {
                        GoodsPageAction.GoodsBill.isTcChangeCell = true;
                    }
                }
                #endregion
                // Clears a fee-edit flag raised above once the recalculation is done.
                if (GoodsPageAction.IsFeeEdit) { GoodsPageAction.IsFeeEdit = false; }
                // Marks the change as completed. Only the full path reaches this point.
                GoodsPageAction.GoodsBill.gridChangeStatus = true;
            }
        }
    }
}
