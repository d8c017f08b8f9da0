/*
 * Saves tool in and out bills. Save first writes the ToolIndex header, which sets billnumberid.
 * Next it writes one ToolBill row per detail, and finally it may save the bill code seed. Auditing
 * is overridden with an empty body. The auto comment names the direction, the in/out kind and the
 * employee.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using Galbenia.Web.Common;

namespace CarpaServer.Vch
{
    public class PassVchToolBill : PassVch
    {

        protected override void BillDetailSave()
        {
            // Each detail row is inserted through Gp_InsertToolBill under the billnumberid set by
            // ToolIndexSave. An exception is passed to CheckSystemExceptionError with a
            // detail-creation message.
            foreach (Detail detail in bill.Details)
            {
                try
                {
                    dbHelper.AddParameter("@BillNumberID", bill.billnumberid);
                    dbHelper.AddParameter("@PTypeID", detail.typeid);
                    dbHelper.AddParameter("@Qty", detail.qty);
                    dbHelper.AddParameter("@Price", detail.price);
                    dbHelper.AddParameter("@ValidDate", detail.validdate);
                    dbHelper.AddParameter("@Comment", detail.Base);
                    dbHelper.AddParameter("@intIsUnit2", detail.isunittwo);
                    dbHelper.ExecuteReturnValueProcedure("Gp_InsertToolBill");
                }
                catch (Exception ex)
                {
                    utils.CheckSystemExceptionError(true, ex, "创建单据明细失败，请确认后重试！");
                }
            }
        }
        protected override void Auditing()
        {
        }
        protected override string AutoCreateComment()
        {
            // inouttype indexes this array, so it must be 0 to 4; for example, 2 gives 借出.
            string[] strInOutType = {"采购","还回","借出","报废","丢失"};
            if (bill.BillType == BillType.QP_REPAIRTOOLSIN_VCHTYPE)
                return string.Format("工具入库({0})：{1}", strInOutType[bill.inouttype], bill.efullname);
            else
                return string.Format("工具出库({0})：{1}", strInOutType[bill.inouttype], bill.efullname);
        }
        protected override void Save()
        {
            // The header must be saved first, because its procedure's return value becomes the
            // billnumberid that the detail rows use.
            ToolIndexSave();
            BillDetailSave();
            // The code seed is saved only when BillCodeCreateTime is "0" or "2".
            if (UserConfig.BillCodeCreateTime == "0" || UserConfig.BillCodeCreateTime == "2")
            {
                utils.SaveSeed();
            }
        }

        private void ToolIndexSave()
        {
            // The duplicate code search skips the bill being saved by excluding its own
            // billnumberid.
            string reSql = "SELECT BillCode FROM ToolIndex WHERE billnumberid<>@BillnumberID AND BillCode=@BillCode";
            dbHelper.AddParameter("@BillnumberID", bill.billnumberid);
            dbHelper.AddParameter("@BillCode", bill.billcode);
            IHashObject reObj = dbHelper.SelectFirstRow(reSql);

            // The error is raised only when a duplicate exists, repeats are not allowed, and
            // repeat alerts are on.
            utils.CheckReCode(reObj != null && !UserConfig.BillCodeAllowRepeat && UserConfig.AlertBillCodeRepeat,
                            "系统数据库中已经存在与 [ {0} ] 相同编号的单据，不允许保存！", bill.billcode);


            #region 删除明细

            // For an existing bill, all ToolBill rows are deleted so BillDetailSave can rewrite
            // the full detail set.
            if (bill.billnumberid != -1)
            {

                string delDetailSql = "DELETE FROM ToolBill WHERE BillNumberID=@billnumberid";
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.ExecuteNonQuerySQL(delDetailSql);
            }
            #endregion

            // A new bill (-1) sends an empty string as its ID, and the procedure's return value
            // then becomes the bill's billnumberid.
            dbHelper.AddParameter("@BillNumberID", bill.billnumberid == -1 ? String.Empty : Convert.ToString(bill.billnumberid));
            dbHelper.AddParameter("@BillDate", bill.billdate);
            dbHelper.AddParameter("@BillCode", bill.billcode);
            dbHelper.AddParameter("@BillType", bill.BillType);
            dbHelper.AddParameter("@Comment", bill.comment);
            dbHelper.AddParameter("@ETypeID", bill.etypeid);
            dbHelper.AddParameter("@STypeID", bill.stypeid);
            dbHelper.AddParameter("@DTypeID", bill.dtypeid);
            dbHelper.AddParameter("@CheckE", bill.Ext.checkeID);
            dbHelper.AddParameter("@Explain", bill.explain);
            dbHelper.AddParameter("@InOutType", bill.inouttype);
            dbHelper.AddParameter("@szPeriod", 1);
            bill.billnumberid = dbHelper.ExecuteReturnValueProcedure("Gp_UpdateToolndex");
           
        }
    }
}
