/*
 * Proxy for ReportBasePagerService wrapping four report-column calls. GetBeyondYearScheme and
 * GetDiyColumnConfigCount take no arguments and send an empty HashObject. GetDisplayDiyColumn and
 * GetCustomColumn send a menuname under the key "menuname". Every operation except
 * GetBeyondYearScheme has both a callback form and a direct-return form, and the two forms of each
 * build identical requests.
 */
using Carpa.Collections;
using Carpa.Net;
using CarpaServer;
using System.Collections;

namespace CarpaServer.Proxy
{
    public class ReportBasePagerServiceProxy : Carpa.Net.PageServiceProxy
    {
        public ReportBasePagerServiceProxy() : base("CarpaServer/CarpaServer.ReportBasePagerService.ajax") { }    

		
		/// <summary>
		/// This method is callback-only; no overload returns its IHashObject directly.
		/// </summary>
		public void GetBeyondYearScheme(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			
			Invoke<IHashObject>("GetBeyondYearScheme", new HashObject(), onSuccess, null);			
		}


		
		public void GetDiyColumnConfigCount(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			
			Invoke<IHashObject>("GetDiyColumnConfigCount", new HashObject(), onSuccess, null);			
		}

        public IHashObject GetDiyColumnConfigCount() {
			
			return Invoke<IHashObject>("GetDiyColumnConfigCount", new HashObject());
        }

		
		public void GetDisplayDiyColumn(string menuname, WebServiceSucceedEventHandler<string> onSuccess) {
			
			Invoke<string>("GetDisplayDiyColumn", new HashObject(new string[]{"menuname"}, new object[]{menuname}), onSuccess, null);			
		}

        /// <summary>
        /// Returns Invoke's string result. The callback overload above builds the same menuname
        /// request.
        /// </summary>
        public string GetDisplayDiyColumn(string menuname) {
			
			return Invoke<string>("GetDisplayDiyColumn", new HashObject(new string[]{"menuname"}, new object[]{menuname}));
        }

		
		public void GetCustomColumn(string menuname, WebServiceSucceedEventHandler<IList> onSuccess) {
			
			Invoke<IList>("GetCustomColumn", new HashObject(new string[]{"menuname"}, new object[]{menuname}), onSuccess, null);			
		}

        public IList GetCustomColumn(string menuname) {
			
			return Invoke<IList>("GetCustomColumn", new HashObject(new string[]{"menuname"}, new object[]{menuname}));
        }

	}
}
