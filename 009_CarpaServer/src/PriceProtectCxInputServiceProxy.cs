/*
 * Binds a page service proxy to the PriceProtectCxInputService ajax path, with no calls beyond its
 * constructor.
 */
using System;using System.Collections.Generic;using System.Text;using Carpa.Collections;namespace CarpaServer.PriceProtect.Proxy{

    public class PriceProtectCxInputServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PriceProtectCxInputServiceProxy()
            : base("CarpaServer/CarpaServer.PriceProtect.PriceProtectCxInputService.ajax")
        {
        }
    }}
