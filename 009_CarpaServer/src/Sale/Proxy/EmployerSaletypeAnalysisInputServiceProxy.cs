/*
 * Binds a PageServiceProxy to the Sale EmployerSaletypeAnalysisInputService ajax path and declares
 * no calls beyond what the base class offers.
 */
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Sale.Proxy
{
    public class EmployerSaletypeAnalysisInputServiceProxy : PageServiceProxy {
        public EmployerSaletypeAnalysisInputServiceProxy()
            : base("CarpaServer/CarpaServer.Sale.EmployerSaletypeAnalysisInputService.ajax")
        {
        }

    }
}
