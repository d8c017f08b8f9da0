using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.BackUpSetService, as the client page that uses it calls it.
    /// </summary>
    public class BackUpSetServiceProxy : PageServiceProxy
    {
        public BackUpSetServiceProxy() : base("CarpaServer/CarpaServer.Base.BackUpSetService.ajax") { }

        public void SaveBackupMore(string data)
        {
            Invoke("SaveBackupMore", new HashObject(new string[] {"data"}, data));
        }
    }
}
