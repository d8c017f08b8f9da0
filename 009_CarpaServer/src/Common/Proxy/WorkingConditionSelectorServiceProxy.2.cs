/*
 * Proxy bound to the Common WorkingConditionSelectorService path. Its body holds only the
 * constructor that supplies that path.
 */
using Carpa.Collections;
using Carpa.Net;
using Carpa.ComponentModel.Opertion;

namespace CarpaServer.Common.Proxy
{
    public class WorkingConditionSelectorServiceProxy : Carpa.Net.PageServiceProxy
    {
        public WorkingConditionSelectorServiceProxy() : base("CarpaServer/CarpaServer.Common.WorkingConditionSelectorService.ajax") { }


	}
}
