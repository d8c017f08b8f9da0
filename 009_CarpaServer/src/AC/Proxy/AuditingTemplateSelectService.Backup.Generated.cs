using Carpa.Net;

namespace CarpaServer.AC.Proxy
{

    /// <summary>
    /// 凭证模板表 [选择页面]“审核模板设置公共后台文件服务”类。<br />
    /// </summary>
    public class AuditingTemplateSelectServiceProxy : PageServiceProxy
    {

        #region 构造函数


        /// <summary>
        /// 初始化一个 AuditingTemplateSelectServiceProxy 类型的新实例。<br />
        /// </summary>
        public AuditingTemplateSelectServiceProxy()
            : base("CarpaServer/CarpaServer.AC.AuditingTemplateSelectService.ajax")
        {
        }

        #endregion

        #region 方法

        #endregion

    }

}
