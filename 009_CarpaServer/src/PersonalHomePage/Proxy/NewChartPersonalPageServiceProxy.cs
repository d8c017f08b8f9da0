/*
 * Client proxy for the personal home page chart service, which offers each remote call in two
 * forms. The callback form returns at once and passes the server's reply to onSuccess. The other
 * form returns the reply directly from Invoke. Both forms of a call build the same method name and
 * key array, so a change to one must be mirrored in the other.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Browser;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PersonalHomePage.Proxy {
	public class NewChartPersonalPageServiceProxy : PageServiceProxy {

		public NewChartPersonalPageServiceProxy() : base("CarpaServer/CarpaServer.PersonalHomePage.NewChartPersonalPageService.ajax") {
		}

		public void GetSaleTotal(IHashObject row, WebServiceSucceedEventHandler<IList> onSuccess) {
			this.Invoke<IList>("GetSaleTotal", new HashObject(new string[] { "row" }, row), onSuccess, null);
		}

		public IList GetSaleTotal(IHashObject row) {
			return this.Invoke<IList>("GetSaleTotal", new HashObject(new string[] { "row" }, row));
		}

		public void GetArapTotal(IHashObject row, WebServiceSucceedEventHandler<IList> onSuccess) {
			this.Invoke<IList>("GetArapTotal", new HashObject(new string[] { "row" }, row), onSuccess, null);
		}

		public IList GetArapTotal(IHashObject row) {
			return this.Invoke<IList>("GetArapTotal", new HashObject(new string[] { "row" }, row));
		}

		/// <summary>
		/// GetOtherCountType takes no arguments, so it sends an empty HashObject rather than null.
		/// </summary>
		public void GetOtherCountType(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("GetOtherCountType", new HashObject(), onSuccess, null);
		}

		public IHashObject GetOtherCountType() {
			return this.Invoke<IHashObject>("GetOtherCountType", new HashObject());
		}

		/// <summary>
		/// The flag string is sent unchanged under the key "flag", and the reply is read as an
		/// Int32.
		/// </summary>
		public void GetCountType(String flag, WebServiceSucceedEventHandler<Int32> onSuccess) {
			this.Invoke<Int32>("GetCountType", new HashObject(new string[] { "flag" }, flag), onSuccess, null);
		}

		public Int32 GetCountType(String flag) {
			return this.Invoke<Int32>("GetCountType", new HashObject(new string[] { "flag" }, flag));
		}

	}

}
