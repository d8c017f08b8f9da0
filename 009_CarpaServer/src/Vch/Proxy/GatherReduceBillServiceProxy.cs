/*
 * Adds to MoneyBillServiceProxy one argument-free check on the GatherReduceBillService path,
 * offered in callback and returning forms.
 */
using Carpa.Collections;
using Carpa.Net;

/// <summary>
/// 收款单票据ServiceProxy,used By QP
/// </summary>
namespace CarpaServer.Vch.Proxy
{
    public class GatherReduceBillServiceProxy : MoneyBillServiceProxy
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public GatherReduceBillServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.GatherReduceBillService.ajax")
        {
        }

        /// <summary>
        /// The bool comes back through onSuccess here; the overload below returns it directly.
        /// </summary>
        public void IfValidateAccount(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("IfValidateAccount", new HashObject()
                , onSuccess, null);
        }
        public bool IfValidateAccount()
        {
            return this.Invoke<bool>("IfValidateAccount", new HashObject());
        }
    }
}
