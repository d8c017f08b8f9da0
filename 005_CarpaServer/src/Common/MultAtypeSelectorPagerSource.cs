/*
 * Pager data source for a multi-select atype picker that calls Web_SearchMoreACarpa one page at a
 * time. The constructor derives pretype from billtype. DoQuery binds the query parameters, keeps
 * the output parameters in data and adds a cidfullname column. DoSum reads the row count that
 * DoQuery captured.
 */
using System;
using System.Data;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Common
{
    [Serializable]
    public class MultAtypeSelectorPagerSource : XWSpPagerDataSource
    {
        public MultAtypeSelectorPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
        
            this.queryParams = pageParams;

            string billtype = pageParams.GetValue<string>("billtype", "");

            this.queryParams["pretype"] = "";
            // billtype "4" or "189" gives "ar" and "66" gives "ap". Any other value, including a
            // missing one, leaves pretype empty.
            if (billtype == "4" || billtype=="189") this.queryParams["pretype"] = "ar";   //应收单
            if (billtype == "66") this.queryParams["pretype"] = "ap";    //应付单

        }
        [NonSerialized]
        private IHashObject data;

        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            // data must already hold the output of DoQuery, which fills intRowCount.
            itemCount =(int)data["intRowCount"];
            return new HashObject();
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            dbHelper.AddParameter("@chvQueryType",this.queryParams["type"]);
            dbHelper.AddParameter("pretype", this.queryParams.GetValue<string>("pretype", ""));
            dbHelper.AddParameter("billtype", this.queryParams.GetValue<string>("billtype", ""));
            dbHelper.AddParameter("@chvPOS",this.queryParams["filter"]);
            dbHelper.AddParameter("@chvMode", this.queryParams["mode"]);
            // Same page arithmetic as the other selectors. For example, first 0 with count 10
            // gives page 1.
            dbHelper.AddParameter("@intPageNo", Math.Ceiling((decimal)(first + 1) / count));
            dbHelper.AddParameter("@intPageSize", count);
            dbHelper.AddParameter("@chrRowsReturn", "");
            dbHelper.AddParameter("@chvOperatorID",UserInfo.UserID);
            dbHelper.AddParameter("@cid",this.queryParams["cid"]);
            dbHelper.AddParameter("@stypeid",this.queryParams["stypeid"]);
            dbHelper.AddParameter("@denominated", this.queryParams.GetValue<string>("denominated", ""));

            // Registering intRowCount as an output parameter is what puts the total count into
            // data for DoSum.
            dbHelper.AddOutputParameter("intRowCount", 0);


            DataTable dt = dbHelper.ExecuteProcedureAndOutputParameter("Web_SearchMoreACarpa", out data);
           
            // No data type is set, so the column takes the DataColumn default of string.
            DataColumn dc = new DataColumn();
            dc.ColumnName = "cidfullname";

            dt.Columns.Add(dc);
            // Every returned row gets the same cidfullname value from the query parameters.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                dt.Rows[i]["cidfullname"] = this.queryParams.GetValue<string>("cidfullname");
            }
            return dt;
        }
    }
}
