/*
 * Validates and saves a gift bill. CheckDetails runs the base checks and, when the configuration
 * asks for it, a virtual stock check. It then checks each row and sums the quantities into
 * bill.Ext.totalQty. Save writes the index through utils and then writes all rows in one
 * table-valued call. If GiveFromSaleOrBuy names a source bill for this one, Save records the link;
 * it then creates the pending-audit entry and saves the custom columns. Both detail writers end by
 * moving attachment rows from the bill GUID to the numeric bill id.
 */
#region

using System;
using System.Data;
using CarpaServer.Service;
using Galbenia.Web.Script;
using CarpaServer.Stat;

#endregion

namespace CarpaServer.Vch
{
    public class PassVchGive : PassVch
    {
        /// <summary>
        /// Writes the rows one procedure call at a time with DbName "GiveBill"; each call carries
        /// the same values as the first fifteen columns of the table built in BillDetailSaveDT.
        /// </summary>
        protected override void BillDetailSave()
        {
            foreach (Detail detail in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@DbName", "GiveBill");
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@Qty", detail.qty);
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
                    dbHelper.ExecuteReturnValueProcedure("GP_InsertGiveBill");
                }
                catch (Exception e)
                {
                    utils.CheckSystemExceptionError(true, e, "创建单据明细失败，请确认后重试！");
                }
            }
            // With a non-empty billguid, the rows in both attachment tables that are keyed by that
            // GUID get the bill's BillNumberID, in one batch of two statements.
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
            // The 27 names must stay in the same order as the 27 assignments below, because each
            // row is filled through cols[i++]; adding a name without a matching assignment shifts
            // every later value into the wrong column.
            String[] cols = {
                                "DbName", "BillNumberID", "PTypeID", "Qty", "Comment", "intIsUnit2", "Serial", "InputCostPrice", "GoodsNumber",
                                "ProduceDate", "ValidDate", "GoodsBTypeID", "GoodsCostPrice", "HandZeroCost", "STypeID","cargoid","unitid","nunitid",
                                "nqty","unitrate","nunitmsg","munitid","mqty","munitrate","munitmsg","itemid","iscombined"
                            };
            // Columns added only by name get the DataTable's default string type, so each value
            // below is stored as a string.
            DataTable dt = new DataTable();
            foreach (string col in cols)
            {
                dt.Columns.Add(col);
            }

            foreach (Detail detail in bill.Details)
            {
                // i starts again at 0 for each row, so every row begins at the DbName column.
                int i = 0;
                DataRow row = dt.NewRow();
                row[cols[i++]] = "GiveBill";
                row[cols[i++]] = bill.billnumberid;
                row[cols[i++]] = detail.typeid;
                row[cols[i++]] = detail.qty;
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

                row[cols[i++]] = detail.CargoId;
                row[cols[i++]] = detail.UnitId;
                row[cols[i++]] = detail.NUnitId;
                row[cols[i++]] = detail.NQty;
                row[cols[i++]] = detail.UnitRate;
                row[cols[i++]] = detail.NUnitMsg;
                row[cols[i++]] = detail.MUnitId;
                row[cols[i++]] = detail.MQty;
                row[cols[i++]] = detail.MUnitRate;
                row[cols[i++]] = detail.MUnitMsg;
                row[cols[i++]] = detail.ItemId;
                row[cols[i++]] = detail.IsCombined;

                dt.Rows.Add(row);
            }

            try
            {
                // The whole table goes to GP_InsertGiveBillDT as one @details parameter, so all
                // rows are written in a single call.
                dbHelper.AddParameter("@details", dt);
                dbHelper.ExecuteReturnValueProcedure("GP_InsertGiveBillDT");
            }
            catch (Exception e)
            {
                utils.CheckSystemExceptionError(true, e, "创建单据明细失败，请确认后重试！");
            }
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

        protected override void Save()
        {
            //创建单据索引
            utils.BillIndexSave();
            //保存单据明细
            BillDetailSaveDT();

            // Here the code seed is saved only when BillCodeCreateTime is "0".
            if (UserConfig.BillCodeCreateTime == "0")
            {
                utils.SaveSeed();
            }

            // GiveFromSaleOrBuy maps this bill, as the destination, to a source bill; if a row is
            // found, its SourceBillNumberID becomes relateBuySaleBillId, and otherwise the
            // existing value stays.
            string sql = "SELECT TOP 1 SourceBillNumberID FROM GiveFromSaleOrBuy WHERE DestBillNumberID=@billnumberid";
            dbHelper.AddParameter("@billnumberid", bill.billnumberid);
            IHashObject temp = dbHelper.SelectFirstRow(sql);
            if (temp != null)
                bill.relateBuySaleBillId = (int)temp["sourcebillnumberid"];
            //保存往来账 先假定它为销售赠品会退或采购赠品会退
            if (bill.relateBuySaleBillId != 0)
            {
                // Looks up a BillIndex row that has the same bill code, RedWord=0 and BillType
                // 139; its BillNumberID is used as the destination id of the link.
                sql = "SELECT IfCheck,BillNumberID FROM BillIndex WHERE BillCode=@billcode AND RedWord=0 AND BillType=139 ";
                dbHelper.AddParameter("@billcode", bill.billcode);
                temp = dbHelper.SelectFirstRow(sql);
                if (temp != null)
                {
                    dbHelper.AddParameter("@SourceBillNumberId", bill.relateBuySaleBillId);
                    dbHelper.AddParameter("@DestBillNumberId", temp["billnumberid"]);
                    // IfCheck is sent as "t" when bill.flag is 1 and as "f" otherwise.
                    dbHelper.AddParameter("@IfCheck", bill.flag == 1 ? "t" : "f");
                    dbHelper.AddParameter("@ETypeID", bill.etypeid);
                    dbHelper.AddParameter("@BTypeID", bill.btypeid);
                    dbHelper.AddParameter("@KTypeID", bill.ktypeid);
                    dbHelper.AddParameter("@Explain", bill.explain);
                    dbHelper.AddParameter("@Comment", bill.comment);
                    dbHelper.AddOutputParameter("@OutPutID", -1);
                    int result = dbHelper.ExecuteReturnValueProcedure("GP_InsertGiveFromSaleOrBuy");
                    // A return value of 1 is reported as a failure to write the link; any other
                    // value passes.
                    VchUtils.CheckError(result == 1, "写对应关系表失败，请确认后重试！");
                }
            }
            //创建待审核单据。
            utils.CheckBillNeedAuditing(true);
            //保存自定义列
            utils.CustomColumnsSave(temphashBill);
        }

        /// <summary>
        /// 检查虚拟库存
        /// </summary>
        private void CheckVirtual()
        {
            // Fills four arrays in step, one entry per detail at the same index, with quantities
            // and unit flags turned into strings; they go to the stock check together with the
            // bill id as text.
            string[] ktypeids = new string[bill.Details.Count];
            string[] ptypeids = new string[bill.Details.Count];
            string[] qtys = new string[bill.Details.Count];
            string[] unit2s = new string[bill.Details.Count];

            for (int i = 0; i < bill.Details.Count; i++)
            {
                ktypeids[i] = bill.Details[i].ktypeid;
                ptypeids[i] = bill.Details[i].typeid;
                qtys[i] = bill.Details[i].qty.ToString();
                unit2s[i] = bill.Details[i].isunittwo.ToString();
            }
            // When the check returns true, a confirmation is raised; its first argument is true
            // only while bill.bVirtualStockCheck is false.
            bool resultCheck = StatUtils.CheckVirtualStock(dbHelper, ktypeids, ptypeids, qtys, unit2s,bill.billnumberid.ToString());
            if (resultCheck)
            {
                VchUtils.CreateVirtualStockConfirm(!bill.bVirtualStockCheck, 0, "");
            }
        }

        /// <summary>
        /// 校验明细
        /// </summary>
        protected override void CheckDetails()
        {
            //基本检查
            base.CheckDetails();
            //检查虚拟库存
            if (UserConfig.isVirtualStock && AppUtils.ListContains(UserConfig.VirtualStockBillType, bill.billtype.ToString()) && AppUtils.ListContains(UserConfig.DraftPosting, bill.flag.ToString()))
            {
                // The virtual stock check runs only when it is enabled, this bill type is in
                // VirtualStockBillType and bill.flag is in DraftPosting.
                CheckVirtual();
            }

            decimal totalQty = 0;

            // The third entry is fixed to true for gift bills; the overflow bill makes it depend
            // on ifWX.
            bool[] defaultColCheck = { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, true };
            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail detail = bill.Details[i];

                // A detail with no store of its own is checked against the store in the bill
                // header.
                utils.CheckDetailNewCol(detail, defaultColCheck, string.IsNullOrEmpty(detail.ktypeid) ? bill.ktypeid : detail.ktypeid);

                //校验商品是否有效
                utils.CheckDetailsPType(detail);
                //校验数量是否 > 0
                utils.CheckQty(detail);
                //检查序列号
                utils.CheckSeriaDetails(detail, false, false);

                utils.CheckGoodNumber(detail, true);

                // Each row's qty is converted to decimal and added up; e.g. rows of 2 and 3.5 give
                // a totalQty of 5.5.
                totalQty += Convert.ToDecimal(detail.qty);

            }

            bill.Ext.totalQty = totalQty;
        }

        protected override string AutoCreateComment()
        {
            // Uses the first detail's name and the employee's name, e.g. 赠送【A】等：B, so at least one
            // detail row is required.
            return string.Format("赠送【{0}】等：{1}", bill.Details[0].fullname, bill.efullname);
        }
    }
}
