/*
 * Pager data source for the data-moving page. DoQuery runs the stored procedure DataMovingSelect
 * with the current user, typeid, category and branchid. It then invalidates the base-info cache
 * that matches the category, so pages reading that cache reload it. queryParams is shared with
 * DataMovingService, which creates two of these sources from the same page parameters.
 */
using System;
using System.Web;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using System.Data;


namespace CarpaServer.Service
{
    [Serializable]
    public class DataMovingPagerSource : XWDbPagerDataSource
    {
        public DataMovingPagerSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // A null or empty branchid is replaced by "-1" in queryParams itself, so the change
            // remains for later queries and for any other source sharing these parameters.
            if (string.IsNullOrEmpty(this.queryParams.GetValue<string>("branchid"))) this.queryParams["branchid"] = "-1";
            dbHelper.CommandTimeout = 2000;
            // Arguments are positional: user ID, typeid, category, branchid, in the order
            // DataMovingSelect expects.
            DataTable result = dbHelper.ExecuteProcedure("DataMovingSelect", AppUtils.UserInfo.UserID, this.queryParams.GetValue<string>("typeid"), this.queryParams.GetValue<string>("category"), this.queryParams.GetValue<string>("branchid"));
            // category must be non-null because it is upper-cased. The match ignores case, so "ck"
            // and "CK" both invalidate ktype.
            if (this.queryParams.GetValue<string>("category").ToUpper().Equals("CK"))
            {
                XWProfileCache.Current.InvalidateBaseInfoCache("ktype");
            }
            else if (this.queryParams.GetValue<string>("category").ToUpper().Equals("GYS") || this.queryParams.GetValue<string>("category").ToUpper().Equals("KH") || this.queryParams.GetValue<string>("category").ToUpper().Equals("JMKH") || this.queryParams.GetValue<string>("category").ToUpper().Equals("DXDW"))
            {
                XWProfileCache.Current.InvalidateBaseInfoCache("btype");
            }
            else if (this.queryParams.GetValue<string>("category").ToUpper().Equals("JGXX"))
            {
                XWProfileCache.Current.InvalidateBaseInfoCache("bctype");
            }
            else if (this.queryParams.GetValue<string>("category").ToUpper().Equals("SPXX"))
            {
                XWProfileCache.Current.InvalidateBaseInfoCache("ptype");
            }
            else if (this.queryParams.GetValue<string>("category").ToUpper().Equals("YGXX") || this.queryParams.GetValue<string>("category").ToUpper().Equals("JMYGXX"))
            {
                XWProfileCache.Current.InvalidateBaseInfoCache("etype");
            }

            return result;

        }
    }
}
