/*
 * Prepares a base-info filter page. Initialize reads the pager, type, key-field and layer settings
 * from the page parameters. It then wraps the named pager's ungrouped query result in a
 * BaseInfoFilterSource and publishes that source and a title through Context.
 */
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace Galbenia.Web.UI
{
    /// <summary>
    /// 基本信息过滤用
    /// </summary>
    public class BaseInfoFilterService : DbPageService
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            string pagerID = PageParams.GetValue<string>("pagerID");
            string typeName = PageParams.GetValue<string>("typeName");
            string keyField = PageParams.GetValue<string>("keyField");
            string filterExpr = PageParams.GetValue<string>("baseInfoFilterExpr");   //传入的过滤条件
            int RootLayerIdLength = PageParams.GetValue<int>("RootLayerIdLength");
            // The cast throws InvalidCastException when the pager's data source is not an
            // XWDbPagerDataSourceBase.
            XWDbPagerDataSourceBase dataSource = (XWDbPagerDataSourceBase)GetPagerDataSource(pagerID);

            BaseInfoFilterSource source = new BaseInfoFilterSource(dataSource.GetQueryData(GroupingState.None),
                typeName, keyField, RootLayerIdLength);

            Context["dataSource"] = source;

            // Falls back to the built-in default title when the page parameters give none.
            Context["title"] = PageParams.GetValue<string>("title", "基本信息过滤");
        }
    }

}
