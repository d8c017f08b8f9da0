/*
 * Client-side proxy bound to the AcMulColQuerySaveService ajax endpoint, exposing DeleteData in
 * two overloads. Both put the single assistids string into a HashObject under that name and hand
 * it to PageServiceProxy.Invoke. The first overload returns nothing and delivers the server's bool
 * through onSuccess. The second returns that bool directly.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
    /// <summary>
    /// 多栏明细账保存“多栏模板设置保存服务类”类。<br />
    /// </summary>
    public class AcMulColQuerySaveServiceProxy : PageServiceProxy
    {

        #region 构造函数


        /// <summary>
        /// 初始化一个 AcMulColQuerySaveServiceProxy 类型的新实例。<br />
        /// </summary>
        public AcMulColQuerySaveServiceProxy()
            : base("CarpaServer/CarpaServer.Account.AcMulColQuerySaveService.ajax")
        {
        }

        #endregion

        #region 方法


        /// <summary>
        /// DeleteData（保存删件格式，授权保存）。<br />
        /// </summary>
        /// <param name="assistids">assistids参数。<br /></param>
        /// <param name="onSuccess">回调函数。<br /></param>
        public void DeleteData(string assistids, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // 构造参数
            string serviceMethod = "DeleteData";
            // The key "assistids" must match the server method's parameter name. The string is
            // sent whole and is not split or checked here.
            IHashObject serviceMethodParams = new HashObject(new string[] { "assistids" }, new object[] { assistids });
            // 异步调用服务器端方法
            base.Invoke<bool>(serviceMethod, serviceMethodParams, onSuccess);
        }

        /// <summary>
        /// DeleteData（保存删件格式，授权保存）。<br />
        /// </summary>
        /// <param name="assistids">assistids参数。<br /></param>
        /// <returns>返回一个 System.Boolean 的值。<br /></returns>
        public bool DeleteData(string assistids)
        {
            // 构造参数
            string serviceMethod = "DeleteData";
            // Builds the same parameter map as the callback overload. The result is returned
            // directly rather than through a callback.
            IHashObject serviceMethodParams = new HashObject(new string[] { "assistids" }, new object[] { assistids });
            // 调用服务器端方法
            return base.Invoke<bool>(serviceMethod, serviceMethodParams);
        }
        #endregion

    }

}
