using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.AC.Proxy {
    /// <summary>
    /// 凭证导出服务！！
    /// </summary>
    public class Ac_VoucherExportServiceProxy : PageServiceProxy {

        /// <summary>
        /// 凭证导出服务！！
        /// </summary>
        public Ac_VoucherExportServiceProxy(): base("CarpaServer/CarpaServer.AC.Ac_VoucherExportService.ajax") {
        }
    }
}
//END OF FILE
