/*
 * Declares a single proxy that adds no calls and only sets its service path.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Vch.Proxy
{
    public class SelectAuditBillAppDataServiceProxy: Carpa.Net.PageServiceProxy{
        public SelectAuditBillAppDataServiceProxy():base("CarpaServer/CarpaServer.QP.Vch.SelectAuditBillAppDataService.ajax"){}
    }
}
