using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
    /// <summary>
    /// 行摘要模板表 [列表页面]“行摘要模板公共后台文件服务类”类。<br />
    /// </summary>
    public class LineTemplateListServiceProxy : PageServiceProxy
    {

        #region 构造函数


        /// <summary>
        /// 初始化一个 LineTemplateListServiceProxy 类型的新实例。<br />
        /// </summary>
        public LineTemplateListServiceProxy()
            : base("CarpaServer/CarpaServer.Account.LineTemplateListService.ajax")
        {
        }

        #endregion

        #region 方法

        #endregion

    }

}
