/*
 * Client-side proxy for the SelectGoodsNumberService ajax endpoint, exposing getDataSource in two
 * overloads. Both pass the caller's page parameters to the server as one value named PageParams
 * and get an IHashObject back. One overload delivers that result through onSuccess; the other
 * returns it. This file does not build, filter or check the parameters.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    /// <summary>
    /// 选择补货单号“补货记录公共后台服务类”类。<br />
    /// </summary>
    public class SelectGoodsNumberServiceProxy : PageServiceProxy
    {

        #region 构造函数


        /// <summary>
        /// 初始化一个 SelectGoodsNumberServiceProxy 类型的新实例。<br />
        /// </summary>
        public SelectGoodsNumberServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.SelectGoodsNumberService.ajax")
        {
        }

        #endregion

        #region 方法


        /// <summary>
        /// getDataSource（构造订单数据源）。<br />
        /// </summary>
        /// <param name="PageParams">页面参数键值对。<br /></param>
        /// <param name="onSuccess">调用成功时的回调方法。<br /></param>
        public void getDataSource(IHashObject PageParams, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // 构造参数
            string serviceMethodName = "getDataSource";
            // The whole PageParams map is wrapped as a single value under the key "PageParams",
            // not flattened into separate arguments. The key's exact spelling and capitalisation
            // must match the server method's parameter name.
            IHashObject serviceMethodParams = new HashObject(
                new string[] { "PageParams" },
                new object[] { PageParams });
            // 异步调用服务器端方法
            base.Invoke<IHashObject>(serviceMethodName, serviceMethodParams, onSuccess);
        }


        /// <summary>
        /// getDataSource（构造订单数据源）。<br />
        /// </summary>
        /// <param name="PageParams">页面参数键值对。<br /></param>
        /// <returns></returns>
        public IHashObject getDataSource(IHashObject PageParams)
        {
            // 构造参数
            string serviceMethodName = "getDataSource";
            // Same wrapping as the callback overload. The IHashObject comes back as the method's
            // return value instead of through a callback.
            IHashObject serviceMethodParams = new HashObject(
                new string[] { "PageParams" },
                new object[] { PageParams });
            // 调用服务器端方法
            return base.Invoke<IHashObject>(serviceMethodName, serviceMethodParams);
        }
        #endregion

    }

}
