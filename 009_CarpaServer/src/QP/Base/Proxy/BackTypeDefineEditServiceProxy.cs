/*
 * Calls the BackTypeDefineEditService page through its single operation, SaveData. SaveData sends
 * a data record and delivers an int result only through onSuccess.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;

//
//生成于 2010-08-03 11:41:35
//

namespace CarpaServer.QP.Base.Proxy {
	//生成的 FlowServiceProxy
	public class BackTypeDefineEditServiceProxy : Carpa.Net.PageServiceProxy {
		
		public BackTypeDefineEditServiceProxy():
			base("CarpaServer/CarpaServer.QP.Base.BackTypeDefineEditService.ajax") {
		}
		//保存数据
		public void SaveData( IHashObject data, Carpa.Net.WebServiceSucceedEventHandler< int >  onSuccess ){
			// SaveData has no overload that returns the int directly.
			base.Invoke< int >("SaveData",new Carpa.Collections.HashObject( new string[]{ "data" } , new object[]{ data } ), onSuccess );
		}
	}
}
