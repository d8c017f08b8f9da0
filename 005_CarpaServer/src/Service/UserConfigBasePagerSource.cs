/*
 * Lists login users through the Gp_LoginUserList procedure, filtered by the current user id and by
 * optional user code and full name. Rows whose ipmax is the text "null" are blanked. When both
 * containAdmin and currentUserID are supplied, the row with etypeid "00000" and the current user's
 * row can each be removed, depending on two boolean flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using Galbenia.Web.Script;

namespace CarpaServer.Service
{
    [Serializable]
    public class UserConfigBasePagerSource : DbPagerDataSource
    {
        public UserConfigBasePagerSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.AddParameter("ETypeID", AppUtils.UserInfo.UserID);
            // A missing usercode or fullname key is sent as an empty string rather than left out.
            dbHelper.AddParameter("UserCode", queryParams.ContainsKey("usercode") ? queryParams["usercode"] : string.Empty); //登录用户的用户名
            dbHelper.AddParameter("FullName", queryParams.ContainsKey("fullname") ? queryParams["fullname"] : string.Empty); // 用户名
            var dt = dbHelper.ExecuteProcedure("Gp_LoginUserList");

            foreach (DataRow row in dt.Rows)
            {
                // This matches only the literal text "null". A DBNull value turns into "" through
                // ToString, so such rows are left as they are.
                if (row["ipmax"].ToString() == "null")
                {
                    row["ipmax"] = string.Empty;
                }
            }

            DataRow dr = null; //为“admin”用户的记录
            DataRow drself = null; //为当前登录用户的记录
            if (queryParams.ContainsKey("containAdmin") && queryParams.ContainsKey("currentUserID"))
            {
                int i = 0;
                for (; i < dt.Rows.Count; i++)
                {
                    // Because of the else-if, a row with etypeid "00000" is never taken as the
                    // current user's row, even when currentUserID is "00000". If several rows
                    // match, the last one wins.
                    if (dt.Rows[i]["etypeid"].ToString() == "00000")
                        dr = dt.Rows[i];
                    else if (dt.Rows[i]["etypeid"].ToString() == queryParams["currentUserID"].ToString())
                        drself = dt.Rows[i];
                }

                //如果不包含admin用户,则删除它
                if (!(bool)queryParams["containAdmin"] && dr != null)
                {
                    // Rows are removed only after the index loop ends, so the loop never runs over
                    // a collection that is shrinking.
                    dt.Rows.Remove(dr);
                }
                // containSelf is read only inside this branch. Both flags are unboxed with a bool
                // cast, so they must hold boolean values.
                if (!(bool)queryParams["containSelf"] && drself != null)
                {
                    dt.Rows.Remove(drself);
                }
            }

            return dt;
        }
    }
}
