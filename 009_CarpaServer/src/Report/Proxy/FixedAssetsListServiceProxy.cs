using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FixedAssetsList page.
    /// </summary>
    public class FixedAssetsListServiceProxy : PageServiceProxy
    {
        public FixedAssetsListServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FixedAssetsListService.ajax")
        {
        }

        public void DelFixedAssets(Carpa.Collections.IHashObject reParam, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("DelFixedAssets", new Carpa.Collections.HashObject(new string[] { "reParam" }, new object[] { reParam }), onSuccess);
        }

        public bool FixedAssetsCheck(string fixedAssetsID, int mode)
        {
            return base.Invoke<bool>("FixedAssetsCheck", new Carpa.Collections.HashObject(new string[] { "fixedAssetsID", "mode" }, new object[] { fixedAssetsID, mode }));
        }

        public System.Collections.IList FixedAssetsData(string fixedAssetsID)
        {
            return base.Invoke<System.Collections.IList>("FixedAssetsData", new Carpa.Collections.HashObject(new string[] { "fixedAssetsID" }, new object[] { fixedAssetsID }));
        }

        public int FixedAssetsDepreciation(string fixedAssetsID, int yearPeriod, int period)
        {
            return base.Invoke<int>("FixedAssetsDepreciation", new Carpa.Collections.HashObject(new string[] { "fixedAssetsID", "yearPeriod", "period" }, new object[] { fixedAssetsID, yearPeriod, period }));
        }
    }
}
