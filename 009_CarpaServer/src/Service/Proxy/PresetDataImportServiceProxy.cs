/*
 * Client-side proxy for clearing and importing data. Both calls send an IList named sub and a
 * stypeids string. ClearData yields a string and Import yields an IList, each only through a
 * callback.
 */
namespace CarpaServer.Service.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    using System.Collections;
    
    
    public class PresetDataImportServiceProxy : PageServiceProxy {
        
        public PresetDataImportServiceProxy() : 
                base("CarpaServer/CarpaServer.Service.PresetDataImportService.ajax") {
        }
        
        public void ClearData(IList sub, string stypeids, WebServiceSucceedEventHandler<string> onSuccess) {
            this.Invoke("ClearData", new string[] {
                        "sub",
                        "stypeids"}, new object[] {
                        sub,
                        stypeids}, onSuccess);
        }
        
        /// <summary>
        /// Adds sfullname and the int subid to the arguments ClearData sends; the four names and
        /// four values are paired by position.
        /// </summary>
        public void Import(IList sub, string stypeids, string sfullname, int subid, WebServiceSucceedEventHandler<IList> onSuccess) {
            this.Invoke("Import", new string[] {
                        "sub",
                        "stypeids",
                        "sfullname",
                        "subid"}, new object[] {
                        sub,
                        stypeids,
                        sfullname,
                        subid}, onSuccess);
        }
    }
}
