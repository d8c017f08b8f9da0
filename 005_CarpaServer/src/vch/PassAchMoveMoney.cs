/*
 * Saves a bill whose lines move money to other accounts, on top of PassVch. CheckDetails validates
 * each line's account, sums total and NTotal into bill.Ext.totalMoney and bill.ntotalmoney, and
 * requires the NTotal sum to equal bill.ntotalinmoney. BillDetailSave writes lines with one
 * procedure call each, BillDetailSaveDT sends them as one table, and both then repoint attachments
 * to the bill.
 */
using System;
using System.Data;

namespace CarpaServer.Vch
{
    public class PassAchMoveMoney : PassVch
    {
        protected override void BillDetailSave()
        {
            foreach (Detail vchDetail in bill.Details)
            {
                try
                {
                    // The line's Base text goes in as Comment and typeid as ATypeID, with the
                    // bill's stypeid repeated on each call; a failure goes to
                    // CheckSystemExceptionError with the detail-creation message.
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@Comment", vchDetail.Base);
                    dbHelper.AddParameter("@ATypeID", vchDetail.typeid);
                    dbHelper.AddParameter("@Total", vchDetail.total);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    dbHelper.ExecuteReturnValueProcedure("Gp_InsertMoveMoneyBill");
                }
                catch (Exception exp)
                {
                    utils.CheckSystemExceptionError(true, exp, "创建单据明细失败，请确认后重试！");
                }
            }

            // Rows in BillAttachFilesLog and BillAttachFiles keyed by this bill's billguid are
            // repointed to its billnumberid; an empty guid skips this.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid ?? "");
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }

        protected override void BillDetailSaveDT()
        {
            // Column order must match the j++ order below: nid to ATypeId, total, Base to Comment,
            // NTotal. The whole table goes to Gp_InsertMoveMoneyBillDT as @tb in one call.
            string[] titleName = new string[] { "ATypeId", "Total", "Comment", "Ntotal" };
            DataTable dt = new DataTable();

            for (int i = 0; i < titleName.Length; i++)
            {
                dt.Columns.Add(titleName[i]);
            }

            foreach (Detail vchDetail in bill.Details)
            {
                DataRow dr = dt.NewRow();
                int j = 0;
                dr[titleName[j++]] = vchDetail.nid;
                dr[titleName[j++]] = vchDetail.total;
                dr[titleName[j++]] = vchDetail.Base;
                dr[titleName[j++]] = vchDetail.NTotal;
                dt.Rows.Add(dr);
            }

            try
            {
                dbHelper.AddParameter("@BillNumberId", bill.billnumberid);
                dbHelper.AddParameter("@STypeID", bill.stypeid);
                dbHelper.AddParameter("@tb", dt);
                dbHelper.ExecuteNonQueryProcedure("Gp_InsertMoveMoneyBillDT");
            }
            catch (Exception exp)
            {
                utils.CheckSystemExceptionError(true, exp, "创建单据明细失败，请确认后重试！");
            }

            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid ?? "");
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }

        protected override void CheckDetails()
        {
            //验证明细及表头
            base.CheckDetails();
            decimal totalMoney = 0;
            decimal ntotalMoney = 0;
            for (int i = 0; i < bill.Details.Count; i++)
            {
                Detail vchDetail = bill.Details[i];

                utils.CheckDetailsAType(vchDetail, 1);

                totalMoney += vchDetail.total;
                ntotalMoney += vchDetail.NTotal;
            }

            bill.Ext.totalMoney = totalMoney;
            bill.ntotalmoney = ntotalMoney;//外币
            // E.g. lines with NTotal 100 and 50 give 150, and the check passes only if
            // ntotalinmoney is also 150; total is summed but not compared.
            VchUtils.CheckError(ntotalMoney != bill.ntotalinmoney, "转款金额不相等！");

        }

        protected override string AutoCreateComment()
        {
            // Reads Details[0], so at least one line is needed, and bill.Ext.totalMoney, which
            // holds the line sum only once CheckDetails has run.
            return string.Format("转款到【{0}】等共{1}元：{2}", bill.Details[0].fullname, AppUtils.FormatNumberZero(bill.Ext.totalMoney, 2), bill.efullname);
        }

    }
}
