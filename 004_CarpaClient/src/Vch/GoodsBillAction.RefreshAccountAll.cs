using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using CarpaClient.Utils;
using CarpaClient.Vch.PriceRules;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;

// Moved unchanged out of GoodsBillAction.PriceRefresh.cs: RefreshAccountAll, which nothing calls, is written
// against another framework that stands nowhere (see left-out.props).

namespace CarpaClient.Vch
{
    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
        where TForm : Form
        where TService : GoodsBillServiceProxy
    {
        /// <summary>
        /// Sends one stock query for every row in a single call and, in the callback, replaces the
        /// grid data with the result and applies the configured shortage handling; it does nothing
        /// when there is no accountqty column or the grid is read-only.
        /// </summary>
        void RefreshAccountAll(DataGrid grid)
        {
            var gridData = grid.SaveData();
            if (grid.FindColumn("accountqty") == null || grid.IsReadOnly)
            {
                return;
            }
            var pars = new HashObjectList();
            for (int i = 0; i < gridData.Count; i++)
            {
                var row = (IHashObject)gridData[i];
                var par = new HashObject
                {
                    {"PTypeID", row.GetValue<string>("typeid", string.Empty)},
                    {"KTypeID", row.GetValue<string>("ktypeid", string.Empty)},
                    {"GoodsNumber", row.GetValue<string>("goodsnumber", string.Empty)},
                    {"ItemID", row.GetValue<string>("itemid", "0")},
                    {"producedate", row.GetValue<string>("producedate", string.Empty)},
                    {"validdate", row.GetValue<string>("validdate", string.Empty)}
                };
                if (grid.FindColumn("cargoid") != null || grid.FindColumn("outcargoid") != null)
                {
                    // The cargo id is taken from cargoid first, then outcargoid, and defaults to
                    // 0.
                    par.Add("CargoID", row.ContainsKey("cargoid") ? row["cargoid"] : (row.ContainsKey("outcargoid") ? row["outcargoid"] : 0));
                }
                // Under FIFO or page-FIFO costing, the batch cost price is passed so that stock
                // can be matched per cost layer; goodsnumberprice is preferred over
                // goodscostprice.
                if ((SysData.Costing == (int)Costing.Fifo || SysData.Costing == (int)Costing.Pagefifo) && !Pack.BillTypeEdit.Value.ToString().CheckExists("34,144,301"))
                {
                    par.Add("goodscostprice", row.GetValue<string>("goodsnumberprice", string.Empty) != string.Empty ? row.GetValue<string>("goodsnumberprice") : (row.GetValue<string>("goodscostprice", string.Empty) != string.Empty ? row.GetValue<string>("goodscostprice") : string.Empty));
                }

                // A throwaway CheckBox stands in when the form has no IfWx control, so the check
                // below reads that new box's Value instead of dereferencing null.
                CheckBox ifWx = pack.Form.FindControl<CheckBox>("IfWx") ?? new CheckBox();
                if ((bool)ifWx.Value)
                {
                    par.Add("ifwx", 1);
                    // For these cases the cargo id is forced to 0 even if it was never added
                    // above, because the indexer creates the key.
                    par["CargoID"] = 0;
                }

                if (Pack.BillTypeEdit.Value.ToString().CheckExists("145,146,141,142"))
                {
                    par.Add("ifcommission", 1);
                    par["CargoID"] = 0;
                }
                // Unit-related query fields are filled from the row after the base keys are set.
                ClientBillUtils.GetStockQtyUnitIdParam(par, row);
                par["isSelectedGoodsNo"] = row.GetValue<string>("isSelectedGoodsNo", "0");
                pars.Add(par);
            }
            Service.GetGoodsStocksQTYAll(pars, (sender, e) =>
            {
                // The grid's pending edits are saved before DataSource is replaced with the
                // service result, which carries the refreshed stock per row.
                grid.SaveData();

                var list = (IList)e.Value;
                grid.DataSource = list;

                // iskc decides whether the stock checks below run at all; when it is false, every
                // row's shortage message is cleared or skipped.
                bool iskc = KC(Convert.ToInt32(Pack.BillType), grid);

                // When StockCheckPurchase is on, this path takes over from the bill-rule check
                // below; AfterRefreshAllGoodsStocks runs only if no row was found short.
                if (UserConfig.StockCheckPurchase == 1)
                {

                    bool IsTrue = AppUtils.CheckExists(Convert.ToInt32(Pack.BillType).ToString(), Pack.GetBillSetValue("StockCheckPurchase"));
                    if (IsTrue)
                    {
                        bool j = true;
                        for (int i = 0; i < grid.RowCount; i++)
                        {
                            var row = grid.FindRowData(i);
                            Logger.Debug("row(GetGoodsStocksQTY)+++++++++++++" + row.JsonSerialize());
                            if (!iskc)
                            {
                                grid.HideMessage();
                            }
                            else if (InnerForm.BillType == BillType.PurchaseSaleExpress)
                            {
                                // On express purchase-sale bills, each row's available stock is
                                // compared with the absolute quantity of every row holding the
                                // same goods, so negative quantities are checked by their size.
                                for (var ii = 0; ii < grid.RowCount; ii++)
                                {
                                    if (grid.FindRowData(ii)["quantity"] != null && grid.FindRowData(ii)["quantity"].ToString() != "")
                                    {
                                        var quantity = Math.Abs(Convert.ToDecimal(grid.FindRowData(ii)["quantity"]));
                                        if ((row.GetValue<string>("typeid", "") == grid.FindRowData(ii)["typeid"].ToString()) && row.GetValue<decimal>("ustockqty", new decimal(0)) < quantity)
                                        {
                                            j = false;
                                        }
                                    }
                                }
                            }
                            else if (row.GetValue<decimal>("ustockqty", new decimal(0)) < 0)
                            {
                                // The last argument turns the formatted stock text into an int, so
                                // a fractional quantity depends on how Convert.ToInt32 parses text
                                // like "-1.50000".
                                grid.ShowMessage(row.GetValue<int>("irowid"), GoodsField.MQty, "当前数量-商品:" + row.GetValue<string>("typename", "") + "库存数量不足!" + row.GetValue<decimal>("ustockqty", new decimal(0)).ToString("0.00000"), MessageIcon.Information, Convert.ToInt32(row.GetValue<decimal>("ustockqty", new decimal(0)).ToString("0.00000")));
                                j = false;
                            }
                        }
                        if (j)
                        {
                            AfterRefreshAllGoodsStocks();
                        }
                    }
                }
                else if ((pack.BillRule.CheckStockQty <= 1 || pack.BillRule.CheckStockQty == 3) && iskc)
                {
                    bool hasEmpty = false;
                    bool hasNotChecked = false;
                    bool isErrored = false;
                    string errorMsg = "";
                    int isChecked = ((NSBillRule)pack.BillRule).CheckStockQty;
                    Logger.Debug("isChecked:" + isChecked);
                    bool isCanTranlate = (SysData.Costing == (int)Costing.Fifo || SysData.Costing == (int)Costing.Pagefifo) && Pack.UserConfig.stockqty == 0;
                    for (var i = 0; i < grid.RowCount; i++)
                    {
                        var row = grid.FindRowData(i);
                        var typeID = row.GetValue<int>("typeid", 0);
                        Logger.Debug("row+：" + row);
                        if (iskc)
                        {
                            var isFit = Pack.BillType == BillType.PurchaseSaleExpress ? false : Pack.UserConfig.stockqty == 0;
                            if (row.Contains(GoodsField.UStockQty) && row[GoodsField.UStockQty] != null)
                            {
                                var stockQty = row.GetValue<decimal>(GoodsField.UStockQty, new decimal(0));
                                // CompareTo(1) gives 0 when the setting equals 1, 1 when it is
                                // above 1, and -1 when it is below 1; these three results choose
                                // the branches below.
                                int compareResultIndex = Pack.UserConfig.stockqty.CompareTo(1);
                                // A row is flagged when the stock-quantity setting equals 1 and
                                // this row is negative or an earlier row already failed, or
                                // unconditionally when the check rule is 3; the first such row
                                // ends the callback early.
                                if ((compareResultIndex == 0 && (stockQty < 0 || isErrored)) || isChecked == 3)
                                {
                                    grid.ShowMessage(
                                        row.GetValue<int>(GoodsField.IrowID),
                                        GoodsField.MQty,
                                        "当前数量-商品:" + row.GetValue<string>("typename", "") + "库存数量不足!" +
                                        stockQty.ToString("0.00000"),
                                        MessageIcon.Information,
                                        stockQty.ToString("0.00000").ToInt()
                                        );
                                    isErrored = true;
                                    errorMsg += "【" + row.GetValue<string>("typename", "") + "】、";
                                    var rowIndex = row.GetValue<int>(GoodsField.IrowIndex);

                                    int lastRowIndex = grid.RowCount - 1;
                                    // Under FIFO costing with the stock-quantity setting at 0, a
                                    // trailing row with mqty "0" is dropped when its irowindex is
                                    // at or past the flagged row's index minus one.
                                    if (isCanTranlate && grid.FindRowData(lastRowIndex).GetValue<int>(GoodsField.IrowIndex) >= (rowIndex - 1) && grid.GetRowValue(lastRowIndex, "mqty").ToString() == "0")
                                    {
                                        grid.RemoveRowByDataIndex("irowindex", grid.RowCount - 1);
                                    }
                                    if (isErrored)
                                    {
                                        // isErrored was set just above, so this always returns:
                                        // the summary message, AfterRefreshAllGoodsStocks and the
                                        // column activation at the end of the callback are all
                                        // skipped once a shortage is found on this path.
                                        return;
                                    }
                                }
                                else if (compareResultIndex == 1)
                                {
                                    hasEmpty = true;
                                    CarpaClient.Vch.DebugLog.InfoTrace("开始", "倒退商品", row.GetValue<string>("typename", ""));
                                    grid.ShowMessage(
                                        row.GetValue<int>(GoodsField.IrowID),
                                        GoodsField.MQty,
                                        "当前数量-商品:" + row.GetValue<string>("typename", "") + "库存数量不足!" +
                                        stockQty.ToString("0.00000"),
                                        MessageIcon.Information,
                                        stockQty.ToString("0.00000").ToInt()
                                        );
                                    CarpaClient.Vch.DebugLog.InfoTrace("结束", "倒退商品", row.GetValue<string>("typename", ""));
                                }
                                else if (compareResultIndex == -1)
                                {
                                    hasNotChecked = true;
                                }
                            }
                        }
                    }
                    // Because of the early return above, this block is reached with isErrored true
                    // only if no row ever took that branch.
                    if (isErrored)
                    {
                        // errorMsg ends with a trailing "、" separator, which is removed here
                        // before it is shown.
                        errorMsg = errorMsg.Substring(0, errorMsg.Length - 1);
                        if (hasNotChecked)
                        {
                            var other = ", 其他商品也将不予审核通过!";
                            CarpaClient.Vch.DebugLog.InfoTrace("商品库存不补零的提示", "errorMsg" + errorMsg + other);
                            ShowMessage("商品：" + errorMsg + other, MessageIcon.Information, () =>
                                {
                                    AfterRefreshAllGoodsStocks();
                                }
                                );
                        }
                        else
                        {
                            var other = ", 其他商品将经审核后全部变为负库存!";
                            isErrored = false;
                            CarpaClient.Vch.DebugLog.InfoTrace("商品库存不补零的提示", "errorMsg" + errorMsg + other);
                            ShowMessage("商品：" + errorMsg + other, MessageIcon.Information, () =>
                                {
                                    AfterRefreshAllGoodsStocks();
                                }
                                );
                        }
                    }
                    else if (hasEmpty)
                    {
                        // This rebinds the same returned list, then selects the next row or adds a
                        // new one, and finally reselects the original row so that focus returns to
                        // it.
                        var currRowIndex = grid.CurrentRowIndex;
                        var dataSource = (IList)e.Value;
                        grid.DataSource = dataSource;

                        if (dataSource.Count > (currRowIndex + 1))
                        {
                            grid.SetSelectedRowIndex(currRowIndex + 1);
                        }
                        else
                        {
                            // There is no row after the current one, so a new row is created to
                            // give the selection somewhere to move.
                            grid.ClickButtonNew();
                        }
                        grid.SetSelectedRowIndex(currRowIndex);
                        grid.Form.FocusActiveControl(grid.ActiveRowIndex, grid.FindCurrentColumn().Name);

                        AfterRefreshAllGoodsStocks();
                    }
                    else
                    {
                        AfterRefreshAllGoodsStocks();
                    }
                }
                else
                {
                    AfterRefreshAllGoodsStocks();
                }
                if (grid.FindColumn(GoodsField.MQty) != null)
                {
                    grid.ActiveColumn(GoodsField.MQty, AfterActiveColumn.None);
                }
                else
                {
                    grid.FindNameColumn().EditorOptions.IsVirtualKeyboardPrevent = true;
                    grid.FindNameColumn().EditorOptions.IsShowVirtualKeyboard = true;
                    grid.ActiveColumn(GoodsField.Name, AfterActiveColumn.None);
                }
            }
            );
        }

    }
}
