/*
 * Calls the OtherOutBillService page and derives from GoodsBillServiceProxy instead of
 * PageServiceProxy, so its path and Invoke both come from that class. LoadPrice sends one record
 * under the key data, and LoadListPrice sends an IList under the key list. Each has a callback
 * form and a direct-return form.
 */
using System.Collections;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using CarpaServer.Vch.Proxy;

//
//生成于 2011-09-17 08:09:24
//

namespace CarpaServer.OtherInOutBill.Proxy {
	//生成的 FlowServiceProxy
	public class OtherOutBillServiceProxy : GoodsBillServiceProxy {
		
		public OtherOutBillServiceProxy():
			base("CarpaServer/CarpaServer.OtherInOutBill.OtherOutBillService.ajax") {
		}
		// 按照出入库类型获取单价
		public void LoadPrice( IHashObject data, Carpa.Net.WebServiceSucceedEventHandler< IHashObject >  onSuccess ){
			base.Invoke< IHashObject >("LoadPrice",new Carpa.Collections.HashObject( new string[]{ "data" } , new object[]{ data } ), onSuccess );
		}
		// 按照出入库类型获取单价
		public IHashObject LoadPrice( IHashObject data){
			return base.Invoke< IHashObject >("LoadPrice",new Carpa.Collections.HashObject( new string[]{ "data" }, new object[]{ data } ) );
		}
		// 按照出入库类型获取单价批量的
		public void LoadListPrice( IList list, Carpa.Net.WebServiceSucceedEventHandler< IList >  onSuccess ){
			// The whole list travels as one argument, so a batch of rows costs one Invoke call
			// rather than one LoadPrice call per row.
			base.Invoke< IList >("LoadListPrice",new Carpa.Collections.HashObject( new string[]{ "list" } , new object[]{ list } ), onSuccess );
		}
		// 按照出入库类型获取单价批量的
		public IList LoadListPrice( IList list){
			return base.Invoke< IList >("LoadListPrice",new Carpa.Collections.HashObject( new string[]{ "list" }, new object[]{ list } ) );
		}
	}
}
