/*
 * Wraps eight calls to WarnListService. Each method puts its arguments into a HashObject under
 * keys spelled like the parameters. It passes that, the remote method name and onSuccess to the
 * inherited Invoke, with null as the fourth argument. Results arrive in the callback as Int32,
 * bool or string depending on the call. No method here returns a value directly, so every result
 * is read inside the handler.
 */
using System;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
    public class WarnListServiceProxy : PageServiceProxy
    {
        public WarnListServiceProxy()
            : base("CarpaServer/CarpaServer.Service.WarnListService.ajax")
        {
        }

        /// <summary>
        /// Pairs with UpdateAutoNotice below: both send etypeid and power under the same keys. This
        /// call reports an Int32 through the callback, while the update reports a bool.
        /// </summary>
        public void SelectAutoNotice(string etypeid, Int32 power, WebServiceSucceedEventHandler<Int32> onSuccess) 
        {
            this.Invoke<Int32>("SelectAutoNotice", 
                               new HashObject("etypeid" , etypeid,
                    "power" , power), 
                               onSuccess, 
                               null);
        }

        public void UpdateAutoNotice(string etypeid, Int32 power, Int32 notice, WebServiceSucceedEventHandler<bool> onSuccess) 
        {
            this.Invoke<bool>("UpdateAutoNotice", 
                              new HashObject("etypeid" , etypeid,
                    "power" , power,
                    "notice" , notice), 
                              onSuccess, 
                              null);
        }

        /// <summary>
        /// Sends six values. date travels as a string, so its format is whatever the caller
        /// supplies; this method neither parses nor checks it.
        /// </summary>
        public void WarnModify(Int32 method, Int32 id, Int32 type, string typeid, Int32 mode, string date, WebServiceSucceedEventHandler<bool> onSuccess) 
        {
            this.Invoke<bool>("WarnModify", 
                              new HashObject("method" , method,
                    "id" , id,
                    "type" , type,
                    "typeid" , typeid,
                    "mode" , mode,
                    "date" , date), 
                              onSuccess, 
                              null);
        }

        /// <summary>
        /// days is a string rather than a number and is forwarded without parsing or range checks.
        /// The same holds for UpdateAutoAlarmDays below.
        /// </summary>
        public void UpdateBirthdayRemindBufferDays(string days, WebServiceSucceedEventHandler<bool> onSuccess) 
        {
            this.Invoke<bool>("UpdateBirthdayRemindBufferDays", 
                              new HashObject("days" , days), 
                              onSuccess, 
                              null);
        }

        /// <summary>
        /// Takes no arguments and sends an empty HashObject, and the Int32 result comes back
        /// through onSuccess.
        /// </summary>
        public void SelectBillWarnDay(WebServiceSucceedEventHandler<Int32> onSuccess) 
        {
            this.Invoke<Int32>("SelectBillWarnDay",
                               new HashObject(), 
                               onSuccess, 
                               null);
        }

        public void UpdateAutoAlarmDays(string days, WebServiceSucceedEventHandler<bool> onSuccess) 
        {
            this.Invoke<bool>("UpdateAutoAlarmDays", 
                              new HashObject("days" , days), 
                              onSuccess, 
                              null);
        }

        /// <summary>
        /// DeleSchedule and CheckSchedule send the same single key, "schedulerId", and both report
        /// a string. They differ only in the remote method name.
        /// </summary>
        public void DeleSchedule(string schedulerId, WebServiceSucceedEventHandler<string> onSuccess) 
        {
            this.Invoke<string>("DeleSchedule", 
                                new HashObject("schedulerId" , schedulerId), 
                                onSuccess, 
                                null);
        }

        public void CheckSchedule(string schedulerId, WebServiceSucceedEventHandler<string> onSuccess) 
        {
            this.Invoke<string>("CheckSchedule", 
                                new HashObject("schedulerId" , schedulerId), 
                                onSuccess, 
                                null);
        }



    }
}
