/*
 * Calls the BillUniteSearchService page through two operations, each in a callback form and a
 * direct-return form. GetBilltypeByBillName sends billtype and billnumberid and yields a string.
 * GetOperStypeALL sends an empty HashObject and yields an IList.
 */
using System.Collections;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;

//
//生成于 2010-07-02 05:12:13
//

namespace CarpaServer.Vch.Proxy {
	//生成的 FlowServiceProxy
	public class BillUniteSearchServiceProxy : Carpa.Net.PageServiceProxy {
		
		public BillUniteSearchServiceProxy():
			base("CarpaServer/CarpaServer.Vch.BillUniteSearchService.ajax") {
		}
		public void GetBilltypeByBillName( string billtype, string billnumberid, Carpa.Net.WebServiceSucceedEventHandler< string >  onSuccess ){
			// The two keys and the two values pair by position, so billtype must stay first in
			// both arrays.
			base.Invoke< string >("GetBilltypeByBillName",new Carpa.Collections.HashObject( new string[]{ "billtype" , "billnumberid" } , new object[]{ billtype , billnumberid } ), onSuccess );
		}
		public string GetBilltypeByBillName( string billtype, string billnumberid){
			return base.Invoke< string >("GetBilltypeByBillName",new Carpa.Collections.HashObject( new string[]{ "billtype" , "billnumberid" }, new object[]{ billtype , billnumberid } ) );
		}
		public void GetOperStypeALL( Carpa.Net.WebServiceSucceedEventHandler< IList >  onSuccess ){
			// When an operation takes no parameters, the argument set is an empty HashObject
			// rather than null.
			base.Invoke< IList >("GetOperStypeALL",new Carpa.Collections.HashObject( ), onSuccess );
		}
		public IList GetOperStypeALL( ){
			return base.Invoke< IList >("GetOperStypeALL",new Carpa.Collections.HashObject( ) );
		}
	}
}
