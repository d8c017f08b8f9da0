/*
 * Declares AccontIndexServiceProxy, whose one call, getGridDetail, sends parid and subid in a
 * HashObject and passes the returned IList to onSuccess.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Test.Proxy {
    public class AccontIndexServiceProxy : PageServiceProxy
    {
        public AccontIndexServiceProxy () : base ("CarpaServer/CarpaServer.Test.AccontIndexService.ajax") {}
        public void getGridDetail (string parid, string subid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            this.Invoke<System.Collections.IList>("getGridDetail", new Carpa.Collections.HashObject(new string[] {"parid","subid"}, new object[] {parid,subid}), onSuccess, null);
        }
    }
}
