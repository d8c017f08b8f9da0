/*
 * Binds a page service proxy to the IsBackupMsgBoxService ajax path and declares no calls of its
 * own.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Text;using Carpa.Collections;namespace CarpaServer.Test.Proxy{

    public class IsBackupMsgBoxServiceProxy : Carpa.Net.PageServiceProxy
    {
        public IsBackupMsgBoxServiceProxy()
            : base("CarpaServer/CarpaServer.Test.IsBackupMsgBoxService.ajax")
        {
        }
    }}
