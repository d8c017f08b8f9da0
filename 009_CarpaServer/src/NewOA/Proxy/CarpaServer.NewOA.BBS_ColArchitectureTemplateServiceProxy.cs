/*
 * Points a page service proxy at the BBS_ColArchitectureTemplateService ajax endpoint and adds no
 * calls of its own.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.NewOA.Proxy
{
    public class BBS_ColArchitectureTemplateServiceProxy : PageServiceProxy
    {
        public BBS_ColArchitectureTemplateServiceProxy()
            : base("CarpaServer/CarpaServer.NewOA.BBS_ColArchitectureTemplateService.ajax") { }
    }
}
