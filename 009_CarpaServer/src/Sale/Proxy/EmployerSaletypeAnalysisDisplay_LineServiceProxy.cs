using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Sale.Proxy
{
	/// <summary>
	/// EmployerSaletypeAnalysisDisplay_LineServiceProxy 业绩的销售类型统计影响
	/// </summary>
	public class EmployerSaletypeAnalysisDisplay_LineServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 要使用的ajax文件
		/// </summary>
		public EmployerSaletypeAnalysisDisplay_LineServiceProxy() :
			base("CarpaServer/CarpaServer.Sale.EmployerSaletypeAnalysisDisplay_LineService.ajax")
		{
		}
	}
}
