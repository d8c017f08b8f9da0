/*
 * Validates and saves a stock overflow bill, whose rows, unlike gift rows, carry a price and a
 * total. CheckDetails checks each row and, for rows entered in the second unit, changes the price
 * to the price per base unit. It then stores the summed quantity and money in bill.Ext and
 * bill.ntotalmoney. The row-by-row writer sends DbName "OverFlowBill" to GP_InsertLoseBill, while
 * the table writer sends every row to GP_InsertOverFlowBillDT in one call. Both writers then move
 * attachment rows from the bill GUID to the numeric bill id.
 */
#region

using System;
using System.Data;
using CarpaServer.Service;

#endregion

namespace CarpaServer.Vch
{
    public class PassVchOverflow : PassVch
    {
        /// <summary>
        /// One GP_InsertLoseBill call per detail, with DbName set to "OverFlowBill" and the row's
        /// price and total included.
        /// </summary>
        protected override void BillDetailSave()
        {
            foreach (Detail detail in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@DbName", "OverFlowBill");
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@Qty", detail.qty);
                    dbHelper.AddParameter("@Price", detail.price);
                    dbHelper.AddParameter("@Total", detail.total);
                    dbHelper.AddParameter("@Comment", detail.Base);
                    dbHelper.AddParameter("@intIsUnit2", detail.isunittwo);
                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(detail));
                    // The input cost price is sent only when bill.flag is 1; otherwise 0 is sent.
                    dbHelper.AddParameter("@InputCostPrice", bill.flag == 1 ? detail.inputcostprice : 0);
                    dbHelper.AddParameter("@GoodsNumber", detail.goodsnumber);
                    dbHelper.AddParameter("@ProduceDate", detail.producedate);
                    dbHelper.AddParameter("@ValidDate", detail.validdate);
                    dbHelper.AddParameter("@GoodsBTypeID", detail.goodsbtypeid);
                    dbHelper.AddParameter("@GoodsCostPrice", detail.goodsnumberprice);
                    dbHelper.AddParameter("@HandZeroCost", detail.handzerocost);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.ExecuteReturnValueProcedure("GP_InsertLoseBill");
                }
                catch (Exception e)
                {
                    utils.CheckSystemExceptionError(true, e, "创建单据明细失败，请确认后重试！");
                }
            }
            // With a non-empty billguid, both attachment tables get the bill's BillNumberID for
            // the rows keyed by that GUID.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID" +
                                            " WHERE BillGuid=@BillGuid;" +
                                            "UPDATE BillAttachFiles SET BillNumberID=@BillNumberID" +
                                            " WHERE BillGuid=@BillGuid");
            }
        }


        protected override void BillDetailSaveDT()
        {
            // The 29 names must match the 29 cols[i++] assignments one for one; unlike the gift
            // table there is no DbName column, and MPrice comes before CargoId.
            String[] cols = {
                                "BillNumberID", "PTypeID", "Qty", "Price", "Total", "Comment", "IsUnit2", "Serial", "InputCostPrice", "GoodsNumber",
                                "ProduceDate", "ValidDate", "GoodsBTypeID", "GoodsCostPrice", "HandZeroCost", "STypeID","UnitId","NUnitId","NQty",
                                "UnitRate","NUnitMsg","MUnitId","MQty","MUnitRate","MUnitMsg","MPrice","CargoId","ItemId","IsCombined"
                            };
            DataTable dt = new DataTable();
            foreach (string col in cols)
            {
                dt.Columns.Add(col);
            }
            foreach (Detail detail in bill.Details)
            {
                // i starts again at 0 for each row, so BillNumberID is always the first value
                // written.
                int i = 0;
                DataRow row = dt.NewRow(); 
                row[cols[i++]] = bill.billnumberid;
                row[cols[i++]] = detail.typeid;
                row[cols[i++]] = detail.qty;
                row[cols[i++]] = detail.price;
                row[cols[i++]] = detail.total;
                row[cols[i++]] = detail.Base;
                row[cols[i++]] = detail.isunittwo;
                row[cols[i++]] = utils.CheckSerialStr(detail);
                row[cols[i++]] = bill.flag == 1 ? detail.inputcostprice : 0;
                row[cols[i++]] = detail.goodsnumber;
                row[cols[i++]] = detail.producedate;
                row[cols[i++]] = detail.validdate;
                row[cols[i++]] = detail.goodsbtypeid;
                row[cols[i++]] = detail.goodsnumberprice;
                row[cols[i++]] = detail.handzerocost;
                row[cols[i++]] = bill.stypeid;
                row[cols[i++]] = detail.UnitId;
                row[cols[i++]] = detail.NUnitId;
                row[cols[i++]] = detail.NQty;
                row[cols[i++]] = detail.UnitRate;
                row[cols[i++]] = detail.NUnitMsg;
                row[cols[i++]] = detail.MUnitId;
                row[cols[i++]] = detail.MQty;
                row[cols[i++]] = detail.MUnitRate;
                row[cols[i++]] = detail.MUnitMsg;
                row[cols[i++]] = detail.MPrice;
                row[cols[i++]] = detail.CargoId;
                row[cols[i++]] = detail.ItemId;
                row[cols[i++]] = detail.IsCombined;
               
                dt.Rows.Add(row);
            }

            try
            {
                // All rows are passed as one @details table in a single procedure call.
                dbHelper.AddParameter("@details", dt);
                dbHelper.ExecuteReturnValueProcedure("GP_InsertOverFlowBillDT");
            }
            catch (Exception e)
            {
                utils.CheckSystemExceptionError(true, e, "创建单据明细失败，请确认后重试！");
            }
            // The same attachment update as in BillDetailSave runs after the table insert.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID" +
                                            " WHERE BillGuid=@BillGuid;" +
                                            "UPDATE BillAttachFiles SET BillNumberID=@BillNumberID" +
                                            " WHERE BillGuid=@BillGuid");
            }
        }

        /// <summary>
        /// 校验明细
        /// </summary>
        protected override void CheckDetails()
        {
            //基本检查
            base.CheckDetails();

            decimal totalQty = 0;
            decimal totalMoney = 0;

            //校验新列
            bool bIfWx = bill.ifWX == 1;
            // The third check entry is turned off when bill.ifWX is 1.
            bool[] defaultColCheck = { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, !bIfWx };
            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail detail = bill.Details[i];

                // A detail with no store of its own falls back to the bill header's store.
                utils.CheckDetailNewCol(detail, defaultColCheck, string.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeid : detail.ktypeid);

                //校验商品是否有效
                utils.CheckDetailsPType(detail);
                //校验数量是否 > 0
                utils.CheckQty(detail);

                //校验标准价 按辅助单位
                if (detail.isunittwo == 1 && detail.Ext.unitrate != 0)
                {
                    // For a row in the second unit, the price is divided by the unit rate and
                    // rounded to 4 places, e.g. 12 with a rate of 5 gives 2.4; a rate of 0 leaves
                    // the price unchanged, and total is not recalculated.
                    detail.price = AppUtils.Round(detail.price / detail.Ext.unitrate, 4);
                }

                //校验序列号

                utils.CheckSeriaDetails(detail, true, false);

                totalQty += Convert.ToDecimal(detail.qty);
                // totalMoney adds up each row's total as given, not price times quantity.
                totalMoney += Convert.ToDecimal(detail.total);
            }

            bill.Ext.totalQty = totalQty;
            bill.Ext.totalMoney = totalMoney;
            // The same money total is also written to ntotalmoney.
            bill.ntotalmoney = totalMoney;
        }

        protected override string AutoCreateComment()
        {
            // Uses the first detail's name and the employee's name, e.g. 报溢【A】等：B, so at least one
            // detail row is required.
            return string.Format("报溢【{0}】等：{1}", bill.Details[0].fullname, bill.efullname);
        }
    }
}
