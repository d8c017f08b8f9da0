/*
 * Binds a page proxy to the TodayThemeService ajax path and adds no calls of its own.
 */
using System.Windows;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.PersonalHomePage.Proxy {
    public class TodayThemeServiceProxy : PageServiceProxy {
        public TodayThemeServiceProxy()
            : base("CarpaServer/CarpaServer.PersonalHomePage.TodayThemeService.ajax") { }
    }
}
