/*
 * Calls the FixedAssetsInitService page, and every operation sends a stypeid string under the key
 * stypeid. GetStypeIniInfo and getVerifyID each have a callback form and a direct-return form.
 * Create and BackCreate exist only as callbacks, and each hands an IList to onSuccess.
 */
using System.Collections;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;

//
//生成于 2011-09-06 08:59:07
//

namespace CarpaServer.Service.Proxy {
	//生成的 FlowServiceProxy
	public class FixedAssetsInitServiceProxy : Carpa.Net.PageServiceProxy {
		
		public FixedAssetsInitServiceProxy():
			base("CarpaServer/CarpaServer.Service.FixedAssetsInitService.ajax") {
		}
		public void GetStypeIniInfo( string stypeid, Carpa.Net.WebServiceSucceedEventHandler< string >  onSuccess ){
			base.Invoke< string >("GetStypeIniInfo",new Carpa.Collections.HashObject( new string[]{ "stypeid" } , new object[]{ stypeid } ), onSuccess );
		}
		/// <summary>
		/// This is the same request as the callback overload above, but the string result is
		/// returned straight to the caller.
		/// </summary>
		public string GetStypeIniInfo( string stypeid){
			return base.Invoke< string >("GetStypeIniInfo",new Carpa.Collections.HashObject( new string[]{ "stypeid" }, new object[]{ stypeid } ) );
		}
		public void Create( string stypeid, int isReCreate, Carpa.Net.WebServiceSucceedEventHandler< IList >  onSuccess ){
			// isReCreate is an int rather than a bool. It is boxed and sent unchecked beside
			// stypeid, so any int value reaches the server as given.
			base.Invoke< IList >("Create",new Carpa.Collections.HashObject( new string[]{ "stypeid" , "isReCreate" } , new object[]{ stypeid , isReCreate } ), onSuccess );
		}
		public void BackCreate( string stypeid, Carpa.Net.WebServiceSucceedEventHandler< IList >  onSuccess ){
			// BackCreate sends only stypeid, without the isReCreate value that Create takes.
			base.Invoke< IList >("BackCreate",new Carpa.Collections.HashObject( new string[]{ "stypeid" } , new object[]{ stypeid } ), onSuccess );
		}
		//获取帐套是否可以初始化
		public void getVerifyID( string stypeid, Carpa.Net.WebServiceSucceedEventHandler< IHashObject >  onSuccess ){
			base.Invoke< IHashObject >("getVerifyID",new Carpa.Collections.HashObject( new string[]{ "stypeid" } , new object[]{ stypeid } ), onSuccess );
		}
		//获取帐套是否可以初始化
		public IHashObject getVerifyID( string stypeid){
			return base.Invoke< IHashObject >("getVerifyID",new Carpa.Collections.HashObject( new string[]{ "stypeid" }, new object[]{ stypeid } ) );
		}
	}
}
