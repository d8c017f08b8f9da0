/*
 * Points PageServiceProxy at the EmployeeLiftSubService endpoint and declares no further calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stat.Proxy{
public class EmployeeLiftSubServiceProxy : PageServiceProxy{
public EmployeeLiftSubServiceProxy() : base("CarpaServer/CarpaServer.Stat.EmployeeLiftSubService.ajax"){
}
}
}
