/*
 * Proxy for the LoginModeSelectService path. Its one call sends val and force as ints under keys
 * of the same names.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Text;using Carpa.Collections;namespace CarpaServer.Tray.Proxy{

    public class LoginModeSelectServiceProxy : Carpa.Net.PageServiceProxy
    {
        public LoginModeSelectServiceProxy()
            : base("CarpaServer/CarpaServer.Tray.LoginModeSelectService.ajax")
        {
        }
        /// <summary>
        /// Uses the non-generic Invoke and handler, so onSuccess gets no typed result value.
        /// </summary>
        public void UpdateMasterLoginModel(int val, int force, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("UpdateMasterLoginModel",new Carpa.Collections.HashObject(new string[]{"val","force"}, new object[]{val,force}), onSuccess, null);
        }


    }}
