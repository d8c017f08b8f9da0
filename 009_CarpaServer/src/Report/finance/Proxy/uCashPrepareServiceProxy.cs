using Carpa.Net;

namespace CarpaServer.Report.finance.Proxy
{
    /// <summary>
    /// The page service of the client's uCashPrepare page.
    /// </summary>
    public class uCashPrepareServiceProxy : PageServiceProxy
    {
        public uCashPrepareServiceProxy()
            : base("CarpaServer/CarpaServer.Report.finance.uCashPrepareService.ajax")
        {
        }

        public bool IsErrorFDlyNdx(int vchcode)
        {
            return base.Invoke<bool>("IsErrorFDlyNdx", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public void QueryDownData(Carpa.Collections.IHashObject rowData, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("QueryDownData", new Carpa.Collections.HashObject(new string[] { "rowData" }, new object[] { rowData }), onSuccess);
        }

        public void SetLock(int vchcode, int islcked, int dlyorder, string typeid, string cashdesc, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SetLock", new Carpa.Collections.HashObject(new string[] { "vchcode", "islcked", "dlyorder", "typeid", "cashdesc" }, new object[] { vchcode, islcked, dlyorder, typeid, cashdesc }), onSuccess);
        }
    }
}
