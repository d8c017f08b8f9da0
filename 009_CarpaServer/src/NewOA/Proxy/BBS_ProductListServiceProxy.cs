/*
 * Proxy for BBS_ProductListService with two bool-returning calls, ProduceDel and AddClickNum. Each
 * wraps one caller-built hash under a single key before calling the inherited Invoke.
 */
namespace CarpaServer.NewOA.Proxy
{
    using Carpa.Collections;
    using Carpa.Net;

    public class BBS_ProductListServiceProxy : PageServiceProxy
    {
        public BBS_ProductListServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_ProductListService.ajax")
        {
        }

        /// <summary>
        /// 删除帖子
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="onSuccess"></param>
        public void ProduceDel(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The record goes under key "obj", whereas AddClickNum uses "data", so the two calls
            // are not interchangeable in how callers name the argument.
            base.Invoke<bool>
            (
                "ProduceDel",
                new HashObject(
                    new string[] { "obj" },
                    new object[] { obj }
                ),
                onSuccess
            );
        }

        /// <summary>
        /// 点击帖子，单击数自动加1
        /// </summary>
        /// <param name="data"></param>
        /// <param name="onSuccess"></param>
        public void AddClickNum(IHashObject data, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The caller's hash is sent whole under "data", and the bool result is delivered to
            // onSuccess.
            base.Invoke<bool>
            (
                "AddClickNum",
                new HashObject(
                    new string[] { "data" },
                    new object[] { data }
                ),
                onSuccess
            );
        }
    }
}
