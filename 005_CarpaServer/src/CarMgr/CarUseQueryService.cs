/*
 * Car-usage query page. Initialize passes the page parameters to CarUseDataSource, which stamps
 * the current operator id into them. DoQuery then runs Web_QueryCarUse with the whole parameter
 * hash.
 */
using System;
using System.Web;
using System.Data;
using CarpaServer;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using CarpaServer.Common;

namespace CarpaServer.CarMgr
{
    [NeedLogin]
    public class CarUseQueryService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["CarUseDataSource"] = new CarUseDataSource(this.PageParams);
        }
    }

    /// <summary>
    /// 车辆使用数据查询
    /// </summary>
    [Serializable]
    public class CarUseDataSource : XWDbPagerDataSource
    {
        public CarUseDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // queryParams is the PageParams object itself, so OperatorId is written into the page
            // parameters too. It replaces any value the client sent.
            this.queryParams["OperatorId"] = UserInfo.UserID;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return AppUtilsFunction.ExecuteProcedure("Web_QueryCarUse", queryParams);
        }
    }
}
