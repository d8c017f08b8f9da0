/*
 * Posts a repair call-in bill. CheckDetails checks each line and derives the bill totals. Lines
 * are written by one of two paths: a stored-procedure call per line (BillDetailSave), or a single
 * call that carries every line in a DataTable (BillDetailSaveDT). Both paths then link uploaded
 * attachments to the bill by re-pointing BillAttachFilesLog and BillAttachFiles rows from the bill
 * guid to the bill number. Every line is forced to quantity 1, so the bill's total quantity equals
 * its line count.
 */
using System;
using Galbenia.Web.Script;
using CarpaServer.AC;

namespace CarpaServer.Vch
{    
    /// <summary>
    ///维修调入过账
    /// </summary>
    public class PassWxCall : PassVch
    {
        /// <summary>
        /// Line values come from each detail, while OutFactoryDate and STypeID come from the
        /// header, so every line gets the bill's billdate.
        /// </summary>
        protected override void BillDetailSave()
        {
            foreach (Detail ds in bill.Details)
            {
                try
                {
                    //---增加参数---//
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", ds.typeid);                    
                    dbHelper.AddParameter("@intIsUnit2", ds.isunittwo);
                    dbHelper.AddParameter("@BuyDate", ds.buyDate);
                    dbHelper.AddParameter("@ErrDes", ds.errDes);
                    dbHelper.AddParameter("@ErrDeal", ds.errDeal);
                    dbHelper.AddParameter("@Total", ds.expense);
                    dbHelper.AddParameter("@ETypeID", ds.eTypeId);
                    dbHelper.AddParameter("@BaoXiu", ds.baoXiu);
                    dbHelper.AddParameter("@Comment", ds.Comment);
                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(ds));
                    dbHelper.AddParameter("@OutFactoryDate", bill.billdate);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    //---增加参数---//
                    dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertCallBill");
                }
                catch (Exception e)
                {
                    // A failure on any line is passed to CheckSystemExceptionError with one common
                    // message that does not name the row.
                    utils.CheckSystemExceptionError(true, e, "创建单据明细失败，请确认后重试！");
                }
            }
            // Runs for any guid other than the empty string. A null guid also enters, and the ??
            // below then binds an empty string.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid ?? string.Empty);
                dbHelper.ExecuteNonQuerySQL(@"UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }

        }

        /// <summary>
        /// The columns are added without a type, so DataTable makes them string columns and each
        /// value is stored in that form for GP_Wx_InsertCallBillDT.
        /// </summary>
        protected override void BillDetailSaveDT()
        {
            string[] columns = { "BillNumberID", "PTypeID ", "ntIsUnit2", "BuyDate", "ErrDes ", "ErrDeal",
                                       "Total", "ETypeID", "BaoXiu", "Comment", "Serial", "OutFactoryDate", "STypeID" ,
                                     "itemid","iscombined","nqty","unitrate","goodsnumber","cargoid"};
            System.Data.DataTable dt = new System.Data.DataTable();
            for (int i = 0; i < columns.Length; i++)
            {                
                dt.Columns.Add(columns[i]);
            }

            foreach (Detail ds in bill.Details)
            {
                System.Data.DataRow row = dt.NewRow();
           
                // Values are placed by position: the pos-th assignment fills columns[pos]. This
                // order must match the columns array exactly, 19 entries each, so a new column
                // needs its assignment at the same index.
                int pos=0;
                row[columns[pos++]] = bill.billnumberid;
                row[columns[pos++]] = ds.typeid;                
                row[columns[pos++]] = ds.isunittwo;
               
                row[columns[pos++]] = ds.buyDate;
                row[columns[pos++]] = ds.errDes;
                row[columns[pos++]] = ds.errDeal;
                row[columns[pos++]] = ds.expense;
                row[columns[pos++]] = ds.eTypeId;
                row[columns[pos++]] = ds.baoXiu;
                row[columns[pos++]] = ds.Comment;
                row[columns[pos++]] = utils.CheckSerialStr(ds);
                row[columns[pos++]] = bill.billdate;
                row[columns[pos++]] = bill.stypeid;
                row[columns[pos++]] = ds.ItemId;
                row[columns[pos++]] = ds.IsCombined;
                row[columns[pos++]] = ds.NQty;
                row[columns[pos++]] = ds.UnitRate;
                row[columns[pos++]] = ds.goodsnumber;
                row[columns[pos++]] = ds.CargoId;
                dt.Rows.Add(row);
            }
            // All lines go in a single procedure call, so one error report covers the whole batch.
            try
            {
                //---增加参数---//
                dbHelper.AddParameter("@details", dt);
                //---增加参数---//
                dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertCallBillDT");
            }
            catch (Exception e)
            {
                utils.CheckSystemExceptionError(true, e, "创建单据明细失败，请确认后重试！");
            }
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid ?? string.Empty);
                dbHelper.ExecuteNonQuerySQL(@"UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }

        }

        /// <summary>
        /// Skipped when no repairer is set. The first query requires the repairer to be in the set
        /// F_GetManETypeAll returns for the current user, excluding TypeID '00001', and to be a
        /// leaf that is not deleted. The second query checks the Employee table directly. Messages
        /// show the row as __rowIndex + 1.
        /// </summary>
        public void CheckDetailsEType(Detail detail)
        {
            //检查维修人
            if (!string.IsNullOrEmpty(detail.eTypeId))
            {
                string sql = @"SELECT TOP 1 1 FROM F_GetManETypeAll(@etypeid) WHERE TypeID<>'00001' AND TypeID=@typeid AND SonNum = 0 AND Deleted = 0";
                dbHelper.AddParameter("@typeid", detail.eTypeId);
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                IHashObject io = dbHelper.SelectFirstRow(sql);
                PassVch_Helper.CheckError(io ==null, "第 [{0}] 行，维修人不是一个有效的内部职员，或者该职员不在您的管辖范围内！", detail.__rowIndex + 1);

                sql = "SELECT TOP 1 TypeID FROM Employee WHERE SonNum = 0 AND Deleted = 0 AND TypeID = @typeid";
                dbHelper.AddParameter("@typeid", detail.eTypeId);
                io = dbHelper.SelectFirstRow(sql);
                VchUtils.CheckError(io == null, "[ {0} ] 不是一个有效的内部职员！", detail.eFullName);                
            }
        }


        protected override void CheckDetails()
        {
            base.CheckDetails();

            decimal qty = 0;
            decimal totalMoney = 0;
            //检查表身
            bool[] details = { UserConfig.IfUseGoodsNumber, SysData.IsFreeItem, false };
            for (var i = 0; i < bill.Details.Count; i++)
            {
                Detail ds = bill.Details[i];
                utils.CheckDetailNewCol(ds, details);
                utils.CheckDetailsPType(ds);
                CheckDetailsEType(ds);
                // Quantity is overwritten to 1 on every line and qty counts lines. For example,
                // three lines with expense 10, 20 and 5 give totalQty 3 and totalMoney 35.
                ds.qty = 1;
                qty++;
                // A null expense converts to 0 and adds nothing.
                totalMoney += Convert.ToDecimal(ds.expense);
            }
            bill.Ext.totalQty = qty;
            bill.Ext.totalMoney =totalMoney;
            // The same sum goes into both Ext.totalMoney and ntotalmoney.
            bill.ntotalmoney = totalMoney;
        }

        /// <summary>
        /// Reads Details[0], so it relies on the bill having at least one line.
        /// </summary>
        protected override string AutoCreateComment()
        {
            return string.Format("【{0}】报修【{1}】等：{2}", bill.dealbname, bill.Details[0].fullname, bill.efullname);
        }
    }
}
