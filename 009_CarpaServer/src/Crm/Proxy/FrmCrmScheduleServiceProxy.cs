using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Crm.Proxy
{
    /// <summary>
    /// The page service of the schedule calendar (Crm/FrmCrmSchedule).
    /// </summary>
    public class FrmCrmScheduleServiceProxy : PageServiceProxy
    {
        public FrmCrmScheduleServiceProxy()
            : base("CarpaServer/CarpaServer.Crm.FrmCrmScheduleService.ajax")
        {
        }

        /// <summary>
        /// The schedules of the period that param names.
        /// </summary>
        public IHashObject GetScheduleList(IHashObject param)
        {
            return Invoke<IHashObject>("GetScheduleList", new[] { "param" }, new object[] { param });
        }

        /// <summary>
        /// The schedules of the period that param names.
        /// </summary>
        public void GetScheduleList(IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("GetScheduleList", new[] { "param" }, new object[] { param }, onSuccess);
        }

        /// <summary>
        /// Changes the schedule.
        /// </summary>
        public void ModifySchedule(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("ModifySchedule", new[] { "data" }, new object[] { data }, onSuccess);
        }
    }
}
