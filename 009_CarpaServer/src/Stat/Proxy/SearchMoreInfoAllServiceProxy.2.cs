/*
 * Proxy holding only the SearchMoreInfoAllService endpoint path; it declares no operations, so its
 * calls come from PageServiceProxy.
 */
using Carpa.Messages;
using Carpa.Collections;
using Carpa.Data.Query;
using Carpa.Data;
using Carpa.Net;
using Carpa.Formula;
using Carpa.Enums;

namespace CarpaServer.Stat.Proxy {
    public class SearchMoreInfoAllServiceProxy : Carpa.Net.PageServiceProxy {
        public SearchMoreInfoAllServiceProxy()
            : base("CarpaServer/CarpaServer.Stat.SearchMoreInfoAllService.ajax") {
        }
    }
}
