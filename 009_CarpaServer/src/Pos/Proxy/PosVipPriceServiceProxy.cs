/*
 * Client-side proxy that forwards VIP card operations to the remote PosVipPriceService, whose path
 * the constructor hands to PageServiceProxy. Every method follows one pattern. It builds a
 * HashObject from a key array and a value array in matching order, then calls Invoke with the
 * remote method name, that HashObject, the caller's onSuccess handler and null. Results go to
 * onSuccess instead of being returned, and the handler's type argument (IHashObject, string,
 * IList, bool or int) sets the type the reply is read as. The class holds no fields of its own,
 * and no method here relies on another having run first.
 */
using System.Collections.Generic;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Pos.Proxy
{
    public class PosVipPriceServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Every Invoke in this class is sent to the service at this path, so the path must match
        /// the remote service name exactly.
        /// </summary>
        public PosVipPriceServiceProxy()
            : base("CarpaServer/CarpaServer.Pos.PosVipPriceService.ajax")
        {
        }

        /// <summary>
        /// upcent and downcent go into the value array as decimal values, so the amounts keep their
        /// decimal precision instead of being turned into text first.
        /// </summary>
        public void DoVipAdjust(string database, string vipcardcode, decimal upcent, decimal downcent, string reason, string etypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // Keys and values pair by position. A new parameter must go into both arrays at the
            // same index, or values would be sent under the wrong key.
            Invoke<IHashObject>("DoVipAdjust", new HashObject(new string[]{"database","vipcardcode","upcent","downcent","reason","etypeid"},new object[]{database,vipcardcode,upcent,downcent,reason,etypeid}), onSuccess, null);
        }

        public void ChangeVipPwd(string database, string newpwd, string cardid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("ChangeVipPwd", new HashObject(new string[]{"database","newpwd","cardid"},new object[]{database,newpwd,cardid}), onSuccess, null);
        }

        /// <summary>
        /// Looks up one product by pid and unitid for the given card type, and reads the reply as a
        /// single string.
        /// </summary>
        public void GetVipDiscountOrPrice(string vipcardtypeid, string pid, string unitid, string database, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke<string>("GetVipDiscountOrPrice", new HashObject(new string[]{"vipcardtypeid","pid","unitid","database"},new object[]{vipcardtypeid,pid,unitid,database}), onSuccess, null);
        }

        /// <summary>
        /// The table variant takes a single ptypeinfo string instead of separate product and unit
        /// ids, and reads the reply as an IList.
        /// </summary>
        public void GetVipDiscountOrPriceTable(string vipcardtypeid, string ptypeinfo, string database, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            Invoke<System.Collections.IList>("GetVipDiscountOrPriceTable", new HashObject(new string[]{"vipcardtypeid","ptypeinfo","database"},new object[]{vipcardtypeid,ptypeinfo,database}), onSuccess, null);
        }

        public void GetVipcardTypeInfo(string database, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            Invoke<System.Collections.IList>("GetVipcardTypeInfo", new HashObject(new string[]{"database"},new object[]{database}), onSuccess, null);
        }

        public void DeleteCard(string database, string vipcardid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("DeleteCard", new HashObject(new string[]{"database","vipcardid"},new object[]{database,vipcardid}), onSuccess, null);
        }

        /// <summary>
        /// The card details travel inside the paramjson string, so their shape is set by whatever
        /// builds that string, not by this signature.
        /// </summary>
        public void DoMakeVipCard(string database, string eid, string bid, string paramjson, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("DoMakeVipCard", new HashObject(new string[]{"database","eid","bid","paramjson"},new object[]{database,eid,bid,paramjson}), onSuccess, null);
        }

        /// <summary>
        /// cid is the only int argument here, and it is boxed into the value array next to the
        /// strings.
        /// </summary>
        public void GetMultAtypeInfo(string database, string filter, string etypeid, string stypeid, int cid, string btypeid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            Invoke<System.Collections.IList>("GetMultAtypeInfo", new HashObject(new string[]{"database","filter","etypeid","stypeid","cid","btypeid"},new object[]{database,filter,etypeid,stypeid,cid,btypeid}), onSuccess, null);
        }

        public void GetVipCardInfo(string database, string posid, string vipcardcode, string vipcardid, string eid, string billdate, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("GetVipCardInfo", new HashObject(new string[]{"database","posid","vipcardcode","vipcardid","eid","billdate"},new object[]{database,posid,vipcardcode,vipcardid,eid,billdate}), onSuccess, null);
        }

        /// <summary>
        /// The reply is read as bool, so the handler receives a plain true or false.
        /// </summary>
        public void CheckVipCardCode(string database, string vipcardcode, string vipcardid, string billdate, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("CheckVipCardCode", new HashObject(new string[]{"database","vipcardcode","vipcardid","billdate"},new object[]{database,vipcardcode,vipcardid,billdate}), onSuccess, null);
        }

        /// <summary>
        /// This call has the largest argument set, with eleven keys. VipCardID, BillDate,
        /// OperatorId and JFPayTotal keep capitalised key strings, unlike the other keys, so
        /// renaming one of these parameters must leave its key string unchanged.
        /// </summary>
        public void DoVipCzAndCharge(string database, string eid, string paramjson, int VipCardID, string BillDate, string OperatorId, string JFPayTotal, string details, int iscz, int isjf, int updatejf, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("DoVipCzAndCharge", new HashObject(new string[]{"database","eid","paramjson","VipCardID","BillDate","OperatorId","JFPayTotal","details","iscz","isjf","updatejf"},new object[]{database,eid,paramjson,VipCardID,BillDate,OperatorId,JFPayTotal,details,iscz,isjf,updatejf}), onSuccess, null);
        }

        public void DoVipCharge(string database, string eid, string paramjson, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("DoVipCharge", new HashObject(new string[]{"database","eid","paramjson"},new object[]{database,eid,paramjson}), onSuccess, null);
        }

        /// <summary>
        /// Besides the plain values, the caller's db IHashObject is sent as one argument entry
        /// nested inside the outgoing HashObject.
        /// </summary>
        public void GetReduceVipCardCent(int VipCardID, string BillDate, string OperatorId, string JFPayTotal, string database, IHashObject db, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke<string>("GetReduceVipCardCent", new HashObject(new string[]{"VipCardID","BillDate","OperatorId","JFPayTotal","database","db"},new object[]{VipCardID,BillDate,OperatorId,JFPayTotal,database,db}), onSuccess, null);
        }

        /// <summary>
        /// Sends the same VipCardID and db arguments as GetReduceVipCardCent, adds details, and
        /// reads the reply as int.
        /// </summary>
        public void GetPtypeVipCardCent(int VipCardID, string database, string details, IHashObject db, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("GetPtypeVipCardCent", new HashObject(new string[]{"VipCardID","database","details","db"},new object[]{VipCardID,database,details,db}), onSuccess, null);
        }

        /// <summary>
        /// The conversion request is carried in paramjson together with posid, and the reply is
        /// read as an IHashObject.
        /// </summary>
        public void DoVipCentToMoney(string database, string posid, string paramjson, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("DoVipCentToMoney", new HashObject(new string[]{"database","posid","paramjson"},new object[]{database,posid,paramjson}), onSuccess, null);
        }

        /// <summary>
        /// Returns the matching entries as an IList that is keyed by card number, POS and operator.
        /// </summary>
        public void GetVipCentToMoneyList(string database, string vipcardno, string posid, string operatorid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            Invoke<System.Collections.IList>("GetVipCentToMoneyList", new HashObject(new string[]{"database","vipcardno","posid","operatorid"},new object[]{database,vipcardno,posid,operatorid}), onSuccess, null);
        }
    }
}
