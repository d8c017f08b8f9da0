/*
 * Posts a repair send-out bill. Its lines may point at lines of an earlier intake bill through the
 * jieJian fields, where a jieJianBillNumberID of -1 means no link. CheckDetails checks each line,
 * confirms that any linked intake line is still eligible, and derives total quantity and amount.
 * BillDetailSave or BillDetailSaveDT writes the lines and then re-points attachment rows from the
 * bill guid to the bill number. Auditing runs the base steps, may save the code seed, and then
 * moves every line's intake entry to the 待送供应商 state, passing this bill as the source.
 */
using System;
using CarpaServer.AC;
using CarpaServer.Base;

using Galbenia.Web.Script;


namespace CarpaServer.Vch
{
    /// <summary>
    /// 维修送修过账
    /// </summary>
    public class PassWxSend : PassVch
    {
        /// <summary>
        /// Base auditing runs first. The seed is saved only when the BillCodeCreateTime setting is
        /// "2" and bill.flag is 1.
        /// </summary>
        protected override void Auditing()
        {
            base.Auditing();

            if (UserConfig.BillCodeCreateTime == "2" && bill.flag == 1)
            {
                utils.SaveSeed();
            }

            // One state value is applied to every line. The update call is made for each line,
            // including lines whose jieJianBillNumberID is -1, and receives the intake keys, the
            // table name, this bill's number and the line's product.
            int state = (int)WxState.待送供应商;
            //更新接件单状态
            foreach (Detail ds in bill.Details)
            {
                utils.UpdateJieJianPTypeState(ds.jieJianBillNumberID, ds.jieJianPTypeID, ds.jieJianID, state, 0, "wx_Bill_Send", bill.billnumberid, ds.typeid);
            }
        }

        /// <summary>
        /// One GP_Wx_InsertSendBill call per line. The intake link fields are passed as they stand,
        /// including -1 for unlinked lines.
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
                    dbHelper.AddParameter("@Qty", ds.qty);
                    dbHelper.AddParameter("@intIsUnit2", ds.isunittwo);
                    dbHelper.AddParameter("@JieJianBillNumberID", ds.jieJianBillNumberID);
                    dbHelper.AddParameter("@JieJianID", ds.jieJianID);
                    dbHelper.AddParameter("@JieJianPTypeID", ds.jieJianPTypeID);
                    dbHelper.AddParameter("@wxTotal", ds.wxTotal);
                    dbHelper.AddParameter("@Comment", ds.Comment);
                    dbHelper.AddParameter("@Serial", utils.CheckSerialStr(ds));
                    dbHelper.AddParameter("@OutFactoryDate", bill.billdate);
                    dbHelper.AddParameter("@STypeID", bill.stypeid);
                    //---增加参数---//
                    dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertSendBill");
                }
                catch (Exception e)
                {
                    utils.CheckSystemExceptionError(true, e, "创建单据明细失败，请确认后重试！");
                }
            }
            // As in the DataTable path, any guid other than the empty string, null included,
            // re-points attachment rows to this bill number.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                dbHelper.AddParameter("@BillGuid", bill.billguid ?? string.Empty);
                dbHelper.ExecuteNonQuerySQL(@"UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID WHERE BillGuid=@BillGuid");
            }
        }

        protected override void BillDetailSaveDT()
        {
            // The untyped columns are string columns. The pos-th assignment below fills
            // columns[pos], so the array and the assignments must stay in the same order, 18
            // entries each.
            string[] columns = { "BillNumberID", "PTypeID ", "Qty", "intIsUnit2", "JieJianBillNumberID", "JieJianID ", "JieJianPTypeID",
                                       "wxTotal", "Comment","Serial","OutFactoryDate","STypeID" ,
                                     "itemid","iscombined","nqty","unitrate","goodsnumber","cargoid"};
            System.Data.DataTable dt = new System.Data.DataTable();
            for (int i = 0; i < columns.Length; i++)
            {                
                dt.Columns.Add(columns[i]);
            }
            
            foreach (Detail ds in bill.Details)
            {
                System.Data.DataRow row = dt.NewRow();
                int pos = 0;
                row[columns[pos++]] = bill.billnumberid;
                row[columns[pos++]] = ds.typeid;
                row[columns[pos++]] = ds.qty;
                row[columns[pos++]] = ds.isunittwo;
                row[columns[pos++]] = ds.jieJianBillNumberID;
                row[columns[pos++]] = ds.jieJianID;
                row[columns[pos++]] = ds.jieJianPTypeID;
                row[columns[pos++]] = ds.wxTotal;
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
            // The whole DataTable goes to GP_Wx_InsertSendBillDT in a single call, with one error
            // report for the batch.
            try
            {
                //---增加参数---//
                dbHelper.AddParameter("@details", dt);
                //---增加参数---//
                dbHelper.ExecuteReturnValueProcedure("GP_Wx_InsertSendBillDT");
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

        protected override void CheckDetails()
        {
            base.CheckDetails();

            decimal qty = 0;
            decimal totalMoney = 0;
            string sql = String.Empty;
            //检查表身
            bool[] details = { false, SysData.IsFreeItem, false };
            for (var i = 0; i < bill.Details.Count; i++)
            {
                Detail ds = bill.Details[i];
                // A line without its own ktypeid falls back to the bill's ktypeid.
                utils.CheckDetailNewCol(ds, details, string.IsNullOrEmpty(ds.ktypeid) ? bill.ktypeid : ds.ktypeid);
                utils.CheckDetailsPType(ds);
                if (ds.jieJianBillNumberID != -1)//检查接件单是否有效
                {
                    // A linked line must have quantity exactly 1. For example, qty 2 on the third
                    // row fails and the message shows row 3.
                    VchUtils.CheckError(ds.qty != 1, "单据第 [ {0} ] 行，因为调入了接件单，数量必须为1，请确认后重试！", ds.__rowIndex + 1);
                    // The intake bill must exist with the BillType, Draft, ifCheck and RedWord
                    // values given in this query.
                    sql = "SELECT TOP 1 1 FROM BillIndex WHERE BillNumberID=@BillNumberID AND BillType=165 AND Draft=0 AND ifCheck='t' AND RedWord=0";

                    dbHelper.AddParameter("@BillNumberID", ds.jieJianBillNumberID);
                    IHashObject io =dbHelper.SelectFirstRow(sql);
                    VchUtils.CheckError(io == null, "单据第 [ {0} ] 行，调入的接件单无效，请确认后重试！", ds.__rowIndex + 1);//已经选择一行,接件单不存在
                    // The specific intake line is matched by bill number, product and ID, and its
                    // RepairMode and State must fall in the listed sets. The message names the
                    // line's intake product.
                    sql = "SELECT TOP 1 1 FROM wx_Bill_JieJian WHERE BillNumberID=@JieJianBillNumberID AND PTypeID=@PTypeID AND ID=@ID AND RepairMode IN (0,2) AND State IN (0,2,4)";
                    dbHelper.AddParameter("@JieJianBillNumberID", ds.jieJianBillNumberID);
                    dbHelper.AddParameter("@PTypeID", ds.jieJianPTypeID);
                    dbHelper.AddParameter("@ID", ds.jieJianID);
                    io = dbHelper.SelectFirstRow(sql);
                    VchUtils.CheckError(io == null, "单据第 [ {0} ] 行，调入的接件单商品 [ {1} ] 无效，要求维修方式为“空”或“送修”，并且当前状态为“待修理”、“维修完成”或“已送修返回”！", ds.__rowIndex + 1, ds.jieJianFullName);
                }
                // The quantity and serial checks apply to every line, linked or not.
                utils.CheckQty(ds);
                utils.CheckSeriaDetails(ds, false, false);
                // Totals sum qty and wxTotal. For example, lines with qty 1 and 2 and wxTotal 50
                // and 30 give totalQty 3 and totalMoney 80; null values convert to 0.
                qty += Convert.ToDecimal(ds.qty);
                totalMoney += Convert.ToDecimal(ds.wxTotal);
            }
            bill.Ext.totalQty = qty;
            bill.Ext.totalMoney = totalMoney;
            bill.ntotalmoney = totalMoney;
        }

        /// <summary>
        /// Uses Details[0], so the bill needs at least one line.
        /// </summary>
        protected override string AutoCreateComment()
        {
            return string.Format("【{0}】送修【{1}】等：{2}", bill.dealbname, bill.Details[0].fullname, bill.efullname);
        }
    }
}
