using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
    /// <summary>
    /// 应收应付明细（客户与供应商）“应收应付明细（客户与供应商）公共服务类”类。<br />
    /// </summary>
    public class ArApExtendBtypeDetailsServiceProxy : PageServiceProxy
    {

        #region 构造函数


        /// <summary>
        /// 初始化一个 ArApExtendBtypeDetailsServiceProxy 类型的新实例。<br />
        /// </summary>
        public ArApExtendBtypeDetailsServiceProxy()
            : base("CarpaServer/CarpaServer.Account.ArApExtendBtypeDetailsService.ajax")
        {
        }

        #endregion

        #region 方法

        #endregion

    }

}
