/*
 * Client-side proxy for the main service page. Each public method becomes one Invoke on the
 * PageServiceProxy base: the remote method is named by string, and its arguments are packed into a
 * HashObject. Many calls exist only in a callback form, which hands onSuccess and null to Invoke.
 * Some also have a form that returns Invoke's result directly. The type given to Invoke
 * (IHashObject, IList, int, bool or string) matches the wrapper's return or callback type, so the
 * two must change together. The class keeps no state of its own beyond what the constructor hands
 * to the base.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace CarpaServer.Proxy
{
    public class MainServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Hands the relative service path to PageServiceProxy; every call below goes through the
        /// base built with this path.
        /// </summary>
        public MainServiceProxy()
            : base("CarpaServer/CarpaServer.MainService.ajax")
        {
        }

        /// <summary>
        /// The empty HashObject means no arguments are sent, and the IHashObject result reaches the
        /// caller through onSuccess, not as a return value.
        /// </summary>
        public void LoginDogCheck(WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("LoginDogCheck", new HashObject()
                , onSuccess, null);
        }
        /// <summary>
        /// Same remote call as the callback overload above, but returns the IHashObject from Invoke
        /// to the caller.
        /// </summary>
        public IHashObject LoginDogCheck()
        {
            return this.Invoke<IHashObject>("LoginDogCheck", new HashObject());
        }

        public void LoginCheck(WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("LoginCheck", new HashObject()
                , onSuccess, null);
        }
        public IHashObject LoginCheck()
        {
            return this.Invoke<IHashObject>("LoginCheck", new HashObject());
        }

        /// <summary>
        /// Only a callback form exists for this call, so a caller that needs the IHashObject must
        /// read it inside onSuccess.
        /// </summary>
        public void getManStypefperiod(WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("getManStypefperiod", new HashObject()
                , onSuccess, null);
        }

        /// <summary>
        /// Uses the untyped Invoke and handler, so unlike the generic calls no typed result is
        /// requested.
        /// </summary>
        public void setDefaultValue(WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("setDefaultValue", new HashObject()
                , onSuccess, null);
        }
        public void LoginIMOffline(WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("LoginIMOffline", new HashObject()
                , onSuccess, null);
        }

        public void ServerceForeach(WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("ServerceForeach", new HashObject()
                , onSuccess, null);
        }

        /// <summary>
        /// The result is typed as a non-generic IList, so its items come back as object and callers
        /// must cast them.
        /// </summary>
        public void GetOftenMenuData(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            this.Invoke<IList>("GetOftenMenuData", new HashObject()
                , onSuccess, null);
        }

        /// <summary>
        /// The date goes under the key date. Keys and values pair by position in the two arrays, so
        /// both arrays must keep the same length and order.
        /// </summary>
        public void GetNotes(DateTime date, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            this.Invoke<IList>("GetNotes", new HashObject(new string[] { "date" }, new Object[] { date })
                , onSuccess, null);
        }
        public IList GetNotes(DateTime date)
        {
            return this.Invoke<IList>("GetNotes", new HashObject(new string[] { "date" }, new Object[] { date }));
        }

        /// <summary>
        /// Sends id as the only argument and expects an int; the overload below returns that int
        /// directly.
        /// </summary>
        public void SaveScanTimes(string id, WebServiceSucceedEventHandler<int> onSuccess)
        {
            this.Invoke<int>("SaveScanTimes", new HashObject(new string[] { "id" }, new Object[] { id })
                , onSuccess, null);
        }
        public int SaveScanTimes(string id)
        {
            return this.Invoke<int>("SaveScanTimes", new HashObject(new string[] { "id" }, new Object[] { id }));
        }

        public void IsExists(string id, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("IsExists", new HashObject(new string[] { "id" }, new Object[] { id })
                , onSuccess, null);
        }
        /// <summary>
        /// Returning form of the same check; the bool from Invoke is passed straight back.
        /// </summary>
        public bool IsExists(string id)
        {
            return this.Invoke<bool>("IsExists", new HashObject(new string[] { "id" }, new Object[] { id }));
        }

        public void doOtherInfo(WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("doOtherInfo", new HashObject()
                , onSuccess, null);
        }

        public void checkLoginNet(WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("checkLoginNet", new HashObject()
                , onSuccess, null);
        }

        public void doSysProc(WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("doSysProc", new HashObject()
                , onSuccess, null);
        }

        public void GetUserAccount(WebServiceSucceedEventHandler<string> onSuccess)
        {
            this.Invoke<string>("GetUserAccount", new HashObject()
                , onSuccess, null);
        }

        public void GetIscheck(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("GetIscheck", new HashObject()
                , onSuccess, null);
        }

        public void getPeriod(WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("getPeriod", new HashObject()
                , onSuccess, null);
        }

        public void MessageFetchValueFromServer(WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("MessageFetchValueFromServer", new HashObject()
                , onSuccess, null);
        }

        /// <summary>
        /// status is passed as given, with no null or empty check before the call.
        /// </summary>
        public void changeOnlineUserStatus(string status, WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("changeOnlineUserStatus", new HashObject(new string[] { "status" }, new Object[] { status })
                , onSuccess, null);
        }

        /// <summary>
        /// Only a callback form exists, so the bool result is seen only inside onSuccess.
        /// </summary>
        public void Logout(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("Logout", new HashObject()
                , onSuccess, null);
        }

        public void CloseWindowLogout(WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("CloseWindowLogout", new HashObject()
                , onSuccess, null);
        }
        /// <summary>
        /// Overload without a callback: it calls the untyped Invoke and returns nothing to the
        /// caller.
        /// </summary>
        public void CloseWindowLogout()
        {
            this.Invoke("CloseWindowLogout", new HashObject());
        }

        public void RefreshWindow(WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("RefreshWindow", new HashObject()
                , onSuccess, null);
        }
        /// <summary>
        /// Like the overload above it, this sends an empty HashObject and hands no result back.
        /// </summary>
        public void RefreshWindow()
        {
            this.Invoke("RefreshWindow", new HashObject());
        }

        /// <summary>
        /// eventId travels under the key eventId, and the string reply is handed to onSuccess.
        /// </summary>
        public void AddEventLog(string eventId, WebServiceSucceedEventHandler<string> onSuccess)
        {
            this.Invoke<string>("AddEventLog", new HashObject(new string[] { "eventId" }, new Object[] { eventId })
                , onSuccess, null);
        }

        public void IsOpenPage(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("IsOpenPage", new HashObject()
                , onSuccess, null);
        }

        public void AttendanceRegist(WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("AttendanceRegist", new HashObject()
                , onSuccess, null);
        }

        /// <summary>
        /// The whole data object is nested under the single key data rather than spread into
        /// separate arguments, so the remote call receives one parameter named data.
        /// </summary>
        public void GetAttendanceLimt(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("GetAttendanceLimt", new HashObject(new string[] { "data" }, new Object[] { data })
                , onSuccess, null);
        }
    }
}
