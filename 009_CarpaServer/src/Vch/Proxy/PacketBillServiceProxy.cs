namespace CarpaServer.Vch.Proxy {
	using Carpa.Collections;
	using Carpa.Net;
	using System.Collections;
	
	/// <summary>
	/// Proxy for the packet bill page, layered on the goods bill proxy.
	/// </summary>
	public class PacketBillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy {
		
		public PacketBillServiceProxy() : 
				base("CarpaServer/CarpaServer.Vch.PacketBillService.ajax") {
		}
		
		/// <summary>
		/// Each item of data is one load's parameters, which the server's LoadProduceModel reads
		/// whole as "_params"; onSuccess gets the loaded bills in that order.
		/// </summary>
		public void LoadProduceModel(IList data, WebServiceSucceedEventHandler<IList> onSuccess) {
			IList bills = new ArrayList();
			foreach (IHashObject _params in data)
				bills.Add(this.Invoke<IHashObject>("LoadProduceModel", new HashObject(new string[] {
							"_params"}, 
					new object[] {
							_params})));
			onSuccess(bills);
		}
		
		/// <summary>
		/// Callback and blocking overloads of GetCost must stay in step on method name and the
		/// "details" key.
		/// </summary>
		public void GetCost(IList details, WebServiceSucceedEventHandler<IList> onSuccess) {
			this.Invoke<IList>("GetCost", new HashObject(new string[] {
							"details"}, 
					new object[] {
							details}), onSuccess, null);
		}
		
		public IList GetCost(IList details) {
			return this.Invoke<IList>("GetCost", new HashObject(new string[] {
							"details"}, 
					new object[] {
							details}));
		}
		
		/// <summary>
		/// The single table is sent whole under "data"; its inner keys are read by the server, not
		/// here.
		/// </summary>
		public void GetCostPrice(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("GetCostPrice", new HashObject(new string[] {
							"data"}, 
					new object[] {
							data}), onSuccess, null);
		}
		
		public IHashObject GetCostPrice(IHashObject data) {
			return this.Invoke<IHashObject>("GetCostPrice", new HashObject(new string[] {
							"data"}, 
					new object[] {
							data}));
		}
		
		/// <summary>
		/// 配方组装、拆卸加载: the parameters go whole under "_params", as the server's LoadProduceModel reads them.
		/// </summary>
		public void LoadProduceModel(IHashObject _params, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			this.Invoke<IHashObject>("LoadProduceModel", new HashObject(new string[] {
							"_params"}, 
					new object[] {
							_params}), onSuccess, null);
		}
	}
}
