/*
 * Holds two proxies, each binding its own service address through the base constructor. Only the
 * first adds a call, which sends the stypeids string under one key and reports an int through
 * onSuccess.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Stat.Proxy {
    public class StatBossListServiceProxy : PageServiceProxy {

        public StatBossListServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Stat.StatBossListService.ajax") {
        }
        
        public void GetStypeCount(string stypeids, WebServiceSucceedEventHandler<int> onSuccess) {
            Invoke<int>("GetStypeCount", new HashObject(new string[]{"stypeids"},new object[]{stypeids}), onSuccess, null);
        }
    }
    public class StatLoseBtypeAnsiInputServiceProxy : PageServiceProxy {

        public StatLoseBtypeAnsiInputServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Stat.StatLoseBtypeAnsiInputService.ajax") {
        }

    }
}
