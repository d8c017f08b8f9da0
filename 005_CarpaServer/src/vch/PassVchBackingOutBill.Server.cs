/*
 * Handles posting of the return-repair bill. Save writes the bill index, then runs the detail
 * step, which is empty here, and then stores the return-repair fields through
 * Gp_InsertBackingbill. When backingoutstate is 1, Save marks the index row as checked and not a
 * draft. Depending on the bill-code setting, Save also stores the code seed. Auditing, detail
 * checks and detail saving are all empty, so the only extra check is that the selected car exists
 * in QP_RepairAutoInfo. The automatic comment includes the car's plate number.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;
using System.Data;
using Galbenia.Web.Script;
using CarpaServer.Invoice;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 单据   返修单
    /// </summary>
    public class PassVchBackingOutBill : PassVch
    {
        protected override void CheckBillEnd()
        {
            base.CheckBillEnd();
            
        }
        protected override void Auditing()
        {
           
        }
        protected override void Save()
        {
            // The index is written first, then details, then the extension fields. The later
            // update uses the same billnumberid.
            utils.BillIndexSave();
            BillDetailSave();
            SaveExt();
            // Only state 1 updates the index: ifcheck becomes 't' and draft becomes '0'. Any other
            // state leaves the index row as written.
            if (bill.backingoutstate ==1) //被返修单如果已结转
            {
                string strSql = @"Update billindex set ifcheck='t',draft='0' where billnumberid=@billnumberid";
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.ExecuteNonQuerySQL(strSql);
            }
           
            // The code seed is saved only when BillCodeCreateTime is "0" or "2".
            if (UserConfig.BillCodeCreateTime == "0" || UserConfig.BillCodeCreateTime == "2")
            {
                utils.SaveSeed();
            }

        }
        private void SaveExt()
        {
            // nReturn starts at 0, so it only changes if the procedure call returns.
            int nReturn=0;
                try
                {
                    dbHelper.AddParameter("@backingoutreason", bill.backingoutreason);
                    dbHelper.AddParameter("@backingoutcheck", bill.backingoutcheck);
                    dbHelper.AddParameter("@backingoutresult", bill.backingoutresult);
                    dbHelper.AddParameter("@backingoutstate", bill.backingoutstate);
                    
                    dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                    dbHelper.AddParameter("@stypeid", bill.stypeid);

                    nReturn = dbHelper.ExecuteReturnValueProcedure("Gp_InsertBackingbill");



                }
                catch (Exception e)
                {
                    utils.CheckSystemExceptionError(true, e, "单据保存失败，请确认后重试！");
                }
           

            // Only a return value of 3 is treated as an error, with the message that the accounts
            // are not yet opened. Any other value lets posting continue.
            VchUtils.CheckError(nReturn == 3, "系统还没有开账，不能过账！");
            
        }

        protected override void BillDetailSave()
        {
           
        }
        protected override void CheckDetails()
        {
            
        }

        protected override void CheckBillIndex()
        {
            base.CheckBillIndex();
            // Any existing row is enough. The car is looked up by its type id, and the plate name
            // appears only in the error message.
            string sql = "select top 1 * from QP_RepairAutoInfo WHERE typeid=@ratypeid";
            dbHelper.AddParameter("@ratypeid", bill.ratypeid);
            IHashObjectList hashList2 = dbHelper.Select(sql);
            VchUtils.CheckError(hashList2.Count == 0, string.Format("你选的车牌号{0}不是一个有效的车牌号！", bill.rafullname));//判断车牌号是否有效
        }

        /// <summary>
        /// Returns a return-repair label containing the plate number, or an empty string when the
        /// car id matches no row.
        /// </summary>
        protected override string AutoCreateComment()
        {
            string sql = "SELECT PlateNumber from QP_RepairAutoInfo where typeid=@ratypeid";
            dbHelper.AddParameter("@ratypeid", bill.ratypeid);
            IHashObjectList dt = dbHelper.Select(sql);
            string plateNumber = "";
            if (dt.Count != 0)
            {
                plateNumber = dt[0]["platenumber"].ToString();
                return string.Format("返修【{0}】", plateNumber);
            }
            else
            {
                return "";
            }
        }
    }
}
