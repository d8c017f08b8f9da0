using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's TfrmBookBasedetail page.
    /// </summary>
    public class TfrmBookBasedetailServiceProxy : PageServiceProxy
    {
        public TfrmBookBasedetailServiceProxy()
            : base("CarpaServer/CarpaServer.Report.TfrmBookBasedetailService.ajax")
        {
        }

        public void GetCurrenTotal(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("GetCurrenTotal", new Carpa.Collections.HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }
    }
}
