/*
 * Calls the TEJournalEditService page through one operation, doEdit. doEdit sends a data record
 * under the key data and gives its int result only to onSuccess.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;

//
//生成于 2010-07-02 07:24:20
//

namespace CarpaServer.Teller.Proxy {
	//生成的 FlowServiceProxy
	public class TEJournalEditServiceProxy : Carpa.Net.PageServiceProxy {
		
		public TEJournalEditServiceProxy():
			base("CarpaServer/CarpaServer.Teller.TEJournalEditService.ajax") {
		}
		public void doEdit( IHashObject data, Carpa.Net.WebServiceSucceedEventHandler< int >  onSuccess ){
			base.Invoke< int >("doEdit",new Carpa.Collections.HashObject( new string[]{ "data" } , new object[]{ data } ), onSuccess );
		}
	}
}
