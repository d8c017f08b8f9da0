/*
 * Proxy for the RMFilter service that offers GetAllRMInfo in callback and direct-return forms.
 * Both forms send a single TypeID string and expect an IHashObject back.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy
{
    public class RMFilterServiceProxy : PageServiceProxy
    {
        public RMFilterServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.RMFilterService.ajax")
        {
        }
        /// <summary>
        /// 2015-3-4 得到现场等相关信息
        /// </summary>
        /// <param name="TypeID">网页--传过来的参数</param>
        /// <param name="onSuccess">onSuccess(IHashObject result)</param>
        public void GetAllRMInfo(String TypeID, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The key is spelled "TypeID" with capitals, while other proxies here use "typeid".
            // These are different strings, so the exact spelling matters.
            this.Invoke<IHashObject>("GetAllRMInfo", new HashObject(
                new String[] { "TypeID" },
                new Object[] { TypeID }), onSuccess);
        }
        /// <summary>
        /// 2015-3-4 得到现场等相关信息
        /// </summary>
        /// <param name="TypeID">网页--传过来的参数</param>
        public IHashObject GetAllRMInfo(String TypeID)
        {
            // The direct form returns the IHashObject produced by Invoke.
            return this.Invoke<IHashObject>("GetAllRMInfo", new HashObject(
                new String[] { "TypeID" },
                new Object[] { TypeID }));
        }
    }
}
