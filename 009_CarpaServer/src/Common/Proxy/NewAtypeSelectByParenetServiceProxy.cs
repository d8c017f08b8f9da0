/*
 * Binds a page proxy to the NewAtypeSelectByParenetService endpoint and declares no calls beyond
 * those inherited from PageServiceProxy.
 */
using Carpa.Net;
using Carpa.Collections;
using CarpaServer.QP.Base.Proxy;

namespace CarpaServer.Common.Proxy
{
    public  class NewAtypeSelectByParenetServiceProxy:PageServiceProxy
    {
        #region 构造方法
        public NewAtypeSelectByParenetServiceProxy()
            : base("CarpaServer/CarpaServer.Common.NewAtypeSelectByParenetService.ajax")
        {

        }
        #endregion
    }
}
