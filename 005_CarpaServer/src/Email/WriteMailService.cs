/*
 * Configures a login-gated paged query page. Initialize names the pager source and the procedure
 * Web_QueryWriteMail, sums qty and costtotal, passes the current user as OperatorId, and attaches
 * a data processor.
 */
using System;
using System.Data;

using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Email
{
    [NeedLogin]
    public class WriteMailService : XWDbQueryPageService
    {
        /// <summary>
        /// 加载页面时发生的操作
        /// </summary>
        public override void Initialize()
        {
            // The base setup runs first, so the settings below are applied on top of it.
            base.Initialize();

            // 设置绑定数据源的名称
            PagerDataSourceName = "WriteMailDataSource";

            // 设置查询存储过程的名称，返回值是一个Grid数据源
            ProcedureName = "Web_QueryWriteMail";
            
            // 设置合计字段
            SummaryFields = "qty, costtotal";

            // 设置调用存储过程时的参数
            QueryParams["OperatorId"] = UserInfo.UserID;
            // 绑定DataProcessor
            this.PagerDataProcessor = new WriteMailXWDbPagerDataProcessor();
        }
    }

    /// <summary>
    /// 分页数据处理
    /// </summary>
    [Serializable]
    public class WriteMailXWDbPagerDataProcessor : XWDbPagerDataProcessor
    {
        /// <summary>
        /// The empty override adds no processing to the page table after the join.
        /// </summary>
        protected override void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
        }
    }
}
