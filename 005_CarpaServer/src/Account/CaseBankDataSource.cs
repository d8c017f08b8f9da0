/*
 * Paged data source for cash and bank account balances. It keeps the page parameters and, on each
 * query, picks single- or multi-category mode, fills missing parameters with defaults and runs
 * Gp_qrAccountAll_CashBank. The grid sums total, totalfor and total1.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;


namespace CarpaServer.Account
{
    [Serializable]
    public class CaseBankDataSource : XWDbPagerDataSource
    {
        public CaseBankDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            DataTable dataTable = new DataTable();
            int t = 1;//0：多个类别，null或1:一个类别
            string nparid = String.Empty;

            // The presence of the paridlist key alone selects multi-category mode (t = 0), and its
            // value is sent as @NTypeid. Otherwise nparid is sent, defaulting to an empty string.
            if (((IDictionary<string, object>)queryParams).ContainsKey("paridlist"))
            {
                t = 0;
                nparid = queryParams.GetValue<string>("paridlist");
            }
            else
            {

                t = 1;
                nparid = queryParams.GetValue<string>("nparid", string.Empty);//因为数据字典的值可能为nulll
            }
            queryParams.CheckSetValue("stypeid", string.Empty);
            queryParams.CheckSetValue("cid", -2);

            dbHelper.AddParameter("@StypeID", queryParams["stypeid"]);
            dbHelper.AddParameter("@NTypeid", nparid);
            dbHelper.AddParameter("@Cid", queryParams["cid"]);
            dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
            dbHelper.AddParameter("@Type", t);//必须放到后面
            DataTable dt = dbHelper.ExecuteProcedure("Gp_qrAccountAll_CashBank");
            // A null procedure result is replaced by an empty table so that callers never receive
            // null.
            return dt == null ? dataTable : dt;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("total");
            items.Add("totalfor");
            items.Add("total1");
        }
    }
}
