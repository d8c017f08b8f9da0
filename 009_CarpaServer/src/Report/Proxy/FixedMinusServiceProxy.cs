using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FixedMinus page.
    /// </summary>
    public class FixedMinusServiceProxy : PageServiceProxy
    {
        public FixedMinusServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FixedMinusService.ajax")
        {
        }

        public void GetAccountDetail(string dlyName, int pVchcode, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetAccountDetail", new Carpa.Collections.HashObject(new string[] { "dlyName", "pVchcode" }, new object[] { dlyName, pVchcode }), onSuccess);
        }

        public string GetLastDate()
        {
            return base.Invoke<string>("GetLastDate", new Carpa.Collections.HashObject());
        }

        public void LoadFixedMinus(Carpa.Collections.IHashObject hashObject, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("LoadFixedMinus", new Carpa.Collections.HashObject(new string[] { "hashObject" }, new object[] { hashObject }), onSuccess);
        }

        public void SaveFixedMinus(Carpa.Collections.IHashObject hashObject, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("SaveFixedMinus", new Carpa.Collections.HashObject(new string[] { "hashObject" }, new object[] { hashObject }), onSuccess);
        }

        public void UpdateVchCountNumber(int p1, System.DateTime value, string macAddress, bool p4, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("UpdateVchCountNumber", new Carpa.Collections.HashObject(new string[] { "p1", "value", "macAddress", "p4" }, new object[] { p1, value, macAddress, p4 }), onSuccess);
        }
    }
}
