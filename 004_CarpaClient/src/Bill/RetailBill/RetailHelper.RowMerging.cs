/*
 * Merges a newly scanned product into an existing retail grid row and applies the result of a
 * serial-number edit window to a row. MargeRow finds the target row from newRowData's __rowIndex
 * and selects it. Depending on TraDevVersion, vchType and vflag, it either opens an input window
 * and returns early or adds the scanned quantity or serial data to the row. It then caps the row,
 * writes it back and recomputes it. Promotion quantities are recalculated through retailBillAction
 * unless the product's cached pdummy value is "1". SnCodeWindowPreProcess sets a row's quantity
 * from the window. It rejects the change if the retail amount would exceed 1,000,000,000, and
 * otherwise stores the returned serial details.
 */
#region

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Common;
using CarpaClient.Other;
using CarpaClient.Report;
using CarpaClient;
using CarpaClient.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using CarpaServer.Common.Proxy;
using CarpaServer.Bill.RetailBill.Proxy;
using ClientBillUtils = CarpaClient.Vch.ClientBillUtils;

#endregion

namespace CarpaClient.Bill.RetailBill
{
    public partial class RetailHelper
    {
        /// <summary>
        /// newRowData must carry the __rowIndex of the row being merged into. The weight is the
        /// quantity to add, and when it is zero it is derived from total and tmpPrice.
        /// </summary>
        public void MargeRow(IHashObject newRowData, IHashObject ptypeRow, int vflag, decimal weight, decimal tmpPrice, decimal total)
        {
            var grid = retailBillAction.Form.Grid;
            // The row is selected first because the later calls use SelectedRowIndex,
            // SelectedRowData and ModifySelectedRowData.
            grid.SetSelectedRowIndex(newRowData.GetValue<int>("__rowIndex"), false);
            IHashObject row = grid.GetRowData(newRowData.GetValue<int>("__rowIndex"));
            // Under version 2 delivery bills, a row with a nonzero pgmancode gets an input window
            // instead of a quantity increase. The promotion recalculation still runs for non-dummy
            // products, and the rest of the merge is skipped.
            if (CarpaClient.SysData.TraDevVersion == 2 && retailBillAction.vchType == VchType.RGDELIVERY)
                if (row.GetValue<int>("pgmancode", 0) != 0)
                {
                    PopUpMxmMangeInput(grid.SelectedRowIndex, grid, row);
                    if (CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeRow.GetValue<string>("ptypeid"), "pdummy").ToString() != "1")
                        retailBillAction.CalcPromoSingFullQty();
                    return;
                }
            // Retail orders open their window only when pgmancode is exactly 1, not for any
            // nonzero value.
            if (CarpaClient.SysData.TraDevVersion == 2 && retailBillAction.vchType == VchType.RETAILORDER)
                if (row.GetValue<int>("pgmancode", 0) == 1)
                {
                    PopUpMxmInput(grid.SelectedRowIndex, grid, row);
                    if (CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeRow.GetValue<string>("ptypeid"), "pdummy").ToString() != "1")
                        retailBillAction.CalcPromoSingFullQty();
                    return;
                }
            // Under version 3, a serial-managed row opens the serial window only when vflag is 0.
            // With vflag 1 the row falls through to the serial merge below.
            if (CarpaClient.SysData.TraDevVersion == 3)
                if (row.GetValue<int>("snmancode", 0) != 0 && vflag == 0)
                {
                    PopUpSnCodeWindow(grid.SelectedRowIndex, grid, row);
                    if (CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeRow.GetValue<string>("ptypeid"), "pdummy").ToString() != "1")
                        retailBillAction.CalcPromoSingFullQty();
                    return;
                }
            if (CarpaClient.SysData.TraDevVersion == 3 && vflag == 1)
            {
                ClientBillUtils.CheckVchtypeBarCodeCombine(ptypeRow, BillType.SOBILL, retailBillAction.vchType, retailBillAction.ktypeid);
                ClientBillUtils.GetDupRow(ptypeRow, grid.SaveData(), BillType.SOBILL, retailBillAction.vchType);
                if (newRowData.Count > 0)
                {
                    grid.GetRowData(newRowData.GetValue<int>("__rowIndex"));
                    MargeSnCode(row, ptypeRow);
                    row["sndetails"] = ptypeRow["sndetails"];
                    // With snmancode 1 the quantity is taken from the scanned row. Otherwise it
                    // grows by one, for example from 2 to 3.
                    if (ptypeRow.GetValue<int>("snmancode", 0) == 1)
                        row["qty"] = ptypeRow["qty"];
                    else
                        row["qty"] = row.GetValue<decimal>("qty", new decimal(0.0)) + new decimal(1);

                    retailBillAction.havePtype = true;
                }
            }
            else
            {
                // A zero weight is derived from the amount. For example, total 12 at tmpPrice 4
                // gives weight 3. If tmpPrice is also 0, weight stays 0.
                if (weight == new decimal(0.0))
                    weight = tmpPrice == new decimal(0.0) ? weight : CarpaClient.FormatData.FormatQty(total / tmpPrice);
                decimal oldTotal = row.GetValue<decimal>("total", new decimal(0.0));
                row["qty"] = row.GetValue<decimal>("qty", new decimal(0.0)) + weight;
                ClientBillUtils.RowComput(row, "qty");
                if (total != new decimal(0.0))
                {
                    // The scanned amount is added to the row's earlier amount after the qty recompute,
                    // so that a nonzero scanned total takes precedence over the amount computed from the quantity.
                    row["total"] = oldTotal + total;
                    ClientBillUtils.RowComput(row, "total");
                }
            }
            // The row is capped before it is written back to the grid.
            CheckMaxTotal(row);
            grid.ModifySelectedRowData(row);
            int index = grid.SelectedRowIndex;
            IHashObject data = grid.SelectedRowData;
            // With no selected row the method returns before clearing InputCode, setting havePtype
            // or recalculating promotions.
            if (data == null)
                return;
            grid.ModifyRowData(index, ClientBillUtils.RowComput(data, "qty"));
            retailBillAction.Form.InputCode.Text = string.Empty;
            retailBillAction.havePtype = true;
            if (CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeRow.GetValue<string>("ptypeid"), "pdummy").ToString() != "1")
                retailBillAction.CalcPromoSingFullQty();
        }

        /// <summary>
        /// This applies the serial window's result to the row at rowIndex. The row object is edited
        /// in place, since tmprow and rowData are the same reference.
        /// </summary>
        private void SnCodeWindowPreProcess(GetSnEditAction action, int rowIndex, DataGrid grid, IHashObject rowData)
        {
            IHashObject tmprow = rowData;
            decimal qty = new decimal();
            //条码检查出多个单品，根据条码流程要求选择条码
            if (tmprow.GetValue<int>("snmancode", 0) == 1)
                qty = Convert.ToDecimal(action.ReturnQty);
            else
                qty = (decimal)rowData.GetValue<int>("qty", 1);
            decimal oldQty = rowData.GetValue<decimal>("qty");
            tmprow["qty"] = qty;
            // An empty retailprice counts as 0. For example, qty 3 at retailprice 10 gives 30.
            decimal tprice = qty *
                             (Galbenia.Windows.Common.CustomString.Empty(tmprow.GetValue<string>("retailprice", string.Empty)) ? 0 : tmprow.GetValue<decimal>("retailprice"));
            // Above the limit, the old quantity is restored and pushed to the selected row, and a
            // message is shown. The method returns before the discount, recompute and serial
            // details are applied.
            if (tprice > (decimal)1000000000)
            {

                tmprow["qty"] = oldQty;
                grid.ModifySelectedRowData(tmprow);
                GraspMessageBox.Show("运算结果零售金额列超过允许的值，系统将自动还原为修改前的值!");
                return;
            }
            //20110707 处理没折扣且单价为0的 直接下单的数据
            tmprow["discount"] = tmprow.GetValue<decimal>("discount") == 0 ? 1 : tmprow.GetValue<decimal>("discount");
            ClientBillUtils.RowComput(tmprow, "qty");
            tmprow["sndetails"] = action.ReturnData;
            // The result is written to rowIndex, not necessarily to the selected row.
            grid.ModifyRowData(rowIndex, tmprow);
        }
    }
}
