/*
 * Proxy for an allot apply bill service that extends GoodsBillServiceProxy by passing its own ajax
 * path to that base constructor. Whatever the base adds is inherited, and each call declared here
 * comes in a callback form and a returning form. The arguments are sent as flat keys named after
 * the parameters.
 */
namespace CarpaServer.Stock.Proxy
{
	using Carpa.Collections;
	using Carpa.Net;
	
	public class PosAllotApplyBillServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy
	{
		public PosAllotApplyBillServiceProxy() : 
				base("CarpaServer/CarpaServer.Stock.PosAllotApplyBillService.ajax")
		{
		}
		
		/// <summary>
		/// The bill travels under the key "_bill", leading underscore included, next to an int
		/// operState; both overloads must keep that key spelling.
		/// </summary>
		public void SaveBill(Carpa.Collections.IHashObject _bill, int operState, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke<Carpa.Collections.IHashObject>("SaveBill", new Carpa.Collections.HashObject(new string[] {"_bill", 
								"operState"}, new object[] {_bill, 
								operState}), onSuccess, null);
		}
		
		public Carpa.Collections.IHashObject SaveBill(Carpa.Collections.IHashObject _bill, int operState)
		{
			return this.Invoke<Carpa.Collections.IHashObject>("SaveBill", new Carpa.Collections.HashObject(new string[] {"_bill", 
								"operState"}, new object[] {_bill, 
								operState}));
		}
		
		/// <summary>
		/// billnumberid is typed int here and boxed into the value array; the reply is a bool.
		/// </summary>
		public void CheckBillStateCanInvaild(int billnumberid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			this.Invoke<bool>("CheckBillStateCanInvaild", new Carpa.Collections.HashObject(new string[] {"billnumberid"}, new object[] {
									billnumberid}), onSuccess, null);
		}
		
		public bool CheckBillStateCanInvaild(int billnumberid)
		{
			return this.Invoke<bool>("CheckBillStateCanInvaild", new Carpa.Collections.HashObject(new string[] {"billnumberid"}, new object[] {
									billnumberid}));
		}
		
		/// <summary>
		/// No arguments are needed, so an empty HashObject is sent; the reply is a bool.
		/// </summary>
		public void IfValidateAccount(Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			this.Invoke<bool>("IfValidateAccount", new Carpa.Collections.HashObject(), onSuccess, null);
		}
		
		public bool IfValidateAccount()
		{
			return this.Invoke<bool>("IfValidateAccount", new Carpa.Collections.HashObject());
		}
		
		/// <summary>
		/// Sends the bill code together with the int billnumberid, and the reply comes back as an
		/// IHashObject.
		/// </summary>
		public void CheckReCode(string billcode, int billnumberid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
		{
			this.Invoke<Carpa.Collections.IHashObject>("CheckReCode", new Carpa.Collections.HashObject(new string[] {"billcode", 
								"billnumberid"}, new object[] {billcode, 
								billnumberid}), onSuccess, null);
		}
		
		public Carpa.Collections.IHashObject CheckReCode(string billcode, int billnumberid)
		{
			return this.Invoke<Carpa.Collections.IHashObject>("CheckReCode", new Carpa.Collections.HashObject(new string[] {"billcode", 
								"billnumberid"}, new object[] {billcode, 
								billnumberid}));
		}
	}
}
