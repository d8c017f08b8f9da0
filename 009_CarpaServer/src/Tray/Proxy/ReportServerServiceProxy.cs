/*
 * Wraps two callback-only remote calls that both take curdb. Servers returns a string, and
 * SetReport also sends the integers rid and sid and returns a boolean.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Tray.Proxy {
    public class ReportServerServiceProxy : PageServiceProxy {
        public ReportServerServiceProxy():base("CarpaServer/CarpaServer.Tray.ReportServerService.ajax"){}
        public void Servers(string curdb,WebServiceSucceedEventHandler<string> onSuccess) {
            base.Invoke<string>("Servers",new HashObject(new String[]{"curdb"},curdb),onSuccess,null);
        }
        /// <summary>
        /// Values follow the key array's order: curdb, then rid, then sid.
        /// </summary>
        public void SetReport(string curdb,int rid,int sid,WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("SetReport",new HashObject(new String[]{"curdb","rid","sid"},curdb,rid,sid),onSuccess,null);
        }
    }
}
