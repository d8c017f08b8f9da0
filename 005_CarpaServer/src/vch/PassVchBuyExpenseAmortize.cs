/*
 * Saves the purchase expense amortization bill. The bill carries two grids. Details2 holds expense
 * bill rows, and Details holds purchase receipt rows that receive shared fees. CheckBillIndex
 * allows the bill only under one costing setting. CheckDetails makes sure every referenced bill
 * and detail exists and sets the bill total from the expense rows. BillDetailSave writes rows one
 * by one with SQL inserts, while BillDetailSaveDT sends them as tables to stored procedures. Both
 * then attach uploaded files to the bill number.
 */
using System;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 采购费用分摊单
    /// </summary>
    public class PassVchBuyExpenseAmortize : PassVch
    {
        protected override Bill Convert2Class(IHashObject hashBill)
        {
            return Vch.PassVch_Helper.Convert2ClassDoubleGrid(hashBill);
        }

        protected override void CheckBillIndex()
        {
            // The error is raised whenever SysData.Costing is nonzero, so the bill can only be
            // saved when the setting is zero.
            VchUtils.CheckError(SysData.Costing != 0, "该单只能在采用移动加权平均成本核算法时使用！");

            base.CheckBillIndex();
        }

        protected override void BillDetailSave()
        {

            #region 分摊费用单

            if (bill.Details2 != null)
            {
                // The insert lists no columns, so the values must match the ShareFeeBill column
                // order. The comment column receives detail.Base.
                string sql = @"INSERT INTO ShareFeeBill VALUES(@billnumberid,@billtype,@FromBillNumberID,@frombillid,@comment)";
                foreach (Detail detail in bill.Details2)
                {
                    try
                    {
                        dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                        dbHelper.AddParameter("@billtype", bill.billtype);
                        dbHelper.AddParameter("@FromBillNumberID", detail.frombillnumberid);
                        dbHelper.AddParameter("@frombillid", detail.frombillid);
                        dbHelper.AddParameter("@comment", detail.Base);
                        dbHelper.ExecuteNonQuerySQL(sql);
                    }
                    catch (Exception e)
                    {
                        // A failure on any row goes to CheckSystemExceptionError with the shown
                        // message, instead of moving silently on to the next row.
                        utils.CheckSystemExceptionError(true, e, "创建单据明细失败，请确认后重试！");
                    }
                }
            }

            #endregion

            #region 分摊来源单据

            if (bill.Details != null)
            {
                string sql = @"INSERT INTO ShareSourceBill VALUES(@billnumberid,@billtype,@FromBillNumberID,@frombillid,@FromBillType,@ShareFee,@comment)";
                foreach (Detail detail in bill.Details)
                {
                    try
                    {
                        // Source rows with a zero share fee are not written on this path, while
                        // BillDetailSaveDT sends every row.
                        if (detail.sharefee != 0)
                        {
                            dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                            dbHelper.AddParameter("@billtype", bill.billtype);
                            dbHelper.AddParameter("@FromBillNumberID", detail.frombillnumberid);
                            dbHelper.AddParameter("@frombillid", detail.frombillid);
                            dbHelper.AddParameter("@comment", detail.Base);
                            dbHelper.AddParameter("@FromBillType", detail.frombilltype);
                            dbHelper.AddParameter("@ShareFee", detail.sharefee);
                            dbHelper.ExecuteNonQuerySQL(sql);
                        }
                    }
                    catch (Exception e)
                    {
                        utils.CheckSystemExceptionError(true, e, "创建单据明细失败，请确认后重试！");
                    }
                }
            }

            #endregion

            // Files uploaded before the bill had a number are linked by guid. A null guid passes
            // this test and is sent as an empty string. Both the log table and the file table are
            // updated in one batch.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.AddParameter("@billguid", bill.billguid ?? "");
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@billnumberid WHERE BillGuid=@billguid;" +
                                            "UPDATE BillAttachFiles SET BillNumberID=@billnumberid WHERE BillGuid=@billguid");
            }
        }

        protected override void BillDetailSaveDT()
        {
            //费用单明细单列
            string[] fiedls2 = new string[] { "FromBillNumberID", "FromBillId", "Comment"};
            //其他来源单据明细单列
            string[] fiedls = new string[] { "FromBillNumberID", "FromBillId", "Comment", "FromBillType", "ShareFee" };

            // Columns added by name only are string-typed, so ids and fees reach the procedures as
            // text. The column names must match the table type that each procedure expects.
            DataTable tb2 = new DataTable();
            DataTable tb = new DataTable();
            for (int i = 0; i < fiedls2.Length; i++)
            {
                tb2.Columns.Add(fiedls2[i]);
            }
            for (int i = 0; i < fiedls.Length; i++)
            {
                tb.Columns.Add(fiedls[i]);
            }


            foreach (Detail detail in bill.Details2)
            {

                DataRow row = tb2.NewRow();
                int idx = 0;
                row[fiedls2[idx++]] = detail.frombillnumberid;
                row[fiedls2[idx++]] = detail.frombillid;
                row[fiedls2[idx++]] = detail.Base;
                tb2.Rows.Add(row);
            }

            foreach (Detail detail in bill.Details)
            {

                DataRow row = tb.NewRow();
                int idx = 0;
                row[fiedls[idx++]] = detail.frombillnumberid;
                row[fiedls[idx++]] = detail.frombillid;
                row[fiedls[idx++]] = detail.Base;
                row[fiedls[idx++]] = detail.frombilltype;
                row[fiedls[idx++]] = detail.sharefee;
                tb.Rows.Add(row);
            }
            
            try
            {
                // A procedure is called only when its table has rows. The parameters are added
                // again before each call.
                if (tb2.Rows.Count > 0)
                {
                    dbHelper.AddParameter("@BillNumberId", bill.billnumberid);
                    dbHelper.AddParameter("@BillType", bill.billtype);
                    dbHelper.AddParameter("@tb", tb2);
                    dbHelper.ExecuteNonQueryProcedure("Gp_InsertShareFeeBillDT");
                }

                if (tb.Rows.Count > 0)
                {
                    dbHelper.AddParameter("@BillNumberId", bill.billnumberid);
                    dbHelper.AddParameter("@BillType", bill.billtype);
                    dbHelper.AddParameter("@tb", tb);
                    dbHelper.ExecuteNonQueryProcedure("Gp_InsertShareSourceBillDT");
                }
                
            }
            catch (Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
            }

            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.AddParameter("@billguid", bill.billguid ?? "");
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@billnumberid WHERE BillGuid=@billguid;" +
                                            "UPDATE BillAttachFiles SET BillNumberID=@billnumberid WHERE BillGuid=@billguid");
            }
        }


        protected override void CheckDetails()
        {
            ///检查单号是否存在
            decimal t = 0;
            foreach (Detail detail in bill.Details2)
            {
                string sql = "select top 1 cwcheck from billindex where billnumberid=@billnumberid";
                dbHelper.AddParameter("@billnumberid", detail.frombillnumberid);
                IHashObjectList rows = new HashObjectList();
                rows = dbHelper.Select(sql);

                // Only whether a row exists matters here. Row numbers are shown starting at 1, so
                // __rowIndex 0 is reported as row [1].
                VchUtils.CheckError(rows.Count == 0, "第[{0}]行费用单不存在！", detail.__rowIndex + 1);

                sql = "select 1 from moneybill where id=@id";
                dbHelper.AddParameter("@id", detail.frombillid);
                rows = dbHelper.Select(sql);

                VchUtils.CheckError(rows.Count == 0, "第[{0}]行费用单明细不存在！", detail.__rowIndex + 1);

                // Only expense rows add to the total. The source rows are checked for existence
                // but never summed.
                t += detail.total;
            }


            foreach (Detail detail in bill.Details)
            {
                string sql = "select top 1 cwcheck from billindex where billnumberid=@billnumberid";
                dbHelper.AddParameter("@billnumberid", detail.frombillnumberid);
                IHashObjectList rows = new HashObjectList();
                rows = dbHelper.Select(sql);

                VchUtils.CheckError(rows.Count == 0, "第[{0}]行采购入库单不存在！", detail.__rowIndex + 1);

                sql = "select 1 from buybill where id=@id";
                dbHelper.AddParameter("@id", detail.frombillid);
                rows = dbHelper.Select(sql);

                VchUtils.CheckError(rows.Count == 0, "第[{0}]行采购入库单明细不存在！", detail.__rowIndex + 1);
            }

            // The sum of the expense rows becomes both totals. For example, expense rows of 30 and
            // 20 give 50.
            bill.Ext.totalMoney = t;

            bill.ntotalmoney = t;
        }

        protected override string AutoCreateComment()
        {
            // When no comment is entered, it is made from the fixed prefix followed by efullname.
            return string.Format("采购费用分摊：{0}", bill.efullname);
        }

    }
}
