/*
 * Client proxy for the StypeQueryResultService endpoint. Each public method packs its arguments
 * into a HashObject keyed by parameter name. It then passes that hash, the remote method name and
 * a typed success callback to the inherited Invoke.
 */
namespace CarpaServer.Base.Proxy
{
    using Carpa.Collections;
    using Carpa.Net;

    public class StypeQueryResultServiceProxy : PageServiceProxy
    {
        public StypeQueryResultServiceProxy() : base("CarpaServer/CarpaServer.Base.StypeQueryResultService.ajax")
        {
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="onSuccess"></param>
        public void Save(IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Sends the caller's record under key "obj", and the bool result is handed to
            // onSuccess.
            base.Invoke<bool>
            (
                "Save",
                new HashObject(
                    new string[] { "obj" },
                    new object[] { obj }
                ),
                onSuccess
            );
        }


        /// <summary>
        /// 删除处理
        /// </summary>
        /// <param name="obj"></param>
        public void Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The pager id travels beside the record, with keys and values listed in matching
            // order.
            base.Invoke<bool>(
                "Delete",
                new HashObject(
                    new string[] { "obj", "pagerId" },
                    new object[] { obj, pagerId }
                ),
                onSuccess
            );
        }
    }
}
