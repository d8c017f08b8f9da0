/*
 * Gives PageServiceProxy the remote CouponOutStockBillService path; the class adds no methods and
 * relies on inherited members only.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    public class CouponOutStockBillServiceProxy : PageServiceProxy
    {
    public CouponOutStockBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.CouponOutStockBillService.ajax"){}
    }
}
