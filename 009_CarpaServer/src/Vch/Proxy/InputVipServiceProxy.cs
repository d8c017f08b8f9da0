/*
 * Gives each InputVipService call two overloads: one hands the result to onSuccess, and the other
 * returns it directly from the two-argument Invoke. GetVipInfo yields a single IHashObject and
 * GetVipListInfo yields an IList. Both are built from the same Params hash object sent under the
 * key "Params".
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.vch.Proxy
{
    /// <summary>
    ///InputVipService页面服务代理类<br />
    ///InputVipService页面服务代理类
    /// </summary>
    public class InputVipServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// InputVipService页面服务代理类
        /// </summary>
        public InputVipServiceProxy(): base(

        "CarpaServer/CarpaServer.vch.InputVipService.ajax")
        {
            
        }
      
        public void GetVipInfo(IHashObject Params, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
          this.Invoke<IHashObject>("GetVipInfo",new HashObject(
        new String[]{"Params"},
        new Object[]{Params}), onSuccess , null);
        }
      
        /// <summary>
        /// This is the returning overload, and its key "Params" must stay in step with the
        /// handler-based GetVipInfo above.
        /// </summary>
        public IHashObject GetVipInfo(IHashObject Params)
        {
            return this.Invoke<IHashObject>("GetVipInfo" ,new HashObject(
        new String[]{"Params"},
        new Object[]{Params}));
        }
      
        public void GetVipListInfo(IHashObject Params, WebServiceSucceedEventHandler<IList> onSuccess)
        {
          this.Invoke<IList>("GetVipListInfo",new HashObject(
        new String[]{"Params"},
        new Object[]{Params}), onSuccess , null);
        }
      
        /// <summary>
        /// Sends the same request as the handler version, but the IList is returned to the caller.
        /// </summary>
        public IList GetVipListInfo(IHashObject Params)
        {
            return this.Invoke<IList>("GetVipListInfo" ,new HashObject(
        new String[]{"Params"},
        new Object[]{Params}));
        }
    }
}
