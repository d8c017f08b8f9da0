using System;
using Carpa.Net;
using Carpa.Collections;
namespace CarpaServer.Auditing.Proxy
{
	/// <summary>
	/// Proxy for bill auditing; both calls return their result map through a callback.
	/// </summary>
	public class AuditingBillDealServiceProxy: Carpa.Net.PageServiceProxy
	{
		public AuditingBillDealServiceProxy():base("CarpaServer/CarpaServer.Auditing.AuditingBillDealService.ajax"){}

		/// <summary>
		/// 提交单据审核处理结果
		/// </summary>
		public void BillAuditingDeal(IHashObject paramObject,WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// No goods check runs on this page: no check grid, and the check result AuditingBillDealAllAction sends before one has run (-1).
			this.Invoke<IHashObject>("BillAuditingDeal",new HashObject(new String []{"paramObject","gridData","ptypeCheckResult"},new Object []{paramObject,null,-1}),onSuccess,null);

		}

		/// <summary>
		/// 单据审核处理
		/// </summary>
		public void AuditingPass(Boolean audit,int billnumberId,int billtype,WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// audit carries the decision, and billnumberId together with billtype identifies the
			// bill on the server.
			this.Invoke<IHashObject>("AuditingPass",new HashObject(new String []{"audit","billnumberId","billtype"},new Object []{audit,billnumberId,billtype}),onSuccess,null);

		}
	}
}
