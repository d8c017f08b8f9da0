using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.DDMessageSetService, as the client page that uses it calls it.
    /// </summary>
    public class DDMessageSetServiceProxy : PageServiceProxy
    {
        public DDMessageSetServiceProxy() : base("CarpaServer/CarpaServer.Base.DDMessageSetService.ajax") { }

        public IList LoadDDMessageSet()
        {
            return Invoke<IList>("LoadDDMessageSet", new HashObject());
        }

        public void SaveDDMessageSet(int isset, string message, int id)
        {
            Invoke("SaveDDMessageSet", new HashObject(new string[] {"isset", "message", "id"}, new object[] {isset, message, id}));
        }
    }
}
