/*
 * Recalculates currency-converted money columns on goods bill grid rows, and refreshes stock data
 * after a serial-numbered item is chosen. The calculation methods walk pack.Rate.ListData and read
 * "rate" and "basistype" from each rate row. For basistype 0 they multiply an original-currency
 * value (the n-prefixed column) by the rate; for 1 they divide by it; any other basistype leaves
 * the target column unchanged. Results go into the row dictionary, then back to the grid through
 * ModifyRowData. The serial-selection method queries stock quantities through Service, then loads
 * the serial panel, all through the shared pack state.
 */
using System;
using SelneFen.Vch;
using System.Collections.Generic;
using System.Windows.Browser;
using System.Collections;
using Galbenia.Windows.Controls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using Carpa.Collections;
using Carpa.Silverlight;
using CarpaClient.Utils;
using System.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Vch;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using System.Windows;
using CarpaServer.Print.Proxy;
using System.Linq.Expressions;
using CheckBox = Galbenia.Windows.Controls.CheckBox;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 单据类
    /// </summary>
    /// <typeparam name="TForm"></typeparam>
    /// <typeparam name="TService"></typeparam>
    /// <remarks>可以处理一个表头，一个表体的单据类</remarks>
    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
        where TForm : Form
        where TService : GoodsBillServiceProxy
    {
        /// <summary>
        /// Callback type that takes no arguments and returns nothing.
        /// </summary>
        protected delegate void Printfunction();

        /// <summary>
        /// 计算单据金额
        /// </summary>
        /// <param name="gridData"></param>
        protected void CalcInvoiceQtyAndMoney(IList gridData)
        {
            // Without rate data nothing is converted, and the grid rows are left exactly as they
            // were.
            if (pack.Rate == null) return;
            DataGrid grid = pack.Grid;
            var dataList = pack.Rate.ListData;
            // These locals are reused for every row; decimal.TryParse overwrites each one, writing
            // 0 when a field is missing or does not parse.
            var invoiceQTY = new decimal(0);
            var ninvoiceMoney = new decimal(0);
            var unitPrice = new decimal(0);
            var discount = new decimal(0);
            var tax = new decimal(0);
            int type = 0;
            // Every rate row runs over all grid rows, so with several rate rows the values from
            // the last one are what remain in the grid.
            dataList.ForEach(rowdata =>
            {
                // type is captured outside the lambda, but it is reassigned at the start of each
                // rate row before the switch below reads it.
                type = Convert.ToInt16(((IDictionary<string, object>)rowdata)["basistype"]);
                decimal rate = Convert.ToDecimal(((IDictionary<string, object>)rowdata)["rate"]);
                for (int i = 0; i < gridData.Count; i++)
                {
                    IHashObject data = (IHashObject)gridData[i];
                    // A missing or non-numeric price, quantity, discount or tax becomes 0, so that
                    // row's money also becomes 0.
                    decimal.TryParse(data.GetValue<string>("nsaleprice"), out unitPrice);
                    decimal.TryParse(data.GetValue<string>("invoiceqty"), out invoiceQTY);
                    decimal.TryParse(data.GetValue<string>("discount"), out discount);
                    decimal.TryParse(data.GetValue<string>("tax"), out tax);
                    ((IDictionary<string, object>)data)["ninvoicemoney"] = invoiceQTY * unitPrice * discount * (1 + (tax / 100));
                    // ninvoicemoney has just been set to qty × price × discount × (1 + tax/100)
                    // and is read back here; e.g. qty 2, price 10, discount 0.9, tax 13 gives 2 ×
                    // 10 × 0.9 × 1.13 = 20.34.
                    decimal.TryParse(data.GetValue<string>("ninvoicemoney"), out ninvoiceMoney);
                    // Example with ninvoicemoney 20.34: basistype 0 with rate 7 gives invoicemoney
                    // 142.38; basistype 1 with rate 2 gives 10.17.
                    switch (type)
                    {
                        case 0:
                            ((IDictionary<string, object>)data)["invoicemoney"] = ninvoiceMoney * rate;
                            // The optional columns are converted only when the row already has
                            // them, so grids without these fields keep their shape.
                            if (((IDictionary<string, object>)data).ContainsKey("invoicemoneyex")) ((IDictionary<string, object>)data)["invoicemoneyex"] = data.GetValue<decimal>("ninvoicemoneyex") * rate;
                            if (((IDictionary<string, object>)data).ContainsKey("completetotal")) ((IDictionary<string, object>)data)["completetotal"] = data.GetValue<decimal>("ncompletetotal") * rate;
                            // This must follow the invoicemoney assignment above, because the
                            // remaining amount is total minus the freshly converted invoicemoney.
                            if (((IDictionary<string, object>)data).ContainsKey("uninvoicemoneyex") && ((IDictionary<string, object>)data).ContainsKey("total")) ((IDictionary<string, object>)data)["uninvoicemoneyex"] = data.GetValue<decimal>("total") - data.GetValue<decimal>("invoicemoney");
                            break;
                        // With basistype 1 a rate of 0 makes the decimal division throw
                        // DivideByZeroException.
                        case 1:
                            ((IDictionary<string, object>)data)["invoicemoney"] = ninvoiceMoney / rate;
                            if (((IDictionary<string, object>)data).ContainsKey("invoicemoneyex")) ((IDictionary<string, object>)data)["invoicemoneyex"] = data.GetValue<decimal>("ninvoicemoneyex") / rate;
                            if (((IDictionary<string, object>)data).ContainsKey("completetotal")) ((IDictionary<string, object>)data)["completetotal"] = data.GetValue<decimal>("ncompletetotal") / rate;
                            if (((IDictionary<string, object>)data).ContainsKey("uninvoicemoneyex") && ((IDictionary<string, object>)data).ContainsKey("total")) ((IDictionary<string, object>)data)["uninvoicemoneyex"] = data.GetValue<decimal>("total") - data.GetValue<decimal>("invoicemoney");
                            break;
                    }
                    // Writes back at position i, so gridData must be in the same row order as the
                    // grid.
                    grid.ModifyRowData(i, data);
                }
            });
        }

        /// <summary>
        /// Converts the edited row's ncompletetotal into completetotal, rounds it through ToTotal,
        /// and refreshes that row in the grid that raised the column change. Unlike
        /// CalcInvoiceQtyAndMoney, it has no early return when pack.Rate is null.
        /// </summary>
        protected void CalcCompleteTotal(IHashObject data, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            pack.Rate.ListData.ForEach(rowdata =>
            {
                decimal convertrate = Convert.ToDecimal(((IDictionary<string, object>)rowdata)["rate"]);
                int btype = Convert.ToInt16(((IDictionary<string, object>)rowdata)["basistype"]);
                if (btype == 0)
                {
                    ((IDictionary<string, object>)data)["completetotal"] = (data.GetValue<decimal>("ncompletetotal") * convertrate).ToTotal();
                }
                // If basistype is neither 0 nor 1, completetotal keeps its old value, but the row
                // is still refreshed below.
                if (btype == 1)
                {
                    ((IDictionary<string, object>)data)["completetotal"] = (data.GetValue<decimal>("ncompletetotal") / convertrate).ToTotal();
                }
                e.Column.OwningGrid.ModifyRowData(e.RowIndex, data);
            });
        }

        /// <summary>
        /// 换算完成总价标准
        /// </summary>
        /// <param name="data"></param>
        /// <param name="e"></param>
        /// <remarks>要带出数量0,数量为null时不计算,在商品编号回调中不计算</remarks>
        protected void CalcCompleteTotalStandard(IHashObject data, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            // Performs the same per-row conversion as CalcCompleteTotal and, for purchase-move and
            // purchase-back bills, also rebuilds the header total.
            pack.Rate.ListData.ForEach(rowdata =>
            {
                decimal convertrate = Convert.ToDecimal(((IDictionary<string, object>)rowdata)["rate"]);
                int btype = Convert.ToInt16(((IDictionary<string, object>)rowdata)["basistype"]);
                if (btype == 0)
                {
                    ((IDictionary<string, object>)data)["completetotal"] = (data.GetValue<decimal>("ncompletetotal") * convertrate).ToTotal();
                }
                if (btype == 1)
                {
                    ((IDictionary<string, object>)data)["completetotal"] = (data.GetValue<decimal>("ncompletetotal") / convertrate).ToTotal();
                }
                e.Column.OwningGrid.ModifyRowData(e.RowIndex, data);
                #region 修改选单联价格或表格大计
                // The header total is recomputed inside the rate loop, once per rate row, after
                // the edited row has been written back.
                if (pack.BillType == BillType.BillTypePurchaseMove || pack.BillType == BillType.BillTypePurchaseBack)
                {
                    decimal total = 0;
                    IHashObjectList list = new HashObjectList();
                    // Rows are read from the grid by index, so the sum sees the value that
                    // ModifyRowData just stored for the edited row.
                    for (int i = 0; i < pack.Grid.RecordCount; i++)
                    {
                        IHashObject aa = pack.Grid.GetRowData(i);
                        list.Add(aa);
                    }
                    if (list != null)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            IHashObject rowdata_total = list[i];
                            // The header sums the original-currency ncompletetotal, not the
                            // converted completetotal; e.g. rows of 100 and 50.5 give 150.5.
                            total += rowdata_total.GetValue<decimal>("ncompletetotal");
                        }
                    }
                    // The header field is set first, and its value is then passed to
                    // ChangeCompleteTotal as a decimal.
                    pack.NCompleteTotal.Value = total;
                    ChangeCompleteTotal(Convert.ToDecimal(pack.NCompleteTotal.Value));
                }
                #endregion
            });
        }

        /// <summary>
        /// 换算总价（帐户）
        /// </summary>
        /// <param name="gridData"></param>
        protected void CalcCompleteTotalAccount(IList gridData)
        {
            // Recomputes ncompletetotal for each supplied row as completeqty × curmtaxprice (e.g.
            // 3 × 12.5 = 37.5), then converts it into completetotal with the rate.
            pack.Rate.ListData.ForEach(rowdata =>
            {
                decimal convertrate = Convert.ToDecimal(((IDictionary<string, object>)rowdata)["rate"]);
                int btype = Convert.ToInt16(((IDictionary<string, object>)rowdata)["basistype"]);
                // Each row must carry "__rowIndex", which is used below to find the grid row to
                // update.
                foreach (IHashObject row in gridData)
                {
                    ((IDictionary<string, object>)row)["ncompletetotal"] = row.GetValue<decimal>("completeqty") * row.GetValue<decimal>("curmtaxprice");

                    // With basistype 0 and a rate of 2, the 37.5 example gives completetotal 75
                    // before ToTotal rounding.
                    if (btype == 0)
                    {
                        ((IDictionary<string, object>)row)["completetotal"] = (row.GetValue<decimal>("ncompletetotal") * convertrate).ToTotal();
                    }
                    if (btype == 1)
                    {
                        ((IDictionary<string, object>)row)["completetotal"] = (row.GetValue<decimal>("ncompletetotal") / convertrate).ToTotal();
                    }

                    //当选择数量为null时，清除金额
                    if (row.GetValue<decimal?>("completeqty") == null)
                    {
                        ((IDictionary<string, object>)row)["ncompletetotal"] = null;
                        ((IDictionary<string, object>)row)["completetotal"] = null;
                    }

                    // Basic sale and basic share bills keep these rows in the combination grid;
                    // every other bill type writes to the main grid.
                    if (pack.BillType == CarpaServer.Common.Proxy.BillType.BillTypeBasicSale ||
                        pack.BillType == CarpaServer.Common.Proxy.BillType.BillTypeBasicShare)
                    {
                        pack.GridCombination.ModifyRowData(row.GetValue<int>("__rowIndex"), row);
                    }
                    else
                        pack.Grid.ModifyRowData(row.GetValue<int>("__rowIndex"), row);
                }
            });
        }

        /// <summary>
        /// 合计行输入框变化时重设表单数据
        /// </summary>
        /// <param name="totalMoney"></param>
        /// <param name="grid"></param>
        protected void ModifyTotalText(decimal totalMoney, DataGrid grid, IHashObject gridData, int index)
        {
            // Converts a total typed into the total row rather than the row's own ninvoicemoney;
            // invoicemoneyex is still taken from the row's ninvoicemoneyex, which defaults to 0
            // when missing.
            if (pack.Rate == null)
                return;
            pack.Rate.ListData.ForEach(rowdata =>
            {
                // As with the other rate loops, the values from the last rate row are the ones
                // left in gridData and in the grid.
                decimal rate = Convert.ToDecimal(((IDictionary<string, object>)rowdata)["rate"]);
                int btype = Convert.ToInt16(((IDictionary<string, object>)rowdata)["basistype"]);
                if (btype == 0)
                {
                    ((IDictionary<string, object>)gridData)["invoicemoney"] = (totalMoney * rate).ToTotal();
                    ((IDictionary<string, object>)gridData)["invoicemoneyex"] = (gridData.GetValue<decimal>("ninvoicemoneyex", 0) * rate).ToTotal();
                }
                if (btype == 1)
                {
                    ((IDictionary<string, object>)gridData)["invoicemoney"] = (totalMoney / rate).ToTotal();
                    ((IDictionary<string, object>)gridData)["invoicemoneyex"] = (gridData.GetValue<decimal>("ninvoicemoneyex", 0) / rate).ToTotal();
                }
                // The row is refreshed at the caller-supplied index in the caller-supplied grid,
                // not in pack.Grid.
                grid.ModifyRowData(index, gridData);
            });
        }

        /// <summary>
        /// 发票金额明细变化时重设表单数据
        /// </summary>
        /// <param name="grid"></param>
        protected void ModifyInvoice(DataGrid grid, IHashObject gridData, int index)
        {
            // Used when invoice detail amounts change; both converted columns come from the row's
            // own n-prefixed fields, defaulting to 0, e.g. ninvoicemoney 100 with basistype 1 and
            // rate 4 gives 25 before ToTotal.
            pack.Rate.ListData.ForEach(rowdata =>
            {
                decimal rate = Convert.ToDecimal(((IDictionary<string, object>)rowdata)["rate"]);
                int btype = Convert.ToInt16(((IDictionary<string, object>)rowdata)["basistype"]);
                if (btype == 0)
                {
                    ((IDictionary<string, object>)gridData)["invoicemoney"] = (gridData.GetValue<decimal>("ninvoicemoney", 0) * rate).ToTotal();
                    ((IDictionary<string, object>)gridData)["invoicemoneyex"] = (gridData.GetValue<decimal>("ninvoicemoneyex", 0) * rate).ToTotal();
                }
                if (btype == 1)
                {
                    ((IDictionary<string, object>)gridData)["invoicemoney"] = (gridData.GetValue<decimal>("ninvoicemoney", 0) / rate).ToTotal();
                    ((IDictionary<string, object>)gridData)["invoicemoneyex"] = (gridData.GetValue<decimal>("ninvoicemoneyex", 0) / rate).ToTotal();
                }
                grid.ModifyRowData(index, gridData);
            });
        }

        /// <summary>
        /// Takes the first non-null of Grid, GridIn and GridOut. The stock query runs only when
        /// that grid has an accountqty column; selectedData is modified in place and returned.
        /// </summary>
        private IHashObject doStockCheckSerialGoodsChosen(IHashObject selectedData)
        {
            DataGrid grid = pack.Grid ?? pack.GridIn ?? pack.GridOut;
            //首先把序列号提出来
            selectedData["stockcheckserial"] = string.Empty;
            //如果当前获取的是台账，如果不获取，则老是看不到库存数量
            IHashObject returndata = grid.FindColumn("accountqty") == null ? null : grid.GetRowData(grid.SelectedRowIndex); 
            // The grid's selected row supplies itemid, and the selected goods supply product,
            // warehouse, serial number and date fields for the stock query.
            if (returndata != null && grid.FindColumn("accountqty") != null)
            {
                //选择某一序列号然后打开选单，库存数量不正确的问题解决
                //如果选择了对应的序列号，这个序列号一定是启用了序列号管理的，那么当某个序列号不属于当前仓库的时候，需要更新库存数量
                var StaQtyData = new HashObject()
                {
                    { "PTypeID", selectedData.GetValue<string>("typeid", string.Empty) },
                    { "KTypeID", selectedData.GetValue<string>("ktypeid", string.Empty) },
                    { "GoodsNumber", selectedData.GetValue<string>("goodsnumber", string.Empty) },//序列号
                    { "ItemID", returndata.GetValue<string>("itemid", "0") }
                    , {"producedate",selectedData.GetValue<string>("producedate",string.Empty) }
                    , {"validdate", selectedData.GetValue<string>("validdate",string.Empty)}
                };
                //保质期参数传入。

                AppBillUtils.GetGoodsOnlyCargoWithItem(pack, selectedData);
                // CargoID is sent only when the grid has a cargo column; it prefers cargoid, then
                // outcargoid, and falls back to 0.
                if (grid.FindColumn("cargoid") != null || grid.FindColumn("outcargoid") != null)
                    StaQtyData.Add("CargoID", selectedData.ContainsKey("cargoid") ? selectedData["cargoid"] : (selectedData.ContainsKey("outcargoid") ? selectedData["outcargoid"] : 0));
                //如果是期初入库单和盘点单不能参与成本计算,在DoIC中写有规则
                if ((SysData.Costing == 3 || SysData.Costing == 0) && !AppUtils.CheckExists(pack.BillTypeEdit.Value.ToString(), "34,144,301"))
                    StaQtyData.Add("goodscostprice", selectedData.GetValue<string>("goodsnumberprice", string.Empty) != string.Empty ? selectedData.GetValue<string>("goodsnumberprice") : (selectedData.GetValue<string>("goodscostprice", string.Empty) != string.Empty ? selectedData.GetValue<string>("goodscostprice") : string.Empty));//高级成本金额
                // When the form has no IfWx control, a new CheckBox is used in its place so the
                // IsChecked test below has an object to read.
                CheckBox ifxw = pack.Form.FindControl<CheckBox>("IfWx");
                if (ifxw == null)
                    ifxw = new CheckBox();
                if (ifxw.IsChecked)
                {
                    StaQtyData.Add("ifwx", 1);
                    // Assigning through the indexer sets CargoID to 0 even when the column check
                    // above added no CargoID.
                    StaQtyData["CargoID"] = 0;
                }
                // Bill types 145, 146, 141 and 142 are flagged with ifcommission and likewise
                // query with CargoID 0.
                if (AppUtils.CheckExists(pack.BillTypeEdit.Value.ToString(), "145,146,141,142"))
                {
                    StaQtyData.Add("ifcommission", 1);
                    StaQtyData["CargoID"] = 0;
                }
                // The flag is passed as a string, and it defaults to "0" when selectedData does
                // not have it.
                StaQtyData["isSelectedGoodsNo"] = selectedData.GetValue<string>("isSelectedGoodsNo", "0");
                #region 库存查看参数添加：添加对库存封顶表值的查询
                // More query parameters are taken from selectedData here, before the service call.
                ClientBillUtils.GetStockQtyUnitIdParam(StaQtyData, selectedData);
                #endregion

                var itemRes = Service.GetGoodsStocksQTY(StaQtyData);
                // On a null or empty result, the existing accountqty and unit-quantity values in
                // selectedData are kept.
                if (itemRes != null && itemRes.Count > 0)
                {
                    selectedData["accountqty"] = itemRes.GetValue<decimal?>("accountqty");
                    //选择序列号的时候，返出单位换算数据
                    selectedData["saleunitqty"] = itemRes.GetValue<string>("saleunitqty");
                    selectedData["buyunitqty"] = itemRes.GetValue<string>("buyunitqty");
                    selectedData["stockunitqty"] = itemRes.GetValue<string>("stockunitqty");
                }
                // Puts the refreshed stock and unit quantities into the grid's selected row.
                grid.ModifySelectedRowData(selectedData);
            }
            // The selected row is written again here, so the grid holds the data before the serial
            // panel loads it from selectedData.
            if (pack != null)
            {
                //这行要置位，表格重新刷新，不然Grid因为里面不存数据所以定位不了
                grid.ModifySelectedRowData(selectedData);
                new SerialPanelRunner(pack).SerialPanelLoadData(selectedData);
            }
            return selectedData;
        }
    }
}
