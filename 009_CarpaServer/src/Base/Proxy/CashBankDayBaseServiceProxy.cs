using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
	/// <summary>
	/// CarpaServer.Base.CashBankDayBaseServiceProxy
	/// </summary>
	public class CashBankDayBaseServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// CashBankDayBaseServiceProxy类的构造函数
		/// </summary>
		public CashBankDayBaseServiceProxy() : base("CarpaServer/CarpaServer.Base.CashBankDayBaseService.ajax") { }
	}
}
