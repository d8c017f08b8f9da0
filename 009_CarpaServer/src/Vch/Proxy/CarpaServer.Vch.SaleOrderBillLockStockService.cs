/*
 * Proxy for the SaleOrderBillLockStockService endpoint. LoadOrderData exists only in callback form
 * and reads an IHashObject. DoLock has both a callback form and a form that returns its bool
 * directly.
 */
namespace CarpaServer.Vch.Proxy
{
	using Carpa;
	using Carpa.Collections;
	using Carpa.Net;
	
	using CarpaServer.Vch;

	/// <summary>
	/// 销售订单锁定库存
	/// </summary>
	public class SaleOrderBillLockStockServiceProxy : PageServiceProxy
	{
		/// <summary>
		/// 销售订单锁定库存
		/// </summary>
		public SaleOrderBillLockStockServiceProxy() : base("CarpaServer/CarpaServer.Vch.SaleOrderBillLockStockService.ajax") {		
		}
				
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void LoadOrderData(string billnumberids, string orderState, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// Both strings are sent as they are, under "billnumberids" and "orderState", paired by
			// position.
			this.Invoke<IHashObject>("LoadOrderData", new HashObject(new []{"billnumberids", "orderState"}, new object[]{ billnumberids, orderState }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public void DoLock(IHashObject saveData, WebServiceSucceedEventHandler<bool> onSuccess) {
			// The save object is sent under "saveData", and the bool reply reaches onSuccess.
			this.Invoke<bool>("DoLock", new HashObject(new []{"saveData"}, new object[]{ saveData }), onSuccess, null);
		}
		
		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public bool DoLock(IHashObject saveData) {
			// Same key and method name as the callback form, with the bool returned directly.
			return this.Invoke<bool>("DoLock", new HashObject(new []{"saveData"}, new object[]{ saveData }));
		}
	}
}
