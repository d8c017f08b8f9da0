/*
 * Client proxy for the RepairModeListService path: a delete that takes a whole data object, and an
 * existence check on typeid, each forwarded through Invoke.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

/// <summary>
/// 维修方式设置(UsedOn 维修)
/// </summary>
namespace CarpaServer.QP.Base.Proxy
{
    public class RepairModeListServiceProxy : PageServiceProxy
    {
        public RepairModeListServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Base.RepairModeListService.ajax")
        {
        }

        /// <summary>
        /// data is wrapped under the key data, and the int result reaches the caller only through
        /// onSuccess.
        /// </summary>
        public void DelData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            this.Invoke<int>("DelData", new HashObject(new string[] { "data" }, new Object[] { data })
                , onSuccess, null);
        }

        /// <summary>
        /// Callback form of the check; the overload below returns the same bool directly.
        /// </summary>
        public void IfHave(string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("IfHave", new HashObject(new string[] { "typeid" }, new Object[] { typeid })
                , onSuccess, null);
        }
        public bool IfHave(string typeid)
        {
            return this.Invoke<bool>("IfHave", new HashObject(new string[] { "typeid" }, new Object[] { typeid }));
        }
    }
}
