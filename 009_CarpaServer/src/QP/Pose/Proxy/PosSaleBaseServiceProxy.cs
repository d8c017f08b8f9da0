/*
 * Proxy with one call, GetSelectionInfo, which sends nine arguments and passes an IHashObject
 * reply to onSuccess. queryParams is nested as a hash. The two flags and six list arguments each
 * travel as one string, so any joining of several ids into a list has to be done by the caller.
 */
namespace CarpaServer.QP.Pose.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public partial class PosSaleBaseServiceProxy : Carpa.Net.PageServiceProxy {
        
        public PosSaleBaseServiceProxy() : 
                base("CarpaServer/CarpaServer.QP.Pose.PosSaleBaseService.ajax") {
        }
        
        public void GetSelectionInfo(IHashObject queryParams, string preCheckFlag, string checkFlag, string ktypeList, string stypeList, string posList, string ktypeReverseList, string stypeReverseList, string posReverseList, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // The key array and the value array are written in the same order, nine entries each.
            // Adding, removing or reordering an argument means editing both arrays at the same
            // position, or values are sent under the wrong names.
            base.Invoke<IHashObject>("GetSelectionInfo", new HashObject(new string[] {
                        "queryParams",
                        "preCheckFlag",
                        "checkFlag",
                        "ktypeList",
                        "stypeList",
                        "posList",
                        "ktypeReverseList",
                        "stypeReverseList",
                        "posReverseList"}, new object[] {
                        queryParams,
                        preCheckFlag,
                        checkFlag,
                        ktypeList,
                        stypeList,
                        posList,
                        ktypeReverseList,
                        stypeReverseList,
                        posReverseList}), onSuccess, null);
        }
    }
}
