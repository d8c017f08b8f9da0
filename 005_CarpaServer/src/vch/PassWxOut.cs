/*
 * Saves and validates bills that send repair items from an outgoing ktype to an incoming one.
 * CheckBillIndex checks both ktypes and the incoming cargo. CheckDetails runs the quantity, price,
 * total and serial checks on each row and sums qty and total onto the bill. Rows are stored either
 * with one GP_Wx_InsertOutBill call per row or as one DataTable sent to GP_Wx_InsertOutBillDT.
 * Either way, attachments under the bill's GUID are then relinked to the bill number.
 */
using Galbenia.Web;
using Galbenia.Web.Script;
using System;
using System.Data;
using CarpaServer;
using CarpaServer.Vch;
using CarpaServer.AC;
using CarpaServer.Service;

namespace CarpaServer.Vch
{
    public class PassWxOut : PassVch
    {
        /// <summary>
        /// Each call carries the bill number, the bill date as OutFactoryDate and STypeID, along
        /// with the row's quantity, price, total, serial and batch fields.
        /// </summary>
        protected override void BillDetailSave()
        {
            foreach (Detail detail in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@Qty", detail.qty);
                    dbHelper.AddParameter("@intIsUnit2", detail.isunittwo);
                    dbHelper.AddParameter("@Price", detail.price);
                    dbHelper.AddParameter("@Total", detail.total);

                    dbHelper.AddParameter("@Comment", detail.Comment);
                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(detail));
                    dbHelper.AddParameter("@OutFactoryDate", bill.billdate);

                    dbHelper.AddParameter("@GoodsNumber", detail.goodsnumber);
                    dbHelper.AddParameter("@ProduceDate", detail.producedate);
                    dbHelper.AddParameter("@ValidDate", detail.validdate);
                    dbHelper.AddParameter("@GoodsBTypeID", detail.goodsbtypeid);
                    dbHelper.AddParameter("@GoodsCostPrice", detail.goodsnumberprice);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);

                    dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertOutBill");
                }
                catch (Exception ex)
                {
                    // A failing row is reported with a retry message. Earlier rows stay inserted
                    // as far as this method is concerned.
                    utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }
            }
            // Relinks attachment and log rows saved under the GUID to this bill number. An empty
            // GUID skips this.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }

        /// <summary>
        /// Sends the same fields as BillDetailSave plus item, combination, nqty, unit-rate and
        /// cargo columns, as 20 columns in one table. Values are placed by advancing n through
        /// cols, so the array order and the fill order must stay aligned.
        /// </summary>
        protected override void BillDetailSaveDT()
        {
            string[] cols = new string[] { 
                "BillNumberID", "PTypeID ", "Qty", "intIsUnit2", "Price", "Total ", "Comment", "Serial", "OutFactoryDate",
                "GoodsNumber", "ProduceDate", "ValidDate", "GoodsBTypeID", "GoodsCostPrice","STypeID"
                ,"itemid","iscombined","nqty","unitrate","cargoid"};
            DataTable dt = new DataTable();
            for (int i = 0; i < cols.Length; i++)
            {
                dt.Columns.Add(cols[i]);
            }

            DataRow dr;
            foreach (Detail detail in bill.Details)
            {
                dr = dt.NewRow();
                int n = 0;
                dr[cols[n++]] = bill.billnumberid;
                dr[cols[n++]] = detail.typeid;
                dr[cols[n++]] = detail.qty;
                dr[cols[n++]] = detail.isunittwo;
                dr[cols[n++]] = detail.price;
                dr[cols[n++]] = detail.total;

                dr[cols[n++]] = detail.Comment;
                dr[cols[n++]] = utils.CheckSerialStr(detail);
                dr[cols[n++]] = bill.billdate;

                dr[cols[n++]] = detail.goodsnumber;
                dr[cols[n++]] = detail.producedate;
                dr[cols[n++]] = detail.validdate;
                dr[cols[n++]] = detail.goodsbtypeid;
                dr[cols[n++]] = detail.goodsnumberprice;
                dr[cols[n++]] = bill.stypeid;

                dr[cols[n++]] = detail.ItemId;
                dr[cols[n++]] = detail.IsCombined;
                dr[cols[n++]] = detail.NQty;
                dr[cols[n++]] = detail.UnitRate;
                dr[cols[n++]] = bill.CargoId;
                dt.Rows.Add(dr);
            }

            try
            {
                dbHelper.AddParameter("@details", dt);
                dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertOutBillDT");
            }
            catch (Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
            }
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }

        /// <summary>
        /// Checks the outgoing ktype with false and the incoming one with true. It then checks the
        /// bill's CargoId against ktypeidin.
        /// </summary>
        protected override void CheckBillIndex()
        {
            base.CheckBillIndex();
            utils.CheckKType("out", false);
            utils.CheckKType("in", true);

            utils.CheckBillIndexCargo(bill.ktypeidin, bill.CargoId);
        }

        /// <summary>
        /// For CheckDetailNewCol, each row's ktypeid and ktypeid2 fall back to the bill's
        /// ktypeidout and ktypeidin when empty. Totals sum qty and total: rows with qty 2 and total
        /// 30 plus qty 1 and total 15 give totalQty 3 and totalMoney 45.
        /// </summary>
        protected override void CheckDetails()
        {
            base.CheckDetails();

            decimal totalqty = new decimal(0);
            decimal totalamount = new decimal(0);

            bool[] flag = { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, false };
            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail detail = bill.Details[i];
                utils.CheckDetailNewCol(detail, flag, new string[]{
                    string.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeidout : detail.ktypeid,
                    string.IsNullOrEmpty(detail.ktypeid2) ? bill.ktypeidin : detail.ktypeid2});

                utils.CheckDetailsPType(detail);
                utils.CheckQty(detail);
                utils.CheckPrice(detail);
                utils.CheckTotal(detail);
                utils.CheckGridZeroInputLimit(detail);
                utils.CheckSeriaDetails(detail);

                // Only rows with index i above bill.checkindex get the zero-value check. Any
                // non-empty CheckGridZero message is raised through CheckBillConfirm with i, the
                // row number and the product name.
                if (bill.checkindex < i)
                {
                    string err = utils.CheckGridZero(detail);
                    VchUtils.CheckBillConfirm(err != string.Empty, i, "单据第{0}行商品【{1}】：\n\n{2}", (detail.__rowIndex + 1), detail.fullname, err);
                }
                
                totalqty += Convert.ToDecimal(detail.qty);
                totalamount += Convert.ToDecimal(detail.total);
            }
            bill.Ext.totalQty = totalqty;
            bill.Ext.totalMoney = totalamount;
            bill.ntotalmoney = totalamount;
        }

        /// <summary>
        /// Uses the first detail row and the incoming kfullnamein, so Details must not be empty.
        /// </summary>
        protected override string AutoCreateComment()
        {
            return string.Format("调出维修品【{0}】等到【{1}】：{2}", bill.Details[0].fullname, bill.kfullnamein, bill.efullname);
        }
    }
}
