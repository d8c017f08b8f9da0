/*
 * Client proxy with one call, UpdateDz, which puts btypeid and explain into a HashObject under
 * those exact keys and hands it to Invoke with a callback that receives no typed result.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Account.Proxy
{
    public class AccountDzsmServiceProxy : PageServiceProxy
    {
        public AccountDzsmServiceProxy() : base("CarpaServer/CarpaServer.Account.AccountDzsmService.ajax") { }     
        public void UpdateDz(System.String btypeid, System.String explain, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("UpdateDz", new HashObject(new string[]{"btypeid", "explain"}, new object[]{btypeid, explain}), onSuccess);
        }

    }
}
