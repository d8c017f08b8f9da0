/*
 * Proxy for the borrow and lend history filter service. Its one call, Search, sends the database
 * name and a user code or full name, and receives a hash object through the callback.
 */
using Carpa.Net;

namespace CarpaServer.LendBorrow.Proxy
{
    public class BorrowLendHistoryFilterServiceProxy : PageServiceProxy
    {
        public BorrowLendHistoryFilterServiceProxy()
            : base("CarpaServer/CarpaServer.LendBorrow.BorrowLendHistoryFilterService.ajax")
        {
        }

        public void Search(string dbname, string usercodeOrfullname, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke("Search", new Carpa.Collections.HashObject(new string[] { "dbname", "usercodeOrfullname" }, new object[] { dbname, usercodeOrfullname }), onSuccess);
        }
    }
}
