/*
 * Offers two overloads of the same remote GetTypeFromEntryCode call on
 * VchSelectPtypeFromCodeService. One hands the IHashObject result to onSuccess, and the other
 * returns it straight to the caller. Both send Param under the same key, so any change to the
 * request shape must be made in both.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Selector.Proxy
{
    /// <summary>
    ///VchSelectPtypeFromCodeService页面服务代理类<br />
    ///VchSelectPtypeFromCodeService页面服务代理类
    /// </summary>
    public class VchSelectPtypeFromCodeServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// VchSelectPtypeFromCodeService页面服务代理类
        /// </summary>
        public VchSelectPtypeFromCodeServiceProxy(): base(

        "CarpaServer/CarpaServer.Selector.VchSelectPtypeFromCodeService.ajax")
        {
            
        }
        /// <summary>
        /// 根据条码获商品类型或商品
        /// </summary>
        /// <param name="Param">参数</param>
        /// <param name="onSuccess">Post成功执行代码</param>
        public void GetTypeFromEntryCode(IHashObject Param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
          this.Invoke<IHashObject>("GetTypeFromEntryCode",new HashObject(
        new String[]{"Param"},
        new Object[]{Param}), onSuccess , null);
        }
        
        /// <summary>
        /// 根据条码获商品类型或商品
        /// </summary>
        /// <param name="Param">参数</param>
        public IHashObject GetTypeFromEntryCode(IHashObject Param)
        {
            // This overload uses the two-argument Invoke and returns its IHashObject result
            // instead of taking a handler.
            return this.Invoke<IHashObject>("GetTypeFromEntryCode" ,new HashObject(
        new String[]{"Param"},
        new Object[]{Param}));
        }
    }
}
