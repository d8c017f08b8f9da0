/*
 * Binds a page service proxy to the Stype_PmPriceSelPriceService ajax path and declares nothing
 * else.
 */
using System;using System.Collections.Generic;using System.Text;using Carpa.Collections;namespace CarpaServer.PriceInfo.Proxy{

    public class Stype_PmPriceSelPriceServiceProxy : Carpa.Net.PageServiceProxy
    {
        public Stype_PmPriceSelPriceServiceProxy()
            : base("CarpaServer/CarpaServer.PriceInfo.Stype_PmPriceSelPriceService.ajax")
        {
        }
    }}
