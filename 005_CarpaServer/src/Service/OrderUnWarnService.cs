using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using Galbenia.XiWa.Script;

/// <summary>
/// 逾期提醒服务声明
/// </summary>
namespace CarpaServer.Service
{
    public class OrderUnWarnService : PageService
    {
        /// <summary>
        /// 页面初始化, 提供网页在客户端所需要的数据
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            base.Context["dataSource"] = new OrderPagerSource(base.PageParams);
        }

        #region 方法集

        [WebMethod]
        public bool Reset(int method, int id, int type, string typeid, int mode, string date)
        {
            return WarnListPageHelper.WarnModify(method, id, type, typeid, mode, date);
        }

        #endregion
    }
}
