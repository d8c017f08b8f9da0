using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Init.Proxy
{
    /// <summary>
    /// The page service of the client's IniLendBorrow page.
    /// </summary>
    public class IniLendBorrowServiceProxy : PageServiceProxy
    {
        public IniLendBorrowServiceProxy()
            : base("CarpaServer/CarpaServer.Init.IniLendBorrowService.ajax")
        {
        }

        public void GetDataSource(IHashObject pageParams, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            base.Invoke<IList>("GetDataSource", new HashObject(new string[] { "pageParams" }, new object[] { pageParams }), onSuccess);
        }

        public void CheckDuplicates(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("CheckDuplicates", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
