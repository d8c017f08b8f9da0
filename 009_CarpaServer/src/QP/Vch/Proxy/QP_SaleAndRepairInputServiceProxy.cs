/*
 * Defines a page service proxy whose constructor hands the base class one fixed ajax service path.
 */
using Carpa;
using Carpa.Net;

namespace CarpaServer.QP.Vch.Proxy
{
    public class QP_SaleAndRepairInputServiceProxy : PageServiceProxy
    {
        public QP_SaleAndRepairInputServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Vch.QP_SaleAndRepairInputService.ajax")
        {
        }
    }
}
