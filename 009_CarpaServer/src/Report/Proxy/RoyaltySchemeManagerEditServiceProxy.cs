using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's RoyaltySchemeManagerEdit page.
    /// </summary>
    public class RoyaltySchemeManagerEditServiceProxy : PageServiceProxy
    {
        public RoyaltySchemeManagerEditServiceProxy()
            : base("CarpaServer/CarpaServer.Report.RoyaltySchemeManagerEditService.ajax")
        {
        }

        public void BeforeSave(int vchcode)
        {
            base.Invoke("BeforeSave", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public void Save(Carpa.Collections.IHashObject row)
        {
            base.Invoke("Save", new Carpa.Collections.HashObject(new string[] { "row" }, new object[] { row }));
        }

        public Carpa.Collections.IHashObject CheckSave(Carpa.Collections.IHashObject value)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("CheckSave", new Carpa.Collections.HashObject(new string[] { "value" }, new object[] { value }));
        }

        public bool Ischeckcalss(string p1, string etypeid)
        {
            return base.Invoke<bool>("Ischeckcalss", new Carpa.Collections.HashObject(new string[] { "p1", "etypeid" }, new object[] { p1, etypeid }));
        }

        public bool Ischeckdel(string p1, string etypeid)
        {
            return base.Invoke<bool>("Ischeckdel", new Carpa.Collections.HashObject(new string[] { "p1", "etypeid" }, new object[] { p1, etypeid }));
        }

        public bool Ischeckisstop(string p1, string etypeid)
        {
            return base.Invoke<bool>("Ischeckisstop", new Carpa.Collections.HashObject(new string[] { "p1", "etypeid" }, new object[] { p1, etypeid }));
        }

        public void SaveHead(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("SaveHead", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
