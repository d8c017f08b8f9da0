/*
 * Proxy for the BatchDeletePtypeService path with one callback-only call, BatchDeletePtype. Its
 * IHashObject result goes to onSuccess.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
    public class BatchDeletePtypeServiceProxy : PageServiceProxy
    {
        public BatchDeletePtypeServiceProxy():
            base("CarpaServer/CarpaServer.Base.BatchDeletePtypeService.ajax")
		{
		}

        /// <summary>
        /// 批量删除商品
        /// </summary>
        /// <param name="ptypelist">;</param>
        /// <param name="onSuccess"></param>
        public void BatchDeletePtype(System.Collections.IList ptypelist, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The whole product list is sent as a single value under the key "ptypelist".
            base.Invoke<IHashObject>("BatchDeletePtype", new HashObject(new string[] { "ptypelist" }, new object[] { ptypelist }), onSuccess);
        }
    }
}
