/*
 * Binds a page service proxy to the ToolsQueryListService ajax path and declares nothing else.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Text;using Carpa.Collections;namespace CarpaServer.QP.Repair.Proxy{

    public class ToolsQueryListServiceProxy : Carpa.Net.PageServiceProxy
    {
        public ToolsQueryListServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Repair.ToolsQueryListService.ajax")
        {
        }
    }}
