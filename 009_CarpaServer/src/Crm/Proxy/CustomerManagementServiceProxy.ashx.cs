/*
 * Proxy for the customer management service. Shared and Delete each pack their arguments into a
 * HashObject and pass it, with the operation name and an int-typed callback, to the inherited
 * Invoke.
 */
using System.Collections.Generic;
using Carpa.Net;

namespace CarpaServer.Crm.Proxy
{
    public class CustomerManagementServiceProxy : PageServiceProxy
    {
        public CustomerManagementServiceProxy()
            : base("CarpaServer/CarpaServer.Crm.CustomerManagementService.ajax")
        {
        }

        /// <summary>
        /// Both lists go as whole IList values under separate keys; they are not paired up or
        /// checked here.
        /// </summary>
        public void Shared(System.Collections.IList listid, System.Collections.IList listetypeid, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke("Shared", new Carpa.Collections.HashObject(new string[] { "listid", "listetypeid" }, new object[] { listid, listetypeid }), onSuccess);
        }

        public void Delete(string id, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke("Delete", new Carpa.Collections.HashObject(new string[] { "id" }, new object[] { id }), onSuccess);
        }
    }
}
