/*
 * Client-side wrapper for the main service. The constructor binds every call to one service
 * address, and each method forwards to Invoke with a remote method name and a HashObject of named
 * arguments, which is empty when the method takes none. Most calls have a handler form, which
 * passes onSuccess and null as the last argument. Several also have a direct form that returns
 * Invoke's result. The class declares no fields of its own, so its methods share nothing but the
 * base proxy they call through.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Proxy {
    public class MainServiceProxy : PageServiceProxy {

        public MainServiceProxy()
            : base("CarpaServer/CarpaServer.MainService.ajax") {
        }
        
        public void CheckYcpRemindDays(WebServiceSucceedEventHandler<string> onSuccess) {
            // An empty HashObject stands for a call with no arguments; every parameterless method
            // below uses the same pattern.
            Invoke<string>("CheckYcpRemindDays", new HashObject(), onSuccess, null);
        }
        public void getWdShopUrl(WebServiceSucceedEventHandler<string> onSuccess) {
            Invoke<string>("getWdShopUrl", new HashObject(), onSuccess, null);
        }
        
        public void CheckPasswordModifyTime(string userid, WebServiceSucceedEventHandler<int> onSuccess) {
            // The string "userid" is the name Invoke receives for the argument, so renaming the C#
            // parameter leaves the call unchanged, while editing the string changes it.
            Invoke<int>("CheckPasswordModifyTime", new HashObject(new string[]{"userid"},new object[]{userid}), onSuccess, null);
        }
        
        public IHashObject GetVipICInfo() {
            return Invoke<IHashObject>("GetVipICInfo", new HashObject());
        }
        
        public IList GetAllLoginUser() {
            return Invoke<IList>("GetAllLoginUser", new HashObject());
        }
        
        public void getManStypefperiod(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("getManStypefperiod", new HashObject(), onSuccess, null);
        }
        
        /// <summary>
        /// The untyped handler form is used where the call yields no typed result for the caller.
        /// </summary>
        public void setDefaultValue(WebServiceSucceedEventHandler onSuccess) {
            Invoke("setDefaultValue", new HashObject(), onSuccess, null);
        }
        
        public void LoginIMOffline(WebServiceSucceedEventHandler onSuccess) {
            Invoke("LoginIMOffline", new HashObject(), onSuccess, null);
        }
        
        public void ServerceForeach(WebServiceSucceedEventHandler onSuccess) {
            Invoke("ServerceForeach", new HashObject(), onSuccess, null);
        }
        
        public void GetOftenMenuData(WebServiceSucceedEventHandler<IList> onSuccess) {
            Invoke<IList>("GetOftenMenuData", new HashObject(), onSuccess, null);
        }
        
        public void GetNotes(DateTime date, WebServiceSucceedEventHandler<IList> onSuccess) {
            Invoke<IList>("GetNotes", new HashObject(new string[]{"date"},new object[]{date}), onSuccess, null);
        }
        /// <summary>
        /// The handler and direct overloads build identical argument objects, so a change to the
        /// key or the value must be made in both.
        /// </summary>
        public IList GetNotes(DateTime date) {
            return Invoke<IList>("GetNotes", new HashObject(new string[]{"date"},new object[]{date}));
        }
        
        public void SaveScanTimes(string id, WebServiceSucceedEventHandler<int> onSuccess) {
            Invoke<int>("SaveScanTimes", new HashObject(new string[]{"id"},new object[]{id}), onSuccess, null);
        }
        public int SaveScanTimes(string id) {
            return Invoke<int>("SaveScanTimes", new HashObject(new string[]{"id"},new object[]{id}));
        }
        
        public void IsExists(string id, WebServiceSucceedEventHandler<bool> onSuccess) {
            Invoke<bool>("IsExists", new HashObject(new string[]{"id"},new object[]{id}), onSuccess, null);
        }
        public bool IsExists(string id) {
            return Invoke<bool>("IsExists", new HashObject(new string[]{"id"},new object[]{id}));
        }
        
        public void doOtherInfo(WebServiceSucceedEventHandler onSuccess) {
            Invoke("doOtherInfo", new HashObject(), onSuccess, null);
        }
        
        public void checkLoginNet(WebServiceSucceedEventHandler onSuccess) {
            Invoke("checkLoginNet", new HashObject(), onSuccess, null);
        }
        
        public void doSysProc(WebServiceSucceedEventHandler onSuccess) {
            Invoke("doSysProc", new HashObject(), onSuccess, null);
        }
        
        public void doMenuEventInfo(WebServiceSucceedEventHandler onSuccess) {
            Invoke("doMenuEventInfo", new HashObject(), onSuccess, null);
        }
        
        public void GetUserAccount(WebServiceSucceedEventHandler<string> onSuccess) {
            Invoke<string>("GetUserAccount", new HashObject(), onSuccess, null);
        }
        
        public void refreshBuffer(WebServiceSucceedEventHandler onSuccess) {
            Invoke("refreshBuffer", new HashObject(), onSuccess, null);
        }
        
        public void GetIscheck(WebServiceSucceedEventHandler<bool> onSuccess) {
            Invoke<bool>("GetIscheck", new HashObject(), onSuccess, null);
        }
        
        public void getPeriod(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            Invoke<IHashObject>("getPeriod", new HashObject(), onSuccess, null);
        }
        
        public void MessageFetchValueFromServer(WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // The client name differs from the remote one: this method asks the server for
            // FetchValueFromServer, not MessageFetchValueFromServer.
            Invoke<IHashObject>("FetchValueFromServer", new HashObject(), onSuccess, null);
        }
        
        public void changeOnlineUserStatus(string status, WebServiceSucceedEventHandler onSuccess) {
            Invoke("changeOnlineUserStatus", new HashObject(new string[]{"status"},new object[]{status}), onSuccess, null);
        }
        
        /// <summary>
        /// This Logout overload and the next one send the same empty call and differ only in
        /// handler type. This one expects a bool result and the next one takes none, so callers
        /// pick between them by the handler they pass.
        /// </summary>
        public void Logout(WebServiceSucceedEventHandler<bool> onSuccess) {
            Invoke<bool>("Logout", new HashObject(), onSuccess, null);
        }

        public void Logout(WebServiceSucceedEventHandler onSuccess) {
            Invoke("Logout", new HashObject(), onSuccess, null);
        }
        
        public void CloseWindowLogout(WebServiceSucceedEventHandler onSuccess) {
            Invoke("CloseWindowLogout", new HashObject(), onSuccess, null);
        }
        /// <summary>
        /// Direct form with neither a handler nor a return value; it only issues the same remote
        /// call as the handler form above.
        /// </summary>
        public void CloseWindowLogout() {
            Invoke("CloseWindowLogout", new HashObject());
        }
        
        public void RefreshWindow(WebServiceSucceedEventHandler onSuccess) {
            Invoke("RefreshWindow", new HashObject(), onSuccess, null);
        }
        public void RefreshWindow() {
            Invoke("RefreshWindow", new HashObject());
        }
        
        /// <summary>
        /// This AddEventLog overload and the next one use the same remote name with different
        /// argument sets: one key, eventId, here and three keys below, so they differ only in the
        /// keys sent.
        /// </summary>
        public void AddEventLog(string eventId, WebServiceSucceedEventHandler<string> onSuccess) {
            Invoke<string>("AddEventLog", new HashObject(new string[]{"eventId"},new object[]{eventId}), onSuccess, null);
        }
        
        public void AddEventLog(string summary, string distinction, int offset, WebServiceSucceedEventHandler onSuccess) {
            // Keys and values pair by position (summary, distinction, offset), so reordering one
            // array without the other would send each value under the wrong name.
            Invoke("AddEventLog", new HashObject(new string[]{"summary","distinction","offset"},new object[]{summary,distinction,offset}), onSuccess, null);
        }
        
        public void IsOpenPage(WebServiceSucceedEventHandler<bool> onSuccess) {
            Invoke<bool>("IsOpenPage", new HashObject(), onSuccess, null);
        }
        
        public void AttendanceRegist(WebServiceSucceedEventHandler onSuccess) {
            Invoke("AttendanceRegist", new HashObject(), onSuccess, null);
        }
        
        public void GetAttendanceLimt(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // The caller's data object is nested under the single key data rather than merged into
            // the argument object.
            Invoke<IHashObject>("GetAttendanceLimt", new HashObject(new string[]{"data"},new object[]{data}), onSuccess, null);
        }
        
        public void refreshUserOnlineData(WebServiceSucceedEventHandler onSuccess) {
            Invoke("refreshUserOnlineData", new HashObject(), onSuccess, null);
        }

        public void LoginDogCheck(WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Same pattern as the methods above, written with an explicit this and split over
            // lines; it sends the same kind of empty argument object.
            this.Invoke<IHashObject>("LoginDogCheck", new HashObject()
                , onSuccess, null);
        }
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

        public string GetServercfg(string name, string value, string mode, string defaultValue)
        {
            // Only a direct form exists for this call, and it returns the string from Invoke. Four
            // string values go out under keys that match their parameter names, in the same order
            // in both arrays. base.Invoke and the fully qualified HashObject resolve to the same
            // method and type used elsewhere, since this class declares no Invoke of its own.
            return base.Invoke<string>("GetServercfg", new Carpa.Collections.HashObject(new string[] { "name", "value", "mode", "defaultValue" }, new object[] { name, value, mode, defaultValue }));
        }
    }
}
