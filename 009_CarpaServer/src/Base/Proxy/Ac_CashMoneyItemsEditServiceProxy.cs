/*
 * Proxy for the Ac_CashMoneyItemsEditService endpoint with handler-only Save and Add calls. Both
 * send one IHashObject under the key "obj" and report an int.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    public class Ac_CashMoneyItemsEditServiceProxy : Carpa.Net.PageServiceProxy
    {
		public Ac_CashMoneyItemsEditServiceProxy() : base("CarpaServer/CarpaServer.Base.Ac_CashMoneyItemsEditService.ajax") { }
		
        /// <summary>
		/// 保存
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="onSuccess"></param>
		public void Save(IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess){
				this.Invoke<int>("Save",new HashObject( new string[]{ "obj" }, new object[]{ obj }), onSuccess, null);
		}
    

        /// <summary>
		/// 新增
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="onSuccess"></param>
		public void Add(IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess){
				// Differs from Save only in the remote method name, so the same obj shape reaches
				// one operation or the other depending on which call is used.
				this.Invoke<int>("Add",new HashObject( new string[]{ "obj" }, new object[]{ obj }), onSuccess, null);
		}
    }
}
