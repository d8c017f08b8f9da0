/*
 * Binds PageServiceProxy to the AuditingBillPlateAlreadyInputService endpoint path; the class adds
 * no service calls beyond its constructor.
 */
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Auditing;

namespace CarpaServer.Auditing.Proxy
{
	/// <summary>
	/// 审核方案单击录入服务
	/// </summary>
	public class AuditingBillPlateAlreadyInputServiceProxy : PageServiceProxy
	{
		public AuditingBillPlateAlreadyInputServiceProxy()
			: base("CarpaServer/CarpaServer.Auditing.AuditingBillPlateAlreadyInputService.ajax")
		{
		}

	}
}
