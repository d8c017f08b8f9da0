/*
 * Proxy bound to the QueyConditionsService path under Common. It declares no operations beyond its
 * constructor.
 */
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Common;

namespace CarpaServer.Common.Proxy
{
    public class QueyConditionsServiceProxy : Carpa.Net.PageServiceProxy
    {
        public QueyConditionsServiceProxy() : base("CarpaServer/CarpaServer.Common.QueyConditionsService.ajax") { }


	}
}
