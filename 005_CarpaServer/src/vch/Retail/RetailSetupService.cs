/*
 * Serves the retail setup page that edits per-operator settings stored in RetailSetup. Initialize
 * puts an empty setup object, an operator list string and digit settings into the context.
 * GetOperatorSetup accepts one or more operator ids separated by semicolons. It first inserts a
 * default row for every id not yet in RetailSetup, then returns the first id's row.
 * SaveOperatorSetup writes the submitted values to every listed id's row in a single update.
 */
using System;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.vch.Retail
{
    public class RetailSetupService : PageService
    {
        #region      override PageService方法
        public override void Initialize()
        {
            base.Initialize();
            IHashObject SetupDs = new HashObject();

            // The DbHelper is disposed at the end of this block, before GetDigits runs.
            using (DbHelper Db = AppUtils.CreateDbHelper())
            {
                Db.FieldNameToLower = true;
                Context["SetupDS"] = SetupDs;
                Context["OperatorDS"] = GetOperatorList(Db);
            }
            AppUtils.GetDigits(Context);
        }


        #endregion

        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region     得到操作员字符串
        /// <summary>
        /// Builds a string such as "E1=Name1,E2=Name2" from each matching employee's typeid and
        /// fullname. An employee is listed only when linked to a login user with ispos=0, within
        /// FN_GetPowerRangeEList for the current user, and with a branchid starting with the prefix
        /// chosen by IsJmOperator.
        /// </summary>
        private string GetOperatorList(DbHelper db)
        {
            string sql = "Select e.typeid,fullname From employee e, loginuser l Where l.ispos=0 and e.typeid=l.etypeid ";
            sql += "and typeid in (select typeid from FN_GetPowerRangeEList('{0}','')) ";
            if (AppUtils.UserInfo.IsJmOperator == true)
                sql += "and left(e.branchid,5)='00004' ";
            else
                sql += "and left(e.branchid,5)='00001' ";
            sql = string.Format(sql, SqlText(AppUtils.UserInfo.UserID));
            string strOper = "";
            IHashObjectList rows = db.Select(sql);
            foreach (IHashObject row in rows)
            {
                strOper += "," + row.GetValue<string>("typeid") + "=" + row.GetValue<string>("fullname");
            }
            // Each pair is prefixed with a comma, so the first character is dropped; with no rows
            // the result stays empty.
            if (strOper.Length > 0)
                strOper = strOper.Substring(1);
            return strOper;
        }
        #endregion

        #region  设置内容


        [WebMethod, NeedSyncProxy]
        public IHashObject GetOperatorSetup(IHashObject Params)
        {
            // An empty or missing operatorid returns null without touching the database.
            if (string.IsNullOrEmpty(Params.GetValue<string>("operatorid")))
                return null;
            else
            return GetOperatorSetup(Params.GetValue<string>("operatorid"));
        }
        public static IHashObject GetOperatorSetup(string strOperatorId)
        {
            using (DbHelper Db = AppUtils.CreateDbHelper())
            {
                Db.FieldNameToLower = true;
                // Ids are separated by ';'; for "A;B" both get a setup row, but only A's row is
                // returned.
                string[] strSecOps = strOperatorId.Split(';');

                IHashObject hashSetup = new HashObject();
                string sSql = "Insert Into RetailSetup([OperatorId],[BranchId],[BtypeId],[KtypeId],[EtypeId],[ChangeDate],[ForcePrint],";
                sSql += "[MemorizeEtype],[NotInputExplain],[PrintOpenCashBox],[CanNoMoney],[RoundType],[RoundNum]) select ";
                sSql += "x.a,null,null,null,null,1,0,";
                // Empty entries from fn_split and ids already present are skipped, so repeated
                // calls insert nothing new. New rows get the default flags listed here.
                sSql += "0,0,1,0,0,0 from dbo.fn_split('" + SqlText(strOperatorId) + "',';') x where x.a<>'' and x.a not in(select operatorid from RetailSetup)";
                sSql = string.Format(sSql, strOperatorId);

                Db.ExecuteScalerSQL(sSql);

                hashSetup = GetOperatorSetup(Db, strSecOps[0]);
                // When IsJmOperator is true, the branch in the returned object is replaced by the
                // user's own branch; the stored row is not changed here.
                if (hashSetup != null && AppUtils.UserInfo.IsJmOperator)
                {
                    hashSetup["bctypeid"] = AppUtils.UserInfo.BranchID;
                    hashSetup["bcfullname"] = AppUtils.UserInfo.BranchName;
                }
                return hashSetup;
            }
        }

        /// <summary>
        /// Returns null when no row exists. Otherwise the names of the linked branch, btype, stock
        /// and employee are added under the keys the page uses.
        /// </summary>
        public static IHashObject GetOperatorSetup(DbHelper db, string strOperatorId)
        {
            string sql = "";
            sql += "Select r.* ";
            sql += ",r.branchid as bctypeid,(Select fullname From Branch Where branchid=r.branchid) as bcfullname ";
            sql += ",(Select fullname From Btype Where typeid=r.btypeid) as bfullname ";
            sql += ",(Select fullname From Stock Where typeid=r.ktypeid) as kfullname ";
            sql += ",(Select fullname From Employee Where typeid=r.etypeid) as efullname ";
            sql += "from RetailSetup r Where r.OperatorId = '{0}'";
            sql = string.Format(sql, SqlText(strOperatorId));
            IHashObject hashSetup = db.SelectFirstRow(sql);
            if (hashSetup != null)
                hashSetup["roundtype" + hashSetup.GetValue<string>("roundtype")] = true;
            return hashSetup;

        }
        #endregion

        #region  保存操作员设置


        [WebMethod, NeedSyncProxy]
        public IHashObject SaveOperatorSetup(IHashObject Params)
        {
            string[] strReturns = new string[] { "returndata", "returnmessage" };
            // Returns returndata 0 with an empty message on success, or -1 with an error message
            // when the update fails.
            IHashObject Returns = new HashObject(strReturns, new object[] { 0, "" });

            string strOperatorId = Params.GetValue<string>("operatorid");
            string strOperatorIds = "";
            string[] strSecOps = strOperatorId.Split(';');
            int iSecOpCount = strSecOps.Length - 1;

            DbHelper Db = AppUtils.CreateDbHelper();
            try
            {
                strOperatorIds = strSecOps[iSecOpCount];
                Db.FieldNameToLower = true;

                // The flags are checked in order and the last true one wins, so roundtype1 and
                // roundtype3 both true give 3.
                int iRoundType = 0;
                if (Params.GetValue<bool>("roundtype1") == true)
                    iRoundType = 1;
                if (Params.GetValue<bool>("roundtype2") == true)
                    iRoundType = 2;
                if (Params.GetValue<bool>("roundtype3") == true)
                    iRoundType = 3;
                if (Params.GetValue<bool>("roundtype99") == true)
                    iRoundType = 99;

                string strSql = "Update RetailSetup Set ";
                strSql += string.Format("branchid='{0}' ", SqlText(Params.GetValue<string>("bctypeid")));
                strSql += string.Format(",btypeid='{0}' ", SqlText(Params.GetValue<string>("btypeid")));
                strSql += string.Format(",ktypeid='{0}' ", SqlText(Params.GetValue<string>("ktypeid")));
                strSql += string.Format(",etypeid='{0}' ", SqlText(Params.GetValue<string>("etypeid")));
                // Each flag is stored as 1 only when its text is "true" in any letter case,
                // otherwise as 0.
                strSql += string.Format(",changedate={0} ", Params.GetValue<string>("changedate").ToLower() == "true" ? "1" : "0");
                strSql += string.Format(",forceprint={0} ", Params.GetValue<string>("forceprint").ToLower() == "true" ? "1" : "0");
                strSql += string.Format(",memorizeetype={0} ", Params.GetValue<string>("memorizeetype").ToLower() == "true" ? "1" : "0");
                strSql += string.Format(",notinputexplain={0} ", Params.GetValue<string>("notinputexplain").ToLower() == "true" ? "1" : "0");
                strSql += string.Format(",printopencashbox={0} ", Params.GetValue<string>("printopencashbox").ToLower() == "true" ? "1" : "0");
                strSql += string.Format(",cannomoney={0} ", Params.GetValue<string>("cannomoney").ToLower() == "true" ? "1" : "0");
                strSql += string.Format(",roundtype={0} ", iRoundType);
                strSql += string.Format(",roundnum={0} ", Params.GetValue<int>("roundnum"));
                // The same values are written to every operator in the semicolon-separated list.
                strSql += string.Format(" Where operatorid in (select a from dbo.fn_split('{0}',';'))", SqlText(strOperatorId));
                try
                {
                    Db.ExecuteScalerSQL(strSql);

                }
                catch
                {
                    Returns["returndata"] = -1;
                    Returns["returnmessage"] = "保存设置错误！";
                    return Returns;
                }


                iSecOpCount--;

                return Returns;
            }
            finally
            {
                // The helper is disposed on every path, including the early return after a failed
                // update.
                if (Db != null) Db.Dispose();
            }
        }
        #endregion
    }
}
