using Carpa.Net;

namespace CarpaServer.BillCenter.Proxy
{
    ///<summary>
    ///AllBillTotalDetailService页面服务代理类
    ///</summary>
    public class AllBillTotalDetailServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///AllBillTotalDetailService页面服务代理类
        ///</summary>
        public AllBillTotalDetailServiceProxy(): base(

        "CarpaServer/CarpaServer.BillCenter.AllBillTotalDetailService.ajax")
        {
            
        }
    }
}
