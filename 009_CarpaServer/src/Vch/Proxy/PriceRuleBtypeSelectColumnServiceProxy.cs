/*
 * Client-side proxy for the remote PriceRuleBtypeSelectColumnService, bound through the
 * PageServiceProxy base constructor to that service's .ajax path. It exposes one remote operation,
 * GetGridSourceLike, in two forms: one hands the reply to a callback and the other returns it
 * directly. Both forms package the argument the same way before calling the inherited Invoke.
 */
using System.Diagnostics.CodeAnalysis;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 自定义的WebSevice调用代理类。
    /// </summary>
    public class PriceRuleBtypeSelectColumnServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// 初始化一个PriceRuleBtypeSelectColumnServiceProxy类实例。
        ///!</summary>
        public PriceRuleBtypeSelectColumnServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.PriceRuleBtypeSelectColumnService.ajax")
        {
        }
        #region
        /// <summary>
        /// WebService: CarpaServer.Vch.PriceRuleBtypeSelectColumnService.GetGridSourceLike 的代理方法。
        /// 自定义的WebSevice调用代理方法。
        ///!</summary>
        ///<param name="paramobj">类型:Carpa.Collections.IHashObject。</param>
        public void GetGridSourceLike(IHashObject paramobj, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Wraps paramobj in a HashObject under the key "paramobj" and passes onSuccess, which
            // receives the IHashObject result in place of a return value.
            Invoke<IHashObject>("GetGridSourceLike", new HashObject(
                new string[] { "paramobj" },
                new object[] { paramobj }),
                onSuccess, null);
        }
        /// <summary>
        /// WebService: CarpaServer.Vch.PriceRuleBtypeSelectColumnService.GetGridSourceLike 的代理方法。
        /// 自定义的WebSevice调用代理方法。
        ///!</summary>
        ///<param name="paramobj">类型:Carpa.Collections.IHashObject。</param>
        ///<returns>返回值的类型：Carpa.Collections.IHashObject。</returns>
        public IHashObject  GetGridSourceLike(IHashObject paramobj)
        {
            // Makes the same call with the same key as the callback overload, but the IHashObject
            // reply comes back as this method's return value.
            return Invoke<IHashObject>("GetGridSourceLike", new HashObject(
                new string[] { "paramobj" },
                new object[] { paramobj }));
        }
        #endregion
    }
}
