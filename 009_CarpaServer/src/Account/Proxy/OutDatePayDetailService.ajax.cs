/*
 * Proxy bound to one server service path that exposes a single call, StopPayBill, whose four named
 * arguments go out through the base Invoke with an int result handed to a callback.
 */
namespace CarpaServer.Account.Proxy
{
    public class OutDatePayDetailServiceProxy : Carpa.Net.PageServiceProxy
    {
        public OutDatePayDetailServiceProxy() : base("CarpaServer/CarpaServer.Account.OutDatePayDetailService.ajax") { }
        public void StopPayBill(string nbillid, int dtype, string billtype, int detailId, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            string m = "StopPayBill";
            // The names are filled index for index with the values in p, so a new argument needs a
            // slot in both arrays.
            string[] n = new string[4];
            n[0] = "nbillid";
            n[1] = "dtype";
            n[2] = "billtype";
            n[3] = "detailId";
            object[] p = new object[4];
            p[0] = nbillid;
            p[1] = dtype;
            p[2] = billtype;
            p[3] = detailId;
            base.Invoke<int>(m, new Carpa.Collections.HashObject(n, p), onSuccess);
        }
    }
}
