/*
 * Forwards calls to the LoginService endpoint, mixing callback-only calls with paired callback and
 * returning overloads. The three login calls each send a user hash and receive an IHashObject, and
 * the account and database list calls return IList. The closing version and account checks exist
 * only in returning form.
 */
using System;
using System.Collections;
using Carpa;
using CarpaServer.Utils.Proxy;
using Carpa.Collections;
using Carpa.Net;
namespace CarpaServer.Proxy {
	public class LoginServiceProxy : Carpa.Net.PageServiceProxy {
		public LoginServiceProxy() : base("CarpaServer/CarpaServer.LoginService.ajax") {
		}

		public void GetAccountListData(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			// No arguments are sent, so an empty HashObject is passed, and the list arrives
			// through onSuccess.
			base.Invoke<System.Collections.IList>("GetAccountListData", new HashObject(), onSuccess, null);
		}
		public void CheckDataBase(string AccountName, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			base.Invoke<System.Boolean>("CheckDataBase", new HashObject(new string[] { "AccountName" }, new object[] { AccountName }), onSuccess, null);
		}
		public System.Boolean CheckDataBase(string AccountName) {
			// Returning overload of CheckDataBase; it sends the same AccountName key and gives
			// back the Boolean from Invoke.
			return base.Invoke<System.Boolean>("CheckDataBase", new HashObject(new string[] { "AccountName" }, new object[] { AccountName }));
		}

		public void GetTheme(WebServiceSucceedEventHandler<System.Byte[]> onSuccess) {
			// The theme comes back as a raw Byte array, and the proxy does not interpret the
			// bytes.
			base.Invoke<System.Byte[]>("GetTheme", new HashObject(), onSuccess, null);
		}
		public System.Byte[] GetTheme() {
			return base.Invoke<System.Byte[]>("GetTheme", new HashObject());
		}

		public void GetResetAccountList(string type, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			// GetResetAccountList is callback-only; its type string is sent under the key type.
			base.Invoke<System.Collections.IList>("GetResetAccountList", new HashObject(new string[] { "type" }, new object[] { type }), onSuccess, null);
		}
		public void sysadminLogin(Carpa.Collections.IHashObject user, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			base.Invoke<Carpa.Collections.IHashObject>("sysadminLogin", new HashObject(new string[] { "user" }, new object[] { user }), onSuccess, null);
		}
		public void UserLogin(Carpa.Collections.IHashObject user, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			// UserLogin shares its argument and result shape with sysadminLogin and RedictLogin;
			// only the remote method name differs.
			base.Invoke<Carpa.Collections.IHashObject>("UserLogin", new HashObject(new string[] { "user" }, new object[] { user }), onSuccess, null);
		}
		public void RedictLogin(Carpa.Collections.IHashObject user, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
			base.Invoke<Carpa.Collections.IHashObject>("RedictLogin", new HashObject(new string[] { "user" }, new object[] { user }), onSuccess, null);
		}

		public void GetloginMode(Carpa.Net.WebServiceSucceedEventHandler<CarpaServer.Utils.Proxy.LoginModeEnum> onSuccess) {
			// The result is typed directly as LoginModeEnum rather than as an Int32 or String.
			base.Invoke<CarpaServer.Utils.Proxy.LoginModeEnum>("GetloginMode", new HashObject(), onSuccess, null);
		}
		public CarpaServer.Utils.Proxy.LoginModeEnum GetloginMode() {
			return base.Invoke<CarpaServer.Utils.Proxy.LoginModeEnum>("GetloginMode", new HashObject());
		}

		public void GetDataBaseList(Carpa.Collections.IHashObject user, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
			// Unlike GetAccountListData, this list call sends the user hash as its only argument.
			base.Invoke<System.Collections.IList>("GetDataBaseList", new HashObject(new string[] { "user" }, new object[] { user }), onSuccess, null);
		}

		/// <summary>
		/// The cloud manager's upgrade checks on an account database: GetSysData is 0 for a database that is
		/// not of this product; the database's, the server's and the client's versions; whether it is a BS account.
		/// </summary>
		public int GetSysData(string database) {
			return base.Invoke<int>("GetSysData", new HashObject(new string[] { "database" }, new object[] { database }));
		}

		/// <summary>
		/// GetDBVersion and GetVersion take the same database argument and both return a string;
		/// they differ only in the remote method name.
		/// </summary>
		public string GetDBVersion(string database) {
			return base.Invoke<string>("GetDBVersion", new HashObject(new string[] { "database" }, new object[] { database }));
		}

		public string GetVersion(string database) {
			return base.Invoke<string>("GetVersion", new HashObject(new string[] { "database" }, new object[] { database }));
		}

		/// <summary>
		/// GetClintVersion takes no database and sends an empty HashObject.
		/// </summary>
		public string GetClintVersion() {
			return base.Invoke<string>("GetClintVersion", new HashObject());
		}

		/// <summary>
		/// IsBs returns the Boolean from Invoke directly, and none of these five checks has a
		/// callback form.
		/// </summary>
		public bool IsBs(string database) {
			return base.Invoke<bool>("IsBs", new HashObject(new string[] { "database" }, new object[] { database }));
		}
	}
}
