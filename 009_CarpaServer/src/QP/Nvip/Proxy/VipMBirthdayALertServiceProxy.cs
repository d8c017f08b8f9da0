/*
 * Proxy for VipMBirthdayALertService. getAllDataTable sends the PagerId string under the key
 * "PagerId" and hands the returned IList to the handler. System.Collections is imported for the
 * non-generic IList.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.QP.Nvip.Proxy
{
    public class VipMBirthdayALertServiceProxy : PageServiceProxy
    {
        public VipMBirthdayALertServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Nvip.VipMBirthdayALertService.ajax")
        { }

        public void getAllDataTable(string PagerId, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("getAllDataTable", new HashObject(new string[] { "PagerId" }, new object[] { PagerId }), onSuccess, null);
        }
    }
}
