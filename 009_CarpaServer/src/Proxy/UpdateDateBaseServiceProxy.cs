using Carpa.Net;

namespace CarpaServer.Proxy
{
    /// <summary>
    /// The page service of the client's UpdateDateBase page.
    /// </summary>
    public class UpdateDateBaseServiceProxy : PageServiceProxy
    {
        public UpdateDateBaseServiceProxy()
            : base("CarpaServer/CarpaServer.UpdateDateBaseService.ajax")
        {
        }

        public string GetClintVersion()
        {
            return base.Invoke<string>("GetClintVersion", new Carpa.Collections.HashObject());
        }

        public string GetDBVersion(object db)
        {
            return base.Invoke<string>("GetDBVersion", new Carpa.Collections.HashObject(new string[] { "db" }, new object[] { db }));
        }

        public string GetVersion(object db)
        {
            return base.Invoke<string>("GetVersion", new Carpa.Collections.HashObject(new string[] { "db" }, new object[] { db }));
        }

        public void UpdateData(object data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("UpdateData", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public void UpdateGraspCwzt(object db, string version, string tradeName)
        {
            base.Invoke("UpdateGraspCwzt", new Carpa.Collections.HashObject(new string[] { "db", "version", "tradeName" }, new object[] { db, version, tradeName }));
        }
    }
}
