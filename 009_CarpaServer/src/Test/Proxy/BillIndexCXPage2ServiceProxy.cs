/*
 * Two client proxies, for the ComputerDIYSystemService and BillIndexCXPage2Service ajax paths;
 * neither adds calls of its own beyond PageServiceProxy.
 */
using Carpa.Collections;
using Carpa.Net;


namespace CarpaServer.Test.Proxy
{
    public class ComputerDIYSystemServiceProxy : PageServiceProxy
    {
        public ComputerDIYSystemServiceProxy() : base("CarpaServer/CarpaServer.Test.ComputerDIYSystemService.ajax") { }

    }
}


namespace CarpaServer.Test.Proxy
{
    public class BillIndexCXPage2ServiceProxy : PageServiceProxy
    {
        public BillIndexCXPage2ServiceProxy() : base("CarpaServer/CarpaServer.Test.BillIndexCXPage2Service.ajax") { }

    }
}
