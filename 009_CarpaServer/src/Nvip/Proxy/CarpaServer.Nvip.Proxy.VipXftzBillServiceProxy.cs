/*
 * Wraps the VipXftzBillService ajax endpoint. Most operations come as a pair: a callback form that
 * hands the result to a WebServiceSucceedEventHandler, and a blocking form that returns the result
 * of Invoke<T>. SaveAdjustData is the exception, with only a callback form that yields an int.
 * Every call packs its arguments into a HashObject whose literal keys are matched by position to
 * the values array.
 */
using Carpa.Net;
using Carpa.Collections;
using System;
using System.Data.Common;
using Carpa;

namespace CarpaServer.Nvip.Proxy
{
    public class VipXftzBillServiceProxy : PageServiceProxy
    {
        public VipXftzBillServiceProxy( ) : base("CarpaServer/CarpaServer.Nvip.VipXftzBillService.ajax")
        {
        }
        /// <summary>
        /// usercodeOrfullname goes as one string, and this proxy does not decide whether it holds a
        /// code or a name.
        /// </summary>
        public void Search( string usercodeOrfullname,WebServiceSucceedEventHandler<IHashObject> onSuccess )
        {
            Invoke("Search",new HashObject(new string[] { "usercodeOrfullname" },new object[] { usercodeOrfullname}),onSuccess);
        }
        public IHashObject Search( string usercodeOrfullname )
        {
            return Invoke<IHashObject>("Search",new HashObject(new string[] { "usercodeOrfullname" },new object[] { usercodeOrfullname}));
        }
        public void GetBname( string cardno,WebServiceSucceedEventHandler<IHashObject> onSuccess )
        {
            Invoke("GetBname",new HashObject(new string[] { "cardno" },new object[] { cardno}),onSuccess);
        }
        public IHashObject GetBname( string cardno )
        {
            return Invoke<IHashObject>("GetBname",new HashObject(new string[] { "cardno" },new object[] { cardno}));
        }
        public void GetBillCode( string ntype,string billdate,WebServiceSucceedEventHandler<string> onSuccess )
        {
            // billdate is a string here but a DateTime in GetVipDetail, so each operation receives
            // the date in a different form under the same key name.
            Invoke("GetBillCode",new HashObject(new string[] { "ntype","billdate" },new object[] { ntype,billdate}),onSuccess);
        }
        public string GetBillCode( string ntype,string billdate )
        {
            return Invoke<string>("GetBillCode",new HashObject(new string[] { "ntype","billdate" },new object[] { ntype,billdate}));
        }
        public void GetVipDetail( string vipcardcode,DateTime billdate,WebServiceSucceedEventHandler<IHashObject> onSuccess )
        {
            Invoke("GetVipDetail",new HashObject(new string[] { "vipcardcode","billdate" },new object[] { vipcardcode,billdate}),onSuccess);
        }
        public IHashObject GetVipDetail( string vipcardcode,DateTime billdate )
        {
            return Invoke<IHashObject>("GetVipDetail",new HashObject(new string[] { "vipcardcode","billdate" },new object[] { vipcardcode,billdate}));
        }
        public void SaveAdjustData( IHashObject obj,WebServiceSucceedEventHandler<int> onSuccess )
        {
            // Only the callback form exists, so callers that need the int must continue their work
            // inside onSuccess.
            Invoke("SaveAdjustData",new HashObject(new string[] { "obj" },new object[] { obj}),onSuccess);
        }
        public void ReadVipCardInfo( string vipcardid,WebServiceSucceedEventHandler<IHashObject> onSuccess )
        {
            Invoke("ReadVipCardInfo",new HashObject(new string[] { "vipcardid" },new object[] { vipcardid}),onSuccess);
        }
        public IHashObject ReadVipCardInfo( string vipcardid )
        {
            return Invoke<IHashObject>("ReadVipCardInfo",new HashObject(new string[] { "vipcardid" },new object[] { vipcardid}));
        }
    }
}
