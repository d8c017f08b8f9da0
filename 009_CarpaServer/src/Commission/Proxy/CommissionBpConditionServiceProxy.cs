using Carpa.Net;

namespace CarpaServer.Commission.Proxy
{
	/// <summary>
	/// Only binds the service path; no operations are declared.
	/// </summary>
	public class CommissionBpConditionServiceProxy : PageServiceProxy
	{
		public CommissionBpConditionServiceProxy() : base("CarpaServer/CarpaServer.Commission.CommissionBpConditionService.ajax") { }
	} // End of class CommissionBpConditionServiceProxy
} // End of namespace CarpaServer.Commission.Proxy
