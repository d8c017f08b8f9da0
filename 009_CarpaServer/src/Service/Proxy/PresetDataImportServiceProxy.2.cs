/*
 * Proxy for the preset data import service. ClearData and Import both send the list sub and the
 * stypeids string. Import also sends a full name and an int subid. ClearData reports a string
 * result through onSuccess, and Import reports an IList.
 */
namespace CarpaServer.Service.Proxy {
    
    
    /// <summary>
    /// 服务接口
    /// </summary>
    public class PresetDataImportServiceProxy : Carpa.Net.PageServiceProxy {
        
        public PresetDataImportServiceProxy() : 
                base("CarpaServer/CarpaServer.Service.PresetDataImportService.ajax") {
        }
        
        /// <summary>
        /// 按商品类型删除小保养预设商品
        /// </summary>
        /// <param name="stypeids">商品类型</param>
        public void ClearData(System.Collections.IList sub, string stypeids, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess) {
            // Sends both sub and stypeids, though the doc comment above names only stypeids. The
            // key array and value array list them in the same order.
            this.Invoke<string>("ClearData", new Carpa.Collections.HashObject(new string[] {
                            "sub",
                            "stypeids"}, new object[] {
                            sub,
                            stypeids}), onSuccess, null);
        }
        
        /// <summary>
        /// 小保养预设数据导入方法
        /// </summary>
        /// <returns>Array</returns>
        public void Import(System.Collections.IList sub, string stypeids, string sfullname, int subid, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            // Four keys and four values are listed in matching order: sub, stypeids, sfullname,
            // subid. The int subid is boxed into the object array, and the server's list comes
            // back to onSuccess.
            this.Invoke<System.Collections.IList>("Import", new Carpa.Collections.HashObject(new string[] {
                            "sub",
                            "stypeids",
                            "sfullname",
                            "subid"}, new object[] {
                            sub,
                            stypeids,
                            sfullname,
                            subid}), onSuccess, null);
        }
    }
}
