/*
 * Proxy for the upcoming visit reminder service. getAllDataTable asks for the rows of every page
 * behind a pager id and hands them to onSuccess as an IList.
 */
namespace CarpaServer.QP.Repair.Proxy {
    
    
    /// <summary>
    /// 即将进店提醒表 业务接口
    /// </summary>
    public class ForceMaintainReachDateAlertServiceProxy : Carpa.Net.PageServiceProxy {
        
        public ForceMaintainReachDateAlertServiceProxy() : 
                base("CarpaServer/CarpaServer.QP.Repair.ForceMaintainReachDateAlertService.ajax") {
        }
        
        /// <summary>
        /// 选择所有页面的数据
        /// </summary>
        /// <param name="PagerId">主表Pagerid</param>
        /// <returns>数据</returns>
        public void getAllDataTable(string PagerId, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            // The pager id string goes under the key "PagerId", spelled with a capital P as the
            // parameter is. The result type is a plain non-generic IList.
            this.Invoke<System.Collections.IList>("getAllDataTable", new Carpa.Collections.HashObject(new string[] {
                            "PagerId"}, new object[] {
                            PagerId}), onSuccess, null);
        }
    }
}
