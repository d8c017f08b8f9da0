/*
 * Posts a repair follow-up bill. Auditing, detail checks and detail saving are empty overrides.
 * Save writes the bill index, calls the empty detail save, then stores the follow-up fields
 * through QP_RepairTalkBack_BillCreate. It keeps the code seed when BillCodeCreateTime is "0" or
 * "2". The default comment holds the vehicle plate number looked up by ratypeid.
 */
using System;


namespace CarpaServer.Vch
{
    public class PassVchRepairTalkBack_Bill : PassVch
    {


        protected override  void CheckBillEnd()
        {
            base.CheckBillEnd();
           
        }
        protected override void Auditing()
        {  
            
        }

        protected override  void Save()
        {
            utils.BillIndexSave();	
            
            //明细保存	
            BillDetailSave();	

            SaveExt();

            //保留续编			
            if(UserConfig.BillCodeCreateTime=="0"||UserConfig.BillCodeCreateTime=="2") 
            {
                utils.SaveSeed();
            }

        }
        /// <summary>
        /// Writes the satisfaction, question, result and comment fields with the bill number and
        /// employee. Failures are passed to CheckSystemExceptionError with the save message.
        /// </summary>
        private void SaveExt()
        {
            try
            {
                dbHelper.AddParameter("@repaircontentmentdegree", bill.repaircontentmentdegree);
                dbHelper.AddParameter("@compcontentmentdegree", bill.compcontentmentdegree);
                dbHelper.AddParameter("@customerquestion", bill.customerquestion);
                dbHelper.AddParameter("@dealresult", bill.dealresult);
                dbHelper.AddParameter("@talkbackcomment", bill.talkbackcomment);
                dbHelper.AddParameter("@billnumberid", bill.billnumberid);
                dbHelper.AddParameter("@etypeid", bill.etypeid);
                dbHelper.ExecuteReturnValueProcedure("QP_RepairTalkBack_BillCreate");
            }
            catch (Exception SystemException)
            {
                utils.CheckSystemExceptionError(true, SystemException, "单据保存失败，请确认后重试！");
            }
        }

        protected override  void BillDetailSave()
        {

        }
        protected override  void CheckDetails()
        {
           
        }
        /// <summary>
        /// Uses the plate number from the first matching row. It returns an empty string when no
        /// row matches ratypeid.
        /// </summary>
        protected override string  AutoCreateComment()
        {
            string strSql = "SELECT PlateNumber from QP_RepairAutoInfo where typeid=@ratypeid";
            dbHelper.AddParameter("@ratypeid",bill.ratypeid);
            Galbenia.Web.Script.IHashObjectList PlateNumber = dbHelper.Select(strSql);
            string autoNumber = "";
            if (PlateNumber.Count != 0)
            {
                autoNumber = PlateNumber[0]["platenumber"].ToString();
                return string.Format("维修回访【{0}】", autoNumber);
            }
            return "";
        }
    }

}
