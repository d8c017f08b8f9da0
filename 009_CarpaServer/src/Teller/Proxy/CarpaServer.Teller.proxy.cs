namespace CarpaServer.Teller.Proxy {
	using Carpa;
	using Carpa.Collections;
	using Carpa.Net;
	
	/// <summary>
	/// Has no methods of its own and relies on PageServiceProxy calls against this endpoint.
	/// </summary>
	public class BalanceRegulateConditionServiceProxy: PageServiceProxy {
		public BalanceRegulateConditionServiceProxy(): base("CarpaServer/CarpaServer.Teller.BalanceRegulateConditionService.ajax") {
		} // end constructor
	} // end class BalanceRegulateConditionServiceProxy
} // end namespace CarpaServer.Teller.Proxy
