/*
 * Proxy for LoadAllotApplyBillService with two operations. SaveUserConfigData is callback-only and
 * untyped: it passes a non-generic handler and expects no value. GetDetailSource comes in callback
 * and direct-return forms that build identical requests and read the result as an IList.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Common;
using System.Collections;
using System.Collections.Generic;

namespace CarpaServer.Common.Proxy
{
    public class LoadAllotApplyBillServiceProxy : Carpa.Net.PageServiceProxy
    {
        public LoadAllotApplyBillServiceProxy() : base("CarpaServer/CarpaServer.Common.LoadAllotApplyBillService.ajax") { }    

		
		/// <summary>
		/// All five settings travel as strings, in the key order url, loadbilltype, begindate,
		/// loadbillstate, nflag. begindate is not converted to a date on this side.
		/// </summary>
		public void SaveUserConfigData(string url, string loadbilltype, string begindate, string loadbillstate, string nflag, WebServiceSucceedEventHandler onSuccess) {
			
			Invoke("SaveUserConfigData", new HashObject(new string[]{"url", "loadbilltype", "begindate", "loadbillstate", "nflag"}, new object[]{url, loadbilltype, begindate, loadbillstate, nflag}), onSuccess, null);			
		}


		
		public void GetDetailSource(string billnumberid, Int32 billtype, WebServiceSucceedEventHandler<IList> onSuccess) {
			
			Invoke<IList>("GetDetailSource", new HashObject(new string[]{"billnumberid", "billtype"}, new object[]{billnumberid, billtype}), onSuccess, null);			
		}

        public IList GetDetailSource(string billnumberid, Int32 billtype) {
			
			return Invoke<IList>("GetDetailSource", new HashObject(new string[]{"billnumberid", "billtype"}, new object[]{billnumberid, billtype}));
        }

	}
}
