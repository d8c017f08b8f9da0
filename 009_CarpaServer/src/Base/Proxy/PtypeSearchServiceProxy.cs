/*
 * Wraps three calls to the PtypeSearchService page service at the .ajax path given to the base
 * constructor. Each method packs its arguments into a HashObject under names spelled like its
 * parameters. It then hands the remote method name, that object and the caller's success handler
 * to the inherited Invoke.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    ///<summary>
    ///PtypeSearchService页面服务代理类
    ///</summary>
    public class PtypeSearchServiceProxy : PageServiceProxy
    {
        ///<summary>
        ///PtypeSearchService页面服务代理类
        ///</summary>
        public PtypeSearchServiceProxy(): base(

        "CarpaServer/CarpaServer.Base.PtypeSearchService.ajax")
        {
            
        }
        /// <summary>
        /// Sends mode and typeid unchanged, and the string result reaches onSuccess rather than
        /// being returned.
        /// </summary>
        public void FzGetPath(string mode,string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            this.Invoke<string>("FzGetPath", new HashObject(
                new String[]{"mode","typeid"},
                new Object[]{mode,typeid}), onSuccess, null);
        }

      
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="onSuccess">Post成功执行代码</param>
        public void Delete(IHashObject obj,string pagerId, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
          // obj goes over as a whole hash object, with pagerId sent beside it.
          this.Invoke<Boolean>("Delete",new HashObject(
        new String[]{"obj","pagerId"},
        new Object[]{obj,pagerId}), onSuccess , null);
        }
      
        /// <summary>
        /// 转分店树
        /// </summary>
        /// <param name="onSuccess">Post成功执行代码</param>
        public void BranchType(String BaseType,String typeid, WebServiceSucceedEventHandler<Boolean> onSuccess)
        {
          this.Invoke<Boolean>("BranchType",new HashObject(
        new String[]{"BaseType","typeid"},
        new Object[]{BaseType,typeid}), onSuccess , null);
        }
    }
}
