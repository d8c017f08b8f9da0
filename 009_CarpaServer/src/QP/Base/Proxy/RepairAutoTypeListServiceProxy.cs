/*
 * Client proxy for the RepairAutoTypeListService path, wrapping remote calls that each take one
 * argument. The lookups offer both callback and returning overloads; the delete is callback-only.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

/// <summary>
/// 维修项目设置(UsedOn 维修)
/// </summary>
namespace CarpaServer.QP.Base.Proxy
{
    public class RepairAutoTypeListServiceProxy : PageServiceProxy
    {
        public RepairAutoTypeListServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Base.RepairAutoTypeListService.ajax")
        {
        }

        /// <summary>
        /// typeid is sent under the key typeid, and the string reply comes back through onSuccess.
        /// </summary>
        public void GetLayerPath(string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            this.Invoke<string>("GetLayerPath", new HashObject(new string[] { "typeid" }, new Object[] { typeid })
                , onSuccess, null);
        }
        public string GetLayerPath(string typeid)
        {
            return this.Invoke<string>("GetLayerPath", new HashObject(new string[] { "typeid" }, new Object[] { typeid }));
        }

        /// <summary>
        /// data is nested whole under the key data; the int result arrives only through onSuccess,
        /// since no returning overload exists.
        /// </summary>
        public void DelData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            this.Invoke<int>("DelData", new HashObject(new string[] { "data" }, new Object[] { data })
                , onSuccess, null);
        }

        public void IfHaveAuto(string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("IfHaveAuto", new HashObject(new string[] { "typeid" }, new Object[] { typeid })
                , onSuccess, null);
        }
        /// <summary>
        /// Returns the bool from Invoke directly instead of through a callback.
        /// </summary>
        public bool IfHaveAuto(string typeid)
        {
            return this.Invoke<bool>("IfHaveAuto", new HashObject(new string[] { "typeid" }, new Object[] { typeid }));
        }
    }
}
