/*
 * Binds a proxy to the remote DeletedVoucherBillConditionService .ajax address and declares no
 * operations of its own.
 */
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.AC.Proxy
{
    using CarpaServer;

    public class DeletedVoucherBillConditionServiceProxy : PageServiceProxy
    {
        public DeletedVoucherBillConditionServiceProxy()
            : base("CarpaServer/CarpaServer.AC.DeletedVoucherBillConditionService.ajax")
        {
        }
    }
}
