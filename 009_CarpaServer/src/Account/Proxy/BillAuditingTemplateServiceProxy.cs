/*
 * Client-side caller for the bill auditing template list service, reached through the path given
 * to the base constructor. Each method sends one named remote operation, with its arguments packed
 * into a HashObject from parallel key and value arrays, and passes the typed answer to onSuccess.
 * Every method here is callback-only, so none returns a value to its caller. The key names differ
 * between methods: the template key travels as id in one method and as atid in another.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy
{
	/// <summary>
	/// 业务单据审核模板表 客户端调用类。
	/// </summary>
	public class BillAuditingTemplateServiceProxy : PageServiceProxy
	{ 
		/// <summary>
		/// BillAuditingTemplateService客户端调用类的构造
		/// </summary>
		public BillAuditingTemplateServiceProxy()
			: base("CarpaServer/CarpaServer.Account.BillAuditingTemplateService.ajax")
        { 
		}
		/// <summary>
		/// 获取单据大类
		/// </summary>
		/// <param name="stypeid">业务单据模板的模板编码</param>
		/// <param name="onSuccess">请求成功完成后的回调函数。</param>
		public void GetBillCateList(string stypeid, WebServiceSucceedEventHandler<IList> onSuccess) 
		{
			// The template code is sent under stypeid, and the IList reply is delivered through
			// onSuccess.
			Invoke<IList>(
				"GetBillCateList",
				new HashObject(
					new string[] { "stypeid" },
					new object[] { stypeid }
				),
				onSuccess,
				null
			);
		}
		/// <summary>
		/// 删除单据模板
		/// </summary>
		/// <param name="id">单据模板主键</param>
		/// <param name="onSuccess">请求成功完成后的回调函数。</param>
		public void DeleteTemplate(System.Int32 id, WebServiceSucceedEventHandler<System.Boolean> onSuccess) 
		{
			// An Int32 id such as 5 is boxed into the object array and sent under the key id.
			Invoke<System.Boolean>(
				"DeleteTemplate",
				new HashObject(
					new string[] { "id" },
					new object[] { id }
				),
				onSuccess,
				null
			);
		}
		/// <summary>
		/// 检测是否可以新增单据模板
		/// </summary>
		/// <param name="stypeid">业务单据模板的模板编码</param>
		/// <param name="onSuccess">请求成功完成后的回调函数。</param>
		public void CheckStypeVerify(string stypeid, WebServiceSucceedEventHandler<System.Boolean> onSuccess) 
		{
			// This method uses the same key, stypeid, as GetBillCateList but a different operation
			// name, so the string literal alone decides which remote check runs.
			Invoke<System.Boolean>(
				"CheckStypeVerify",
				new HashObject(
					new string[] { "stypeid" },
					new object[] { stypeid }
				),
				onSuccess,
				null
			);
		}
		/// <summary>
		/// 设置单据模板
		/// </summary>
		/// <param name="atid">单据审核模板主键</param>
		/// <param name="onSuccess">请求成功完成后的回调函数。</param>
		public void SetDefault(System.Int32 atid, WebServiceSucceedEventHandler<System.Boolean> onSuccess) 
		{
			// The template key travels under atid, not id as in DeleteTemplate, so the two key
			// names must not be swapped when editing.
			Invoke<System.Boolean>(
				"SetDefault",
				new HashObject(
					new string[] { "atid" },
					new object[] { atid }
				),
				onSuccess,
				null
			);
		}
		/// <summary>
		/// 检测是否可以进行分组
		/// </summary>
		/// <param name="onSuccess">请求成功完成后的回调函数。</param>
		public void CheckVoucherGroup(WebServiceSucceedEventHandler<System.Boolean> onSuccess) 
		{
			// This method takes no arguments, so the HashObject is built empty and the request
			// carries only the operation name.
			Invoke<System.Boolean>(
				"CheckVoucherGroup",
				new HashObject(
				),
				onSuccess,
				null
			);
		}
		/// <summary>
		/// 执行单据审核模板复制
		/// </summary>
		/// <param name="par">模板复制参数</param>
		/// <param name="onSuccess">请求成功完成后的回调函数。</param>
		public void DoCopyBillAuditingTemplate(IHashObject par, WebServiceSucceedEventHandler<System.Boolean> onSuccess) 
		{
			// The copy parameters are sent whole under par, and this proxy forwards them without
			// inspection.
			Invoke<System.Boolean>(
				"DoCopyBillAuditingTemplate",
				new HashObject(
					new string[] { "par" },
					new object[] { par }
				),
				onSuccess,
				null
			);
		}
	}
}
