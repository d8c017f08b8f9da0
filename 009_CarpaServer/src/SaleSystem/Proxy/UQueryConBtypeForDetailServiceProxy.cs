using Carpa.Net;

namespace CarpaServer.SaleSystem.Proxy
{
    ///<summary>
    ///UQueryConBtypeForDetailService页面服务代理类
    ///</summary>
    public class UQueryConBtypeForDetailServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///UQueryConBtypeForDetailService页面服务代理类
        ///</summary>
        public UQueryConBtypeForDetailServiceProxy(): base(

        "CarpaServer/CarpaServer.SaleSystem.UQueryConBtypeForDetailService.ajax")
        {
            
        }
    }
}
