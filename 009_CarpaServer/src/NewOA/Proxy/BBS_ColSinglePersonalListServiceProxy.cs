/*
 * Calls the NewOA BBS_ColSinglePersonalListService ajax path through an OAUtilsClientServiceProxy
 * base. Every method here takes a callback and returns nothing itself. TemplateStaticCheck yields
 * an int. modifypoewr and Copypoewr each send a list plus an object and yield a bool.
 */
using System.Collections;
using Carpa;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.NewOA.Proxy
{
    public class BBS_ColSinglePersonalListServiceProxy : OAUtilsClientServiceProxy
    {
        public BBS_ColSinglePersonalListServiceProxy()
            : base("CarpaServer/CarpaServer.NewOA.BBS_ColSinglePersonalListService.ajax")
        {
        }

        public void TemplateStaticCheck(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            this.Invoke<int>("TemplateStaticCheck", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }

        public void modifypoewr(IList listObj, IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // Keep the lowercase string modifypoewr spelled exactly as written, because it names
            // the server method.
            this.Invoke<bool>("modifypoewr", new HashObject(new string[] { "listObj", "obj" }, new object[] { listObj, obj }), onSuccess, null);
        }

        public void Copypoewr(IList listObj, IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("Copypoewr", new HashObject(new string[] { "listObj", "obj" }, new object[] { listObj, obj }), onSuccess, null);
        }

    }
}
