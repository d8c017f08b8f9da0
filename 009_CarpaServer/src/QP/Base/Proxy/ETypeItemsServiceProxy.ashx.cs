/*
 * Proxy for the ETypeItems service with two operations, Del and IfHave. Each is offered twice: as
 * a callback overload and as one that returns the int or bool straight from the generic Invoke.
 * Both overloads of a pair use the same operation name and key, so changing one string means
 * changing its twin.
 */
using Carpa.Net;

namespace CarpaServer.QP.Base.Proxy
{
    public class ETypeItemsServiceProxy : PageServiceProxy
    {
        public ETypeItemsServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Base.ETypeItemsService.ajax")
        {
        }

        public void Del(string ID, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke("Del", new Carpa.Collections.HashObject(new string[] { "ID" }, new object[] { ID }), onSuccess);
        }

        /// <summary>
        /// The key is the upper-case ID, matching the parameter name as written.
        /// </summary>
        public int Del(string ID)
        {
            return base.Invoke<int>("Del", new Carpa.Collections.HashObject(new string[] { "ID" }, new object[] { ID }));
        }

        public void IfHave(string typeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke("IfHave", new Carpa.Collections.HashObject(new string[] { "typeid" }, new object[] { typeid }), onSuccess);
        }

        public bool IfHave(string typeid)
        {
            return base.Invoke<bool>("IfHave", new Carpa.Collections.HashObject(new string[] { "typeid" }, new object[] { typeid }));
        }
    }
}
