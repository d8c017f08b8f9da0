using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FixedDepreciation page.
    /// </summary>
    public class FixedDepreciationServiceProxy : PageServiceProxy
    {
        public FixedDepreciationServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FixedDepreciationService.ajax")
        {
        }

        public void FixedDepreciation(Carpa.Collections.IHashObject fixedDepreciationInfo, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("FixedDepreciation", new Carpa.Collections.HashObject(new string[] { "fixedDepreciationInfo" }, new object[] { fixedDepreciationInfo }), onSuccess);
        }

        public void GetAccountDetail(string strDlyName, int pvchcode, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetAccountDetail", new Carpa.Collections.HashObject(new string[] { "strDlyName", "pvchcode" }, new object[] { strDlyName, pvchcode }), onSuccess);
        }

        public string GetFixedAssetDepreciationMethod(string fixedassetsid)
        {
            return base.Invoke<string>("GetFixedAssetDepreciationMethod", new Carpa.Collections.HashObject(new string[] { "fixedassetsid" }, new object[] { fixedassetsid }));
        }

        public string GetLastDate()
        {
            return base.Invoke<string>("GetLastDate", new Carpa.Collections.HashObject());
        }

        public void UpdateVchCountNumber(int arg0, object date, object macAddress, bool arg3)
        {
            base.Invoke("UpdateVchCountNumber", new Carpa.Collections.HashObject(new string[] { "arg0", "date", "macAddress", "arg3" }, new object[] { arg0, date, macAddress, arg3 }));
        }
    }
}
