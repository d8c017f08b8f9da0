/*
 * Proxy with one call, CopyPower, that sends a list and a hash object and returns a bool through
 * the callback.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.NewOA.Proxy 
{
    public class BBS_CopyRightSelectDestPersonalServiceProxy : PageServiceProxy 
    {
        public BBS_CopyRightSelectDestPersonalServiceProxy() :
            base("CarpaServer/CarpaServer.NewOA.BBS_CopyRightSelectDestPersonalService.ajax") 
        {
        }

        public void CopyPower(System.Collections.IList listObj, IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess) 
        {
            string __methodName = "CopyPower";
            // Argument order is fixed, with "listObj" first and "obj" second in both arrays, so
            // the pairing in the HashObject holds.
            string[] __paramNames = new string[] { "listObj", "obj" };
            object[] __paramValues = new object[] { listObj, obj };
            Invoke<bool>(__methodName, new HashObject(__paramNames, __paramValues), onSuccess);
        }
    }
}
