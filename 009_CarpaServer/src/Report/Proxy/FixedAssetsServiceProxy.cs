using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FixedAssets page.
    /// </summary>
    public class FixedAssetsServiceProxy : PageServiceProxy
    {
        public FixedAssetsServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FixedAssetsService.ajax")
        {
        }

        /// <summary>
        /// The vchcode of the voucher made from the fixed asset bill of this id and type.
        /// </summary>
        public int GetFromVchcode(int fixedID, int fixedVchtype)
        {
            return base.Invoke<int>("GetFromVchcode", new Carpa.Collections.HashObject(new string[] { "fixedID", "fixedVchtype" }, new object[] { fixedID, fixedVchtype }));
        }

        public void GetAccountDetail(string dlyname1, int pVchcode, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetAccountDetail", new Carpa.Collections.HashObject(new string[] { "dlyname1", "pVchcode" }, new object[] { dlyname1, pVchcode }), onSuccess);
        }

        public string GetLastDate()
        {
            return base.Invoke<string>("GetLastDate", new Carpa.Collections.HashObject());
        }

        public bool Ischeckcalss(string p1, string p2)
        {
            return base.Invoke<bool>("Ischeckcalss", new Carpa.Collections.HashObject(new string[] { "p1", "p2" }, new object[] { p1, p2 }));
        }

        public bool Ischeckdel(string p1, string p2)
        {
            return base.Invoke<bool>("Ischeckdel", new Carpa.Collections.HashObject(new string[] { "p1", "p2" }, new object[] { p1, p2 }));
        }

        public string LoadAtypeRelate(string ftypeid)
        {
            return base.Invoke<string>("LoadAtypeRelate", new Carpa.Collections.HashObject(new string[] { "ftypeid" }, new object[] { ftypeid }));
        }

        public void LoadFixedAssetsInfo(Carpa.Collections.IHashObject loadFixedAssetsParams, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("LoadFixedAssetsInfo", new Carpa.Collections.HashObject(new string[] { "loadFixedAssetsParams" }, new object[] { loadFixedAssetsParams }), onSuccess);
        }

        public void SaveFixedAssets(Carpa.Collections.IHashObject saveFixedAssetsParams, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("SaveFixedAssets", new Carpa.Collections.HashObject(new string[] { "saveFixedAssetsParams" }, new object[] { saveFixedAssetsParams }), onSuccess);
        }

        public void SaveFixedChange(Carpa.Collections.IHashObject saveFixedChangeParams, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("SaveFixedChange", new Carpa.Collections.HashObject(new string[] { "saveFixedChangeParams" }, new object[] { saveFixedChangeParams }), onSuccess);
        }

        public void SaveFixedEquipment(Carpa.Collections.IHashObject saveFixedEquipment, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("SaveFixedEquipment", new Carpa.Collections.HashObject(new string[] { "saveFixedEquipment" }, new object[] { saveFixedEquipment }), onSuccess);
        }

        public void UpdateVchCountNumber(int pVchcode, System.DateTime p2, string macAddress, bool p4, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("UpdateVchCountNumber", new Carpa.Collections.HashObject(new string[] { "pVchcode", "p2", "macAddress", "p4" }, new object[] { pVchcode, p2, macAddress, p4 }), onSuccess);
        }
    }
}
