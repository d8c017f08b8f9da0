/*
 * Client proxy for the VisitService endpoint. GetBillCode exists in both callback and returning
 * forms, while Save, SaveData, DelFile and GetFile report only through onSuccess. Each call wraps
 * its arguments in a new HashObject keyed by parameter name.
 */
using System;
using System.Windows;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Repair.Proxy
{
	public class VisitServiceProxy : Carpa.Net.PageServiceProxy
	{
		public VisitServiceProxy() : base("CarpaServer/CarpaServer.Repair.VisitService.ajax"){}
		/// <summary>
		/// billdate is a DateTime boxed into the HashObject, so it travels as a DateTime value
		/// rather than as text formatted by the caller.
		/// </summary>
		public void GetBillCode(System.DateTime billdate, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
		{
			base.Invoke<string>("GetBillCode", new Carpa.Collections.HashObject(new string[]{"billdate"}, new object[]{billdate}), onSuccess, null);
		}
		public string GetBillCode(System.DateTime billdate)
		{
			return base.Invoke<string>("GetBillCode", new Carpa.Collections.HashObject(new string[]{"billdate"}, new object[]{billdate}));
		}
		public void Save(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			base.Invoke<bool>("Save", new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
		}
		/// <summary>
		/// SaveData keys its argument "fileInfo" and returns a hash object, while Save keys its
		/// argument "data" and returns a bool.
		/// </summary>
		public void SaveData(Carpa.Collections.IHashObject fileInfo, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			base.Invoke<Carpa.Collections.IHashObject>("SaveData", new Carpa.Collections.HashObject(new string[]{"fileInfo"}, new object[]{fileInfo}), onSuccess, null);
		}
		public void DelFile(Carpa.Collections.IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			base.Invoke<Carpa.Collections.IHashObject>("DelFile", new Carpa.Collections.HashObject(new string[]{"obj"}, new object[]{obj}), onSuccess, null);
		}
		/// <summary>
		/// The string argument is sent under key "nothing", and the reply comes back as a hash
		/// object via onSuccess.
		/// </summary>
		public void GetFile(string nothing, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			base.Invoke<Carpa.Collections.IHashObject>("GetFile", new Carpa.Collections.HashObject(new string[]{"nothing"}, new object[]{nothing}), onSuccess, null);
		}
	}
}
