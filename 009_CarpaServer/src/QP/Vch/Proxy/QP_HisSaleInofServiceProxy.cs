/*
 * Proxy for the history sale info service. It offers two calls, FindAllHisSaleInof and
 * FindAllRepairItemsPerson, each keyed by a bill number id and each in two overloads. The
 * onSuccess overload delivers an IList to the handler, and the other returns it directly.
 */
namespace CarpaServer.QP.Vch.Proxy {
    
    
    public class QP_HisSaleInofServiceProxy : Carpa.Net.PageServiceProxy {
        
        public QP_HisSaleInofServiceProxy() : 
                base("CarpaServer/CarpaServer.QP.Vch.QP_HisSaleInofService.ajax") {
        }
        
        public void FindAllHisSaleInof(string billnumberid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            // The bill number id string is sent under the key "billnumberid", and the resulting
            // IList is passed to onSuccess.
            this.Invoke<System.Collections.IList>("FindAllHisSaleInof", new Carpa.Collections.HashObject(new string[] {
                            "billnumberid"}, new object[] {
                            billnumberid}), onSuccess, null);
        }
        
        public System.Collections.IList FindAllHisSaleInof(string billnumberid) {
            // Blocking form of the same request; it returns the IList that Invoke gives back.
            return this.Invoke<System.Collections.IList>("FindAllHisSaleInof", new Carpa.Collections.HashObject(new string[] {
                            "billnumberid"}, new object[] {
                            billnumberid}));
        }
        
        public void FindAllRepairItemsPerson(string billnumberid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            // Same argument shape as FindAllHisSaleInof, with only the server method name changed
            // to FindAllRepairItemsPerson.
            this.Invoke<System.Collections.IList>("FindAllRepairItemsPerson", new Carpa.Collections.HashObject(new string[] {
                            "billnumberid"}, new object[] {
                            billnumberid}), onSuccess, null);
        }
        
        public System.Collections.IList FindAllRepairItemsPerson(string billnumberid) {
            // Returning form of FindAllRepairItemsPerson, with the same single "billnumberid" key.
            return this.Invoke<System.Collections.IList>("FindAllRepairItemsPerson", new Carpa.Collections.HashObject(new string[] {
                            "billnumberid"}, new object[] {
                            billnumberid}));
        }
    }
}
