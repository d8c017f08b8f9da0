/*
 * Binds a page service proxy to the SaleOrderMxQueryService ajax path and adds no calls of its
 * own.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Text;using Carpa.Collections;namespace CarpaServer.Sale.Proxy{

    public class SaleOrderMxQueryServiceProxy : Carpa.Net.PageServiceProxy
    {
        public SaleOrderMxQueryServiceProxy()
            : base("CarpaServer/CarpaServer.Sale.SaleOrderMxQueryService.ajax")
        {
        }
    }}
