/*
 * Client proxy for the UserMacInfoService ajax path with one call, SaveData. It sends a list under
 * the key "data" and returns an Int32 through the callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.Service.Proxy
{
    public class UserMacInfoServiceProxy : PageServiceProxy
    {
        public UserMacInfoServiceProxy() : base("CarpaServer/CarpaServer.Service.UserMacInfoService.ajax") { }

        public void SaveData(System.Collections.IList data, WebServiceSucceedEventHandler<System.Int32> onSuccess) {
            base.Invoke<System.Int32>("SaveData", new HashObject(new string[] { "data" },
                                    new object[] { data }), onSuccess);
        }

    }
}
