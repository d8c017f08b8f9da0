/*
 * Declares nothing but a constructor that gives the base the InVoiceHkListBaseService address,
 * keeping its mixed-case spelling.
 */
namespace CarpaServer.Invoice.Proxy
{
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

public class InVoiceHkListBaseServiceProxy : PageServiceProxy {
	public InVoiceHkListBaseServiceProxy() : base("CarpaServer/CarpaServer.Invoice.InVoiceHkListBaseService.ajax") {}
}
}
