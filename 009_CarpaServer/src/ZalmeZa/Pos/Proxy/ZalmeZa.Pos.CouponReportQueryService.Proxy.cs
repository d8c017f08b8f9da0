/*
 * Provides one callback-only call, GetCouponInfo, which sends three strings to one ajax service
 * path and expects an IList result.
 */
using Carpa.Collections;
using Carpa.Net;
using System.Collections;

namespace ZalmeZa.Pos.Proxy
{
     public class CouponReportQueryServiceProxy : PageServiceProxy
	 {    
          public CouponReportQueryServiceProxy():base("ZalmeZa/ZalmeZa.Pos.CouponReportQueryService.ajax")
          { }


          /// <summary>
          /// The keys are listed in the order database, eid, queryparamjson, and the values follow
          /// in that same order.
          /// </summary>
          public void GetCouponInfo(string database,string eid,string queryparamjson, WebServiceSucceedEventHandler<IList> onSuccess)
          {
               Invoke<IList>("GetCouponInfo",new HashObject(new string[]{"database","eid","queryparamjson"},database,eid,queryparamjson),onSuccess,null);
          }

     }
     
}
