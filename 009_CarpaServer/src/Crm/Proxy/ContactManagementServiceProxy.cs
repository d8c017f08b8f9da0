/*
 * Proxy for the ContactManagementService endpoint with two remote calls. Shared sends two lists
 * and expects an int back. Delete sends one id through the untyped Invoke and callback, so it
 * receives no result value.
 */
namespace CarpaServer.Crm.Proxy
{
    using System.Collections;

    using Carpa.Collections;
    using Carpa.Net;

    public class ContactManagementServiceProxy : PageServiceProxy
    {

        public ContactManagementServiceProxy()
            : base("CarpaServer/CarpaServer.Crm.ContactManagementService.ajax")
        {
        }

        /// <summary>
        /// 设置共享机构
        /// </summary>
        /// <param name="listid"></param>
        /// <param name="listetypeid"></param>
        /// <param name="onSuccess"></param>
        public void Shared(IList listid, IList listetypeid,WebServiceSucceedEventHandler<int> onSuccess)
        {
            // Both lists are passed as given under keys "listid" and "listetypeid", and the
            // returned int goes to onSuccess.
            base.Invoke<int>("Shared",
                    new HashObject(
                        new string[] { "listid","listetypeid" },
                        new object[] { listid,listetypeid }
                    ),
                    onSuccess
               );
        }

        /// <summary>
        /// 删除客户信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="onSuccess"></param>
        public void Delete(string id, WebServiceSucceedEventHandler onSuccess)
        {
            // This is the untyped overload: onSuccess is a plain WebServiceSucceedEventHandler, so
            // the caller learns of completion but gets no typed result.
            base.Invoke("Delete", 
                    new HashObject(
                        new string[] { "id" },
                        new object[] { id }
                    ),
                    onSuccess
                );
        }
    }
}
