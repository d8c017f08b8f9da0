/*
 * Saves and posts a send-back bill that records goods returned from repair against earlier send
 * bills. CheckDetails links each row to a valid send bill, limits the quantity it returns and sums
 * the totals into the bill. The rows are then stored per row or as one bulk DataTable, and any
 * attachments saved under the bill's guid are linked. When the bill is posted, Auditing raises
 * SendBackQty on each linked send row. If that send row points to an intake (JieJian) bill, it
 * also updates that bill's product state and writes back the returned product and serial.
 */
using System;
using System.Data;
using System.Data.Common;

using Galbenia.Web.Script;
using CarpaServer.Stat;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 送修返回保存过账类
    /// </summary>
    public class PassWxSendBack : PassVch
    {
        #region PassWxSendBack methods

        protected override void Auditing()
        {
            // The base auditing runs before the bill number seed is saved and before the send rows
            // are updated.
            base.Auditing();

            //是否是采用草稿生成单据编号 && 是否过账
            if (UserConfig.BillCodeCreateTime == "2" && bill.flag == 1)
            {
                // The bill-number seed is saved only when numbers are created under setting "2"
                // and the bill is posted.
                utils.SaveSeed();   // 正式保存单据时，保存单据编号种子
            }
            if (bill.flag == 1)
            {
                // The state value passed to UpdateJieJianPTypeState for every linked intake row.
                int JieJianState = 4;
                string sql;
                IHashObject hResult = null;
                foreach (Detail dt in bill.Details)
                {
                    // Only rows linked to a send bill are processed; -1 in either the send bill ID
                    // or the row ID means no link.
                    if (dt.sendBillNumberID != -1 && dt.sendID != -1)
                    {
                        sql = @"SELECT TOP 1 JieJianBillNumberID,JieJianID,JieJianPTypeID FROM wx_Bill_Send
                            WHERE BillNumberID=@SendBillNumberID AND PTypeID=@PTypeID AND ID=@ID";
                        dbHelper.AddParameter("@SendBillNumberID", dt.sendBillNumberID);
                        dbHelper.AddParameter("@PTypeID", dt.sendPTypeID);
                        dbHelper.AddParameter("@ID", dt.sendID);
                        // Reads the send row's link to an intake bill. A missing row skips both
                        // the quantity update and the intake update for this detail.
                        hResult = dbHelper.SelectFirstRow(sql);

                        if (hResult != null)                                            // 如果存在接件单分录，则更新接件单的状态为送返、返回接件单
                        {
                            // Adds this row's quantity to the sent-back total, so later bills see
                            // less left to return.
                            sql = @"UPDATE wx_Bill_Send SET SendBackQty=SendBackQty+@SendBackQty WHERE BillNumberID=@SendBillNumberID AND PTypeID=@PTypeID AND ID=@ID";
                            dbHelper.AddParameter("@SendBackQty", dt.qty);
                            // The same values are added again as parameters, because this UPDATE
                            // is a separate statement from the SELECT above.
                            dbHelper.AddParameter("@SendBillNumberID", dt.sendBillNumberID);
                            dbHelper.AddParameter("@PTypeID", dt.sendPTypeID);
                            dbHelper.AddParameter("@ID", dt.sendID);
                            dbHelper.ExecuteNonQuerySQL(sql);

                            // These casts need the intake columns to come back as int, int and
                            // string.
                            int jieJianBillNumberID = (int)hResult["jiejianbillnumberid"];
                            int jieJianID = (int)hResult["jiejianid"];
                            string jieJianPTypeID = (string)hResult["jiejianptypeid"];

                            // -1 means the send row has no intake bill, in which case only the
                            // quantity update above applies.
                            if (jieJianBillNumberID != -1)
                            {
                                //更新从属单据的商品节点状态
                                utils.UpdateJieJianPTypeState(jieJianBillNumberID, jieJianPTypeID, jieJianID, JieJianState, 0, "", -1, "");

                                // 更新接件单分录上的送返的商品id和送修单号
                                sql = @"UPDATE wx_Bill_JieJian SET SendBackPTypeID=@SendBackPTypeID,SendBackSerial=@SendBackSerial
                                    WHERE BillNumberID=@jieJianBillNumberID AND ID=@jieJianID AND PTypeID=@jieJianPTypeID";
                                // Writes the returned product and its serial string onto the
                                // intake row identified by bill, row ID and product.
                                dbHelper.AddParameter("@SendBackPTypeID", dt.typeid);
                                dbHelper.AddParameter("@SendBackSerial", utils.CheckSerialStr(dt));
                                dbHelper.AddParameter("@jieJianBillNumberID", jieJianBillNumberID);
                                dbHelper.AddParameter("@jieJianID", jieJianID);
                                dbHelper.AddParameter("@jieJianPTypeID", jieJianPTypeID);
                                dbHelper.ExecuteNonQuerySQL(sql);
                            }
                        }
                    }
                }
            }
        }

        protected override void BillDetailSave()
        {
            // One GP_Wx_InsertSendBackBill call per row; the bill date is sent as the out-factory
            // date.
            foreach (Detail detail in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@Qty", detail.qty);
                    dbHelper.AddParameter("@intIsUnit2", detail.isunittwo);
                    dbHelper.AddParameter("@SendBillNumberID", detail.sendBillNumberID);
                    dbHelper.AddParameter("@SendID", detail.sendID);
                    dbHelper.AddParameter("@SendPTypeID", detail.sendPTypeID);
                    dbHelper.AddParameter("@wxTotal", detail.wxTotal);
                    dbHelper.AddParameter("@Comment", detail.Comment);
                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(detail));
                    dbHelper.AddParameter("@OutFactoryDate", bill.billdate);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);

                    dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertSendBackBill");
                }
                catch (Exception e)
                {
                    // A failure on any row goes to CheckSystemExceptionError with the shared
                    // detail-save message.
                    utils.CheckSystemExceptionError(true, e, "创建单据明细失败，请确认后重试！");
                }
            }
            // When the bill carries a guid, the attachment rows saved under it get this bill
            // number.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }


        protected override void BillDetailSaveDT()
        {
            // The column order must match the dr[detailFields[k++]] assignments below. Both the
            // column creation and the row filling index into this one array.
            string[] detailFields = new string[]{
                "BillNumberID","PTypeID ","Qty","intIsUnit2","SendBillNumberID","SendID "
                ,"SendPTypeID","wxTotal","Comment"
                ,"Serial","OutFactoryDate","STypeID","itemid"
                ,"iscombined","nqty","unitrate","goodsnumber","cargoid"};
            DataTable detailTable = new DataTable();
            // k first walks the array to create the columns and is then reset to 0 for each row.
            int k = 0;
            for (; k < detailFields.Length; k++)
            {
                detailTable.Columns.Add(detailFields[k]);
            }
            foreach (CarpaServer.Vch.Detail dt in bill.Details)
            {
                DataRow dr = detailTable.NewRow();
                k = 0;
                dr[detailFields[k++]] = bill.billnumberid;
                dr[detailFields[k++]] = dt.typeid;
                dr[detailFields[k++]] = dt.qty;
                dr[detailFields[k++]] = dt.isunittwo;
                dr[detailFields[k++]] = dt.sendBillNumberID;
                dr[detailFields[k++]] = dt.sendID;
                dr[detailFields[k++]] = dt.sendPTypeID;
                dr[detailFields[k++]] = dt.wxTotal;
                dr[detailFields[k++]] = dt.Comment;
                dr[detailFields[k++]] = utils.CheckSerialStr(dt);
                dr[detailFields[k++]] = bill.billdate;
                dr[detailFields[k++]] = bill.stypeid;
                dr[detailFields[k++]] = dt.ItemId;
                dr[detailFields[k++]] = dt.IsCombined;
                dr[detailFields[k++]] = dt.NQty;
                dr[detailFields[k++]] = dt.UnitRate;
                dr[detailFields[k++]] = dt.goodsnumber;
                dr[detailFields[k++]] = dt.CargoId;
                detailTable.Rows.Add(dr);
            }
            try
            {
                // All rows go to GP_Wx_InsertSendBackBillDT in one call as the @details table.
                dbHelper.AddParameter("@details", detailTable);
                dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertSendBackBillDT");
            }
            catch (Exception e)
            {
                utils.CheckSystemExceptionError(true, e, "创建单据明细失败，请确认后重试！");
            }

            // After the bulk insert, the bill totals set in CheckDetails are passed to
            // UpdateIniBillJs.
            utils.UpdateIniBillJs(0, 0, bill.ntotalmoney, bill.ncompletetotal);

            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }

        protected override void CheckDetails()
        {
            // The base detail checks run before the row checks.
            base.CheckDetails();

            decimal totalQty = 0;
            decimal totalMoney = 0;

            string sql = string.Empty;

            bool[] ifGoodsNumber = { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, false };

            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail detail = bill.Details[i];
                // A row with no warehouse of its own falls back to the bill's warehouse.
                utils.CheckDetailNewCol(detail, ifGoodsNumber, string.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeid : detail.ktypeid);
                utils.CheckDetailsPType(detail);
                utils.CheckQty(detail);
                utils.CheckSeriaDetails(detail, false, false);

                // Every row must reference a send bill unless the bill is an initial bill (isini
                // 1).
                VchUtils.CheckError(detail.sendBillNumberID == -1 && bill.isini != 1, "单据第 [ {0} ] 行，没有调入送修单，请确认后重试！", detail.__rowIndex + 1);

                // Initial bills skip all checks against send bills; their rows only add to the
                // totals.
                if (bill.isini != 1)
                {
                    // The referenced bill must exist in BillIndex with bill type 169, Draft 0,
                    // ifCheck 't' and RedWord 0.
                    sql = @"SELECT TOP 1 1 FROM BillIndex WHERE BillNumberID=@BillNumberID AND BillType=169 AND Draft=0 AND ifCheck='t' AND RedWord=0";
                    dbHelper.AddParameter("@BillNumberID", detail.sendBillNumberID);
                    IHashObject hResult = dbHelper.SelectFirstRow(sql);
                    VchUtils.CheckError(hResult == null, "单据第 [ {0} ] 行，调入的送修单无效，请确认后重试！", detail.__rowIndex + 1);

                    // Finds the referenced send row only while it still has a quantity left to
                    // return (Qty minus SendBackQty is not 0).
                    sql = @"SELECT TOP 1 JieJianBillNumberID,Qty,SendBackQty FROM wx_Bill_Send
                    WHERE BillNumberID=@SendBillNumberID AND PTypeID=@PTypeID AND ID=@ID AND Qty-SendBackQty<>0";
                    dbHelper.AddParameter("@SendBillNumberID", detail.sendBillNumberID);
                    dbHelper.AddParameter("@PTypeID", detail.sendPTypeID);
                    dbHelper.AddParameter("@ID", detail.sendID);
                    hResult = dbHelper.SelectFirstRow(sql);
                    VchUtils.CheckError(hResult == null, "单据第 [ {0} ] 行，调入的送修单商品 [ {1} ] 明细，其未返回数量为0，不允许调入！",
                        detail.__rowIndex + 1, detail.sendFullName);

                    // A send row linked to an intake bill must be returned in full. With a sent
                    // Qty of 5, this row's quantity must also be 5.
                    VchUtils.CheckError((int)hResult["jiejianbillnumberid"] != -1 && (detail.qty != (decimal)hResult["qty"]),
                        "单据第 [ {0} ] 行，调入的送修单商品 [ {1} ] 明细关联了维修接件单，返回数量必须要等于送修数量，请确认后重试！",
                        detail.__rowIndex + 1, detail.sendFullName);

                    // An unlinked send row may be returned in parts. With Qty 5 and SendBackQty 2,
                    // up to 3 can be returned.
                    VchUtils.CheckError((int)hResult["jiejianbillnumberid"] == -1 && (detail.qty > ((decimal)hResult["qty"] - (decimal)hResult["sendbackqty"])),
                        "单据第 [ {0} ] 行，调入的送修单商品 [ {1} ] 明细，返回数量不能大于未返回数量，请确认后重试！",
                        detail.__rowIndex + 1, detail.sendFullName);
                }
                totalQty += Convert.ToDecimal(detail.qty);
                totalMoney += Convert.ToDecimal(detail.wxTotal);
            }
            // The totals are assigned rather than added, and ntotalmoney is the value that
            // BillDetailSaveDT later passes on.
            bill.Ext.totalQty = totalQty;
            bill.Ext.totalMoney = totalMoney;
            bill.ntotalmoney = totalMoney;
        }

        protected override string AutoCreateComment()
        {
            // The comment is built from the partner name, the first row's product name and
            // efullname, so it needs at least one row.
            return string.Format("【{0}】送修返回【{1}】等：{2}", bill.dealbname, bill.Details[0].fullname, bill.efullname);
        }

        #endregion
    }
}
