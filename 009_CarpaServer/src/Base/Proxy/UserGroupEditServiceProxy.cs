/*
 * Client-side proxy that sends user-group saves and edits to its server endpoint. Each method
 * passes Invoke a remote method name, an array of parameter names, a matching array of values and
 * a callback. Both calls deliver their int result only through the callback.
 */
namespace CarpaServer.Base.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    using System.Collections;
    
    
    public class UserGroupEditServiceProxy : PageServiceProxy {
        
        public UserGroupEditServiceProxy() : 
                base("CarpaServer/CarpaServer.Base.UserGroupEditService.ajax") {
        }
        
        public void userSave(string name, string comment, IList list, WebServiceSucceedEventHandler<int> onSuccess) {
            // The name and value arrays are matched by position, so adding or reordering a
            // parameter means changing both arrays together.
            this.Invoke("userSave", new string[] {
                        "name",
                        "comment",
                        "list"}, new object[] {
                        name,
                        comment,
                        list}, onSuccess);
        }
        
        public void modifyGroupDetail(string name, string comment, string id, IList list, IList listUNGrouped, WebServiceSucceedEventHandler<int> onSuccess) {
            // Sends two separate lists, list and listUNGrouped, beside the group id, each under
            // its own parameter name; the five names and five values pair by position.
            this.Invoke("modifyGroupDetail", new string[] {
                        "name",
                        "comment",
                        "id",
                        "list",
                        "listUNGrouped"}, new object[] {
                        name,
                        comment,
                        id,
                        list,
                        listUNGrouped}, onSuccess);
        }
    }
}
