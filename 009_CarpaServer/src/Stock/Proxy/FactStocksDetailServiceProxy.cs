/*
 * Declares a single constructor that passes the FactStocksDetailService page path to
 * PageServiceProxy, and nothing else.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;

//
//生成于 2011-02-26 08:35:32
//

namespace CarpaServer.Stock.Proxy {
	//生成的 FlowServiceProxy
	public class FactStocksDetailServiceProxy : Carpa.Net.PageServiceProxy {
		
		public FactStocksDetailServiceProxy():
			base("CarpaServer/CarpaServer.Stock.FactStocksDetailService.ajax") {
		}
	}
}
