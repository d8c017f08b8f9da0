/*
 * Client proxy that forwards two calls, GetFyearOrFperiod and IsSelfVerify, to the service path
 * given to the base constructor. Each call comes in a handler form that returns nothing and passes
 * the result to onSuccess, and a direct form that returns what base Invoke yields. Both forms wrap
 * the argument in a HashObject keyed by its name.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.AC.ACReport.Proxy
{
    public class Ac_Balance_SumQueryConditionServiceProxy : PageServiceProxy
    {
        public Ac_Balance_SumQueryConditionServiceProxy() : base("CarpaServer/CarpaServer.AC.ACReport.Ac_Balance_SumQueryConditionService.ajax")
        {
        }

        public void GetFyearOrFperiod(IHashObject par, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // The argument is sent under the string key, not under the C# parameter name, so
            // renaming the parameter alone changes nothing remotely.
            base.Invoke<IHashObject>("GetFyearOrFperiod", new HashObject(new string[] {"par"}, new object[] { par }), onSuccess);
        }

        public IHashObject GetFyearOrFperiod(IHashObject par)
        {
            return base.Invoke<IHashObject>("GetFyearOrFperiod", new HashObject(new string[] { "par" }, new object[] { par }));
        }

        public void IsSelfVerify(string stypeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("IsSelfVerify", new HashObject(new string[] {"stypeid"}, new object[] { stypeid }), onSuccess);
        }

        public bool IsSelfVerify(string stypeid)
        {
            return base.Invoke<bool>("IsSelfVerify", new HashObject(new string[] { "stypeid" }, new object[] { stypeid }));
        }
    }
}
