/*
 * Calls the Te_FinishInitService page. IfV3Init takes no arguments and yields a bool, either by
 * callback or as a return value. Process sends a data record and returns no typed value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;

//
//生成于 2013-07-15 10:06:14
//

namespace CarpaServer.Teller.Proxy {
	//生成的 FlowServiceProxy
	public class Te_FinishInitServiceProxy : Carpa.Net.PageServiceProxy {
		
		public Te_FinishInitServiceProxy():
			base("CarpaServer/CarpaServer.Teller.Te_FinishInitService.ajax") {
		}
		//2.0初始化
		public void IfV3Init( Carpa.Net.WebServiceSucceedEventHandler< bool >  onSuccess ){
			base.Invoke< bool >("IfV3Init",new Carpa.Collections.HashObject( ), onSuccess );
		}
		//2.0初始化
		public bool IfV3Init( ){
			return base.Invoke< bool >("IfV3Init",new Carpa.Collections.HashObject( ) );
		}
		public void Process( IHashObject data, Carpa.Net.WebServiceSucceedEventHandler  onSuccess ){
			// Process uses the non-generic Invoke and handler, so no typed result is passed back
			// through onSuccess.
			base.Invoke("Process",new Carpa.Collections.HashObject( new string[]{ "data" } , new object[]{ data } ), onSuccess );
		}
	}
}
