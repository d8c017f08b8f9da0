using Carpa.Net;

namespace CarpaServer.vch.Proxy
{
    /// <summary>
    ///DateSelectService页面服务代理类<br />
    ///DateSelectService页面服务代理类
    /// </summary>
    public class DateSelectServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// DateSelectService页面服务代理类
        /// </summary>
        public DateSelectServiceProxy(): base(

        "CarpaServer/CarpaServer.vch.DateSelectService.ajax")
        {
            
        }
    }
}
