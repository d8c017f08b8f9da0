/*
 * Binds PageServiceProxy to the remote CTypeSelectorService path; the class adds no calls, so it
 * exposes only inherited members.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
    public class CTypeSelectorServiceProxy : PageServiceProxy
    {
    public CTypeSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.CTypeSelectorService.ajax"){}
    }
}
