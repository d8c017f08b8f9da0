/*
 * Binds the ArApAnsiDetailInputService path to the base proxy and adds no operations.
 */
using Carpa.Collections;
namespace CarpaServer.QP.Stat.Proxy
{
	public class ArApAnsiDetailInputServiceProxy : Carpa.Net.PageServiceProxy
	{
		public ArApAnsiDetailInputServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.ArApAnsiDetailInputService.ajax")
		{
		}
	}
}
