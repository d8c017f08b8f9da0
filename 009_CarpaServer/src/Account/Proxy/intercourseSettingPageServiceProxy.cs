/*
 * Passes the intercourseSettingPageService ajax path to PageServiceProxy and adds no operations of
 * its own.
 */
namespace CarpaServer.Account.Proxy {
    using Carpa.Net;
    using System.Runtime.CompilerServices;

    public class intercourseSettingPageServiceProxy : PageServiceProxy {
        public intercourseSettingPageServiceProxy() : base("CarpaServer/CarpaServer.Account.intercourseSettingPageService.ajax") {
        }
    }
}
