/*
 * Declares one proxy type whose behaviour comes entirely from Carpa.Net.PageServiceProxy.
 */
namespace CarpaServer.Belvovel.Proxy
{
	using System.ServiceModel;
	using System.ServiceModel.Web;
	using System.Xml.Serialization;


	public class Belvovel_OrderBillQueryInputServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// Takes no arguments, so every instance targets this single fixed path.
		/// </summary>
		public Belvovel_OrderBillQueryInputServiceProxy() : base("CarpaServer/CarpaServer.Belvovel.Belvovel_OrderBillQueryInputService.ajax") { }
	}
}
