/*
 * Points PageServiceProxy at the EmployeeLiftPtypeDetailBaseService endpoint and declares no
 * remote calls of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Stat.Proxy{
public class EmployeeLiftPtypeDetailBaseServiceProxy : PageServiceProxy{
public EmployeeLiftPtypeDetailBaseServiceProxy() : base("CarpaServer/CarpaServer.Stat.EmployeeLiftPtypeDetailBaseService.ajax"){
}
}
}
