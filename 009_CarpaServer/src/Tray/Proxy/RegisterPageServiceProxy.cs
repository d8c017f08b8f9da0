/*
 * Calls the RegisterPageService page. GetCityData sends an int areaId and yields an IList, either
 * by callback or as a return value. SubmitRegister sends a single string under the key json and
 * gives an IHashObject only to onSuccess.
 */
using System.Collections;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;

//
//生成于 2011-06-27 10:39:30
//

namespace CarpaServer.Tray.Proxy {
	//生成的 FlowServiceProxy
	public class RegisterPageServiceProxy : Carpa.Net.PageServiceProxy {
		
		public RegisterPageServiceProxy():
			base("CarpaServer/CarpaServer.Tray.RegisterPageService.ajax") {
		}
		public void GetCityData( int areaId, Carpa.Net.WebServiceSucceedEventHandler< IList >  onSuccess ){
			// areaId is boxed into the object array as an int, not turned into a string.
			base.Invoke< IList >("GetCityData",new Carpa.Collections.HashObject( new string[]{ "areaId" } , new object[]{ areaId } ), onSuccess );
		}
		public IList GetCityData( int areaId){
			return base.Invoke< IList >("GetCityData",new Carpa.Collections.HashObject( new string[]{ "areaId" }, new object[]{ areaId } ) );
		}
		public void SubmitRegister( string json, Carpa.Net.WebServiceSucceedEventHandler< IHashObject >  onSuccess ){
			// The whole submission is one string value, and the proxy does not read or split it.
			base.Invoke< IHashObject >("SubmitRegister",new Carpa.Collections.HashObject( new string[]{ "json" } , new object[]{ json } ), onSuccess );
		}
	}
}
