/*
 * Handles a receipt bill whose detail rows and optional settlement balances are checked, totalled
 * and saved. CheckDetails validates the balances against the bill, checks each row, writes the row
 * sums into bill.Ext.totalMoney, ntotalmoney and ntotalinmoney, and limits the settled amount.
 * Save copies Ext.totalMoney into totalInMoney before the base save and calls dealBalances
 * afterwards. Rows are stored either one stored-procedure call per row (BillDetailSave) or as a
 * single table parameter (BillDetailSaveDT). Both paths then attach uploaded files to the new bill
 * number.
 */
using System;
using System.Data;
using Galbenia.Web.Script;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 单据：收款单
    /// </summary>
    public class PassAchGathering : PassVch
    {
        protected override Bill Convert2Class(IHashObject hashBill)
        {
            return PassVch_Helper.Convert2ClassBalance(hashBill);
        }

        protected override void Save()
        {
            // Ext.totalMoney is the sum of detail totals set in CheckDetails, so it is copied here
            // before the base save runs.
            bill.totalInMoney = bill.Ext.totalMoney;
            base.Save();
            utils.dealBalances(0);
        }

        protected override void BillDetailSave()
        {
            foreach (Detail detail in bill.Details)
            {
                try
                {
                    // Each detail row is written by its own call to Gp_InsertGatheringBill, with
                    // the bill's number and branch repeated on every row.
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@ATypeID", detail.typeid);
                    dbHelper.AddParameter("@Total", detail.total);
                    dbHelper.AddParameter("@Comment", detail.Base);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.AddParameter("@VipCardID", detail.vipcardid);
                    dbHelper.ExecuteReturnValueProcedure("Gp_InsertGatheringBill");
                }
                catch (Exception ex)
                {
                    utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }
            }

            // A non-empty bill guid means attachments were uploaded under that guid, so both
            // attachment tables are re-keyed to the saved bill number.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.AddParameter("@billguid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@billnumberid WHERE BillGuid=@billguid;" +
                    "UPDATE BillAttachFiles SET BillNumberID=@billnumberid WHERE BillGuid=@billguid");
            }
        }

        protected override void BillDetailSaveDT()
        {
            // Columns are added by name only, so they get the default string type. Rows fill them
            // in this array's order through the running index i.
            string[] columns = {"BillNumberID","ATypeID","Total","Comment","STypeID","VipCardID", "NTOTAL" };

            DataTable tb = new DataTable();
            int i = 0;
            for (; i < columns.Length; i++)
            {
                tb.Columns.Add(columns[i]);
            }

            foreach (Detail detail in bill.Details)
            {
                DataRow dr = tb.NewRow();
                i = 0;
                dr[columns[i++]] = bill.billnumberid;
                dr[columns[i++]] = detail.nid;
                dr[columns[i++]] = detail.total;
                dr[columns[i++]] = detail.Base;
                dr[columns[i++]] = bill.stypeid;
                dr[columns[i++]] = detail.vipcardid;
                dr[columns[i++]] = detail.NTotal;
                tb.Rows.Add(dr);
            }
            try
            {
                // All rows go to Gp_InsertGatheringBillDT in one call as the @details table.
                dbHelper.AddParameter("@details", tb);
                dbHelper.ExecuteReturnValueProcedure("Gp_InsertGatheringBillDT");
            }
            catch (Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
            }

            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.AddParameter("@billguid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@billnumberid WHERE BillGuid=@billguid;" +
                    "UPDATE BillAttachFiles SET BillNumberID=@billnumberid WHERE BillGuid=@billguid");
            }
        }

        protected override void CheckDetails()
        {
            #region 验证单据结算信息
            // The loop breaks after its first pass, so only the first balance's unit is compared
            // with the bill's unit.
            if (bill.Balances.Count != 0)
            {
                foreach (Balance balance in bill.Balances)
                {
                    VchUtils.CheckError(balance.btypeid != bill.btypeid,
                        "收款单中选择的往来单位 [ {0} ]\n\n与按单结算中的往来单位 [ {1} ] \n\n两者不一致，请确认后重试！",
                        bill.bfullname, AppUtils.GetBaseFullName("btype", balance.btypeid));
                    break;
                }
                // The branch check uses the bill behind the first balance; if that bill is not
                // found, the check is skipped.
                string sql = "SELECT BTypeID,stypeid FROM BillIndex WHERE BillNumberID=@billnumberid";
                dbHelper.AddParameter("@billnumberid", bill.Balances[0].billNumberId);
                IHashObject ret = dbHelper.SelectFirstRow(sql);

                VchUtils.CheckError(ret != null && bill.stypeid != (string)ret["stypeid"],
                        "付款单中选择的分支机构 [ {0} ]\n\n与按单结算中的分支机构 [ {1} ] \n\n两者不一致，请确认后重试！",
                        bill.sfullname, ret == null ? string.Empty : AppUtils.GetBaseFullName("stype", (string)ret["stypeid"]));
            }
            #endregion
            base.CheckDetails();
            decimal totalMoney = 0;
            decimal totalMoney2 = 0;
            // Per row: the type check, then a stored-value card check when a card is set. A row
            // with type "34" and no card (vipcardid -1) is an error. Then total and NTotal are
            // summed.
            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail detail = bill.Details[i];
                utils.CheckDetailsAType(detail, 1);
                if (!(detail.vipcardid == -1))
                {
                    CheckDetailVipCard(detail); //会员卡储值检查
                }
                if (detail.typeid == "34" && detail.vipcardid == -1)
                {
                    VchUtils.CheckError(true,
                                "请录入会员卡卡号!");
                }
                totalMoney += detail.total;
                totalMoney2 += detail.NTotal;
            }
            // These sums feed Save, which reads Ext.totalMoney, and the settlement check below.
            bill.Ext.totalMoney = totalMoney;
            bill.ntotalmoney = totalMoney2;
            bill.ntotalinmoney = totalMoney2;
            #region 结算金额
            if (bill.Balances.Count != 0)
            {
                decimal bltotalmoney = 0;
                for (int i = 0; i < bill.Balances.Count; i++)
                {
                    Balance balance = bill.Balances[i];
                    bltotalmoney += balance.nowNCompleteTotal;
                }
                // Settled amounts may exceed the received amount by at most the rounding-off
                // amount plus 0.0011. Example: balances 105, rounding-off 2 and received 100 give
                // 105 - 2 - 100 = 3, so the rounding-off message is raised. With rounding-off 0,
                // the second, unconditional check raises the plain message.
                if ((bltotalmoney - bill.npreferencemoney - totalMoney2) > 0.0011M)
                {
                    VchUtils.CheckError(bill.npreferencemoney != 0, 
                        "单据的被结算金额总额【{0}】不能大于收款单的收款金额【{1}】与抹零金额【{2}】之和！", 
                        bltotalmoney, totalMoney2, bill.npreferencemoney);
                    VchUtils.CheckError(true, "单据的被结算金额总额【{0}】不能大于收款单的收款金额【{1}】！", 
                        AppUtils.FormatNumberZero(bltotalmoney , 2), AppUtils.FormatNumberZero(totalMoney2, 2));
                }
            }
            #endregion
        }

        /// <summary>
        /// 会员卡储值
        /// </summary>
        private void CheckDetailVipCard(Detail detail)
        {
            // The card passes only if a row exists that is not deleted and has IsCz set to '1';
            // the selected value is not examined.
            string sql = "SELECT TOP 1 cZyeMoney FROM nVipCardSign WHERE vipcardid=@vipcardid AND Deleted='0' AND IsCz='1'";
            dbHelper.AddParameter("@vipcardid", detail.vipcardid);
            IHashObject ret = dbHelper.SelectFirstRow(sql);
            string message = "输入的会员卡无效，原因如下：    \n\n1)该会员卡不是会员储值卡    \n\n2)卡号不存在   \n\n3)该会员卡不是正常的启用状态    \n\n请确认后重试！\t\n";
            VchUtils.CheckError(ret == null, message);
        }

        protected override string AutoCreateComment()
        {
            // Reads the first detail row, so Details must be non-empty when this runs.
            return string.Format("【{0}】等收到【{1}】款{2}{3}：{4}",
                bill.Details[0].fullname, bill.bfullname,
                AppUtils.FormatNumberZero(bill.ntotalmoney, 2), bill.fullname, bill.efullname);
        }

        protected override void Auditing()
        {
            base.Auditing();
            // After the base audit, the bill code is handed back through ReturnNewBillCode.
            utils.ReturnNewBillCode();
        }
    }
}
