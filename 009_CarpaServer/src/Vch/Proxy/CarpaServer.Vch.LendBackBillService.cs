/*
 * Points GoodsBillServiceProxy at the LendBackBillService endpoint and declares no further calls.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Vch.Proxy{
public class LendBackBillServiceProxy : GoodsBillServiceProxy{
public LendBackBillServiceProxy() : base("CarpaServer/CarpaServer.Vch.LendBackBillService.ajax"){
}
}
}
