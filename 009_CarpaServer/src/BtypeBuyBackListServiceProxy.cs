/*
 * Binds a page service proxy to the BtypeBuyBackListService ajax path through its base constructor
 * and adds no calls of its own.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Text;using Carpa.Collections;namespace CarpaServer.Stat.Proxy{

    public class BtypeBuyBackListServiceProxy : Carpa.Net.PageServiceProxy
    {
        public BtypeBuyBackListServiceProxy()
            : base("CarpaServer/CarpaServer.Stat.BtypeBuyBackListService.ajax")
        {
        }
    }}
