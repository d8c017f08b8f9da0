/*
 * Saves the detail lines of a purchase-return bill, checks them first, and updates the original
 * purchase lines they return against. The class overrides steps of PassVch, and the base class
 * decides when each step runs. CheckDetails validates each line and stores quantity and money
 * totals on the bill. BillDetailSaveDT reads those totals after writing the lines. BillDetailSave
 * writes the lines one at a time, and BillDetailSaveDT sends them all at once as table parameters.
 * When QtyBuyBack is on, a line linked to an original purchase bill may not return more than that
 * line has left, and Save then adds the returned quantity to that line's BackQty.
 */
using System;
using CarpaServer.Common;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
public class PassVchBuyBack : PassVch
{
    /// <summary>
    /// Writes the bill one line at a time, with one GP_InsertBuyBackBill call per detail. After all
    /// lines are written, it links any attachments filed under the bill's GUID to the bill number.
    /// </summary>
    protected override void BillDetailSave()
    {
        foreach (Detail detail in bill.Details)
        {
            #region 按单退货校验
            if (paramBase.QtyBuyBack)
            {
                // Only lines that name an original bill are checked, so a line with
                // oldBillNumberId 0 skips the quantity limit. The query returns a row only while
                // Qty minus BackQty still covers this line. For example, with Qty 10, BackQty 7
                // and a line qty of 4, no row comes back and the over-return message is raised.
                if (detail.oldBillNumberId != 0)
                {
                    string oldSql = "SELECT ISNULL(Qty,0) AS Qty FROM BuyBill WHERE BillNumberID=@oldbillnumberid AND [ID]=@oldid\r\n                        AND (ISNULL(Qty,0)-ISNULL(BackQty,0))>=@qty";
                    dbHelper.AddParameter("@oldbillnumberid", detail.oldBillNumberId);
                    dbHelper.AddParameter("@oldid", detail.oldId);
                    dbHelper.AddParameter("@qty", detail.qty);
                    VchUtils.CheckError(dbHelper.SelectFirstRow(oldSql) == null, "按单退货的商品数量不能大于原采购入库单的商品数量！");
                }
            }
            #endregion

            try
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@PTypeID", detail.typeid);
                dbHelper.AddParameter("@Qty", detail.qty);
                dbHelper.AddParameter("@SalePrice", detail.price);
                dbHelper.AddParameter("@Discount", detail.discount);
                dbHelper.AddParameter("@DiscountPrice", detail.discountprice);
                dbHelper.AddParameter("@JobNo", string.Empty);
                dbHelper.AddParameter("@Total", detail.discounttotal);
                dbHelper.AddParameter("@MakeDate", bill.billdate);
                dbHelper.AddParameter("@TaxPrice", detail.taxprice);
                dbHelper.AddParameter("@TaxTotal", detail.taxtotal);
                dbHelper.AddParameter("@Comment", detail.Base);
                dbHelper.AddParameter("@intisUnit2", detail.isunittwo);
                dbHelper.AddParameter("@Serial", utils.CheckSerialStr(detail));
                dbHelper.AddParameter("@OldID", detail.oldId);
                dbHelper.AddParameter("@OldBillNumberID", detail.oldBillNumberId);
                // The entered cost price is kept when bill.flag is 1 or when the line references
                // an original bill. In every other case 0 is stored.
                dbHelper.AddParameter("@InputCostPrice", bill.flag == 1 || detail.oldBillNumberId != 0 ? detail.inputcostprice : 0);
                dbHelper.AddParameter("@GoodsNumber", detail.goodsnumber);
                dbHelper.AddParameter("@ProduceDate", detail.producedate);
                dbHelper.AddParameter("@ValidDate", detail.validdate);
                dbHelper.AddParameter("@GoodsBTypeID", detail.goodsbtypeid);
                dbHelper.AddParameter("@GoodsCostPrice", detail.goodsnumberprice);
                dbHelper.AddParameter("@HandZeroCost", detail.handzerocost);
                dbHelper.AddParameter("@Tax", detail.tax);
                dbHelper.AddParameter("@SaleTotal", detail.total);
                dbHelper.AddParameter("@KTypeID", detail.ktypeid);
                dbHelper.AddParameter("@STypeID", bill.stypeid);
                dbHelper.ExecuteReturnValueProcedure("GP_InsertBuyBackBill");
            }
            catch (Exception ex)
            {
                // Any database failure while inserting a line is reported through the same generic
                // message about failing to create bill details.
                utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
            }
        }

        if (bill.billguid != "")
        {
            // Both attachment tables are rekeyed in one batch so that the log and the file rows
            // point to the same bill number.
            string activeSql = "UPDATE BillAttachFilesLog SET BillNumberID=@attachbillnumberid WHERE BillGuid=@attachbillguid";
            activeSql += ";UPDATE BillAttachFiles SET BillNumberID=@attachbillnumberid WHERE BillGuid=@attachbillguid";
            dbHelper.AddParameter("@attachbillnumberid", bill.billnumberid.ToString());
            dbHelper.AddParameter("@attachbillguid", bill.billguid);
            dbHelper.ExecuteNonQuerySQL(activeSql);
        }
    }

    /// <summary>
    /// Builds every detail line into one DataTable and writes them all with a single
    /// GP_InsertBuyBackBillDT call. It runs the bulk quantity check first, then the insert, then
    /// the totals update and attachment linking.
    /// </summary>
    protected override void BillDetailSaveDT()
    {
        // These 57 names are the column order for the table sent to GP_InsertBuyBackBillDT. Each
        // row below is filled by position through j++, so adding, removing or reordering a name
        // here needs the matching assignment moved as well.
        string[] a = new string[] { 
        "BillNumberID", "PTypeID", "Qty"
        , "SalePrice", "Discount", "DiscountPrice", "JobNo", "Total", "MakeDate", "TaxPrice"
        , "TaxTotal", "Comment", "intisUnit2", "Serial", "OldID", "OldBillNumberID", "InputCostPrice", "GoodsNumber", "ProduceDate", "ValidDate"
        , "GoodsBTypeID", "GoodsCostPrice", "HandZeroCost", "Tax", "SaleTotal", "KTypeID", "STypeID", "TaxMoney", "NSalePrice", "NSaleTotal"
        , "NDiscountPrice", "NTotal", "NTaxPrice", "NTaxTotal", "NTaxMoney", "CargoId", "UnitId", "NUnitId", "NQty", "UnitRate"
        , "NUnitMsg", "MUnitId", "MQty", "MUnitRate", "MUnitMsg", "MSalePrice", "MDiscountPrice", "MTaxPrice", "CurMSalePrice", "CurMDiscountPrice", 
        "CurMTaxPrice", "ItemId", "IsCombined", "CompleteQty" ,"InvoiceQty", "InvoiceMoney", "NInvoiceMoney"
        };

        DataTable d = new DataTable();
        DataTable d2 = new DataTable();

        int j = 0;
        for (; j < a.Length; j++)
        {
            // Columns.Add(name) creates string columns, so each value assigned below is stored as
            // its string form in the table.
            d.Columns.Add(a[j]);
        }

        // This smaller table holds just the original-bill reference and quantity of each line, for
        // the over-return check.
        d2.Columns.Add("OldBillNumberID");
        d2.Columns.Add("OldID");
        d2.Columns.Add("Qty");

        foreach (Detail detail in bill.Details)
        {
            DataRow dr = d.NewRow();
            j = 0;
            dr[a[j++]] = bill.billnumberid;
            dr[a[j++]] = detail.typeid;
            dr[a[j++]] = detail.qty;
            dr[a[j++]] = detail.price;
            dr[a[j++]] = detail.discount;
            dr[a[j++]] = detail.discountprice;
            dr[a[j++]] = string.Empty;
            dr[a[j++]] = detail.discounttotal;
            dr[a[j++]] = bill.billdate;
            dr[a[j++]] = detail.taxprice;
            dr[a[j++]] = detail.taxtotal;
            dr[a[j++]] = detail.Base;
            dr[a[j++]] = detail.isunittwo;
            dr[a[j++]] = utils.CheckSerialStr(detail);
            dr[a[j++]] = detail.oldId;
            dr[a[j++]] = detail.oldBillNumberId;
            dr[a[j++]] = bill.flag == 1 || detail.oldBillNumberId != 0 ? detail.inputcostprice : 0;
            dr[a[j++]] = detail.goodsnumber;
            dr[a[j++]] = detail.producedate;
            dr[a[j++]] = detail.validdate;
            dr[a[j++]] = detail.goodsbtypeid;
            dr[a[j++]] = detail.goodsnumberprice;
            dr[a[j++]] = detail.handzerocost;
            dr[a[j++]] = detail.tax;
            dr[a[j++]] = detail.total;
            dr[a[j++]] = detail.ktypeid;
            dr[a[j++]] = bill.stypeid;
            dr[a[j++]] = detail.TaxMoney;
            dr[a[j++]] = detail.NSalePrice;
            dr[a[j++]] = detail.NSaleTotal;
            dr[a[j++]] = detail.NDiscountPrice;
            dr[a[j++]] = detail.NTotal;
            dr[a[j++]] = detail.NTaxPrice;
            dr[a[j++]] = detail.NTaxTotal;
            dr[a[j++]] = detail.NTaxMoney;
            dr[a[j++]] = detail.CargoId;
            dr[a[j++]] = detail.UnitId;
            dr[a[j++]] = detail.NUnitId;
            dr[a[j++]] = detail.NQty;
            dr[a[j++]] = detail.UnitRate;
            dr[a[j++]] = detail.NUnitMsg;
            dr[a[j++]] = detail.MUnitId;
            dr[a[j++]] = detail.MQty;
            dr[a[j++]] = detail.MUnitRate;
            dr[a[j++]] = detail.MUnitMsg;
            dr[a[j++]] = detail.MSalePrice;
            dr[a[j++]] = detail.MDiscountPrice;
            dr[a[j++]] = detail.MTaxPrice;
            dr[a[j++]] = detail.CurMSalePrice;
            dr[a[j++]] = detail.CurMDiscountPrice;
            dr[a[j++]] = detail.CurMTaxPrice;
            dr[a[j++]] = detail.ItemId;
            dr[a[j++]] = detail.IsCombined;
            dr[a[j++]] = detail.completeqty;
            // The three invoice columns carry the line's values only when bill.isini is 1, and 0
            // otherwise.
            dr[a[j++]] = bill.isini == 1 ? detail.invoiceqty : 0;
            dr[a[j++]] = bill.isini == 1 ? detail.invoicemoney : 0;
            dr[a[j++]] = bill.isini == 1 ? detail.ninvoicemoney : 0;
            d.Rows.Add(dr);

            DataRow dr2 = d2.NewRow();
            dr2["OldBillNumberID"] = detail.oldBillNumberId;
            dr2["OldID"] = detail.oldId;
            dr2["Qty"] = detail.qty;
            d2.Rows.Add(dr2);
        }

        #region 按单退货校验
        // The bulk check is skipped when bill.isini is 1. The check fails if
        // GP_InsertBuyBackBillDTCheck returns any row for the submitted lines.
        if (bill.isini != 1 && paramBase.QtyBuyBack)
        {
            IHashObjectList iList = null;
            try
            {
                dbHelper.AddParameter("@tb", d2);
                iList = dbHelper.ProcedureSelect("GP_InsertBuyBackBillDTCheck");
            }
            catch (Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
            }
            VchUtils.CheckError(iList != null && iList.Count > 0, "按单退货的商品数量不能大于原采购入库单的商品数量！");
        }
        #endregion

        try
        {
            // The @tb parameter is set again here, this time to the full detail table, for the
            // insert procedure.
            dbHelper.AddParameter("@tb", d);
            dbHelper.ExecuteNonQueryProcedure("GP_InsertBuyBackBillDT");
        }
        catch (Exception ex)
        {
            utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
        }

        // Passes the totals that CheckDetails stored on the bill (quantity, complete quantity and
        // the N-currency money).
        utils.UpdateIniBillJs(bill.Ext.totalQty, bill.ncomleteQty, bill.ntotalmoney, bill.ncompletetotal);
        if (bill.billguid != "")
        {
            string activeSql = "UPDATE BillAttachFilesLog SET BillNumberID=@attachbillnumberid WHERE BillGuid=@attachbillguid";
            activeSql += ";UPDATE BillAttachFiles SET BillNumberID=@attachbillnumberid WHERE BillGuid=@attachbillguid";
            dbHelper.AddParameter("@attachbillnumberid", bill.billnumberid.ToString());
            dbHelper.AddParameter("@attachbillguid", bill.billguid);
            dbHelper.ExecuteNonQuerySQL(activeSql);
        }
    }

    /// <summary>
    /// Runs the base save first, so the bill and its lines are written before BackQty on the
    /// original purchase lines is increased.
    /// </summary>
    protected override void Save()
    {
        base.Save();
        #region 按单退货统计相关数据
        // The return quantity is booked against the original lines only when bill.flag is 1 and
        // QtyBuyBack is on.
        if (bill.flag == 1 && paramBase.QtyBuyBack)
        {
            foreach (Detail detail in bill.Details)
            {
                if (detail.oldBillNumberId != 0)
                {
                    // Adds only while the quantity still left to return covers this line, so
                    // BackQty never exceeds Qty. If the condition fails the UPDATE touches no row
                    // and the save stops with the over-return message.
                    string updateSql = "UPDATE BuyBill SET BackQty=ISNULL(BackQty,0)+@qty WHERE BillNumberID=@oldbillnumberid AND [ID]=@oldid AND (ISNULL(Qty,0)-ISNULL(BackQty,0))>=@qty;SELECT 1 AS Cnt WHERE @@ROWCOUNT>0";
                    dbHelper.AddParameter("@qty", detail.qty);
                    dbHelper.AddParameter("@oldbillnumberid", detail.oldBillNumberId);
                    dbHelper.AddParameter("@oldid", detail.oldId);
                    VchUtils.CheckError(dbHelper.SelectFirstRow(updateSql) == null, "按单退货的商品数量不能大于原采购入库单的商品数量！");
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Runs the base checks, then the per-line checks, and sums quantity, tax total, N tax total
    /// and complete quantity over all lines. The sums are stored on the bill for later steps.
    /// </summary>
    protected override void CheckDetails()
    {
        base.CheckDetails();
        decimal totalQty = 0;
        decimal totalTaxMoney = 0;
        decimal totalNTaxMoney = 0;
        decimal totalcompleteQty = 0;
        // The flags enable goods-number handling and free-item handling, and the third check is
        // always on. The ktypeid passed below falls back to the bill's value when the line has
        // none.
        bool[] optionArray = { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, true };

        for (int i = 0; i < bill.Details.Count; i++)
        {
            Detail detail = bill.Details[i];

            utils.CheckDetailNewCol(detail, optionArray, string.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeid : detail.ktypeid);
            utils.CheckGoodBillDetails(detail);
            utils.CheckGridZeroInputLimit(detail);
            utils.CheckSeriaDetails(detail, false, false);
            utils.CheckGoodNumber(detail, false);
            if (bill.checkindex < i)
            {
                string result = utils.CheckGridZero(detail);
                if (bill.flag == 1 && !bill.isStockAlarmCheckPass)
                {
                    IHashObjectList stockAlarmExList = utils.GetStockAlarmExList(bill.Details, 0, i);
                    if (stockAlarmExList != null)
                        VchUtils.CreateStockAlarmMessage(stockAlarmExList, i, 1);
                }

                // The message shows __rowIndex + 1, so the user sees a 1-based row number.
                VchUtils.CheckBillConfirm(result != string.Empty, i, "单据第{0}行商品【{1}】：\n\n{2}", detail.__rowIndex + 1, detail.fullname, result);
            }
            totalQty += detail.qty;
            totalTaxMoney += detail.taxtotal;
            totalNTaxMoney += detail.NTaxTotal;
            totalcompleteQty += detail.completeqty;
        }
        bill.Ext.totalQty = totalQty;
        // The bill's total money is the sum of the lines' tax-inclusive totals, not their pre-tax
        // totals.
        bill.Ext.totalMoney = totalTaxMoney;
        bill.ntotalmoney = totalNTaxMoney;
        bill.ncomleteQty = totalcompleteQty;
    }

    protected override void Auditing()
    {
        base.Auditing();
        // The seed is saved only when BillCodeCreateTime is "2" and flag is 1. ReturnNewBillCode
        // runs in every case.
        if (UserConfig.BillCodeCreateTime == "2" && bill.flag == 1)
        {
            utils.SaveSeed();
        }
        utils.ReturnNewBillCode();
    }

    protected override string AutoCreateComment()
    {
        // Builds the default comment from the first detail line's product name, dealbname and
        // efullname, and reads only Details[0].
        return string.Format("采购退货【{0}】等给【{1}】：{2}", bill.Details[0].fullname, bill.dealbname, bill.efullname);
    }
}
}
