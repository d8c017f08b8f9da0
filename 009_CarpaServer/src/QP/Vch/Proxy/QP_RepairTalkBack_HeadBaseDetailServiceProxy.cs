/*
 * Only supplies the repair service path to PageServiceProxy and declares no calls of its own.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Vch.Proxy
{
    public class QP_RepairTalkBack_HeadBaseDetailServiceProxy : PageServiceProxy
    {
        public QP_RepairTalkBack_HeadBaseDetailServiceProxy() : base("CarpaServer/CarpaServer.QP.Vch.QP_RepairTalkBack_HeadBaseDetailService.ajax") { }     

    }
}
