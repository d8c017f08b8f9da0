/*
 * Calls two operations on the CheckVoucherFlowNoAboutBreakingNoService ajax endpoint, and each
 * takes one hash object under the key "par". CheckVoucherFlowNoAboutBreakingNo returns a list only
 * through a callback. GetFyearOrFperiod has both a callback overload and an overload that returns
 * the hash object directly.
 */
namespace CarpaServer.Account.Proxy {
    using Carpa.Collections;
    using Carpa.Net;
    using System.Collections;
    using System.Runtime.CompilerServices;

    public class CheckVoucherFlowNoAboutBreakingNoServiceProxy : PageServiceProxy {
        public CheckVoucherFlowNoAboutBreakingNoServiceProxy() : base("CarpaServer/CarpaServer.Account.CheckVoucherFlowNoAboutBreakingNoService.ajax") {
        }

        /// <summary>
        /// The list reply is available only in onSuccess, because this operation has no overload
        /// that returns a value.
        /// </summary>
        public void CheckVoucherFlowNoAboutBreakingNo(IHashObject par, WebServiceSucceedEventHandler<IList> onSuccess) {
            string[] names = new string[] { "par" };
            object[] args = new object[] { par };
            base.Invoke<IList>("CheckVoucherFlowNoAboutBreakingNo", new HashObject(names, args), onSuccess, null);
        }

        public void GetFyearOrFperiod(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            string[] names = new string[] { "par" };
            object[] args = new object[] { par };
            base.Invoke<IHashObject>("GetFyearOrFperiod", new HashObject(names, args), onSuccess, null);
        }

        /// <summary>
        /// The request is built exactly as in the callback overload; only the way the caller gets
        /// the result differs.
        /// </summary>
        public IHashObject GetFyearOrFperiod(IHashObject par) {
            string[] names = new string[] { "par" };
            object[] args = new object[] { par };
            return base.Invoke<IHashObject>("GetFyearOrFperiod", new HashObject(names, args));
        }
    }
}
