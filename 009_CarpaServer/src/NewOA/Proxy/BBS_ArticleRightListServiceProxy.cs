/*
 * Proxy with one call that sends a list together with a hash object and gets a bool back through
 * the callback.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.NewOA.Proxy 
{
    public class BBS_ArticleRightListServiceProxy : PageServiceProxy 
    {

        public BBS_ArticleRightListServiceProxy() :
            base("CarpaServer/CarpaServer.NewOA.BBS_ArticleRightListService.ajax") 
        {
        }

        public void ArticlePower(System.Collections.IList listObj, IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) 
        {
            string __methodName = "ArticlePower";
            // The IList and the hash object travel side by side in one HashObject under "listObj"
            // and "obj", matched by index.
            string[] __paramNames = new string[] { "listObj", "obj" };
            object[] __paramValues = new object[] { listObj, obj };
            Invoke<bool>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }
    }
}
