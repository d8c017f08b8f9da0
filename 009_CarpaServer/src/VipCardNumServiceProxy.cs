/*
 * Binds a page service proxy to the VipCardNumService ajax path and declares no calls of its own.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Text;using Carpa.Collections;namespace CarpaServer.QP.Nvip.Proxy{

    public class VipCardNumServiceProxy : Carpa.Net.PageServiceProxy
    {
        public VipCardNumServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Nvip.VipCardNumService.ajax")
        {
        }
    }}
