/*
 * Proxy for ScheduleService. AddSchedule and ModifySchedule have the same shape: each sends the
 * caller's hash under key "data" and hands the returned IHashObject to onSuccess.
 */
namespace CarpaServer.Crm.Proxy
{
    using Carpa.Collections;
    using Carpa.Net;

    public class ScheduleServiceProxy : PageServiceProxy
    {
        public ScheduleServiceProxy() : base("CarpaServer/CarpaServer.Crm.ScheduleService.ajax")
        {
        }

        public void AddSchedule(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Only the remote method name sets this call apart from ModifySchedule.
            base.Invoke<IHashObject>
            (
                "AddSchedule",
                new HashObject(
                    new string[] { "data" },
                    new object[] { data }
                ),
                onSuccess
            );
        }


        public void ModifySchedule(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Uses the same "data" key as AddSchedule, so callers build the argument the same way
            // for both calls.
            base.Invoke<IHashObject>
            (
                "ModifySchedule",
                new HashObject(
                    new string[] { "data" },
                    new object[] { data }
                ),
                onSuccess
            );
        }
    }
}
