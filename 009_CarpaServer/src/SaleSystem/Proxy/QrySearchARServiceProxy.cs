using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
    ///<summary>
    ///QrySearchARService页面服务代理类
    ///</summary>
    public class QrySearchARServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///QrySearchARService页面服务代理类
        ///</summary>
        public QrySearchARServiceProxy(): base(

        "CarpaServer/CarpaServer.SaleSystem.QrySearchARService.ajax")
        {
            
        }
    }
}
