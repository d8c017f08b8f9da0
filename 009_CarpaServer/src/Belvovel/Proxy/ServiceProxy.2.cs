namespace CarpaServer.Belvovel.Proxy {
	/// <summary>
	/// 服务代理类：ServiceProxy
	/// </summary>
	public class ServiceProxy : Carpa.Net.PageServiceProxy {
		/// <summary>
		/// This proxy targets the service class named Service in the Belvovel namespace and
		/// declares no methods.
		/// </summary>
		public ServiceProxy() : base("CarpaServer/CarpaServer.Belvovel.Service.ajax") { }
	}
}
