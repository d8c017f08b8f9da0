using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Crm.Proxy
{
    /// <summary>
    /// The page service of the schedule input (Crm/CrmScheduleInput).
    /// </summary>
    public class CrmScheduleInputServiceProxy : PageServiceProxy
    {
        public CrmScheduleInputServiceProxy()
            : base("CarpaServer/CarpaServer.Crm.CrmScheduleInputService.ajax")
        {
        }

        /// <summary>
        /// The schedule that param names.
        /// </summary>
        public void GetScheduleDetails(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("GetScheduleDetails", new[] { "param" }, new object[] { param }, onSuccess);
        }

        /// <summary>
        /// Adds or changes the schedule.
        /// </summary>
        public void ModifySchedule(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("ModifySchedule", new[] { "data" }, new object[] { data }, onSuccess);
        }
    }
}
