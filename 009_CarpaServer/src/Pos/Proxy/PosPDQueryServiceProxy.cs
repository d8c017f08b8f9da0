/*
 * Sends POS stocktake requests to the PosPDQueryService page service through the inherited Invoke.
 * Each method's arguments are packed into a named HashObject, and results are returned only
 * through the success handler.
 */
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Pos.Proxy
{
    public class PosPDQueryServiceProxy:PageServiceProxy
    {
        public PosPDQueryServiceProxy()
            : base(
        "CarpaServer/CarpaServer.Pos.PosPDQueryService.ajax")
        { 
        
        }

       /// <summary>
       /// 凭pos盘点生成盘点单
       /// </summary>
       public void CreatPDBill(IHashObject rowData, int MustDone, WebServiceSucceedEventHandler<int> onSuccess)
       {
           // MustDone travels as a plain int beside the row hash object, and the int result goes
           // to onSuccess.
           this.Invoke<int>("CreatPDBill", new HashObject(
       new string[] { "rowData", "MustDone" },
       new object[] { rowData, MustDone }), onSuccess, null);
       }

       /// <summary>
       /// 批量开单
       /// </summary>
       public void BatchCreate(IList gridData, WebServiceSucceedEventHandler<bool> onSuccess)
       {
           this.Invoke<bool>("BatchCreate", new HashObject(
       new string[] { "gridData"},
       new object[] { gridData}), onSuccess, null);
       }

    }

}
