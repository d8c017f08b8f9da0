/*
 * Calls the TransportModesService page through DeleteData only. DeleteData sends one data record
 * and returns its int result solely through the onSuccess callback.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;

//
//生成于 2010-07-20 03:22:39
//

namespace CarpaServer.QP.Base.Proxy {
	//生成的 FlowServiceProxy
	public class TransportModesServiceProxy : Carpa.Net.PageServiceProxy {
		
		public TransportModesServiceProxy():
			base("CarpaServer/CarpaServer.QP.Base.TransportModesService.ajax") {
		}
		/// <summary>
		/// 删除数据
		/// </summary>
		/// <param name="data"></param>
		/// <param name="onSuccess"></param>
		public void DeleteData( IHashObject data, Carpa.Net.WebServiceSucceedEventHandler< int >  onSuccess ){
			// Unlike the paired methods in other proxies, this one has no form that returns the
			// int directly to the caller.
			base.Invoke< int >("DeleteData",new Carpa.Collections.HashObject( new string[]{ "data" } , new object[]{ data } ), onSuccess );
		}
	}
}
