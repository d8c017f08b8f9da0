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

        /// <summary>
        /// The opening lend/borrow row (ptype, btype, ktype, quantities) saved, changed or deleted;
        /// the answer is the procedure's return code (below 0 an error the page names).
        /// </summary>
        public int SaveLendBorrow00(IHashObject data)
        {
            return base.Invoke<int>("SaveLendBorrow00", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        public int UpdateLendBorrow00(IHashObject data)
        {
            return base.Invoke<int>("UpdateLendBorrow00", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        public void DeleteLendBorrow00(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("DeleteLendBorrow00", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public void SaveLendBorrow00(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("SaveLendBorrow00", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
