/*
 * Proxy for a mail detail page with two calls. DelMail sends an int id and gets a bool back, and
 * GetAttachment sends a hash object through the non-generic Invoke.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.NewOA.Proxy 
{
    public class BBS_PersonalMailDetailServiceProxy : PageServiceProxy 
    {

        public BBS_PersonalMailDetailServiceProxy() :
            base("CarpaServer/CarpaServer.NewOA.BBS_PersonalMailDetailService.ajax") 
        {
        }

        public void DelMail(int id, WebServiceSucceedEventHandler<bool> onSuccess) 
        {
            string __methodName = "DelMail";
            string[] __paramNames = new string[] { "id" };
            // The int id is boxed into the object array, so it reaches the HashObject as an object
            // value.
            object[] __paramValues = new object[] { id };
            Invoke<bool>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }

        public void GetAttachment(IHashObject data, WebServiceSucceedEventHandler onSuccess) 
        {
            string __methodName = "GetAttachment";
            string[] __paramNames = new string[] { "data" };
            object[] __paramValues = new object[] { data };
            Invoke(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }
    }
}
