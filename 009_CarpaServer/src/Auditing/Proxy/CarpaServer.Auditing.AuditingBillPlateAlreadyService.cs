/*
 * Proxy for the AuditingBillPlateAlreadyService endpoint with one call, GetIsAuditing, whose int
 * result is passed to onSuccess.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Auditing.Proxy{
public class AuditingBillPlateAlreadyServiceProxy : PageServiceProxy{
public AuditingBillPlateAlreadyServiceProxy() : base("CarpaServer/CarpaServer.Auditing.AuditingBillPlateAlreadyService.ajax"){
}
    public void GetIsAuditing(int billnumberid, string billindextype, WebServiceSucceedEventHandler<int> onSuccess){
            // Two keys are sent. The name and value arrays pair up by position, so their order
            // must match.
            IHashObject hashObject = new HashObject(new String[] { "billnumberid", "billindextype" }, new Object[] { billnumberid, billindextype });
            Invoke<int>("GetIsAuditing", hashObject, onSuccess, null);
      }
}
}
