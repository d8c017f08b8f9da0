/*
 * Saves an other-inbound bill on top of PassVch. During the index check, the selected business
 * category is verified through GP_OtherInOutBillOperationCheck. CheckDetails validates each row,
 * converts second-unit prices, and writes quantity and amount totals back onto the bill. Details
 * are written either with one procedure call per row or as one table passed to
 * Gp_InsertOtherInOutBillDT. Both paths then link any attachments filed under the bill GUID to the
 * new bill number.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Script;
using Galbenia.Web;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 其它入库单
    /// </summary>
    public class PassVchOtherInBill : PassVch
    {
        protected override void  CheckBillIndex()
        {
            base.CheckBillIndex();
            CheckOtherType();
        }

        private void CheckOtherType()
        {

            // Bill type 201 is sent as a fixed value, together with the branch, the operator and
            // the bill's other-in/out category.
            dbHelper.AddParameter("@BillType", 201);

            dbHelper.AddParameter("@stypeid", bill.stypeid);

            dbHelper.AddParameter("@OperatorId", UserInfo.UserID);

            dbHelper.AddParameter("@othertypeid", bill.otherinouttype);
            IHashObjectList defineList = dbHelper.ProcedureSelect("GP_OtherInOutBillOperationCheck");
            // Fails when no row comes back or its deleted column is empty. The message covers
            // three cases: an unknown category, a branch mismatch, or missing subject rights for
            // the operator.
            VchUtils.CheckError(defineList == null || defineList.Count == 0 || String.IsNullOrEmpty(defineList[0].GetValue<string>("deleted", String.Empty)), "所选业务类别不存在或与所选分支机构不匹配或操作员没有对应会计科目权限！");
            // A deleted value of "1" gets its own message about the linked subject being disabled
            // or removed.
            VchUtils.CheckError(defineList[0].GetValue<string>("deleted") == "1", "业务类别所关联的会计科目已被停用或删除！");
        }

        protected override void BillDetailSave()
        {
            // Each row is a separate procedure call, so every parameter, including the bill-level
            // ones, is added again on each pass.
            foreach (var item in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@BillType", bill.billtype);
                    dbHelper.AddParameter("@KTypeID", item.ktypeid);
                    dbHelper.AddParameter("@PTypeID", item.typeid);
                    dbHelper.AddParameter("@Qty", item.qty);
                    dbHelper.AddParameter("@Comment", item.Base);
                    dbHelper.AddParameter("@IsUnit2", item.isunittwo);
                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(item));
                    // Input cost price is sent only when bill.flag is 1; otherwise it is 0.
                    dbHelper.AddParameter("@InputCostPrice", bill.flag == 1 ? item.inputcostprice : 0);
                    dbHelper.AddParameter("@GoodsNumber", item.goodsnumber);
                    dbHelper.AddParameter("@ProduceDate", item.producedate);
                    dbHelper.AddParameter("@ValidDate", item.validdate);
                    dbHelper.AddParameter("@GoodsBTypeID", item.goodsbtypeid);
                    dbHelper.AddParameter("@GoodsCostPrice", item.goodsnumberprice);
                    dbHelper.AddParameter("@HandZeroCost", item.handzerocost);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.AddParameter("@JobNumber", item.jobnumber);
                    dbHelper.AddParameter("@GoodsNo", item.goodsno);
                    dbHelper.AddParameter("@OutFactoryDate", item.outfactorydate);
                    dbHelper.AddParameter("@GoodsOrder", item.goodsnumberprice);
                    dbHelper.AddParameter("@GoodsCostTotal", item.goodscosttotal);
                    dbHelper.AddParameter("@Price", item.price);
                    dbHelper.AddParameter("@Total", item.total);                 
                    dbHelper.ExecuteReturnValueProcedure("Gp_InsertOtherInOutBill");
                }
                catch (Exception e1)
                {
                    // A failure on any row goes to CheckSystemExceptionError with the shared
                    // detail-save message.
                    utils.CheckSystemExceptionError(true, e1, "创建单据明细失败，请确认后重试！");
                }
            }
            // Attachments uploaded under the bill's GUID get the new bill number in both the log
            // table and the file table.
            if(bill.billguid!="")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }

        protected override void BillDetailSaveDT()
        {
            // The column order here must match the order of the assignments below, because each
            // assignment uses fields[i++]; adding a column means editing both lists at the same
            // position.
            string[] fields ={ "BillNumberID", "BillType", "KTypeID", "PTypeID", "Qty", "JobNumber", "GoodsNo", "OutFactoryDate", "Comment", "IsUnit2", "Serial", "InputCostPrice", 
            "GoodsOrder", "GoodsNumber", "ProduceDate", "ValidDate", "GoodsBTypeID", "GoodsCostPrice", "GoodsCostTotal",
            "HandZeroCost", "Price", "Total", "STypeID","UnitId", "NUnitId", "NQty", "UnitRate", "NUnitMsg", "MUnitId", "MQty", "MUnitRate", "MUnitMsg", "MPrice", "CargoId","ItemId", "IsCombined"};
            DataTable dt = new DataTable();
            foreach (string field in fields)
            {
                // Columns are added without a type, so the DataTable creates string columns and
                // stores each value as text.
                dt.Columns.Add(field);
            }

            foreach (var detail in bill.Details)
            {
                int i = 0;
                DataRow row = dt.NewRow();
                row[fields[i++]] = bill.billnumberid;
                row[fields[i++]] = bill.billtype;
                row[fields[i++]] = detail.ktypeid;
                row[fields[i++]] = detail.typeid;
                row[fields[i++]] = detail.qty;
                row[fields[i++]] = detail.jobnumber;
                row[fields[i++]] = detail.goodsno;
                row[fields[i++]] = detail.outfactorydate;
                row[fields[i++]] = detail.Base;
                row[fields[i++]] = detail.isunittwo;
                row[fields[i++]] = utils.CheckSerialStr(detail);
                row[fields[i++]] = bill.flag == 1 ? detail.inputcostprice : 0;
                // In this path GoodsOrder gets a fixed -1.
                row[fields[i++]] = -1;
                row[fields[i++]] = detail.goodsnumber;
                row[fields[i++]] = detail.producedate;
                row[fields[i++]] = detail.validdate;
                row[fields[i++]] = detail.goodsbtypeid;
                row[fields[i++]] = detail.goodsnumberprice;
                row[fields[i++]] = detail.goodscosttotal;
                row[fields[i++]] = detail.handzerocost;
                row[fields[i++]] = detail.price;
                row[fields[i++]] = detail.total;
                row[fields[i++]] = bill.stypeid;
                row[fields[i++]] = detail.UnitId;
                row[fields[i++]] = detail.NUnitId;
                row[fields[i++]] = detail.NQty;
                row[fields[i++]] = detail.UnitRate;
                row[fields[i++]] = detail.NUnitMsg;
                row[fields[i++]] = detail.MUnitId;
                row[fields[i++]] = detail.MQty;
                row[fields[i++]] = detail.MUnitRate;
                row[fields[i++]] = detail.MUnitMsg;
                row[fields[i++]] = detail.MPrice;
                row[fields[i++]] = detail.CargoId;
                row[fields[i++]] = detail.ItemId;
                row[fields[i++]] = detail.IsCombined;

                dt.Rows.Add(row);
            }
            try
            {
                // The whole detail set goes to Gp_InsertOtherInOutBillDT in a single call as
                // @details.
                dbHelper.AddParameter("@details", dt);
                dbHelper.ExecuteReturnValueProcedure("Gp_InsertOtherInOutBillDT");
            }
            catch (Exception e1)
            {
                utils.CheckSystemExceptionError(true, e1, "创建单据明细失败，请确认后重试！");
            }
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }

        protected override void CheckDetails()
        {
            string confirmMsg = string.Empty;

            // The base detail checks run before the per-row checks below.
            base.CheckDetails();

            decimal totalQty = 0;
            decimal totalTax = 0;
            decimal totalNTax = 0;
            // Flags passed to CheckDetailNewCol: goods-number use, the free-item setting, and a
            // constant true.
            bool[] validKey = new bool[] { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, true };
            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail detail = bill.Details[i];

                //检查保质期等参数
                utils.CheckDetailNewCol(detail, validKey, new string[] { string.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeid : detail.ktypeid});

                utils.CheckDetailsPType(detail);

                utils.CheckGridZeroInputLimit(detail);

                utils.CheckQty(detail);

                utils.CheckSeriaDetails(detail, false, false);   //检查明细批次和序列号商品

                // Second-unit rows have their price divided by the unit rate and rounded to 4
                // places; for example, price 120 at rate 12 becomes 10. A rate of 0 leaves the
                // price unchanged.
                if (detail.isunittwo == 1 && detail.Ext.unitrate!=0)
                {
                    detail.price = AppUtils.Round(detail.price / detail.Ext.unitrate, 4);
                }

                if (CarpaServer.Common.BillTypesHelper.IfMultiKTypeOrder(bill.BillType) && AppUtils.IfMulKType(bill.billtype))
                {
                    utils.CheckDetailsKType(detail);
                }

                // Once i passes checkindex, every later row is checked too. Rows up to checkindex
                // therefore keep an empty confirmMsg and raise no confirmation.
                if (bill.checkindex < i)
                {
                    confirmMsg = utils.CheckGridZero(detail);
                }

                // The sums use row values after the price conversion above; total itself is not
                // recomputed.
                totalQty += (decimal)detail.qty;
                totalTax += (decimal)detail.total;
                totalNTax += detail.NTaxTotal;

                //检查数量，金额大于0
                VchUtils.CheckBillConfirm(confirmMsg != string.Empty, i, "单据第{0}行商品【{1}】：\n\n{2}", detail.__rowIndex + 1, detail.fullname, confirmMsg);
            }

            // Totals are stored on the bill: quantity and taxed amount in Ext, untaxed amount in
            // ntotalmoney.
            bill.Ext.totalQty = totalQty;
            bill.Ext.totalMoney = totalTax;
            bill.ntotalmoney = totalNTax;
        }

        protected override string AutoCreateComment()
        {
            // Reads Details[0], so the bill needs at least one detail; the remark names the first
            // product and the employee.
            return string.Format("入库【{0}】等：{1}", bill.Details[0].fullname, bill.efullname);
        }
    }
}
