/*
 * Constructor-only proxy that points the base at the CopyFormService .ajax address under the Vch
 * path.
 */
namespace CarpaServer.Vch.Proxy
{
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

public class CopyFormServiceProxy : PageServiceProxy {
	public CopyFormServiceProxy() : base("CarpaServer/CarpaServer.Vch.CopyFormService.ajax") {}
}
}
