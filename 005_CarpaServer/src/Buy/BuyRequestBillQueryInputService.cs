/*
 * Login-protected page service for the purchase request bill query input; its only work is giving
 * the notre page parameter 0 through CheckSetValue.
 */
using System.Data.SqlClient;
using CarpaServer.Base;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer;

namespace CarpaServer.Buy
{
    /// <summary>
    /// 购货申请单查询输入框服务
    /// </summary>
    [NeedLogin()]
    public class BuyRequestBillQueryInputService : PageService
    {
        #region 初始化
        public override void Initialize()
        {
            base.Initialize();

            PageParams.CheckSetValue("notre", 0);
        }
        #endregion
    }
}
