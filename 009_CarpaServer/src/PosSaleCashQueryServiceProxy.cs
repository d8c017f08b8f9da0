/*
 * Binds a page service proxy to the PosSaleCashQueryService ajax path and declares no calls beyond
 * its constructor.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Text;using Carpa.Collections;namespace CarpaServer.QP.Pose.Proxy{

    public class PosSaleCashQueryServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PosSaleCashQueryServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Pose.PosSaleCashQueryService.ajax")
        {
        }
    }}
