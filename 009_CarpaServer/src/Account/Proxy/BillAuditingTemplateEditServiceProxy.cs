/*
 * Client-side caller for the bill auditing template editing service, reached through the path
 * given to the base constructor. Each method names a remote operation as a string and packs its
 * arguments into a HashObject built from a key array and a value array, with each key at the same
 * position as its value. CheckAssists and GetAccountIdentity come in pairs. The overload with
 * onSuccess hands the result to that callback and returns nothing. The other returns the result of
 * Invoke directly. save has only the callback form.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.QP.Proxy;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// 业务单据审核模板表 客户端调用类。
	/// </summary>
	public class BillAuditingTemplateEditServiceProxy : GridModelServiceProxy
	{ 
		/// <summary>
		/// BillAuditingTemplateEditService客户端调用类的构造
		/// </summary>
		public BillAuditingTemplateEditServiceProxy()
			: base("CarpaServer/CarpaServer.Account.BillAuditingTemplateEditService.ajax")
        { 
		}
		/// <summary>
		/// 检查帐类是否存在
		/// </summary>
		/// <param name="atypeid">帐类</param>
		/// <param name="stypeid">单据类型</param>
		/// <param name="onSuccess">请求成功完成后的回调函数。</param>
		public void CheckAssists(string atypeid, string stypeid, WebServiceSucceedEventHandler<System.Boolean> onSuccess) 
		{
			// For CheckAssists("A1", "S2"), the request carries atypeid = "A1" and stypeid = "S2".
			// Adding a key without a value at the same position would misalign the two arrays.
			Invoke<System.Boolean>(
				"CheckAssists",
				new HashObject(
					new string[] { "atypeid", 
						"stypeid" },
					new object[] { atypeid, 
						stypeid }
				),
				onSuccess,
				null
			);
		}
		/// <summary>
		/// 检查帐类是否存在
		/// </summary>
		/// <param name="atypeid">帐类</param>
		/// <param name="stypeid">单据类型</param>
		/// <returns>[System.Boolean]</returns>
		public System.Boolean CheckAssists(string atypeid, string stypeid) 
		{
			// This overload uses the same operation name and keys as the callback form, so keep
			// the two in step when changing either.
			return Invoke<System.Boolean>(
				"CheckAssists",
				new HashObject(
					new string[] { "atypeid", 
						"stypeid" },
					new object[] { atypeid, 
						stypeid }
				)
			);
		}
		/// <summary>
		/// 保存业务单据模板
		/// </summary>
		/// <param name="data">[Carpa.Collections.IHashObject]</param>
		/// <param name="onSuccess">请求成功完成后的回调函数。</param>
		public void save(IHashObject data, WebServiceSucceedEventHandler<System.Int32> onSuccess) 
		{
			// The whole data object is sent as one argument under the key data, and its inner
			// fields are not inspected here. The Int32 result goes to onSuccess.
			Invoke<System.Int32>(
				"save",
				new HashObject(
					new string[] { "data" },
					new object[] { data }
				),
				onSuccess,
				null
			);
		}
		/// <summary>
		/// 获取账类标识
		/// </summary>
		/// <param name="data">[Carpa.Collections.IHashObject]</param>
		/// <param name="onSuccess">请求成功完成后的回调函数。</param>
		public void GetAccountIdentity(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess) 
		{
			// Like save, this wraps the caller's object under a single key data rather than
			// spreading its fields into the request.
			Invoke<IHashObject>(
				"GetAccountIdentity",
				new HashObject(
					new string[] { "data" },
					new object[] { data }
				),
				onSuccess,
				null
			);
		}
		/// <summary>
		/// 获取账类标识
		/// </summary>
		/// <param name="data">[Carpa.Collections.IHashObject]</param>
		/// <returns>[Carpa.Collections.IHashObject]</returns>
		public IHashObject GetAccountIdentity(IHashObject data) 
		{
			// Returns the IHashObject from Invoke as is, and this method adds no null check.
			return Invoke<IHashObject>(
				"GetAccountIdentity",
				new HashObject(
					new string[] { "data" },
					new object[] { data }
				)
			);
		}
	}
}
