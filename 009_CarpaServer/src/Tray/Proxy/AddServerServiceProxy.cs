/*
 * Proxy with two callback-only operations. Add sends seven strings describing a server and
 * database and receives a bool. delServer sends only curDb and uses the non-generic handler, which
 * carries no typed result.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Tray.Proxy
{
    public class AddServerServiceProxy : Carpa.Net.PageServiceProxy
    {
        public AddServerServiceProxy()
            : base("CarpaServer/CarpaServer.Tray.AddServerService.ajax")
        { }
        public void Add(string curDb, string serverName, string ip, string pcName, string dbName, string dbLogin, string dbPwd, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Keys and values are parallel arrays of seven, so reordering one without the other
            // would pair a value with the wrong key.
            base.Invoke("Add", new HashObject(new string[] { "curDb", "serverName", "ip", "pcName", "dbName", "dbLogin", "dbPwd" }, new object[] { curDb, serverName, ip, pcName, dbName, dbLogin, dbPwd }), onSuccess, null);
        }
        public void delServer(string curDb, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("delServer", new HashObject(new string[] { "curDb" }, new object[] { curDb }), onSuccess, null);
        }
    }
}
