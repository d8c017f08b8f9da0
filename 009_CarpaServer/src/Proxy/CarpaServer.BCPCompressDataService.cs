using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Proxy {
    /// <summary>
    /// BCP解压处理服务
    /// </summary>
    public class BCPCompressDataServiceProxy : PageServiceProxy {

        /// <summary>
        /// BCP解压处理服务
        /// </summary>
        public BCPCompressDataServiceProxy(): base("CarpaServer/CarpaServer.BCPCompressDataService.ajax") {
        }
    }
}
//END OF FILE
