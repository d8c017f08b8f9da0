using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.AC.Proxy
{
    /// <summary>
    /// The page service of the client's Ac_VoucherCommonlyBill page.
    /// </summary>
    public class Ac_VoucherCommonlyBillServiceProxy : PageServiceProxy
    {
        public Ac_VoucherCommonlyBillServiceProxy()
            : base("CarpaServer/CarpaServer.AC.Ac_VoucherCommonlyBillService.ajax")
        {
        }

        // The template page's calls (AC/Ac_VoucherCommonlyBillAction), as the voucher page's proxy
        // sends them (VoucherBillServiceProxy).

        /// <summary>
        /// Saves the commonly used voucher; the answer holds its "billnumberid".
        /// </summary>
        public void Save(IHashObject bill, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke("Save", new HashObject(new string[] { "bill" }, new object[] { bill }), onSuccess, null);
        }

        /// <summary>
        /// True when the branch (stypeid) is stopped.
        /// </summary>
        public bool CheckStypeIsStop(string stypeid)
        {
            return Invoke<bool>("CheckStypeIsStop", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }));
        }

        public IHashObject GetAccountIdentity(IHashObject data)
        {
            return Invoke<IHashObject>("GetAccountIdentity", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        public IHashObject QueryBaseInfo(IHashObject param)
        {
            return Invoke<IHashObject>("QueryBaseInfo", new HashObject(new string[] { "param" }, new object[] { param }));
        }
    }
}
