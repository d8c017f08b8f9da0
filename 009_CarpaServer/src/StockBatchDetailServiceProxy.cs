/*
 * Binds a page service proxy to the StockBatchDetailService ajax path and adds no calls of its
 * own.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Text;using Carpa.Collections;namespace CarpaServer.Stock.Proxy{

    public class StockBatchDetailServiceProxy : Carpa.Net.PageServiceProxy
    {
        public StockBatchDetailServiceProxy()
            : base("CarpaServer/CarpaServer.Stock.StockBatchDetailService.ajax")
        {
        }
    }}
