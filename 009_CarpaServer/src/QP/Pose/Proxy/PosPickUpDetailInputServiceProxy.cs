/*
 * Declares no operations and only passes its fixed service path to the base class.
 */
namespace CarpaServer.QP.Pose.Proxy {

	public class PosPickUpDetailInputServiceProxy : Carpa.Net.PageServiceProxy {

		public PosPickUpDetailInputServiceProxy() : base("CarpaServer/CarpaServer.QP.Pose.PosPickUpDetailInputService.ajax") {}
	}
}
