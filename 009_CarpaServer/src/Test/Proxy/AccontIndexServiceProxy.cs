/*
 * Exposes a single remote list query, getGridDetail. It sends parid and subid under keys of the
 * same names and delivers a list through the callback.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Test.Proxy {
    public class AccontIndexServiceProxy : PageServiceProxy {
        public AccontIndexServiceProxy():base("CarpaServer/CarpaServer.Test.AccontIndexService.ajax"){}
        public void getGridDetail(string parid,string subid,WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            base.Invoke<System.Collections.IList>("getGridDetail",new HashObject(new String[]{"parid","subid"},parid,subid),onSuccess,null);
        }
    }
}
