using Carpa.Net;

namespace CarpaServer.Cloud.Proxy
{
    /// <summary>
    /// The page service of the client's CloudManager page.
    /// </summary>
    public class CloudManagerServiceProxy : PageServiceProxy
    {
        public CloudManagerServiceProxy()
            : base("CarpaServer/CarpaServer.Cloud.CloudManagerService.ajax")
        {
        }

        public Carpa.Collections.IHashObject CanActive(Carpa.Collections.IHashObject rowData)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("CanActive", new Carpa.Collections.HashObject(new string[] { "rowData" }, new object[] { rowData }));
        }

        public void CopyUpdateOL(Carpa.Collections.IHashObject data1, Carpa.Net.WebServiceSucceedEventHandler<object> onSuccess)
        {
            base.Invoke<object>("CopyUpdateOL", new Carpa.Collections.HashObject(new string[] { "data1" }, new object[] { data1 }), onSuccess);
        }

        public void CreateOnlineVirPath()
        {
            base.Invoke("CreateOnlineVirPath", new Carpa.Collections.HashObject());
        }

        public void DeleteDirectory(string iisname, string dogno, bool isDelVirtPath, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("DeleteDirectory", new Carpa.Collections.HashObject(new string[] { "iisname", "dogno", "isDelVirtPath" }, new object[] { iisname, dogno, isDelVirtPath }), onSuccess);
        }

        public void GetDataSource1(Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetDataSource1", new Carpa.Collections.HashObject(), onSuccess);
        }

        public void GetDataSource2(string iisname, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetDataSource2", new Carpa.Collections.HashObject(new string[] { "iisname" }, new object[] { iisname }), onSuccess);
        }

        public void GetIISZtCount(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<object> onSuccess)
        {
            base.Invoke<object>("GetIISZtCount", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public bool HashVirPath(string iisname)
        {
            return base.Invoke<bool>("HashVirPath", new Carpa.Collections.HashObject(new string[] { "iisname" }, new object[] { iisname }));
        }

        public bool IsNotOnline()
        {
            return base.Invoke<bool>("IsNotOnline", new Carpa.Collections.HashObject());
        }

        public void PubWeb(Carpa.Collections.IHashObject dogData, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("PubWeb", new Carpa.Collections.HashObject(new string[] { "dogData" }, new object[] { dogData }), onSuccess);
        }

        public void UpdateIISVersion(Carpa.Collections.IHashObject data1, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("UpdateIISVersion", new Carpa.Collections.HashObject(new string[] { "data1" }, new object[] { data1 }), onSuccess);
        }
    }
}
