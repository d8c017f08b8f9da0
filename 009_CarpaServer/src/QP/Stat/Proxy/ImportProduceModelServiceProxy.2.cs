using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Stat.Proxy
{
    /// <summary>
    /// 服务类 CarpaServer.QP.Stat.ImportProduceModelService
    /// </summary>
    public class ImportProduceModelServiceProxy : PageServiceProxy
    {

        /// <summary>
        /// 默认构造。
        /// </summary>
        public ImportProduceModelServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.ImportProduceModelService.ajax")
        {
        }
    }
}
