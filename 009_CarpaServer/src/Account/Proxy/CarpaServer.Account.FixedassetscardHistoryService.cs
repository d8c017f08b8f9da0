/*
 * Points PageServiceProxy at the FixedassetscardHistoryService endpoint and declares no further
 * calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Account.Proxy{
public class FixedassetscardHistoryServiceProxy : PageServiceProxy{
public FixedassetscardHistoryServiceProxy() : base("CarpaServer/CarpaServer.Account.FixedassetscardHistoryService.ajax"){
}
}
}
