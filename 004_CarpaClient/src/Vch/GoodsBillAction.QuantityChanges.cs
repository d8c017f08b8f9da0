using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaServer.Vch.Proxy;
using CarpaServer.Common.Proxy;
using System.Collections;
using System.Collections.Generic;
using CarpaServer.Common;
using CarpaServer.Vch;

namespace CarpaClient.Vch
{

    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService where TForm : Form
                                                                                                             where TService : GoodsBillServiceProxy
    {
        /// <summary>
        /// Reads the exchange rate, takes the grid data and asks Service for the currency basis
        /// type. When the reply arrives, the callback walks the rows and computes each row's
        /// invoice money into the captured locals.
        /// </summary>
        public void SetInvoiceMoney()
        {
            // Convert.ToDecimal throws a FormatException on empty or non-numeric rate text, so a
            // bad rate stops the method before any grid is read.
            decimal rate = Convert.ToDecimal(this.pack.ExchangeRate.Text);
            decimal nInvoiceMoney = 0M;
            decimal invoiceQty = 0M;
            decimal nsaleprice = 0M;
            decimal discount = 0M;
            decimal tax = 0M;
            // Exchange bills keep rows in two grids, so both the in and out grids are read. Every
            // other bill type goes to the single-grid branch.
            if (this.pack.BillType == BillType.SaleBd || this.pack.BillType == BillType.PurchaseBd)
            {
                DataGrid gridIn = pack.GridIn;
                DataGrid gridOut = pack.GridOut;
                // The SaveData lists are taken before the service request, and the callback
                // iterates these captured lists rather than reading the grids again.
                IList gridDataIn = gridIn.SaveData();
                IList gridDataOut = gridOut.SaveData();
                var s = this.Service;
                string id = this.pack.Currency.Value.ToString();
                s.GetAc_CurrencyBasisType(id, delegate(IHashObject result)
                {
                    foreach (IHashObject gridDatum in gridDataIn)
                    {
                        // break, not continue: the first row lacking qty or invoicenqty ends the
                        // loop, and every later row in this grid is skipped.
                        if (!gridDatum.ContainsKey("qty") || !gridDatum.ContainsKey("invoicenqty"))
                            break;
                        // Invoice quantity is converted by unitrate before pricing. For example,
                        // invoicenqty 3 × unitrate 12 = 36, and with nsaleprice 2 and tax 13 the
                        // money is 36 × 2 × 1.13 = 81.36.
                        invoiceQty = gridDatum.GetValue<decimal>("invoicenqty") * gridDatum.GetValue<decimal>("unitrate");
                        nsaleprice = gridDatum.GetValue<decimal>("nsaleprice");
                        discount = gridDatum.GetValue<decimal>("discount");
                        tax = gridDatum.GetValue<decimal>("tax");
                        // Each iteration overwrites nInvoiceMoney, so after the loop it holds the
                        // value of the last row processed.
                        nInvoiceMoney = invoiceQty * nsaleprice * (1 + tax / 100);
                    }
                    // The out grid follows the same row rule and overwrites the locals left by the
                    // in-grid loop.
                    foreach (IHashObject gridDatum in gridDataOut)
                    {
                        if (!gridDatum.ContainsKey("qty") || !gridDatum.ContainsKey("invoicenqty"))
                            break;
                        invoiceQty = gridDatum.GetValue<decimal>("invoicenqty") * gridDatum.GetValue<decimal>("unitrate");
                        nsaleprice = gridDatum.GetValue<decimal>("nsaleprice");
                        discount = gridDatum.GetValue<decimal>("discount");
                        tax = gridDatum.GetValue<decimal>("tax");
                        nInvoiceMoney = invoiceQty * nsaleprice * (1 + tax / 100);
                    }
                });
            }
            else
            {
                // This branch always reads pack.Grid, including for SaleOrder and PurchaseOrder.
                // The other methods here switch those types to GridCombination.
                DataGrid grid = pack.Grid;
                IList gridData = grid.SaveData();
                var s = this.Service;
                string id = this.pack.Currency.Value.ToString();
                s.GetAc_CurrencyBasisType(id, delegate(IHashObject result)
                {
                    foreach (IHashObject gridDatum in gridData)
                    {
                        if (!gridDatum.ContainsKey("qty") || !gridDatum.ContainsKey("invoicenqty"))
                            break;
                        invoiceQty = gridDatum.GetValue<decimal>("invoicenqty") * gridDatum.GetValue<decimal>("unitrate");
                        nsaleprice = gridDatum.GetValue<decimal>("nsaleprice");
                        discount = gridDatum.GetValue<decimal>("discount");
                        tax = gridDatum.GetValue<decimal>("tax");
                        nInvoiceMoney = invoiceQty * nsaleprice * (1 + tax / 100);
                    }
                });
            }
        }

        /// <summary>
        /// 完成数量改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCompleteQtyChange(object sender, ColumnChangeEventArgs e)
        {
            // Stops at once for rows without qty or completeqty, which the existing comment ties
            // to combination goods.
            var data = (IHashObject)e.RowData;
            //系统中存在组合商品
            if (!data.ContainsKey("qty") || !data.ContainsKey("completeqty"))
                return;

            // Exchange bills recalculate over both grids. All other types recompute the
            // single-grid total and then this row's ncompletetotal.
            if (pack.BillType != BillType.SaleBd && pack.BillType != BillType.PurchaseBd)
            {
                // The bill total is summed from completeqty, price, discount and tax of every row,
                // not from ncompletetotal, so it does not depend on the row update that follows.
                OneGridCompleteQtyChange();
                // The row's completed total is written only when ntaxtotal is set and qty is
                // non-zero. A missing qty counts as 0 here.
                if (data["ntaxtotal"] != null && data.GetValue<decimal>("qty", 0M) != 0M)
                {
                    // The rounding order matches OneGridCompleteQtyChange: ToTotal(qty × price),
                    // then × discount × (1 + tax/100), then ToTotal again. For example, 4 × 2.5 =
                    // 10, × 0.9 = 9, × 1.13 = 10.17.
                    data["ncompletetotal"] = ((data.GetValue<decimal>("completeqty") * data.GetValue<decimal>("nsaleprice")).ToTotal() * data.GetValue<decimal>("discount") * (data.GetValue<decimal>("tax") / 100 + 1)).ToTotal();
                }
                // Currency.Value must be non-null, because ToString is called on it directly.
                var id = this.pack.Currency.Value.ToString();
                Service.GetAc_CurrencyBasisType(id, delegate(IHashObject result)
                {
                });
            }
            else
            {
                //采购换货单或销售换货单
                DoubleGridCompleteQtyChange();
            }
        }
        
        /// <summary>
        /// 完成金额改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCompleteTotalChange(object sender, ColumnChangeEventArgs e)
        {
            // The grid update runs only inside the service callback, so it happens after the reply
            // and uses the captured sender and e. Context.FormContext must be a GoodsBillUI or the
            // cast throws.
            var data = (IHashObject)e.RowData;
            var id = this.pack.Currency.Value.ToString();
            Service.GetAc_CurrencyBasisType(id, delegate(IHashObject result)
            {
                ((GoodsBillUI)this.Context.FormContext).GridCompleteTotalChange(sender, e);
            });
        }
        
        /// <summary>
        /// 使完成总件数和金额品重计算
        /// </summary>
        public void doCompleteQtyChangeAll()
        {
            // For exchange bills, the two-grid recalculation runs only when every row in both
            // grids has qty and completeqty. Any row missing either key ends the method with
            // nothing changed.
            if (pack.BillType == BillType.SaleBd || pack.BillType == BillType.PurchaseBd)
            {
                IList gridInData = pack.GridIn.SaveData();
                IList gridOutData = pack.GridOut.SaveData();

                //判断当前单据表体是否是组合商品
                //遍历系统中是否存在组合产品
                foreach (IHashObject item in gridInData)
                {
                    if (!item.ContainsKey("qty") || !item.ContainsKey("completeqty"))
                        return;
                }
                foreach (IHashObject item in gridOutData)
                {
                    if (!item.ContainsKey("qty") || !item.ContainsKey("completeqty"))
                        return;
                }
                DoubleGridCompleteQtyChange();
            }
            else
            {
                // An anonymous type holds the list so it can be reassigned with a value of the
                // same shape when the order grid is chosen.
                var t = new { gridData = pack.Grid.SaveData() };
                bool isConditon = true;
                if (pack.BillType == BillType.SaleOrder || pack.BillType == BillType.PurchaseOrder)
                {
                    // SaleOrder and PurchaseOrder read GridCombination, the same grid
                    // OneGridCompleteQtyChange selects for them.
                    t = new { gridData = pack.GridCombination.SaveData() };
                }

                // isConditon stays true only if no row has both qty and completeqty. One such row
                // is enough to continue, unlike the all-rows rule of the two-grid branch.
                foreach (IHashObject item in t.gridData)
                {
                    if (item.ContainsKey("qty") && item.ContainsKey("completeqty"))
                    {
                        isConditon = false;
                    }
                }
                //判断当前单据表体是否是组合商品
                //遍历系统中是否存在组合产品
                if (isConditon)
                    return;
                OneGridCompleteQtyChange();
                var id = this.pack.Currency.Value.ToString();
                Service.GetAc_CurrencyBasisType(id, delegate(IHashObject result)
                {
                });
            }
        }
        
        /// <summary>
        /// one分录把每个件数乘以单价就是金额，求和
        /// </summary>
        public void OneGridCompleteQtyChange()
        {
            // Sums completed money over every row of the bill's grid and publishes the sum as the
            // bill's completed total.
            decimal completeQty = 0;
            decimal nSalePrice = 0;
            decimal totalMoney = 0;
            decimal discount = 0;
            decimal taxrate = 0;

            IHashObjectList data = new HashObjectList();

            //设置不同单据的网格
            DataGrid grid = pack.Grid;
            // The grid choice must match the one doCompleteQtyChangeAll checks. Otherwise the keys
            // tested there and the rows summed here would come from different grids.
            if(pack.BillType==BillType.PurchaseOrder || pack.BillType == BillType.SaleOrder)
            {
                grid = pack.GridCombination;
            }
            //通过网格获取所有数据
            for (int i = 0; i < grid.RecordCount; i++)
            {
                // Rows are read live from the grid by index for 0 ≤ i < RecordCount.
                IHashObject rowData = (IHashObject)grid.GetRowData(i);
                data.Add(rowData);
            }

            if (data != null)
            {
                for (int i = 0; i < data.Count; i++)
                {
                    IHashObject rowData = (IHashObject)data[i];
                    // decimal.TryParse sets the out value to 0 when parsing fails, so a row with a
                    // missing or unparsable field adds 0 instead of throwing.
                    decimal.TryParse(rowData.GetValue<string>("nsaleprice"), out nSalePrice);
                    decimal.TryParse(rowData.GetValue<string>("completeqty"), out completeQty);
                    decimal.TryParse(rowData.GetValue<string>("discount"), out discount);
                    decimal.TryParse(rowData.GetValue<string>("tax"), out taxrate);
                    // Each row is (completeQty × price) passed through ToTotal, then × discount ×
                    // (1 + tax/100), passed through ToTotal again and added. For example, 2 × 5.5
                    // = 11, × 1 × 1 = 11.
                    totalMoney = totalMoney + ((completeQty * nSalePrice).ToTotal()* discount * (taxrate / 100 + 1)).ToTotal();
                }
            }
            // The control and the nCompleteTotal field receive the same sum. The value is then
            // read back from the control for ChangeCompleteTotal.
            pack.NCompleteTotal.Value = nCompleteTotal = totalMoney;
            ChangeCompleteTotal(Convert.ToDecimal(this.pack.NCompleteTotal.Value));
        }

        /// <summary>
        /// 四方协议和销售换货单使用两个grid的计算
        /// </summary>
        public void DoubleGridCompleteQtyChange()
        {
            //totalIn:换进 totalOut:换出
            decimal completeQty = 0;
            // Sums completed money separately for the in grid and the out grid, then combines the
            // two with a sign that depends on the bill type.
            decimal nSalePrice = 0;
            decimal totalMoneyIn = 0;
            decimal totalMoneyOut = 0;
            decimal discount = 0;
            decimal taxrate = 0;
            IHashObjectList data = new HashObjectList();
            IHashObjectList data2 = new HashObjectList();
            //通过网格获取所有数据
            for (int i = 0; i < pack.GridIn.RecordCount; i++)
            {
                IHashObject rowData = (IHashObject)pack.GridIn.GetRowData(i);
                data.Add(rowData);
            }
            //通过网格获取所有数据
            for (int i = 0; i < pack.GridOut.RecordCount; i++)
            {
                IHashObject rowData = (IHashObject)pack.GridOut.GetRowData(i);
                data2.Add(rowData);
            }
            if (data != null)
            {
                for (int i = 0; i < data.Count; i++)
                {
                    IHashObject rowData = (IHashObject)data[i];
                    decimal.TryParse(rowData.GetValue<string>("nsaleprice"), out nSalePrice);
                    decimal.TryParse(rowData.GetValue<string>("completeqty"), out completeQty);
                    decimal.TryParse(rowData.GetValue<string>("discount"), out discount);
                    decimal.TryParse(rowData.GetValue<string>("tax"), out taxrate);
                    // Here the whole product goes through ToTotal once, with no separate rounding
                    // of qty × price as in the one-grid version.
                    totalMoneyIn += (completeQty * nSalePrice * discount * (taxrate / 100 + 1)).ToTotal();
                }
            }
            if (data2 != null)
            {
                for (int i = 0; i < data2.Count; i++)
                {
                    IHashObject rowData = (IHashObject)data2[i];
                    decimal.TryParse(rowData.GetValue<string>("nsaleprice"), out nSalePrice);
                    decimal.TryParse(rowData.GetValue<string>("completeqty"), out completeQty);
                    decimal.TryParse(rowData.GetValue<string>("discount"), out discount);
                    decimal.TryParse(rowData.GetValue<string>("tax"), out taxrate);
                    totalMoneyOut += (completeQty * nSalePrice * discount * (taxrate / 100 + 1)).ToTotal();
                }
            }
            // PurchaseBd gives out − in and SaleBd gives in − out. With in 100 and out 30, SaleBd
            // gives 70 and PurchaseBd gives −70. For any other type neither line runs, and
            // ChangeCompleteTotal receives the control's previous value.
            if (pack.BillType == BillType.PurchaseBd) pack.NCompleteTotal.Value = nCompleteTotal = -totalMoneyIn + totalMoneyOut;
            if (pack.BillType == BillType.SaleBd) pack.NCompleteTotal.Value = nCompleteTotal = totalMoneyIn - totalMoneyOut;
            ChangeCompleteTotal(Convert.ToDecimal(this.pack.NCompleteTotal.Value));
        }

        /// <summary>
        /// 开票数量改变需要计算开票金额
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doInvoiceQtyChange(object sender, ColumnChangeEventArgs e)
        {
            // Exchange bills go straight to the two-grid recalculation. The unit conversion
            // between invoicenqty and invoiceqty below runs only for single-grid bills.
            if (pack.BillType == BillType.SaleBd || pack.BillType == BillType.PurchaseBd)
            {
                DoubleGridInvoiceQtyChange((IHashObject)e.RowData, e.Column.OwningGrid, e.RowIndex);
            }
            else
            {
                var data = (IHashObject)e.RowData;
                var grid = e.Column.OwningGrid;
                // Editing invoicenqty sets invoiceqty = invoicenqty × unitrate, with unitrate
                // defaulting to 1, for example 5 × 12 = 60. ModifyRowData then writes the row back
                // to the grid.
                if (e.Column.DataField.Equals("invoicenqty"))
                {
                    data["invoiceqty"] = data.GetValue<decimal>("invoicenqty", 0M) * data.GetValue<decimal>("unitrate", 1M);
                    grid.ModifyRowData(e.RowIndex, data, true);
                }
                else if (e.Column.DataField.Equals("invoiceqty"))
                {
                    // The reverse conversion divides invoiceqty by unitrate, for example 60 / 12 =
                    // 5. It runs only when unitrate is present, and a unitrate of 0 throws a
                    // DivideByZeroException.
                    if (data["unitrate"] != null)
                        data["invoicenqty"] = data.GetValue<decimal>("invoiceqty", 0M) / data.GetValue<decimal>("unitrate", 1M);
                }
                // The recalculation uses e.RowData after the conversion above, so the invoice
                // money reflects the updated invoiceqty.
                OneGridInvoiceQtyChange((IHashObject)e.RowData, e.Column.OwningGrid, e.RowIndex);
            }

            //如果勾选开票不等总金额时改变
            if (InvoiceMoreThanTotal())
                (this.pack.Form.FindControl<CheckBox>("IfInvoice") ?? new CheckBox()).IsChecked = true;
            else
                (this.pack.Form.FindControl<CheckBox>("IfInvoice") ?? new CheckBox()).IsChecked = false;
        }

        /// <summary>
        /// 使开票总件数和金额品重计算
        /// </summary>
        public void doInvoiceQtyChangeAll()
        {
            // Recalculates every row of both exchange grids. Each call re-sums both grids, so the
            // bill total is recomputed once per row.
            if (pack.BillType == BillType.SaleBd || pack.BillType == BillType.PurchaseBd)
            {
                IList gridInData = pack.GridIn.SaveData();
                IList gridOutData = pack.GridOut.SaveData();

                if (gridInData != null)
                {
                    for (int i = 0; i < gridInData.Count; i++)
                    {
                        IHashObject rowData = (IHashObject)gridInData[i];
                        // Row i of the SaveData list is treated as grid row i when the row index
                        // is passed on.
                        DoubleGridInvoiceQtyChange(rowData, pack.GridIn, i);
                    }
                }
                if (gridOutData != null)
                {
                    for (int i = 0; i < gridOutData.Count; i++)
                    {
                        IHashObject rowData = (IHashObject)gridOutData[i];
                        DoubleGridInvoiceQtyChange(rowData, pack.GridOut, i);
                    }
                }
            }
            else
            {
                var data = pack.Grid.SaveData();
                // For SaleOrder and PurchaseOrder, the list source and the grid passed per row are
                // both GridCombination, so row indexes refer to the same grid.
                if (pack.BillType == BillType.SaleOrder || pack.BillType == BillType.PurchaseOrder)
                {
                    data = pack.GridCombination.SaveData();
                }

                if (data != null)
                {
                    for (int i = 0; i < data.Count; i++)
                    {
                        IHashObject rowData = (IHashObject)data[i];
                        if (pack.BillType == BillType.SaleOrder || pack.BillType == BillType.PurchaseOrder)
                        {
                            OneGridInvoiceQtyChange(rowData, pack.GridCombination, i);
                        }
                        else OneGridInvoiceQtyChange(rowData, pack.Grid, i);
                    }
                }
            }
            //如果勾选开票不等总金额时改变
            if (InvoiceMoreThanTotal())
                (this.pack.Form.FindControl<CheckBox>("IfInvoice") ?? new CheckBox()).IsChecked = true;
            else
                (this.pack.Form.FindControl<CheckBox>("IfInvoice") ?? new CheckBox()).IsChecked = false;
           
        }

        /// <summary>
        /// one分录开票件数改变金额就要改变相应的值
        /// 点击计算按钮也是遍历单据单身da
        /// </summary>
        public void OneGridInvoiceQtyChange(IHashObject rowData, DataGrid grid, int rowIndex)
        {
            // First recomputes the bill's invoice total from every row of the grid. Then it
            // derives this row's tax-inclusive and tax-exclusive invoice money from its own
            // fields.
            decimal invoiceQty = 0;
            decimal nSalePrice = 0;
            decimal totalMoney = 0;
            decimal discount = 0;
            decimal taxrate = 0;

            IHashObjectList data = new HashObjectList();

            //设置不同单据的网格
            DataGrid gridAll = pack.Grid;
            if (pack.BillType == BillType.SaleOrder || pack.BillType == BillType.PurchaseOrder)
            {
                gridAll = pack.GridCombination;
            }
            //通过网格获取所有数据
            for (int i = 0; i < gridAll.RecordCount; i++)
            {
                IHashObject rowAllData = (IHashObject)gridAll.GetRowData(i);
                data.Add(rowAllData);
            }

            if (data != null)
            {
                for (int i = 0; i < data.Count; i++)
                {
                    IHashObject rowAllData = (IHashObject)data[i];
                    // Null rows are skipped instead of being parsed.
                    if (rowAllData == null)
                        continue;
                    decimal.TryParse(rowAllData.GetValue<string>("nsaleprice"), out nSalePrice);
                    decimal.TryParse(rowAllData.GetValue<string>("invoiceqty"), out invoiceQty);
                    decimal.TryParse(rowAllData.GetValue<string>("discount"), out discount);
                    decimal.TryParse(rowAllData.GetValue<string>("tax"), out taxrate);
                    // Unlike completed money, invoice money is summed without ToTotal. For
                    // example, 10 × 3 × 0.95 × 1.13 = 32.205.
                    totalMoney += invoiceQty * nSalePrice * discount * (taxrate / 100 + 1);
                }
            }
            // The control and the nInvoiceTotal field receive the same sum before it is passed to
            // ChangeInvoiceTotal.
            pack.NInvoiceMoney.Value = nInvoiceTotal = totalMoney;
            this.ChangeInvoiceTotal(Convert.ToDecimal(this.pack.NInvoiceMoney.Value));

            // The row passed in is parsed on its own, so its stored amounts follow its current
            // price, quantity, discount and tax.
            decimal.TryParse(rowData.GetValue<string>("nsaleprice"), out nSalePrice);
            decimal.TryParse(rowData.GetValue<string>("invoiceqty"), out invoiceQty);
            decimal.TryParse(rowData.GetValue<string>("discount"), out discount);
            decimal.TryParse(rowData.GetValue<string>("tax"), out taxrate);

            // ninvoicemoney includes tax and ninvoicemoneyex excludes it. With the numbers above
            // these are 32.205 and 28.5.
            rowData["ninvoicemoney"] = (invoiceQty * nSalePrice * discount * (taxrate / 100 + 1));
            rowData["ninvoicemoneyex"] = (invoiceQty * nSalePrice * discount);

            this.ChangeGridInvoiceTotal(Convert.ToDecimal(rowData["ninvoicemoney"]), rowData, rowIndex, grid);
        }

        /// <summary>
        /// 四方协议和销售换货单使用两个grid的计算
        /// </summary>
        public void DoubleGridInvoiceQtyChange(IHashObject rowData, DataGrid grid, int rowIndex)
        {
            //totalIn:换进 totalOut:换出
            decimal invoiceQty = 0;
            // Sums invoice money separately for the in and out grids, combines them by bill type,
            // then sets the passed row's ninvoicemoney.
            decimal nSalePrice = 0;
            decimal totalMoneyIn = 0;
            decimal totalMoneyOut = 0;
            decimal discount = 0;
            decimal taxrate = 0;
            IHashObjectList data = new HashObjectList();
            IHashObjectList data2 = new HashObjectList();
            //通过网格获取所有数据
            for (int i = 0; i < pack.GridIn.RecordCount; i++)
            {
                IHashObject rowAllData = (IHashObject)pack.GridIn.GetRowData(i);
                data.Add(rowAllData);
            }
            //通过网格获取所有数据
            for (int i = 0; i < pack.GridOut.RecordCount; i++)
            {
                IHashObject rowAllData2 = (IHashObject)pack.GridOut.GetRowData(i);
                data2.Add(rowAllData2);
            }
            if (data != null)
            {
                for (int i = 0; i < data.Count; i++)
                {
                    IHashObject rowAllData = (IHashObject)data[i];
                    decimal.TryParse(rowAllData.GetValue<string>("nsaleprice"), out nSalePrice);
                    decimal.TryParse(rowAllData.GetValue<string>("invoiceqty"), out invoiceQty);
                    decimal.TryParse(rowAllData.GetValue<string>("discount"), out discount);
                    decimal.TryParse(rowAllData.GetValue<string>("tax"), out taxrate);
                    // Each row adds invoiceqty × price × discount × (1 + tax/100) with no
                    // rounding. A failed parse makes that factor 0.
                    totalMoneyIn += invoiceQty * nSalePrice * discount * (taxrate / 100 + 1);
                }
            }
            if (data2 != null)
            {
                for (int i = 0; i < data2.Count; i++)
                {
                    IHashObject rowAllData = (IHashObject)data2[i];
                    decimal.TryParse(rowAllData.GetValue<string>("nsaleprice"), out nSalePrice);
                    decimal.TryParse(rowAllData.GetValue<string>("invoiceqty"), out invoiceQty);
                    decimal.TryParse(rowAllData.GetValue<string>("discount"), out discount);
                    decimal.TryParse(rowAllData.GetValue<string>("tax"), out taxrate);
                    totalMoneyOut += invoiceQty * nSalePrice * discount * (taxrate / 100 + 1);
                }
            }
            // Same sign rule as the completed total: PurchaseBd gives out − in and SaleBd gives in
            // − out. Other types leave NInvoiceMoney unchanged.
            if (pack.BillType == BillType.PurchaseBd) pack.NInvoiceMoney.Value = nInvoiceTotal = -totalMoneyIn + totalMoneyOut;
            if (pack.BillType == BillType.SaleBd) pack.NInvoiceMoney.Value = nInvoiceTotal = totalMoneyIn - totalMoneyOut;
            this.ChangeCompleteTotal(Convert.ToDecimal(this.pack.NInvoiceMoney.Value));

            decimal.TryParse(rowData.GetValue<string>("nsaleprice"), out nSalePrice);
            decimal.TryParse(rowData.GetValue<string>("invoiceqty"), out invoiceQty);
            decimal.TryParse(rowData.GetValue<string>("discount"), out discount);
            decimal.TryParse(rowData.GetValue<string>("tax"), out taxrate);

            // Only the tax-inclusive ninvoicemoney is set on the row here.
            rowData["ninvoicemoney"] = (invoiceQty * nSalePrice * discount * (taxrate / 100 + 1));

            this.ChangeGridInvoiceTotal(Convert.ToDecimal(rowData["ninvoicemoney"]), rowData, rowIndex, grid);
        }

        /// <summary>
        /// 开票明细表中的开票金额改变时行表头的开票金额改变
        /// </summary>
        public void doGridNInvoiceMoneyChange(object sender, ColumnChangeEventArgs e)
        {
            //获取网格
            DataGrid grid = e.Column.OwningGrid;
            //获取行数据
            IHashObject rowData = (IHashObject)e.RowData;
            //获取当前行改变的值
            decimal ninvoicemoney = 0;
            // The edited row's own invoice money is parsed once and later passed to
            // ChangeGridInvoiceTotal. An unparsable value becomes 0.
            decimal.TryParse(rowData.GetValue<string>("ninvoicemoney"), out ninvoicemoney);
            //获取整单的开票金额
            if (pack.BillType == BillType.SaleBd || pack.BillType == BillType.PurchaseBd)
            {
                //换货单的换进换出处理
                decimal sum = 0;
                // Exchange bills total the stored ninvoicemoney of each row rather than
                // recomputing it from quantity and price, so a hand-edited amount is kept.
                decimal sumIn = 0;
                decimal sumOut = 0;
                IHashObjectList data = new HashObjectList();
                IHashObjectList data2 = new HashObjectList();
                //通过网格获取所有数据
                for (int i = 0; i < pack.GridIn.RecordCount; i++)
                {
                    IHashObject rowAllData = (IHashObject)pack.GridIn.GetRowData(i);
                    data.Add(rowAllData);
                }
                //通过网格获取所有数据
                for (int i = 0; i < pack.GridOut.RecordCount; i++)
                {
                    IHashObject rowAllData2 = (IHashObject)pack.GridOut.GetRowData(i);
                    data2.Add(rowAllData2);
                }
                if (data != null)
                {
                    for (int i = 0; i < data.Count; i++)
                    {
                        IHashObject rowAllData = (IHashObject)data[i];
                        // sum is reused as the TryParse target, so a row whose value fails to
                        // parse adds 0 rather than the previous row's amount.
                        decimal.TryParse(rowAllData.GetValue<string>("ninvoicemoney"), out sum);
                        sumIn += sum;
                    }
                }
                if (data2 != null)
                {
                    for (int i = 0; i < data2.Count; i++)
                    {
                        IHashObject rowAllData = (IHashObject)data2[i];
                        decimal.TryParse(rowAllData.GetValue<string>("ninvoicemoney"), out sum);
                        sumOut += sum;
                    }
                }
                // With sumIn 50 and sumOut 20, PurchaseBd gives −30 and SaleBd gives 30.
                if (pack.BillType == BillType.PurchaseBd) pack.NInvoiceMoney.Value = nInvoiceTotal = -sumIn + sumOut;
                if (pack.BillType == BillType.SaleBd) pack.NInvoiceMoney.Value = nInvoiceTotal = sumIn - sumOut;
                this.ChangeInvoiceTotal(Convert.ToDecimal(this.pack.NInvoiceMoney.Value));

                this.ChangeGridInvoiceTotal(ninvoicemoney, rowData, e.RowIndex, grid);
            }
            else
            {
                // Single-grid bills always read pack.Grid here, even for order bill types.
                decimal totalMoney = 0;
                decimal sum = 0;

                IHashObjectList data = new HashObjectList();
                //通过网格获取所有数据
                for (int i = 0; i < pack.Grid.RecordCount; i++)
                {
                    IHashObject rowAllData = (IHashObject)pack.Grid.GetRowData(i);
                    data.Add(rowAllData);
                }
                // For these report types, the edited column decides which of ninvoicemoney or
                // ninvoicemoneyex is recomputed from the other. All other types go to
                // ChangeGridInvoiceTotal.
                if (pack.BillType == BillType.AssembleReport || pack.BillType == BillType.LeisureReport
                    || pack.BillType == BillType.InventRpt || pack.BillType == BillType.DiffRpt)
                {
                    //一个字段金额和汇率金额的相互改变，并且税率改变不变税前金额，改变总金额（公式中设置）
                    this.ChangeGridInvoiceMoney(rowData, e.RowIndex, grid, e.Column.DataField);
                }
                else this.ChangeGridInvoiceTotal(ninvoicemoney, rowData, e.RowIndex, grid);
                // The bill total is the plain sum of the rows' ninvoicemoney values, using the
                // rows read before the per-row update above.
                if (data != null)
                {
                    for (int i = 0; i < data.Count; i++)
                    {
                        IHashObject rowAllData = (IHashObject)data[i];
                        decimal.TryParse(rowAllData.GetValue<string>("ninvoicemoney"), out sum);
                        totalMoney += sum;
                    }
                }
                // The control and nInvoiceTotal get the same total before ChangeInvoiceTotal runs.
                pack.NInvoiceMoney.Value = nInvoiceTotal = totalMoney;
                this.ChangeInvoiceTotal(Convert.ToDecimal(this.pack.NInvoiceMoney.Value));
            }
            //如果勾选开票不等总金额时改变
            if (InvoiceMoreThanTotal())
                (this.pack.Form.FindControl<CheckBox>("IfInvoice") ?? new CheckBox()).IsChecked = true;
            else
                (this.pack.Form.FindControl<CheckBox>("IfInvoice") ?? new CheckBox()).IsChecked = false;
        }

        /// <summary>
        /// Reached after a row's invoice money is recalculated or edited, from
        /// OneGridInvoiceQtyChange, DoubleGridInvoiceQtyChange and doGridNInvoiceMoneyChange.
        /// </summary>
        public void ChangeGridInvoiceTotal(decimal totalMoney, IHashObject gridData, int index, DataGrid grid)
        {
            // Currency.Value must be non-null, because ToString is called on it directly.
            var id = this.pack.Currency.Value.ToString();

            Service.GetAc_CurrencyBasisType(id, delegate(IHashObject result)
            {
            });
        }

        public void ChangeGridInvoiceMoney(IHashObject gridData, int index, DataGrid grid, string columnName)
        {
            // t.gridData refers to the caller's row object, so the assignments below change that
            // row in place.
            var t = new { gridData = gridData, index = index, grid = grid };
            // Editing the tax-inclusive amount recomputes the tax-exclusive one, for example 113 /
            // 1.13 = 100 at tax 13. A tax of −100 makes the divisor 0 and throws.
            if (columnName.Equals("ninvoicemoney"))
            {
                //含税改变去除税=>去除税
                t.gridData["ninvoicemoneyex"] = (t.gridData.GetValue<decimal>("ninvoicemoney") / (t.gridData.GetValue<decimal>("tax") / 100 + 1));
            }

            else if (columnName.Equals("ninvoicemoneyex"))
            {
                //去除税改变_稅=>不变化
                t.gridData["ninvoicemoney"] = (t.gridData.GetValue<decimal>("ninvoicemoneyex") * (t.gridData.GetValue<decimal>("tax") / 100 + 1));
            }

            // The currency lookup runs after the in-place update, whichever column was edited.
            var id = this.pack.Currency.Value.ToString();
            Service.GetAc_CurrencyBasisType(id, delegate(IHashObject result)
            {
            });
        }
    }
}
