/*
 * Proxy for the QP PtypeQueryResultService with a single call, AlldiTrans, which sends one list
 * and reports success as a bool.
 */
namespace CarpaServer.QP.Base.Proxy
{
    using System.Collections;

    using Carpa.Collections;
    using Carpa.Net;

    public class PtypeQueryResultServiceProxy : PageServiceProxy
    {
        public PtypeQueryResultServiceProxy() : base("CarpaServer/CarpaServer.QP.Base.PtypeQueryResultService.ajax")
        {
        }

        /// <summary>
        /// 打折处理
        /// </summary>
        /// <param name="list"></param>
        /// <param name="onSuccess"></param>
        public void AlldiTrans(IList list, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The list is placed in the hash unchecked under key "list", so an empty or null list
            // still reaches Invoke.
            base.Invoke<bool>
            (
                "AlldiTrans",
                new HashObject(
                    new string[] { "list" },
                    new object[]{ list }
                ),
                onSuccess
            );
        }
    }
}
