/*
 * Saves and validates repair pick-up bills. CheckDetails checks each row against its linked
 * JieJian bill and item, forces every quantity to 1 and writes the totals back onto the bill.
 * BillDetailSave stores the rows with one procedure call per row, and BillDetailSaveDT stores them
 * with a single DataTable call. Both then relink attachments filed under the bill's GUID. Auditing
 * updates the state of every linked JieJian item.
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
    public class PassWxGetBack : PassVch
    {
        protected override void Auditing()
        {
            base.Auditing();
            // The seed is saved only when BillCodeCreateTime is "2" and bill.flag is 1.
            if (UserConfig.BillCodeCreateTime == "2" && bill.flag == 1)
            {
                utils.SaveSeed();
            }
            // The same check type 5, the flag 0, the wx_Bill_GetBack table name and this bill's
            // number are passed for every row, along with the row's JieJian bill number, product,
            // ID and typeid.
            int vchCheckType = 5;
            foreach (Detail detail in bill.Details)
            {
                utils.UpdateJieJianPTypeState(detail.jieJianBillNumberID, detail.jieJianPTypeID, detail.jieJianID, vchCheckType,
                    0, "wx_Bill_GetBack", bill.billnumberid, detail.typeid);
            }
        }

        /// <summary>
        /// Calls GP_Wx_InsertGetBackBill once per detail row. The bill date goes in as
        /// OutFactoryDate, and the bill's STypeID is repeated on every row.
        /// </summary>
        protected override void BillDetailSave()
        {
            foreach (Detail detail in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@intIsUnit2", detail.isunittwo);
                    dbHelper.AddParameter("@JieJianBillNumberID", detail.jieJianBillNumberID);
                    dbHelper.AddParameter("@JieJianID", detail.jieJianID);
                    dbHelper.AddParameter("@JieJianPTypeID", detail.jieJianPTypeID);
                    dbHelper.AddParameter("@wxTotal", detail.wxTotal);

                    dbHelper.AddParameter("@Comment", detail.Comment);
                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(detail));
                    dbHelper.AddParameter("@OutFactoryDate", bill.billdate);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertGetBackBill");
                }
                catch (Exception ex)
                {
                    // A failure on any row goes to CheckSystemExceptionError with a retry message.
                    // Rows inserted before the failure are not undone in this method.
                    utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }
            }
            // Attachment and attachment-log rows stored under the bill's GUID are stamped with its
            // BillNumberID. An empty GUID skips the update.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }            
        }

        protected override void BillDetailSaveDT()
        {
            // Each row is filled by stepping n through this array (17 columns). A new column must
            // therefore sit at the same position here and in the fill sequence.
            string[] cols = new string[] { 
                "BillNumberID", "PTypeID ", "intIsUnit2", "JieJianBillNumberID", "JieJianID ", "JieJianPTypeID",
                "wxTotal", "Comment", "Serial", "OutFactoryDate" ,"STypeID"
                ,"itemid","iscombined","nqty","unitrate","goodsnumber","cargoid"
            };
            DataTable dt = new System.Data.DataTable();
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
                dr[cols[n++]] = detail.isunittwo;
                dr[cols[n++]] = detail.jieJianBillNumberID;
                dr[cols[n++]] = detail.jieJianID;
                dr[cols[n++]] = detail.jieJianPTypeID;
                dr[cols[n++]] = detail.wxTotal;

                dr[cols[n++]] = detail.Comment;
                dr[cols[n++]] = utils.CheckSerialStr(detail);
                dr[cols[n++]] = bill.billdate;
                dr[cols[n++]] = bill.stypeid;
                dr[cols[n++]] = detail.ItemId;
                dr[cols[n++]] = detail.IsCombined;
                dr[cols[n++]] = detail.NQty;
                dr[cols[n++]] = detail.UnitRate;
                dr[cols[n++]] = detail.goodsnumber;
                dr[cols[n++]] = detail.CargoId;

                dt.Rows.Add(dr);
            }

            try
            {
                dbHelper.AddParameter("@details", dt);
                dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertGetBackBillDT");
            }
            catch (Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
            }            

            // The first two arguments are 0. ntotalmoney is the wxTotal sum set in CheckDetails.
            utils.UpdateIniBillJs(0, 0, bill.ntotalmoney, bill.ncompletetotal);

            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }

        /// <summary>
        /// Because each row's qty is set to 1, totalQty equals the row count. For example, three
        /// rows with wxTotal 50, 20 and 0 give totalQty 3, and totalMoney and ntotalmoney of 70.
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
                // Uses the row's ktypeid when it is set, and the bill's ktypeidout when it is
                // empty.
                utils.CheckDetailNewCol(detail, flag, new string[] { string.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeidout : detail.ktypeid }); 

                utils.CheckDetailsPType(detail);
                // A JieJian bill number of -1 means no bill is linked. Such a row is rejected
                // unless isini is 1.
                VchUtils.CheckError(detail.jieJianBillNumberID == -1 && !(bill.isini==1), "单据第 [ {0} ] 行，没有调入接件单，请确认后重试！", (detail.__rowIndex + 1));
                detail.qty = 1;

                // The limit of one serial applies only when all of these hold: serial tracking is
                // on, draft save does not need serials, bill.flag is 0 and the row is
                // serial-tracked. The serial string is split on its separator, and more than one
                // part fails the row.
                if (paramBase.serialConfig && !paramBase.draftsaveneedserial && bill.flag == 0 && detail.ifserial == "1")
                {
                    string[] strSerials = detail.serial.Split('я');
                    VchUtils.CheckError(Convert.ToDecimal(strSerials.Length) > 1, "单据第 [ {0} ] 行的序列号数量不能大于 1 ，请确认后重试！", (detail.__rowIndex + 1));
                }
                utils.CheckSeriaDetails(detail);

                // Skipped when isini is 1. Otherwise the linked bill must be a BillIndex row of
                // type 165 with Draft 0, ifCheck 't' and RedWord 0. The linked item must also be
                // in state 0, 2 or 4.
                if (!(bill.isini==1))
                {
                    string builderSql = "SELECT TOP 1 1 FROM BillIndex WHERE BillNumberID=@BillNumberID AND BillType=165 AND Draft=0 AND ifCheck='t' AND RedWord=0";
                    dbHelper.AddParameter("@BillNumberID", detail.jieJianBillNumberID);
                    IHashObject builder = dbHelper.SelectFirstRow(builderSql);
                    VchUtils.CheckError(builder == null, "单据第 [ {0} ] 行，调入的接件单无效，请确认后重试！", detail.__rowIndex + 1);
                    builderSql = "SELECT TOP 1 1 FROM wx_Bill_JieJian WHERE BillNumberID=@JieJianBillNumberID AND PTypeID=@PTypeID AND ID=@ID AND State IN (0,2,4)";
                    dbHelper.AddParameter("@JieJianBillNumberID", detail.jieJianBillNumberID);
                    dbHelper.AddParameter("@PTypeID", detail.jieJianPTypeID);
                    dbHelper.AddParameter("@ID", detail.jieJianID);
                    builder = dbHelper.SelectFirstRow(builderSql);
                    VchUtils.CheckError(builder == null, "单据第 [ {0} ] 行，调入的接件单商品 [ {1} ] 无效，要求其当前状态为“待修理”、“维修完成”或“已送修返回”！", detail.__rowIndex + 1, detail.jieJianFullName);
                }
                
                totalqty += 1;
                totalamount += Convert.ToDecimal(detail.wxTotal);
            }
            bill.Ext.totalQty = totalqty;
            bill.Ext.totalMoney = totalamount;
            bill.ntotalmoney = totalamount;
        }

        /// <summary>
        /// Reads the first detail row, so Details must not be empty.
        /// </summary>
        protected override string AutoCreateComment()
        {
            return string.Format("【{0}】维修取件【{1}】等：{2}", bill.dealbname, bill.Details[0].fullname, bill.efullname);
        }
    }
}
