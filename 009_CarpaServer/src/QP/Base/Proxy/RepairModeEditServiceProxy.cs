/*
 * Proxies one service with a single call, SaveData, which nests its IHashObject under "data" and
 * passes the int result to onSuccess.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.QP.Base.Proxy
{
    public class RepairModeEditServiceProxy: Carpa.Net.PageServiceProxy{
        public RepairModeEditServiceProxy():base("CarpaServer/CarpaServer.QP.Base.RepairModeEditService.ajax"){}

        public void SaveData(IHashObject data,WebServiceSucceedEventHandler<int> onSuccess)
        {
            this.Invoke<int>("SaveData",new HashObject(new String []{"data"},new Object []{data}),onSuccess,null);

        }
    }
}
