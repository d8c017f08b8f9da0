using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;

//
//生成于 2010-07-28 04:18:16
//

namespace CarpaServer.Vch.Combination.Proxy {
	//生成的 FlowServiceProxy
	public class CombinationQueryTypeSaleOrderBillServiceProxy : Carpa.Net.PageServiceProxy {
		
		/// <summary>
		/// Holds just the constructor that binds the CombinationQueryTypeSaleOrderBillService page
		/// path, with no call methods.
		/// </summary>
		public CombinationQueryTypeSaleOrderBillServiceProxy():
			base("CarpaServer/CarpaServer.Vch.Combination.CombinationQueryTypeSaleOrderBillService.ajax") {
		}
	}
}
