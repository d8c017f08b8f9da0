/*
 * Forwards requests to one remote login service, naming each operation by a string. The operations
 * cover account and database lists, a database check, theme bytes, the login mode, and two login
 * calls that each send a user hash object. Each method packs its arguments into a HashObject keyed
 * by the parameter names, or an empty one when there are none. For CheckDataBase, GetTheme and
 * GetloginMode there are two overloads that build the same argument hash. One hands the result to
 * an onSuccess callback and passes null as Invoke's last argument; the other returns Invoke's
 * result directly.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Proxy {
    public class LoginServiceProxy : PageServiceProxy {
        public LoginServiceProxy():base("CarpaServer/CarpaServer.LoginService.ajax"){}
        /// <summary>
        /// Sends an empty HashObject because this operation takes no arguments.
        /// </summary>
        public void GetAccountListData(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            base.Invoke<System.Collections.IList>("GetAccountListData",new HashObject(),onSuccess,null);
        }
        public void CheckDataBase(string AccountName,WebServiceSucceedEventHandler<bool> onSuccess) {
            base.Invoke<bool>("CheckDataBase",new HashObject(new String[]{"AccountName"},AccountName),onSuccess,null);
        }
        /// <summary>
        /// Uses the same operation name and "AccountName" key as the overload above, but returns
        /// Invoke's result instead of taking a callback.
        /// </summary>
        public bool CheckDataBase(string AccountName) {
            return base.Invoke<bool>("CheckDataBase",new HashObject(new String[]{"AccountName"},AccountName));
        }
        public void GetTheme(WebServiceSucceedEventHandler<byte[]> onSuccess) {
            base.Invoke<byte[]>("GetTheme",new HashObject(),onSuccess,null);
        }
        public byte[] GetTheme() {
            return base.Invoke<byte[]>("GetTheme",new HashObject());
        }
        public void GetResetAccountList(string type,WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            base.Invoke<System.Collections.IList>("GetResetAccountList",new HashObject(new String[]{"type"},type),onSuccess,null);
        }
        /// <summary>
        /// The operation names "sysadminLogin" and "GetloginMode" are passed exactly as written, so
        /// changing their case changes which remote operation is named.
        /// </summary>
        public void sysadminLogin(Carpa.Collections.IHashObject user,WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("sysadminLogin",new HashObject(new String[]{"user"},user),onSuccess,null);
        }
        public void UserLogin(Carpa.Collections.IHashObject user,WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            base.Invoke<Carpa.Collections.IHashObject>("UserLogin",new HashObject(new String[]{"user"},user),onSuccess,null);
        }
        public void GetloginMode(WebServiceSucceedEventHandler<CarpaServer.Utils.Proxy.LoginModeEnum> onSuccess) {
            base.Invoke<CarpaServer.Utils.Proxy.LoginModeEnum>("GetloginMode",new HashObject(),onSuccess,null);
        }
        public CarpaServer.Utils.Proxy.LoginModeEnum GetloginMode() {
            return base.Invoke<CarpaServer.Utils.Proxy.LoginModeEnum>("GetloginMode",new HashObject());
        }
        /// <summary>
        /// Unlike GetAccountListData, this list request sends the user hash object under the key
        /// "user".
        /// </summary>
        public void GetDataBaseList(Carpa.Collections.IHashObject user,WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            base.Invoke<System.Collections.IList>("GetDataBaseList",new HashObject(new String[]{"user"},user),onSuccess,null);
        }
    }
}
