/*
 * Client proxy for the CommissionInitBaseService ajax path. Each remote operation comes as a pair
 * of overloads: one passes a WebServiceSucceedEventHandler to Invoke, with null as the last
 * argument, and the other returns the typed result of Invoke directly. Both members of a pair
 * build the same HashObject from a key array and a value array matched by position, so the two
 * arrays must stay the same length and order. The class holds no fields, so no call here depends
 * on another having run first.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Commission.Proxy
{
	public class CommissionInitBaseServiceProxy : PageServiceProxy
	{
		public CommissionInitBaseServiceProxy():
			base("CarpaServer/CarpaServer.Commission.CommissionInitBaseService.ajax")
		{
		}
		#region 增加stypeid是否存在下属的判断
		
		public void IsNotSon (string stypeid, WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			// Key stypeid is paired by index with the stypeid argument; adding a parameter means
			// appending to both arrays at the same position, or the value lands under the wrong
			// key.
			this.Invoke<Boolean>("IsNotSon", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }), onSuccess, null);
		}
		
		public Boolean IsNotSon (string stypeid)
		{
			return this.Invoke<Boolean>("IsNotSon", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }));
		}
		#endregion
		
		public void QueryPtypeInfo (string ptypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// The string literal ptypeid, not the C# parameter name, is the key stored in the
			// HashObject, so renaming the parameter leaves the call unchanged.
			this.Invoke<IHashObject>("QueryPtypeInfo", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }), onSuccess, null);
		}
		
		public IHashObject QueryPtypeInfo (string ptypeid)
		{
			return this.Invoke<IHashObject>("QueryPtypeInfo", new HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }));
		}
		
		public void GetStypeid (string ktypeid, WebServiceSucceedEventHandler<string> onSuccess)
		{
			// Same one-key shape as QueryPtypeInfo, but the key is ktypeid and the result is typed
			// string, so Invoke<string> delivers text rather than a hash.
			this.Invoke<string>("GetStypeid", new HashObject(new string[] { "ktypeid" }, new object[] { ktypeid }), onSuccess, null);
		}
		
		public string GetStypeid (string ktypeid)
		{
			return this.Invoke<string>("GetStypeid", new HashObject(new string[] { "ktypeid" }, new object[] { ktypeid }));
		}
		
		public void CheckClearInitRight (string stypeid, string type, WebServiceSucceedEventHandler<string> onSuccess)
		{
			// Two arguments give two entries, stypeid then type, in matching positions; the answer
			// comes back as a string rather than a Boolean.
			this.Invoke<string>("CheckClearInitRight", new HashObject(new string[] { "stypeid", "type" }, new object[] { stypeid, type }), onSuccess, null);
		}
		
		public string CheckClearInitRight (string stypeid, string type)
		{
			return this.Invoke<string>("CheckClearInitRight", new HashObject(new string[] { "stypeid", "type" }, new object[] { stypeid, type }));
		}
		#region 增加根据stypeid判断是否已经完成初始化
		
		public void IsIniSflag (string stypeid, WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			this.Invoke<Boolean>("IsIniSflag", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }), onSuccess, null);
		}
		
		public Boolean IsIniSflag (string stypeid)
		{
			return this.Invoke<Boolean>("IsIniSflag", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }));
		}
		#endregion
		#region 增加判断是否存在分权限主机
		
		public void IsWebHostSepre (WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			// No arguments are needed, so an empty HashObject is passed; only the name string
			// selects the operation.
			this.Invoke<Boolean>("IsWebHostSepre", new HashObject(), onSuccess, null);
		}
		
		public Boolean IsWebHostSepre ()
		{
			return this.Invoke<Boolean>("IsWebHostSepre", new HashObject());
		}
		#endregion
		
		/// <summary>
		///备份数据
		/// </summary>
		
		public void backupData (WebServiceSucceedEventHandler<string> onSuccess)
		{
			// The lower-case literal backupData is what Invoke receives, so the string must be
			// kept as written even if the C# method is renamed.
			this.Invoke<string>("backupData", new HashObject(), onSuccess, null);
		}
		
		/// <summary>
		///备份数据
		/// </summary>
		
		public string backupData ()
		{
			return this.Invoke<string>("backupData", new HashObject());
		}
		
		public void ClearInit (string stypeid, string type, WebServiceSucceedEventHandler<string> onSuccess)
		{
			// Builds exactly the same stypeid and type arguments as CheckClearInitRight; only the
			// operation name string differs between the two.
			this.Invoke<string>("ClearInit", new HashObject(new string[] { "stypeid", "type" }, new object[] { stypeid, type }), onSuccess, null);
		}
		
		public string ClearInit (string stypeid, string type)
		{
			return this.Invoke<string>("ClearInit", new HashObject(new string[] { "stypeid", "type" }, new object[] { stypeid, type }));
		}
	}
}
