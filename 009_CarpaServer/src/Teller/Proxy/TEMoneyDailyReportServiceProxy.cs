/*
 * Gives PageServiceProxy the remote TEMoneyDailyReportService path and declares no methods, so
 * only inherited members are called.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Teller.Proxy
{
    public class TEMoneyDailyReportServiceProxy : PageServiceProxy
    {
    public TEMoneyDailyReportServiceProxy() : base("CarpaServer/CarpaServer.Teller.TEMoneyDailyReportService.ajax"){}
    }
}
