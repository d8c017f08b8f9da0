/*
 * Client proxy for the WdShop exception-order page service at the given ajax endpoint. Save packs
 * its arguments into a hash and invokes the remote Save, delivering the bool result to onSuccess.
 */
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.WdShop.Proxy{
	/// <summary>
	/// WdExceptionOrderDealService 代理类
	/// </summary>
	public class WdExceptionOrderDealServiceProxy : PageServiceProxy{

    /// <summary>
        /// 构造函数
        /// </summary>
        public WdExceptionOrderDealServiceProxy() : base ("CarpaServer/CarpaServer.WdShop.WdExceptionOrderDealService.ajax") { }


		#region /// <summary>  /// 保存异常订单处理  /// </summary>
			/// <remarks>保存异常订单处理</remarks>
		public void Save(IHashObject obj, IList list, WebServiceSucceedEventHandler<bool> onSuccess){
			// Arguments are keyed by the names obj and list, paired by position across the two
			// arrays.
			Invoke< bool >("Save", new HashObject(new string[] { "obj", "list" }, new object[] { obj, list }), onSuccess, null);
		}
		#endregion



	}
}
