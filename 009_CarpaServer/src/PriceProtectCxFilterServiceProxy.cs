/*
 * Binds a page service proxy to the PriceProtectCxFilterService ajax path, with no calls beyond
 * its constructor.
 */
using System;using System.Collections.Generic;using System.Text;using Carpa.Collections;namespace CarpaServer.PriceProtect.Proxy{

    public class PriceProtectCxFilterServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PriceProtectCxFilterServiceProxy()
            : base("CarpaServer/CarpaServer.PriceProtect.PriceProtectCxFilterService.ajax")
        {
        }
    }}
