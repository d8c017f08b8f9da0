/*
 * Proxy for AutoTypeListService. Delete sends a record and a pager id. IfHaveAuto comes in two
 * overloads: one delivers the bool to a callback, and the other returns it from the call.
 */
namespace CarpaServer.QP.Base.Proxy
{
    using Carpa.Net;
    using Carpa.Collections;

    public class AutoTypeListServiceProxy : PageServiceProxy
    {

        public AutoTypeListServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Base.AutoTypeListService.ajax")
        {
        }

        public void Delete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Keys "obj" and "pagerId" pair with their values by position in the two arrays.
            base.Invoke<bool>(
                "Delete",
                new HashObject(
                    new string[] { "obj", "pagerId" },
                    new object[] { obj, pagerId }
                ),
                onSuccess
            );
        }

        /// <summary>
        /// 品牌是否重复:参数代码；车牌信息
        /// </summary>
        /// <param name="onSuccess"></param>
        public void IfHaveAuto(string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // This is the callback form of the check; it builds the request exactly as the
            // returning overload below does.
            base.Invoke<bool>(
            "IfHaveAuto",
            new HashObject(
                new string[] { "typeid" },
                new object[] { typeid }
            ),
            onSuccess
            );
        }


        /// <summary>
        /// 品牌是否重复:参数代码；车牌信息
        /// </summary>
        public bool IfHaveAuto(string typeid)
        {
            // No onSuccess is passed here, so the Invoke<bool> overload used yields the bool as
            // this method's return value.
            return base.Invoke<bool>(
            "IfHaveAuto",
            new HashObject(
                new string[] { "typeid" },
                new object[] { typeid }
            )
            );
        }
    }
}
