/*
 * Calls the StockStatusInputService page through one operation, CheckStockCount, in two forms.
 * Both send the same three strings under the same keys. The callback form passes the int result to
 * onSuccess, while the other returns it to the caller.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;

//
//生成于 2011-02-10 08:41:57
//

namespace CarpaServer.Common.Proxy {
	//生成的 FlowServiceProxy
	public class StockStatusInputServiceProxy : Carpa.Net.PageServiceProxy {
		
		public StockStatusInputServiceProxy():
			base("CarpaServer/CarpaServer.Common.StockStatusInputService.ajax") {
		}
		public void CheckStockCount( string strStockList, string etypeid, string stypeid, Carpa.Net.WebServiceSucceedEventHandler< int >  onSuccess ){
			// strStockList, etypeid and stypeid are matched to their values by array position, so
			// the key and value orders must change together.
			base.Invoke< int >("CheckStockCount",new Carpa.Collections.HashObject( new string[]{ "strStockList" , "etypeid" , "stypeid" } , new object[]{ strStockList , etypeid , stypeid } ), onSuccess );
		}
		public int CheckStockCount( string strStockList, string etypeid, string stypeid){
			return base.Invoke< int >("CheckStockCount",new Carpa.Collections.HashObject( new string[]{ "strStockList" , "etypeid" , "stypeid" }, new object[]{ strStockList , etypeid , stypeid } ) );
		}
	}
}
