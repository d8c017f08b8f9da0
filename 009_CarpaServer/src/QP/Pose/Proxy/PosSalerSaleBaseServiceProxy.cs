namespace CarpaServer.QP.Pose.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    /// <summary>
    /// The page service of the POS sales by saler report (PosSalerSaleBaseAction), as
    /// PosSaleBaseServiceProxy is of the POS sales report: the selection also carries the
    /// salers (etype) and their reverse list.
    /// </summary>
    public partial class PosSalerSaleBaseServiceProxy : Carpa.Net.PageServiceProxy {
        
        public PosSalerSaleBaseServiceProxy() : 
                base("CarpaServer/CarpaServer.QP.Pose.PosSalerSaleBaseService.ajax") {
        }
        
        /// <summary>
        /// Turns the check flags and the lists of checked and unchecked rows into the id lists of
        /// the selection ("kList", ...).
        /// </summary>
        public void GetSelectionInfo(IHashObject queryParams, string preCheckFlag, string checkFlag, string ktypeList, string stypeList, string posList, string etypeList, string ktypeReverseList, string stypeReverseList, string posReverseList, string etypeReverseList, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            base.Invoke<IHashObject>("GetSelectionInfo", new HashObject(new string[] {
                        "queryParams",
                        "preCheckFlag",
                        "checkFlag",
                        "ktypeList",
                        "stypeList",
                        "posList",
                        "etypeList",
                        "ktypeReverseList",
                        "stypeReverseList",
                        "posReverseList",
                        "etypeReverseList"}, new object[] {
                        queryParams,
                        preCheckFlag,
                        checkFlag,
                        ktypeList,
                        stypeList,
                        posList,
                        etypeList,
                        ktypeReverseList,
                        stypeReverseList,
                        posReverseList,
                        etypeReverseList}), onSuccess, null);
        }
    }
}
