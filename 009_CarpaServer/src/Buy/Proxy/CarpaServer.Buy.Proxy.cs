/*
 * Proxy for the BuyRequestPlanSolveService path whose two calls use the non-generic Invoke, so no
 * value comes back and onSuccess takes no arguments.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Buy.Proxy
{
    public class BuyRequestPlanSolveServiceProxy : PageServiceProxy
    {
		public BuyRequestPlanSolveServiceProxy () : base("CarpaServer/CarpaServer.Buy.BuyRequestPlanSolveService.ajax")
		{
		}
			
        /// <summary>
        /// idlist is sent as a single string beside state and feedback, in that name order;
        /// onSuccess only signals that the call finished.
        /// </summary>
        public void UpDateState(string idlist, int state, string feedback, WebServiceSucceedEventHandler onSuccess)
        {
            string name = "UpDateState";
            string[] paramsName = { "idlist", "state", "feedback" };
            object[] paramsValue = { idlist, state, feedback };

            Invoke(name, new HashObject(paramsName, paramsValue), delegate()
            {
                onSuccess();
            }, null);
        }

        public void UpdateDistributeState(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            string name = "UpdateDistributeState";
            string[] paramsName = { "data" };
            object[] paramsValue = { data };

            Invoke(name, new HashObject(paramsName, paramsValue), delegate()
            {
                onSuccess();
            }, null);
        }

    }
}
