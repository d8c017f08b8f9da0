/*
 * Binds PageServiceProxy to the Account PayRecDetailsService path and declares no methods, so
 * whatever it offers comes from the base class.
 */
namespace CarpaServer.Account.Proxy{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using Carpa.Collections;
    using Carpa.Net;

    public class PayRecDetailsServiceProxy : PageServiceProxy {
        
        public PayRecDetailsServiceProxy() : 
                base("CarpaServer/CarpaServer.Account.PayRecDetailsService.ajax") {
        }
    }
}
