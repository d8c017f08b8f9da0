/*
 * Contains only a constructor that hands the RepairMiantenanceInfoService page path to the base
 * class, and no operations.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;

//
//生成于 2011-08-22 20:06:45
//

namespace CarpaServer.QP.Repair.Proxy {
	//生成的 FlowServiceProxy
	public class RepairMiantenanceInfoServiceProxy : Carpa.Net.PageServiceProxy {
		
		public RepairMiantenanceInfoServiceProxy():
			base("CarpaServer/CarpaServer.QP.Repair.RepairMiantenanceInfoService.ajax") {
		}
	}
}
