/*
 * Binds the BuyRequestFeedBackService page path through the base constructor; the class declares
 * nothing besides this constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;

//
//生成于 2011-11-03 02:55:28
//

namespace CarpaServer.Buy.Proxy {
	//生成的 FlowServiceProxy
	public class BuyRequestFeedBackServiceProxy : Carpa.Net.PageServiceProxy {
		
		public BuyRequestFeedBackServiceProxy():
			base("CarpaServer/CarpaServer.Buy.BuyRequestFeedBackService.ajax") {
		}
	}
}
