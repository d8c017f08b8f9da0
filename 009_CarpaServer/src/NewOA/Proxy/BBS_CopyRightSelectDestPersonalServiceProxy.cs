/*
 * Client proxy for the BBS_CopyRightSelectDestPersonalService ajax path. Its one operation,
 * CopyPower, sends a list and a hash object and passes a bool result to the callback.
 */
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace CarpaServer.NewOA.Proxy
{
    public class BBS_CopyRightSelectDestPersonalServiceProxy : PageServiceProxy
    {
        public BBS_CopyRightSelectDestPersonalServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_CopyRightSelectDestPersonalService.ajax")
        {
        }
        public void CopyPower(IList listObj, IHashObject obj, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string operationName = "CopyPower";
            string[] paraNames = new string[] { "listObj", "obj" };
            // listObj and obj go out under exactly these names, in the same order as paraNames.
            object[] paraValues = new object[] { listObj, obj };

            Invoke<bool>(operationName, new HashObject(paraNames, paraValues), onSuccess, null);
        }
    }
}
