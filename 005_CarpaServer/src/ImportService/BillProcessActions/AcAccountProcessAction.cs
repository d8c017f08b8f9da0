/*
 * Resolves the current-account (Ac_Account) type id for an import row and reports errors as
 * strings. Every method clears acAccountId first, returns null on success with the id in the out
 * parameter, and returns a message otherwise. Process looks the account up by full name and
 * branch. The GetAcAccountId variants ask Web_GetAtype for the branch's atypeid1, and the Ex and
 * Expense forms also check that the account fits the currency. Parameters are queued on the
 * caller's dbHelper before each query runs.
 */
using System;
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillModel;
using Galbenia.Web.Ajax;
using System.Data;

namespace CarpaServer.ImportService.BillProcessActions
{
    public static class AcAccountProcessAction
    {
        public static string Process(string fullName, string stypeID, out string acAccountId, DbHelper dbHelper, ConfigInfo configInfo)
        {
            acAccountId = string.Empty;            

            // Only non-deleted accounts under the given branch match; a missing row and a row with
            // an empty typeid give two different messages.
            string sql = " SELECT typeid FROM Ac_Account WHERE FullName=@fullName AND StypeId = @StypeID AND Deleted=0";
            dbHelper.AddParameter("@FullName", fullName);
            dbHelper.AddParameter("@StypeID", stypeID);
            IHashObject row = dbHelper.SelectFirstRow(sql);
            if (row == null)
                return "往来科目不存在或与对应的分支机构不匹配或停用!";
            acAccountId = row.GetValue<string>("typeid", string.Empty)?? string.Empty;
            if (acAccountId == string.Empty)
                return "往来科目信息读取错误!";
            return null;
        }

        /// <summary>
        /// 根据分支机构获取往来科目
        /// </summary>
        public static string GetAcAccountId(string stypeId, int billType, out string acAccountId, DbHelper dbHelper, ConfigInfo configInfo)
        {
            acAccountId = string.Empty;
            // The condition reduces to: accounting system off, or aloneusebsys on. In either case
            // the method succeeds with an empty id, so an empty acAccountId with a null result is
            // a valid outcome. Only isuseacsystem true with aloneusebsys false goes on to the
            // lookup.
            if (!configInfo.isuseacsystem || (configInfo.isuseacsystem && configInfo.aloneusebsys))
                return null;

            // 获取分支机构对应的往来科目
            dbHelper.AddParameter("@stypeid", stypeId);
            dbHelper.AddParameter("@billtypeid", billType);
            int result = 0;
            DataTable dt = dbHelper.ExecuteProcedureAndReturnValue("Web_GetAtype", ref result);

            // Only the first returned row is read; no rows and a null or empty atypeid1 both yield
            // the same message.
            if (dt.Rows.Count != 0)
            {
                acAccountId = Convert.ToString(dt.Rows[0]["atypeid1"]);
                if (string.IsNullOrEmpty(acAccountId))
                    return "不存在分支机构对应的往来科目";
            }
            else
                return "不存在分支机构对应的往来科目";
            return null;
        }

        /// <summary>
        /// 根据分支机构和币种获取往来科目
        /// </summary>
        public static string GetAcAccountIdEx(string stypeId, int billType, int cid, out string acAccountId, DbHelper dbHelper, ConfigInfo configInfo)
        {
            acAccountId = string.Empty;
            if (!configInfo.isuseacsystem || (configInfo.isuseacsystem && configInfo.aloneusebsys))
                return null;

            // 获取分支机构对应的往来科目
            dbHelper.AddParameter("@stypeid", stypeId);
            dbHelper.AddParameter("@billtypeid", billType);
            int result = 0;
            DataTable dt = dbHelper.ExecuteProcedureAndReturnValue("Web_GetAtype", ref result);

            if (dt.Rows.Count != 0)
            {
                string _atypeid1 = Convert.ToString(dt.Rows[0]["atypeid1"]);
                if (string.IsNullOrEmpty(_atypeid1))
                    return "不存在分支机构对应的往来科目";

                // SQL AND binds tighter than OR, so an account matches when its cid is neither 0
                // nor -1 and equals @cid, when its cid is 0, or when its cid is -1 and @cid is 1.
                // Example: an account with cid -1 and a requested cid of 2 finds no row. The
                // account must also belong to the VerifyID of branch @stypeid.
                string sql = " SELECT 1 WHERE EXISTS (SELECT 1 FROM Ac_Account a JOIN Stype b ON a.StypeId=b.VerifyID WHERE b.TypeId=@stypeid " +
                                " AND (a.cid NOT IN (0,-1) AND a.Cid=@cid OR a.Cid=0 OR a.Cid=-1 AND @cid=1) " +//根据分支机构typeid求的分支机构虚拟中心的Verifyid
                                " AND a.TypeId=@atypeid1 ) ";
                dbHelper.AddParameter("@stypeid", stypeId);
                dbHelper.AddParameter("@cid", cid);
                dbHelper.AddParameter("@atypeid1", _atypeid1);

                // The query returns a row only when the check passes, so a null scalar means the
                // account does not fit this branch and currency.
                if (dbHelper.ExecuteScalerSQL(sql) != null)
                {
                    acAccountId = _atypeid1;
                }
                else
                    return "不存在与当前分支机构和币种对应的往来科目";
            }
            else
                return "不存在分支机构对应的往来科目";
            return null;
        }

        /// <summary>
        /// 根据分支机构和币种取;费用单会特殊处理
        /// </summary>
        public static string GetAcAccountIdExpense(string stypeId, int billType, string btypeid, int cid, out string acAccountId, DbHelper dbHelper, ConfigInfo configInfo)
        {
            acAccountId = string.Empty;
            if (!configInfo.isuseacsystem || (configInfo.isuseacsystem && configInfo.aloneusebsys))
                return null;
            // The bill-type guard comes after the configuration check, so with the accounting
            // system off even a bill type other than 36 returns success.
            if (billType != 36)
                return "非费用单处理函数!";

            // 获取分支机构对应的往来科目
            dbHelper.AddParameter("@stypeid", stypeId);
            // A btypeid starting with 00001 sends 36_client as the bill type, and any other sends
            // 36_server. btypeid must be non-null and at least five characters long, or Substring
            // throws.
            if (btypeid.Substring(0, 5) == "00001")
                dbHelper.AddParameter("@billtypeid", "36_client");
            else
                dbHelper.AddParameter("@billtypeid", "36_server");
            int result = 0;
            DataTable dt = dbHelper.ExecuteProcedureAndReturnValue("Web_GetAtype", ref result);

            if (dt.Rows.Count != 0)
            {
                string _atypeid1 = Convert.ToString(dt.Rows[0]["atypeid1"]);
                if (string.IsNullOrEmpty(_atypeid1))
                    return "不存在分支机构对应的往来科目";

                string sql = " SELECT 1 WHERE EXISTS (SELECT 1 FROM Ac_Account a JOIN Stype b ON a.StypeId=b.VerifyID WHERE b.TypeId=@stypeid " +
                                " AND (a.cid NOT IN (0,-1) AND a.Cid=@cid OR a.Cid=0 OR a.Cid=-1 AND @cid=1) " +//根据分支机构typeid求的分支机构虚拟中心的Verifyid
                                " AND a.TypeId=@atypeid1 ) ";
                dbHelper.AddParameter("@stypeid", stypeId);
                dbHelper.AddParameter("@cid", cid);
                dbHelper.AddParameter("@atypeid1", _atypeid1);

                if (dbHelper.ExecuteScalerSQL(sql) != null)
                {
                    acAccountId = _atypeid1;
                }
                else
                    return "不存在与当前分支机构和币种对应的往来科目";
            }
            else
                return "不存在分支机构对应的往来科目";
            return null;
        }
    }
}
