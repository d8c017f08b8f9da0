/*
 * Client-side proxy for stock queries. Every call takes a database argument first and sends it to
 * the server along with the query fields. The two list queries hand an IList to a callback, while
 * the per-item query hands over one IHashObject.
 */
namespace CarpaServer.Pos.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    using System.Collections;
    
    
    public class PosStockQueryDataServiceProxy : PageServiceProxy {
        
        public PosStockQueryDataServiceProxy() : 
                base("CarpaServer/CarpaServer.Pos.PosStockQueryDataService.ajax") {
        }
        
        /// <summary>
        /// All four arguments, checklimit included, travel as strings; the names array and the
        /// values array must list them in the same order.
        /// </summary>
        public void GetStockInfoList(string database, string eid, string keyword, string checklimit, WebServiceSucceedEventHandler<IList> onSuccess) {
            this.Invoke("GetStockInfoList", new string[] {
                        "database",
                        "eid",
                        "keyword",
                        "checklimit"}, new object[] {
                        database,
                        eid,
                        keyword,
                        checklimit}, onSuccess);
        }
        
        /// <summary>
        /// Takes pkeyword and ktypeid rather than the eid and keyword used by GetStockInfoList.
        /// </summary>
        public void GetGoodsStocksList(string database, string pkeyword, string ktypeid, WebServiceSucceedEventHandler<IList> onSuccess) {
            this.Invoke("GetGoodsStocksList", new string[] {
                        "database",
                        "pkeyword",
                        "ktypeid"}, new object[] {
                        database,
                        pkeyword,
                        ktypeid}, onSuccess);
        }
        
        /// <summary>
        /// itemid is the only int argument here; it is boxed into the object array together with
        /// the three strings.
        /// </summary>
        public void GetGoodsStockQtyWithCustItem(string database, string ptypeid, string ktypeid, int itemid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            this.Invoke("GetGoodsStockQtyWithCustItem", new string[] {
                        "database",
                        "ptypeid",
                        "ktypeid",
                        "itemid"}, new object[] {
                        database,
                        ptypeid,
                        ktypeid,
                        itemid}, onSuccess);
        }
    }
}
