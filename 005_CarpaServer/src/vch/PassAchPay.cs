/*
 * Handles a payment voucher built on PassVch by overriding its conversion, validation, save,
 * comment and audit steps. CheckDetails checks settlement rows against the bill's partner and
 * branch, sums the detail amounts, and stores those sums on the bill. Save copies
 * bill.Ext.totalMoney into totalInMoney, so it relies on CheckDetails having set that value first.
 * Details are written either one stored-procedure call per row (BillDetailSave) or as one
 * DataTable (BillDetailSaveDT). Both paths then attach files that were filed under the bill GUID
 * to the new bill number.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using CarpaServer.Vch;
using Galbenia.Web.Script;
using CarpaServer;
using Carpa;

namespace CarpaServer.Vch
{
    /// <remarks>
    /// 根据设计，此类的功能是：付款单
    /// </remarks>
    public class PassAchPay: PassVch
    {
        // 转化为本单类型
        protected override Bill Convert2Class(IHashObject hashBill)
        {
            // Builds the Bill through the helper's balance-aware conversion instead of a plain
            // detail conversion.
            return PassVch_Helper.Convert2ClassBalance(hashBill);
        }

        // 保存表头整单
        protected override void Save()
        {
            // Ext.totalMoney is the sum of detail totals computed in CheckDetails.
            bill.totalInMoney = bill.Ext.totalMoney;
            // Settlement handling through dealBalances runs only after the base save has finished.
            base.Save();
            // 如果是付款单，则检查冲红
            utils.dealBalances(0);
        }

        // 保存表身明细
        protected override void BillDetailSave()
        {
            // Parameters are added again for every row, and each row makes its own
            // GP_InsertPayBill call.
            foreach (Detail d in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@ATypeID", d.nid);
                    dbHelper.AddParameter("@Total", d.total);
                    dbHelper.AddParameter("@Comment", d.Base);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.AddParameter("@VipCardID", d.vipcardid);
                    dbHelper.ExecuteReturnValueProcedure("GP_InsertPayBill");
                }
                catch (Exception ex)
                {
                    // A failed row is handed to CheckSystemExceptionError with this message and
                    // the flag true.
                    utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }

            }
            // 未保存单据记录附件日志
            if (bill.billguid != "")
            {
                // Attachment rows and their log rows filed under the bill GUID get the bill number
                // in one batch of two UPDATE statements.
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID " +
                    "WHERE BillGuid=@BillGuid;" +
                    "UPDATE BillAttachFiles SET BillNumberID=@BillNumberID " +
                    "WHERE BillGuid=@BillGuid");
            }
        }
        protected override void BillDetailSaveDT()
        {
            string[] fieldsForBillDetailSave = new string[] 
        {"BillNumberID","ATypeID","Total","Comment","STypeID","VipCardID", "NTOTAL"
        };
            //------------ new 一个 DataTable -----------------

            DataTable details = new DataTable();

            for (int i = 0; i < fieldsForBillDetailSave.Length; ++i)
            {
                // Columns are added by name only, so each one is typed string and assigned values
                // are stored as strings.
                details.Columns.Add(fieldsForBillDetailSave[i]);
            }

            DataRow dr;

            //-----------------------------------------------

            foreach (Detail d in bill.Details)
            {
                dr = details.NewRow();
                // idx walks fieldsForBillDetailSave, so these assignments must stay in the same
                // order as the array.
                int idx = 0;
                dr[fieldsForBillDetailSave[idx++]] = bill.billnumberid;
                dr[fieldsForBillDetailSave[idx++]] = d.nid;
                dr[fieldsForBillDetailSave[idx++]] = d.total;
                dr[fieldsForBillDetailSave[idx++]] = d.Base;
                dr[fieldsForBillDetailSave[idx++]] = bill.stypeid;
                dr[fieldsForBillDetailSave[idx++]] = d.vipcardid;
                dr[fieldsForBillDetailSave[idx++]] = d.NTotal;
                
                details.Rows.Add(dr);
            }
            try
            {
                dbHelper.AddParameter("@details", details);
                dbHelper.ExecuteReturnValueProcedure("GP_InsertPayBillDT");
            }
            catch (Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
            }
            // 未保存单据记录附件日志
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID " +
                    "WHERE BillGuid=@BillGuid;" +
                    "UPDATE BillAttachFiles SET BillNumberID=@BillNumberID " +
                    "WHERE BillGuid=@BillGuid");
            }
        }
        protected override void CheckDetails()
        {
            if (bill.Balances.Count != 0)
            {
                foreach (Balance b in bill.Balances)
                {
                    // The loop breaks after its first pass, so this partner check compares only
                    // Balances[0], the same row the branch query below reads.
                    VchUtils.CheckError(b.btypeid != bill.btypeid,
                                        "收款单中选择的往来单位 [ {0} ]\n\n与按单结算中的往来单位 [ {1} ] \n\n两者不一致，请确认后重试！",
                                        bill.bfullname,
                                        AppUtils.GetBaseFullName("btype", b.btypeid));
                    break;
                }
                string blsql = "SELECT BTypeID,stypeid FROM BillIndex WHERE BillNumberID=@billnumberid";
                dbHelper.AddParameter("@billnumberid", bill.Balances[0].billNumberId);
                // If no BillIndex row matches, hash is null and the branch check below does not
                // fire.
                IHashObject hash = dbHelper.SelectFirstRow(blsql);
                
                VchUtils.CheckError(hash != null && bill.stypeid != (string)hash["stypeid"],
                                    "付款单中选择的分支机构 [ {0} ]\n\n与按单结算中的分支机构 [ {1} ] \n\n两者不一致，请确认后重试！",
                                    bill.sfullname,
                                    hash != null ? AppUtils.GetBaseFullName("stype", (string)hash["stypeid"]) : "");
            }
            // --------------------------

            base.CheckDetails();

            #region 明细单表体进行数据检查

            // Both sums are gathered while each detail's account type is checked.
            decimal totalMoney = 0;
            decimal totalNMoney = 0;
            for (int i = 0; i < bill.Details.Count; ++i)
            {
                Detail r = bill.Details[i];
                utils.CheckDetailsAType(r, 1);
                totalMoney += r.total;
                totalNMoney += r.NTotal;
            }
            // ntotalmoney and ntotalinmoney both receive the NTotal sum, while Ext.totalMoney
            // receives the total sum.
            bill.Ext.totalMoney = totalMoney;
            bill.ntotalmoney = totalNMoney;
            bill.ntotalinmoney = totalNMoney;
            #endregion
            #region 往来单位表体进行数据检查

            if (bill.Balances.Count != 0)
            {
                decimal bltotal = 0;
                for (int i = 0; i < bill.Balances.Count; ++i)
                {
                    Balance bl = bill.Balances[i];
                    bltotal += bl.nowNCompleteTotal;
                }
                // Allows a rounding slack of 0.0011. For example, settled 100.001 with payment 100
                // and rounding-off 0 gives 0.001, which passes; settled 100.01 gives 0.01, which
                // fails.
                if (bltotal - bill.npreferencemoney - totalNMoney > 0.0011m)
                {
                    // When rounding-off money is non-zero, the message names it; the following
                    // check is unconditional inside this branch and omits it.
                    VchUtils.CheckError(bill.npreferencemoney != 0,
        "单据的被结算金额总额【{0}】不能大于付款单的付款金额【{1}】与抹零金额【{2}】之和！",
                        bltotal,
                        totalNMoney,
                        bill.npreferencemoney);
                    VchUtils.CheckError(true,"单据的被结算金额总额【{0}】不能大于付款单的付款金额【{1}】！",
                        AppUtils.FormatNumberZero(bltotal,2),
                        AppUtils.FormatNumberZero(totalNMoney,2));
                }
            }

            #endregion
        }
        protected override string AutoCreateComment()
        {
            // Reads Details[0], so it needs at least one detail row; the amount is formatted to
            // two decimals.
            return string.Format("【{0}】等付款给【{1}】金额{2}{3}：{4}",
                bill.Details[0].fullname,
                bill.bfullname,
                AppUtils.FormatNumberZero(bill.ntotalmoney,2),
                bill.fullname,
                bill.efullname
                );
        }

        // 审核后自动处理相关内容
        protected override void Auditing()
        {
            // The base audit runs before ReturnNewBillCode.
            base.Auditing();
            utils.ReturnNewBillCode();
        }
    }
}
