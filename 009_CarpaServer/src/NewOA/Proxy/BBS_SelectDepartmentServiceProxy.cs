/*
 * Only binds PageServiceProxy to the BBS_SelectDepartmentService .ajax address under NewOA; no
 * calls are declared.
 */
namespace CarpaServer.NewOA.Proxy
{
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

public class BBS_SelectDepartmentServiceProxy : PageServiceProxy {
	public BBS_SelectDepartmentServiceProxy() : base("CarpaServer/CarpaServer.NewOA.BBS_SelectDepartmentService.ajax") {}
}
}
