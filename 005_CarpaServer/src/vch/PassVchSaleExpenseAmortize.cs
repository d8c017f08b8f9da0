/*
 * Saves a sales-expense amortization voucher. It has two detail grids: Details2 holds the fee
 * lines, taken from moneybill, and Details holds the sales outbound lines, taken from salebill.
 * CheckBillIndex allows the voucher only when SysData.Costing is 0. CheckDetails confirms that
 * every source bill and line still exists and sums the fee totals into the bill. Both
 * BillDetailSave and BillDetailSaveDT write the lines into ShareFeeBill and ShareSourceBill, one
 * row at a time or through table parameters, and then link attachments by billguid.
 */
using System;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
namespace CarpaServer.Vch
{
    public class PassVchSaleExpenseAmortize : PassVch
    {
        /// <summary>
        /// The double-grid conversion fills both Details and Details2 from the posted hash.
        /// </summary>
        protected override Bill Convert2Class(IHashObject hashBill)
        {
            return PassVch_Helper.Convert2ClassDoubleGrid(hashBill);
        }

        protected override void CheckBillIndex()
        {
            // CheckError raises when its condition is true, so any Costing other than 0 stops the
            // save before the base checks run.
            VchUtils.CheckError(SysData.Costing != 0, "该单只能在采用移动加权平均成本核算法时使用！");
            base.CheckBillIndex();
        }

        protected override void BillDetailSave()
        {
            if (bill.Details2 != null)
            {
                // The insert has no column list, so the values must follow the column order of
                // ShareFeeBill.
                string sql = "INSERT INTO ShareFeeBill VALUES(@billnumberid,@billtype,@FromBillNumberID,@frombillid,@comment)";
                foreach (Detail d in bill.Details2)
                {
                    Detail item = (Detail)d;
                    try
                    {
                        this.dbHelper.AddParameter("@billnumberid", bill.billnumberid);

                        this.dbHelper.AddParameter("@billtype", bill.billtype);
                        this.dbHelper.AddParameter("@FromBillNumberID", item.frombillnumberid);
                        this.dbHelper.AddParameter("@frombillid", item.frombillid);
                        // Each line's Base field is stored as the comment.
                        this.dbHelper.AddParameter("@comment", item.Base);
                        this.dbHelper.ExecuteNonQuerySQL(sql);
                    }
                    catch (System.Exception e)
                    {
                        // A failed insert is reported with the detail-save message instead of the
                        // raw exception.
                        utils.CheckSystemExceptionError(true, e, "创建单据明细失败，请确认后重试！");
                    }
                }
            }


            if (bill.Details != null)
            {
                string sql = "INSERT INTO ShareSourceBill VALUES(@billnumberid,@billtype,@FromBillNumberID,@frombillid,@FromBillType,@ShareFee,@comment)";
                foreach (Detail d in bill.Details)
                {
                    Detail item = (Detail)d;
                    try
                    {

                        // Lines whose sharefee is 0 are not written, so only rows that carry a
                        // share reach ShareSourceBill.
                        if (item.sharefee != 0)
                        {
                            this.dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                            this.dbHelper.AddParameter("@billtype", bill.billtype);
                            this.dbHelper.AddParameter("@FromBillNumberID", item.frombillnumberid);
                            this.dbHelper.AddParameter("@frombillid", item.frombillid);
                            this.dbHelper.AddParameter("@comment", item.Base);
                            this.dbHelper.AddParameter("@FromBillType", item.frombilltype);
                            this.dbHelper.AddParameter("@ShareFee", item.sharefee);

                            this.dbHelper.ExecuteNonQuerySQL(sql);
                        }
                    }
                    catch (System.Exception e)
                    {
                        utils.CheckSystemExceptionError(true, e, "创建单据明细失败，请确认后重试！");
                    }
                }
            }

            // When the bill has a guid, attachment files and their log rows saved under that guid
            // are linked to the new bill number.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.AddParameter("@billguid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@billnumberid WHERE BillGuid=@billguid;UPDATE BillAttachFiles SET BillNumberID=@billnumberid WHERE BillGuid=@billguid");
            }
        }


        protected override void BillDetailSaveDT()
        {
            // The rows below are filled by walking these arrays with i, so each name's position
            // must match the order of the assignments.
            string[] fieldsShareFeeBill = { "FromBillNumberID", "FromBillId", "Comment" };
            string[] fieldsShareSourceBill = { "FromBillNumberID", "FromBillId", "Comment","FromBillType","ShareFee" };
            DataTable dtShareFeeBill = new DataTable();
            DataTable dtShareSourceBill = new DataTable();


            for (int i = 0; i < fieldsShareFeeBill.Length; i++)
                dtShareFeeBill.Columns.Add(fieldsShareFeeBill[i]);

            for (int i = 0; i < fieldsShareSourceBill.Length; i++)
                dtShareSourceBill.Columns.Add(fieldsShareSourceBill[i]);

            // Unlike the row-by-row path, this path also writes lines whose sharefee is 0.
            foreach (Detail d in bill.Details2)
            {
                Detail item = d;
                DataRow row = dtShareFeeBill.NewRow();
                int i = 0;
                row[fieldsShareFeeBill[i++]] = item.frombillnumberid;
                row[fieldsShareFeeBill[i++]] = item.frombillid;
                row[fieldsShareFeeBill[i++]] = item.Base;
                dtShareFeeBill.Rows.Add(row);
            }

            foreach (Detail d in bill.Details)
            {
                Detail item = d;
                DataRow row = dtShareSourceBill.NewRow();
                int i = 0;
                row[fieldsShareSourceBill[i++]] = item.frombillnumberid;
                row[fieldsShareSourceBill[i++]] = item.frombillid;
                row[fieldsShareSourceBill[i++]] = item.Base;
                row[fieldsShareSourceBill[i++]] = item.frombilltype;
                row[fieldsShareSourceBill[i++]] = item.sharefee;

                dtShareSourceBill.Rows.Add(row);
            }

            try
            {
                // Each procedure is called only when its table has rows, and it gets the bill
                // number, the bill type and the whole table as @tb.
                if (dtShareFeeBill.Rows.Count > 0)
                {
                    dbHelper.AddParameter("@BillNumberId", this.bill.billnumberid);
                    dbHelper.AddParameter("@BillType", this.bill.billtype);
                    dbHelper.AddParameter("@tb", dtShareFeeBill);

                    dbHelper.ExecuteNonQueryProcedure("Gp_InsertShareFeeBillDT");
                }

                if (dtShareSourceBill.Rows.Count > 0)
                {
                    dbHelper.AddParameter("@BillNumberId", this.bill.billnumberid);
                    dbHelper.AddParameter("@BillType", this.bill.billtype);
                    dbHelper.AddParameter("@tb", dtShareSourceBill);

                    dbHelper.ExecuteNonQueryProcedure("Gp_InsertShareSourceBillDT");
                }
            }
            catch (Exception e)
            {
                utils.CheckSystemExceptionError(true, e, "创建单据明细失败，请确认后重试！");
            }
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.AddParameter("@billguid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@billnumberid WHERE BillGuid=@billguid;UPDATE BillAttachFiles SET BillNumberID=@billnumberid WHERE BillGuid=@billguid");
            }
        }



        protected override void CheckDetails()
        {
            decimal total = 0;

            // Each fee line must still have its source bill in billindex and its source line in
            // moneybill. The first one missing stops the save.
            foreach (Detail d in this.bill.Details2)
            {
                Detail item = (Detail)d;

                //验证前置选单是否仍然存在
                string sql = "select  top 1 cwcheck from billindex where billnumberid=@billnumberid";
                this.dbHelper.AddParameter("@billnumberid", item.frombillnumberid);
                Galbenia.Web.Script.IHashObjectList ds = new Galbenia.Web.Script.HashObjectList();
                ds = dbHelper.Select(sql);
                // __rowIndex counts from 0, so the message shows rowIndex+1, for example "第[1]行"
                // for the first row.
                VchUtils.CheckError(ds.Count == 0, "第[{0}]行费用单不存在！", item.__rowIndex + 1);

                //验证选单明细是否仍然存在
                sql = "select 1 from moneybill where id=@id";
                this.dbHelper.AddParameter("@id", item.frombillid);
                ds = dbHelper.Select(sql);
                VchUtils.CheckError(ds.Count == 0, "第[{0}]行费用单明细不存在！", item.__rowIndex + 1);

                // Only the fee lines add to the total. For example, fee lines of 100 and 50 give
                // 150.
                total += item.total;
            }

            // Sales lines get the same two existence checks, against billindex and salebill, but
            // they add nothing to the total.
            foreach (Detail d in this.bill.Details)
            {
                Detail item = (Detail)d;

                //验证前置选单是否仍然存在
                string sql = "select  top 1 cwcheck from billindex where billnumberid=@billnumberid";
                this.dbHelper.AddParameter("@billnumberid", item.frombillnumberid);
                Galbenia.Web.Script.IHashObjectList ds = new Galbenia.Web.Script.HashObjectList();
                ds = dbHelper.Select(sql);
                VchUtils.CheckError(ds.Count == 0, "第[{0}]行销售出库单不存在！", item.__rowIndex + 1);

                //验证选单明细是否仍然存在
                sql = "select 1 from salebill where id=@id";
                this.dbHelper.AddParameter("@id", item.frombillid);
                ds = dbHelper.Select(sql);
                VchUtils.CheckError(ds.Count == 0, "第[{0}]行销售出库单明细不存在！", item.__rowIndex + 1);
            }

            // The fee total is written into both the bill's extension total and ntotalmoney.
            this.bill.Ext.totalMoney = total;

            this.bill.ntotalmoney = total;
        }

        protected override string AutoCreateComment()
        {
            // The default comment is the fixed prefix followed by the bill's efullname.
            return String.Format("销售费用分摊：{0}", bill.efullname);
        }
    }
}
