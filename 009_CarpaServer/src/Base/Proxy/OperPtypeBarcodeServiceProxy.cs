using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.OperPtypeBarcodeService, as the client page that uses it calls it.
    /// </summary>
    public class OperPtypeBarcodeServiceProxy : PageServiceProxy
    {
        public OperPtypeBarcodeServiceProxy() : base("CarpaServer/CarpaServer.Base.OperPtypeBarcodeService.ajax") { }

        public void IsSaveCheck(IList barcodes, IList otherBarcodes, string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("IsSaveCheck", new HashObject(new string[] {"barcodes", "otherBarcodes", "typeid"}, new object[] {barcodes, otherBarcodes, typeid}), onSuccess);
        }
    }
}
