/*
 * Serves a paged stype selector. Initialize places a StypeSelectorPagerSource in Context. That
 * source maps the page's parId, FilterStr and BillType parameters into its own set, runs
 * Web_SearchOneS one page at a time, and reports the row count from that call's outputs.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class StypeSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["SubsiteDataSource"] = new StypeSelectorPagerSource(base.PageParams);
            base.Context["sysCount"] = 5;
        }
    }

    /// <summary>
    /// Field defaults give non-null values for dbname, parid and filter.
    /// </summary>
    [Serializable]
    public class StypeSelectorParams
    {
        public string dbname = "Subsite";
        public string parid = "";
        public string filter = "";
    }

    [Serializable]
    public class StypeSelectorPagerSource : XWSpPagerDataSource
    {
        [NonSerialized]
        private IHashObject data;

        public StypeSelectorPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // The page parameter names are cased differently (parId, FilterStr, BillType) from the
            // procedure keys they fill; a missing one becomes an empty string.
            queryParams["parid"] = pageParams.GetValue<string>("parId", string.Empty);
            queryParams["filter"] = pageParams.GetValue<string>("FilterStr", string.Empty);
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["billtype"] = pageParams.GetValue<string>("BillType", string.Empty);
        }

        /// <summary>
        /// Reads intRowCount from the outputs of the latest DoQuery, so it is only valid after a
        /// query has run on this instance.
        /// </summary>
        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            itemCount = (int)data["intRowCount"];
            return new HashObject();
        }

        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {
            // A non-empty filter switches the procedure to FullNameOrUserCode matching. The offset
            // becomes a one-based page: with first 0 and count 15 the page is 1.
            queryParams["Mode"] = !string.IsNullOrEmpty(queryParams.GetValue<string>("filter", string.Empty)) ? "FullNameOrUserCode" : "";
            queryParams["intPageNo"] = Math.Ceiling(((decimal)first + 1) / count);
            queryParams["intPageSize"] = count;
            queryParams["intRowCount"] = 0;
            return AppUtilsFunction.ExecuteProcedureAndOutputParameter("Web_SearchOneS", queryParams, out data);
        }
    }
}
