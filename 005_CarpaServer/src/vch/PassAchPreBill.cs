/*
 * Posting workflow for pre-receipt and pre-payment bills, built as overrides of PassVch hooks.
 * CheckDetails validates each detail's account and sums the detail totals into the bill. The two
 * detail-save hooks write the details either one call per row to GP_InsertPreBill or as a single
 * DataTable to GP_InsertPreBillDT. Both then move attachment rows stored under the bill's guid
 * onto the new bill number. AutoCreateComment builds a summary line from the first detail, the
 * total and the bill's names.
 */
using System;
using System.Data;
using CarpaServer.Service;
using Galbenia.Web.Script;
using CarpaServer.Stat;
using CarpaServer.Common;

namespace CarpaServer.Vch
{
    public class PassAchPreBill : PassVch
    {
        public PassAchPreBill()
        {
        }

        /// <summary>
        /// Each detail is inserted by its own procedure call, with the detail's Base value stored
        /// as Comment. A failing row is reported through CheckSystemExceptionError with a fixed
        /// message.
        /// </summary>
        protected override void BillDetailSave()
        {
            foreach (Detail Detail in bill.Details)
            {
                try
                {
                    this.dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    this.dbHelper.AddParameter("@BillType", bill.billtype);
                    this.dbHelper.AddParameter("@ATypeID", Detail.typeid);
                    this.dbHelper.AddParameter("@Total", Detail.total);
                    this.dbHelper.AddParameter("@Comment", Detail.Base);
                    this.dbHelper.AddParameter("@STypeID", bill.stypeid);
                    this.dbHelper.AddParameter("@vipcardid", Detail.vipcardid);
                    this.dbHelper.ExecuteReturnValueProcedure("GP_InsertPreBill");
                }
                catch (Exception exception)
                {
                    utils.CheckSystemExceptionError(true, exception, "创建单据明细失败，请确认后重试！");
                }
            }
            // Both attachment tables get the new BillNumberID for rows keyed by this guid, in one
            // two-statement batch. An empty guid skips this step.
            if (bill.billguid != "")
            {
                string sql = "UPDATE BillAttachFilesLog SET BillNumberID=@billnumberid" +
                    " WHERE BillGuid=@billguid" +
                    ";UPDATE BillAttachFiles SET BillNumberID=@billnumberid" +
                    " WHERE BillGuid=@billguid";
                this.dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                this.dbHelper.AddParameter("@billguid", bill.billguid);
                this.dbHelper.ExecuteNonQuerySQL(sql);
                
            }
        }

        /// <summary>
        /// Batch variant that sends all details in one call. Note that here the ATypeID column is
        /// filled from nid, while the per-row version uses typeid.
        /// </summary>
        protected override void BillDetailSaveDT()
        {
            string[] flds = new string[] 
			{
                "BillNumberID",
                "BillType",
                "ATypeID",
                "Total",
                "Comment",
                "STypeID",
                "VipCardID",
                "NTOTAL"
			};
            DataTable dtdetail = new DataTable();
            for (int i = 0; i < flds.Length; i++)
            {
                dtdetail.Columns.Add(flds[i]);
            }
            foreach (Detail det in bill.Details)
            {
                DataRow dr = dtdetail.NewRow();
                // j walks flds in order, so these assignments must stay in the same order as the
                // array.
                int j = 0;
                dr[flds[j++]] = this.bill.billnumberid;
                dr[flds[j++]] = this.bill.billtype;
                dr[flds[j++]] = det.nid;
                dr[flds[j++]] = det.total;
                dr[flds[j++]] = det.Base;
                dr[flds[j++]] = this.bill.stypeid;
                dr[flds[j++]] = det.vipcardid;
                dr[flds[j++]] = det.NTotal;
                dtdetail.Rows.Add(dr);
            }
            try
            {
                this.dbHelper.AddParameter("@details", dtdetail);
                this.dbHelper.ExecuteReturnValueProcedure("GP_InsertPreBillDT");
            }
            catch (Exception exception)
            {
                utils.CheckSystemExceptionError(true, exception, "创建单据明细失败，请确认后重试！");
            }
            if (bill.billguid != "")
            {
                string sql = "UPDATE BillAttachFilesLog SET BillNumberID=@billnumberid" +
                    " WHERE BillGuid=@billguid" +
                    ";UPDATE BillAttachFiles SET BillNumberID=@billnumberid" +
                    " WHERE BillGuid=@billguid";
                this.dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                this.dbHelper.AddParameter("@billguid", bill.billguid);
                this.dbHelper.ExecuteNonQuerySQL(sql);

            }
        }

        /// <summary>
        /// After the base checks, each detail's account is checked with flag 1. total is summed
        /// into Ext.totalMoney and NTotal into ntotalmoney; for example, details of 100 and 50 give
        /// 150.
        /// </summary>
        protected override void CheckDetails()
        {
            base.CheckDetails();
            int JBinusal = 1; 
            decimal total = 0;
            decimal ntotal = 0;
            for (int i = 0; i < this.bill.Details.Count; i++)
            {
                Detail det = this.bill.Details[i];
                utils.CheckDetailsAType(det, JBinusal);
                total += det.total;
                ntotal += det.NTotal;
            }
            this.bill.Ext.totalMoney = total;
            this.bill.ntotalmoney = ntotal;
        }

        /// <summary>
        /// Reads Details[0], so it needs at least one detail. The prefix is 预收 for
        /// PREGATHER_VCHTYPE and 预付 otherwise. The format uses {3} before {2}, so bill.fullname
        /// follows the formatted total and efullname ends the text.
        /// </summary>
        protected override string AutoCreateComment()
        {
            string bFullname = bill.efullname;
            string aFullname = bill.Details[0].fullname;
            decimal total = bill.ntotalmoney;
            string s = "";
            if (bill.BillType == BillType.PREGATHER_VCHTYPE)
            {
                s = "预收";
            }
            else
            {
                 s = "预付";
            }
            string content = string.Format(s+"【{0}】等共{1}{3}：{2}", aFullname, AppUtils.FormatNumberZero(total, 2),bFullname,bill.fullname);
            return content;
        }
    }
}
