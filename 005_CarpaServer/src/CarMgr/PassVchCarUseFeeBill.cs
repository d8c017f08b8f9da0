/*
 * Validates and saves a car fee bill. The car id must name an existing CM_CarInfo row, every
 * detail line must name an existing fee type, and the detail totals are summed into the bill's
 * total. Saving writes the index through a procedure first, which returns the new bill number, and
 * then writes each detail line. It also relinks attachments uploaded under the bill's guid to that
 * number. When no comment is entered, one is built from the employee name and the car's plate
 * number.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using CarpaServer.Vch;

namespace CarpaServer.CarMgr
{
    /// <summary>
    /// 费用单
    /// </summary>
    public class PassVchCarUseFeeBill : PassVch
    {
        #region Bill Operations
        protected override void CheckBillIndex()
        {
            base.CheckBillIndex();
            // ratypeid carries the car id on this bill, and an empty one is rejected before the
            // lookup.
            VchUtils.CheckError(bill.ratypeid == "", "车牌号不能为空！");
            string sql = string.Format("select top 1 typeid from CM_CarInfo where typeid =@typeid");
            dbHelper.AddParameter("@typeid", bill.ratypeid);
            IHashObjectList dt = new HashObjectList();
            dt = dbHelper.Select(sql);
            VchUtils.CheckError(dt.Count == 0, "车牌号不存在！");
        }

        protected override void CheckDetails()
        {
            base.CheckDetails();
            // Each row is checked against CM_FeeType and its total is added, so totalmoney always
            // equals the sum of the detail totals. For example, rows of 120 and 80 give 200. An
            // error reports the row as __rowIndex + 1.
            decimal totalMoney = 0;
            for (int index = 0; index < bill.Details.Count; index++)
            {
                Detail detail = bill.Details[index];
                string sql = string.Format("select top 1 FeeTypeId from CM_FeeType where FeeTypeId=@FeeTypeId");
                dbHelper.AddParameter("@FeeTypeId", detail.typeid);
                IHashObjectList dt = new HashObjectList();
                dt = dbHelper.Select(sql);
                VchUtils.CheckError(dt.Count == 0, "第[{0}]行费用类型不存在！", detail.__rowIndex + 1);
                totalMoney += detail.total;
            }
            bill.totalmoney = totalMoney;
        }

        protected override void BillDetailSave()
        {
            foreach (Detail detail in bill.Details)
            {
                try
                {
                    // This runs after CarFeeIndexSave, so billnumberid already holds the number
                    // the index procedure returned. Each line's Base text is stored as its
                    // comment.
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@comment", detail.Base);
                    dbHelper.AddParameter("@FeeTypeid", detail.typeid);
                    dbHelper.AddParameter("@Total", detail.total);
                    dbHelper.ExecuteReturnValueProcedure("GP_InsertCarFeeBill");
                }
                catch (Exception ex)
                {
                    utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }
            }

            // Attachments are logged and stored under the bill guid before a number exists. Both
            // tables are given the new number so the attachments follow the bill.
            if (bill.billguid != "")
            {
                dbHelper.AddParameter("@BillNumberID", bill.billnumberid.ToString());
                dbHelper.AddParameter("@BillGuid", bill.billguid);
                dbHelper.ExecuteNonQuerySQL("UPDATE BillAttachFilesLog SET BillNumberID=@BillNumberID" + 
                    " WHERE BillGuid=@BillGuid;UPDATE BillAttachFiles SET BillNumberID=@BillNumberID" + 
                    " WHERE BillGuid=@BillGuid");
            }
        }

        protected void CarFeeIndexSave()
        {
            int id = 0;
            try
            {
                // A billnumberid of -1 is sent to the procedure as 0.
                dbHelper.AddParameter("@BillNumberID", (bill.billnumberid == -1) ? 0 : bill.billnumberid);
                dbHelper.AddParameter("@period", 1);
                dbHelper.AddParameter("@BillDate", bill.billdate);
                dbHelper.AddParameter("@BillCode", bill.billcode);
                dbHelper.AddParameter("@BillType", bill.BillType);
                dbHelper.AddParameter("@CarId", bill.ratypeid);
                dbHelper.AddParameter("@Comment", bill.comment);
                dbHelper.AddParameter("@Stypeid", bill.stypeid);
                dbHelper.AddParameter("@Etypeid", bill.etypeid);
                dbHelper.AddParameter("@Dtypeid", bill.dtypeid);
                dbHelper.AddParameter("@Totalmoney", bill.totalmoney);
                dbHelper.AddParameter("@checke", bill.Ext.checkeID);
                dbHelper.AddParameter("@Explain", bill.explain);
                id = dbHelper.ExecuteReturnValueProcedure("GP_InsertCarFeeBillIndex");
            }
            catch (Exception ex)
            {
                utils.CheckSystemExceptionError(true, ex, "系统创建单据索引失败，请确认后重试！");
            }

            // Negative results are error codes: -1, -2 and -4 have their own messages. The final
            // check always fires, so any other negative code is reported together with its value.
            if (id < 0)
            {
                VchUtils.CheckError(id == -1, "您现在正在使用的是试用版，只被允许做200张演示单据，请向任我行公司或其当地代理商申请升级更换正版！");
                VchUtils.CheckError(id == -2, "录单日期小于本期开始日期，不能保存！");
                VchUtils.CheckError(id == -4, "录单日期必须与当前日期一致，请确认后重试！");
                VchUtils.CheckError(true, "创建单据索引失败，请确认后重试！ {0}", id);
            }
            bill.billnumberid = id;
        }

        protected override void Save()
        {
            // The index must be saved first, because BillDetailSave reads the bill number it sets.
            CarFeeIndexSave();
            BillDetailSave();
            // The code seed is saved only when BillCodeCreateTime is "0" or "2".
            if (UserConfig.BillCodeCreateTime == "0" || UserConfig.BillCodeCreateTime == "2")
            {
                utils.SaveSeed();
            }
        }

        protected override string AutoCreateComment()
        {
            dbHelper.AddParameter("@typeid", bill.ratypeid);
            IHashObject dt = dbHelper.SelectFirstRow("select platenumber from cm_carinfo where typeid = @typeid");
            return string.Format("【{0}】登记车辆【{1}】的费用", bill.efullname, dt.GetValue<string>("platenumber"));
        }

        #endregion

    }
}
