/*
 * Forwards five user and operator calls to UserConfigBaseService. Each call packs its parameters
 * into a HashObject under fixed keys and passes the method name, those arguments and the caller's
 * handler to Invoke. ClearIPAddr and ResertPassword report a Boolean and the other three report an
 * Int32, and no method here returns a value directly.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy {
	public class UserConfigBaseServiceProxy : PageServiceProxy {
		public UserConfigBaseServiceProxy() : base("CarpaServer/CarpaServer.Service.UserConfigBaseService.ajax") { }

		public void ClearIPAddr(
			string eTypeID
			, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			// The key spellings differ between methods (eTypeID, etypeID, etypeid, typeId). Each
			// key is sent exactly as written, so changing its case changes the argument name the
			// service receives.
			this.Invoke<System.Boolean>(
				"ClearIPAddr"
				, new HashObject(
					new string[] {"eTypeID"}
					, new object[] {eTypeID})
				, onSuccess
				, null);
		}
		
		public void AddUser(
			string etypeID
			, System.Int32 isPos
			, WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			// isPos goes out as an Int32, not a Boolean, beside the etypeID string.
			this.Invoke<System.Int32>(
				"AddUser"
				, new HashObject(
					new string[] {"etypeID", "isPos"}
					, new object[] {etypeID, isPos})
				, onSuccess
				, null);
		}
		
		public void RemoveOperator(
			Carpa.Collections.IHashObject data
			, string typeId
			, WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			this.Invoke<System.Int32>(
				"RemoveOperator"
				, new HashObject(
					new string[] {"data", "typeId"}
					, new object[] {data, typeId})
				, onSuccess
				, null);
		}
		
		public void UpdateUserType(
			Carpa.Collections.IHashObject data
			, WebServiceSucceedEventHandler<System.Int32> onSuccess) {
			this.Invoke<System.Int32>(
				"UpdateUserType"
				, new HashObject(
					new string[] {"data"}
					, new object[] {data})
				, onSuccess
				, null);
		}
		
		public void ResertPassword(
			string etypeid
			, WebServiceSucceedEventHandler<System.Boolean> onSuccess) {
			this.Invoke<System.Boolean>(
				"ResertPassword"
				, new HashObject(
					new string[] {"etypeid"}
					, new object[] {etypeid})
				, onSuccess
				, null);
		}
	}
}
