using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.HHRestorDataBaseService, as the client page that uses it calls it.
    /// </summary>
    public class HHRestorDataBaseServiceProxy : PageServiceProxy
    {
        public HHRestorDataBaseServiceProxy() : base("CarpaServer/CarpaServer.Base.HHRestorDataBaseService.ajax") { }

        public void FileDelete(string dbname, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("FileDelete", new HashObject(new string[] {"dbname"}, dbname), onSuccess);
        }

        public void ReadBackupDataBaseInfo(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("ReadBackupDataBaseInfo", new HashObject(), onSuccess);
        }

        public void RestorDataBaseInfo(byte[] data, bool onService, string backupName, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("RestorDataBaseInfo", new HashObject(new string[] {"data", "onService", "backupName"}, new object[] {data, onService, backupName}), onSuccess);
        }
    }
}
