/*
 * Proxy for StockGroupService.ajax that deletes a group by its int id and fetches the group list.
 * Both calls go through a success handler.
 */
namespace CarpaServer.Service.Proxy {
    using System.Collections.Generic;
    using Carpa.Net;
    using Carpa.Collections;
    
    
    public class StockGroupServiceProxy : Carpa.Net.PageServiceProxy {
        
        public StockGroupServiceProxy() : 
                base("CarpaServer/CarpaServer.Service.StockGroupService.ajax") {
        }
        
        /// <summary>
        /// groupid is an int, so it is boxed into the object array. The bool result comes to
        /// onSuccess.
        /// </summary>
        public void Del(int groupid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            string[] __paramNames1 = new string[] {
                    "groupid"};
            object[] __paramValues1 = new object[] {
                    groupid};
            base.Invoke("Del", new Carpa.Collections.HashObject(__paramNames1, __paramValues1), onSuccess, null);
        }
        
        /// <summary>
        /// Takes no arguments, so an empty HashObject is sent. The groups come back as a
        /// non-generic IList.
        /// </summary>
        public void GetGroups(Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            base.Invoke("GetGroups", new Carpa.Collections.HashObject(), onSuccess, null);
        }
    }
}
