/*
 * Only binds the FactAccountStockDifferenceConditionService page path through the base
 * constructor; no operations are declared here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;

//
//生成于 2012-07-08 07:05:35
//

namespace CarpaServer.Stock.Proxy {
	//生成的 FlowServiceProxy
	public class FactAccountStockDifferenceConditionServiceProxy : Carpa.Net.PageServiceProxy {
		
		public FactAccountStockDifferenceConditionServiceProxy():
			base("CarpaServer/CarpaServer.Stock.FactAccountStockDifferenceConditionService.ajax") {
		}
	}
}
