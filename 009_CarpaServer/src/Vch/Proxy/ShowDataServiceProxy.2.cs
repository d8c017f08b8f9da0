/*
 * Declares a service proxy whose only behavior is handing a fixed relative ajax path to the
 * PageServiceProxy base constructor.
 */
using Carpa.Net;

namespace CarpaServer.Vch.Proxy
{
    #region  ShowDataService类
    /// <summary>
    /// ShowDataService
    /// </summary>
    public class ShowDataServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Each instance passes this path unchanged to the base constructor.
        /// </summary>
        private const string RelativePath = "CarpaServer/CarpaServer.Vch.ShowDataService.ajax";
        /// <summary>
        /// 服务构造函数。
        /// </summary>
        public ShowDataServiceProxy()
            : base(RelativePath)
        { }


    }
    #endregion

}
