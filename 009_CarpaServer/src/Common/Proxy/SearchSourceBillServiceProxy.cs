/*
 * Ties PageServiceProxy to the remote SearchSourceBillService path; with no methods of its own,
 * every call uses inherited members.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Common.Proxy
{
    public class SearchSourceBillServiceProxy : PageServiceProxy
    {
    public SearchSourceBillServiceProxy() : base("CarpaServer/CarpaServer.Common.SearchSourceBillService.ajax"){}
    }
}
