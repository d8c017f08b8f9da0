/*
 * Proxy with one call, GetBtypeDiscount, which sends bid and database and passes a string reply to
 * onSuccess.
 */
namespace CarpaServer.Pos.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    
    
    public partial class PosBtypePriceServiceProxy : Carpa.Net.PageServiceProxy {
        
        public PosBtypePriceServiceProxy() : 
                base("CarpaServer/CarpaServer.Pos.PosBtypePriceService.ajax") {
        }
        
        public void GetBtypeDiscount(int bid, string database, WebServiceSucceedEventHandler<string> onSuccess) {
            // The int bid is boxed into the object array. Keys and values are listed in the same
            // order, so "bid" lines up with bid and "database" with database.
            base.Invoke<string>("GetBtypeDiscount", new HashObject(new string[] {
                        "bid",
                        "database"}, new object[] {
                        bid,
                        database}), onSuccess, null);
        }
    }
}
