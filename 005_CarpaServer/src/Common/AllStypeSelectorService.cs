/*
 * Supplies a paged selector. Initialize places a pager source and two fixed counts in Context. The
 * source copies parId and FilterStr from the page parameters, and each page request runs
 * Web_SearchOneS. DoQuery must run before DoSum, because DoSum reads the row count from the output
 * parameters that DoQuery stores in data.
 */
using System;
using System.Data;
using System.Web.UI;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class AllStypeSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["SubsiteDataSource"] = new AllStypeSelectorPagerSource(PageParams);
            Context["sysCount"] = 5;
            Context["sysInputCount"] = 30;
        }
    }

    /// <summary>
    /// 单据类型选择参数
    /// </summary>
    [Serializable]
    public class AllStypeSelectorParams
    {
        /// <summary>
        /// 当前连接数据库
        /// </summary>
        public string dbname = "Subsite";
        
        /// <summary>
        /// 父节点Id
        /// </summary>
        public string parid = "";
        
        /// <summary>
        /// 过滤字符串
        /// </summary>
        public string filter = "";
        
    }
        
    /// <summary>
    /// 单据类型数据源
    /// </summary>
    [Serializable]
    public class AllStypeSelectorPagerSource : XWSpPagerDataSource
    {
        /// <summary>
        /// Holds the output parameters of the last DoQuery; it is not serialized, so after the
        /// source is restored it stays null until DoQuery runs again.
        /// </summary>
        [NonSerialized]
        IHashObject data;

       /// <summary>
       /// 创建单据类型数据源
       /// </summary>
       /// <param name="pageParams">参数信息定义</param>
        public AllStypeSelectorPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // Missing page parameters default to empty strings, so an absent filter means an
            // unfiltered search.
            queryParams["parid"] = pageParams.GetValue<string>("parId", string.Empty);
            queryParams["filter"] = pageParams.GetValue<string>("FilterStr", string.Empty);
            queryParams["OperatorID"] = "00001";                                   
        }

        protected override IHashObject DoSum(Galbenia.Web.Script.DbHelper dbHelper, out int itemCount)
        {
            // The total row count comes back through the intRowCount output parameter; no summary
            // values are produced.
            itemCount = data.GetValue<int>("intRowCount");
            return new HashObject();
        }

        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper, int first, int count)
        {
            // The search mode is set only when a filter string is present; otherwise it is empty.
            queryParams["Mode"] = queryParams.GetValue<string>("filter", string.Empty).Length > 0 ? "FullNameOrUserCode" : "";            
            // Converts the zero-based first row to a one-based page number: first 20 with count 10
            // gives ceiling(2)+1 = 3, and first 0 gives page 1; a count of 0 throws
            // DivideByZeroException.
            queryParams["intPageNo"] = Math.Ceiling(((decimal)(first)) / count) + 1;
            queryParams["intPageSize"] = count;
            // Sent as 0 and read back as an output parameter, which DoSum reports as the item
            // count.
            queryParams["intRowCount"] = 0;
            return AppUtilsFunction.ExecuteProcedureAndOutputParameter("Web_SearchOneS", queryParams, out data);
        }
    }
}
