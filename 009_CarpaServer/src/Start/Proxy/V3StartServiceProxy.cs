/*
 * Serves start-up checks over one remote service. HasAuthority asks about a named permission given
 * as limName, GetMenuPlugInfo fetches a hash object, and AddEventLog sends an eventId. The first
 * two each have a callback overload and a direct-return overload built from the same argument
 * hash.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Start.Proxy {
    public class V3StartServiceProxy : PageServiceProxy {
        public V3StartServiceProxy():base("CarpaServer/CarpaServer.Start.V3StartService.ajax"){}
        public void HasAuthority(string limName,WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("HasAuthority",new HashObject(new String[]{"limName"},limName),onSuccess,null);
        }
        public bool HasAuthority(string limName) {
            return base.Invoke<bool>("HasAuthority",new HashObject(new String[]{"limName"},limName));
        }
        public void GetMenuPlugInfo(WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("GetMenuPlugInfo",new HashObject(),onSuccess,null);
        }
        public Carpa.Collections.IHashObject GetMenuPlugInfo() {
            return base.Invoke<Carpa.Collections.IHashObject>("GetMenuPlugInfo",new HashObject());
        }
        /// <summary>
        /// Has no direct-return overload, and its callback type takes no result value.
        /// </summary>
        public void AddEventLog(string eventId,WebServiceSucceedEventHandler onSuccess) {
            base.Invoke("AddEventLog",new HashObject(new String[]{"eventId"},eventId),onSuccess,null);
        }
    }
}
