/*
 * Forwards calls to the remote AuxiliaryAccountService at the .ajax address given to the base
 * constructor. Each operation is offered both with an onSuccess handler and as a call that returns
 * the result.
 */
using System.Collections;
using System.Collections.Generic;
using System.Web;

using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.AC.Proxy
{
    using CarpaServer;

    public class AuxiliaryAccountServiceProxy : PageServiceProxy
    {
        public AuxiliaryAccountServiceProxy()
            : base("CarpaServer/CarpaServer.AC.AuxiliaryAccountService.ajax")
        {
        }

        public void AssistCount(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            // AssistCount sends no arguments, so an empty HashObject is passed.
            this.Invoke<IList>("AssistCount", new HashObject(), onSuccess);
        }

        public IList AssistCount()
        {
            return this.Invoke<IList>("AssistCount", new HashObject());
        }

        public void GetCheckType(string usercode, string stypeid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // usercode and stypeid sit at index 0 and 1 of both arrays, so adding an argument
            // means adding its name and its value at the same position.
            this.Invoke("GetCheckType", new HashObject(new string[] { "usercode",
                "stypeid" }, new object[] { usercode, stypeid }), onSuccess);
        }

        public int GetCheckType(string usercode, string stypeid)
        {
            return this.Invoke<int>("GetCheckType", new HashObject(new string[] { "usercode",
                "stypeid" }, new object[] { usercode, stypeid }));
        } 


    }
}
