/*
 * Pager data source for a selector list. Each query binds the filter text, the ids from
 * queryParams and fixed flags as named parameters, then runs FN_TCGetPCtypeList and returns its
 * table.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;
using Galbenia.XiWa.Script;
using Galbenia.Web.UI;

using System.Data.SqlClient;
using System.Timers;
using System.Web.SessionState;

namespace CarpaServer.Selector
{
    [Serializable]
    public class VchPCSelectorDS : XWDbPagerDataSource
    {
        #region Business_Methods
        public VchPCSelectorDS(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            string storeName = "";
            // Field names are lower-cased, which matches the lower-case datafield names
            // (pcusercode, pcfullname, qty) that VchPCSelectorVService defines.
            dbHelper.FieldNameToLower = true;
            // A missing or empty filter becomes "", so sSearStr is then "%%".
            String filter = ((queryParams.ContainsKey("filter"))
                           && (!string.IsNullOrEmpty((string)queryParams["filter"])))
                         ? queryParams["filter"].ToString() : "";
            dbHelper.AddParameter("nSearchType", 0);
            dbHelper.AddParameter("sSearStr", "%" + filter + "%");
            dbHelper.AddParameter("szid", -1);
            // ktypeid and ptypeid are read with no presence check, so callers must supply both.
            dbHelper.AddParameter("ktypeid", queryParams["ktypeid"].ToString());
            dbHelper.AddParameter("ptypeid", queryParams["ptypeid"].ToString());
            dbHelper.AddParameter("commtype", 9);//查询销售权限
            // bHaveQty is "0" only when QtyShow is present and false. This is the same condition
            // that hides the qty column in VchPCSelectorVService.
            dbHelper.AddParameter("bHaveQty", (queryParams.ContainsKey("QtyShow") && !queryParams.GetValue<bool>("QtyShow")) ? "0" : "1");
            storeName = "FN_TCGetPCtypeList";
            DataTable dataTable = dbHelper.ExecuteProcedure(storeName);

            return dataTable;
        }
        #endregion

    }
}
