/*
 * Backs the tax-info selector popup. Initialize puts a paged data source and a sysCount of 5 into
 * the page context. The source calls Web_SearchTaxInfo with the filter text and keeps the
 * procedure's output values. DoSum reads the total row count from those values, so DoQuery has to
 * run before DoSum.
 */
using System;
using System.Data;
using System.Web;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Service;
using Galbenia.XiWa.Script;


namespace CarpaServer.Common
{
    /// <summary>
    /// 税费计算下的弹出框
    /// </summary>
    public class TaxInfoSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["TaxInfoDataSource"] = new TaxInfoSelectorPagerSource(this.PageParams);
            this.Context["sysCount"] = 5;
        }
    }

    /// <summary>
    /// 页面数据源
    /// </summary>
    [Serializable]
    public class TaxInfoSelectorPagerSource : XWSpPagerDataSource
    {
        /// <summary>
        /// Not serialized, so after deserialization it stays null until DoQuery fills it again.
        /// </summary>
        [NonSerialized]
        private IHashObject data;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pageParams"></param>
        public TaxInfoSelectorPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // A missing FilterStr gives an empty filter.
            this.queryParams["filter"] = pageParams.GetValue<string>("FilterStr", string.Empty);
        }

        /// <summary>
        /// 求和
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="itemCount"></param>
        /// <returns></returns>
        protected override IHashObject DoSum(DbHelper dbHelper, out int itemCount)
        {
            // Reads the intRowCount output filled by the last DoQuery; the cast expects a boxed
            // int.
            itemCount = (int)data["intRowCount"];
            return new HashObject();
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="first"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        protected override DataTable DoQuery(DbHelper dbHelper, int first, int count)
        {            
            // Seeds intRowCount with 0 before the call. The procedure receives only queryParams,
            // so first and count are not passed to it.
            this.queryParams["intRowCount"] = 0;
            return AppUtilsFunction.ExecuteProcedureAndOutputParameter("Web_SearchTaxInfo", queryParams, out data);
        }
    }

}
