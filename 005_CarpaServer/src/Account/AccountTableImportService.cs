/*
 * Backs the account-set import page. Initialize puts the list of account sets and the
 * account-table row for the page's acid into Context. The web methods read set details, mark one
 * set in use, import accounts and import templates. Each call opens its own DbHelper through
 * AppUtils.CreateDbHelper and disposes it before returning. ImportAcAccount is the only caller
 * here of ActiveAcTableV3, and calls it only after a successful import when the product name is
 * V3. Import collects the outcome of each step into one text report for the caller.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Collections;
using CarpaServer.AC;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class AccountTableImportService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // acid defaults to 0 when the page gives none, and it is used only by GetAcTableInfo.
            int acid = PageParams.GetValue<int>("acid", 0);
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                
                // Both values are read when the page loads; GetAcTableInfo opens a second helper
                // of its own while this one is still open.
                Context["dpdata"] = dbHelper.ProcedureSelect("GP_GetAcAccountSetList");
                Context["actable"] = GetAcTableInfo(acid);
            }
        }


        [WebMethod]
        public DataTable GetGridData(int subid, string parid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject param = new HashObject();
                param["subid"] = subid;
                param["parid"] = parid;
                // Returns the procedure's result table for the given set id and parent id as is.
                return dbHelper.ExecuteProcedure("Web_GetAcAccountSetDetail", param);
            }
        }

        /// <summary>
        /// 设置科目体系启用（已应用）
        /// </summary>
        /// <param name="subId"></param>
        [WebMethod]
        public void setIsUse(string subId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("SubID",subId);
                // Both statements run in one call: the first sets IsUse on rows with the given
                // SubId, and the second clears it on rows whose SubId differs.
                int result = dbHelper.ExecuteNonQuerySQL(@"UPDATE Ac_Account_Set_List SET IsUse = 1 WHERE SubId = @SubID;
                                UPDATE Ac_Account_Set_List SET IsUse = 0 WHERE SubId <> @SubID");
            }
        }

        /// <summary>
        /// 导入科目
        /// </summary>
        /// <param name="subid"></param>
        /// <param name="stypeid"></param>
        /// <param name="dtid"></param>
        /// <returns></returns>
        [WebMethod]
        public bool ImportAcAccount(int subid, string stypeid, string dtid)
        {
            IHashObject param = new HashObject();
            param["subid"] = subid;
            param["etypeid"] = UserInfo.UserID;
            param["stypeid"] = stypeid;
            param["dtid"] = dtid;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Success means the procedure returned 0; any other value makes the method return
                // false and skips activation.
                bool result = (dbHelper.ExecuteReturnValueProcedure("GP_ImportAcAccount", param) == 0);
                // ActiveAcTableV3 creates and disposes its own DbHelper, separate from the one
                // open here.
                if (result && AppUtils.productName == "V3")
                    ActiveAcTableV3();
                return result;
            }
        }

        /// <summary>
        /// 导入模板
        /// </summary>
        /// <param name="sub"></param>
        /// <param name="stypeids"></param>
        /// <returns></returns>
        [WebMethod]
        public string Import(System.Collections.IList sub,string stypeids,int subid) {
            StringBuilder sb = new StringBuilder();
            // Comma-separated type ids, e.g. "A,B", give two passes of the inner loop for each
            // selected import kind.
            string[] stypeAry = stypeids.Split(new char[] { ',' });
            // For sub = [0, 2] and stypeids "A,B", the report gets the kind-0 heading, then
            // template cleanup and the procedure for A and then B, then the kind-2 heading and its
            // procedure for A and then B.
            foreach (object obj in sub) {
                string procedureName = string.Empty;
                int subV = Convert.ToInt32(obj);
                // The values 0, 1 and 2 choose the stored procedure and the report heading for
                // that import kind.
                switch (subV)
                {
                    case 0: procedureName = "GP_ImportVoucherTemplate_Inner";
                        sb.AppendLine("导入凭证模板情况：");
                        break;
                    case 1: procedureName = "GP_ImportBillAtypeInner";
                        sb.AppendLine("导入单据往来科目情况：");
                        break;
                    case 2: procedureName = "GP_ImportItemDetails";
                        sb.AppendLine("导入项目对应科目情况：");
                        break;
                }
                // Stays true only if no type id's procedure returned rows; any returned row counts
                // as a message and suppresses the success line for this kind.
                bool isEx = true;
                for (int i = 0; i < stypeAry.Length; i++) {
                    StringBuilder sbql = new StringBuilder();
                    // Template ids go into #tmp first because the header rows are deleted before
                    // the detail tables, so the detail deletes still find the ids. Quotes are
                    // doubled so a type id containing ' stays inside the literal.
                    sbql.AppendFormat(" SELECT AtId INTO #tmp FROM dbo.Ac_Auditing_Template WHERE STypeId = '{0}'", stypeAry[i].Replace("'", "''"));
                    sbql.Append(" DELETE FROM dbo.Ac_Auditing_Template WHERE AtId IN (SELECT atid FROM #tmp) ");
                    sbql.Append(" DELETE FROM dbo.Ac_Auditing_Template_Detail WHERE AtId IN (SELECT atid FROM #tmp) ");
                    sbql.Append(" DELETE FROM dbo.Ac_Auditing_Template_Detail_Assist_CheckItems WHERE AtId IN (SELECT atid FROM #tmp) ");
                    sbql.Append(" DROP TABLE #tmp");
                    string str = stypeAry[i];
                    // Each type id gets its own helper, so the three parameters below are added to
                    // a helper used only for this one procedure call.
                    using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                    {
                        // Only voucher-template import (kind 0) clears the existing templates of
                        // this type before its procedure runs.
                        if (subV == 0)
                            dbHelper.ExecuteNonQuerySQL(sbql.ToString());
                        dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
                        dbHelper.AddParameter("@StypeId", str);
                        dbHelper.AddParameter("@SubId", subid);
                        DataTable dt = dbHelper.ExecuteProcedure(procedureName);
                        if (dt.Rows.Count > 0)
                        {
                            isEx = false;
                            foreach (DataRow dr in dt.Rows)
                            {
                                // Only the first column of each returned row goes into the report.
                                sb.AppendLine(Convert.ToString(dr[0]));
                            }
                        }
                    }
                }
                if (isEx)
                    sb.AppendLine("成功");
            }
            return sb.ToString();
        }

        //激活科目体系，自定义辅助项的时候需要拆分
        public void ActiveAcTableV3()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // IsUsed is set on every Ac_Table row before the accounts are read, and it stays
                // set even when the early return below is taken.
                dbHelper.ExecuteNonQuerySQL(@"UPDATE  Ac_Table SET  IsUsed = 1 ");
                DataTable dt = dbHelper.ExecuteSQL(@"SELECT TypeId FROM Ac_Account WHERE StypeId='00000' AND ParId<>'00000'");
                if (dt == null || dt.Rows.Count == 0)
                    return;
                string atypeid = string.Empty;
                // Joins the TypeIds with commas and no trailing comma; e.g. rows 101, 102, 103
                // give "101,102,103".
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    atypeid += dt.Rows[i][0].ToString();
                    if (i != dt.Rows.Count - 1)
                        atypeid += ",";
                }
                IHashObject param = new HashObject();
                param["isdist"] = 1;
                param["stypeid"] = "00001";
                param["atypeid"] = atypeid;
                // Accounts of type 00001 are deleted before GP_DistributeAccount is called with
                // that type and the joined id list.
                dbHelper.ExecuteNonQuerySQL("DELETE Ac_Account WHERE StypeId='00001'");
                dbHelper.ExecuteReturnValueProcedure("GP_DistributeAccount", param);
            }
        }

        [WebMethod]
        public IHashObject GetAcTableInfo(int acid)
        {
            IHashObject param = new HashObject();
            param["acid"] = acid;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                var res = dbHelper.ProcedureSelect("WEB_QueryACTable", param);
                // Returns the first row of the procedure's result, or null when it returns no
                // rows.
                return (res != null && res.Count  > 0) ? res[0] : null;
            }
        }

    }
}
