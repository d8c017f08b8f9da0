/*
 * Wraps the payment calls of the remote GatheringService: starting Wx and Alipay payments,
 * querying a Wx order, reading a received-payment count, saving a payment record and reading an
 * overrun price. Every method except SavePay's extra payType argument passes money amounts as
 * strings, so any formatting or parsing happens outside this class. Each call has a callback form
 * that returns nothing and a form that returns the result cast to string, int, bool or decimal;
 * both forms send identical keys and values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    public class GatheringServiceProxy : PageServiceProxy
    {
    public GatheringServiceProxy() : base("CarpaServer/CarpaServer.Vch.GatheringService.ajax"){}
    public void WxPay(string detail,string money,string payCode,string trade_no, WebServiceSucceedEventHandler<string> onSuccess)
    {
    // The trade number is sent under the key trade_no here but under tradeNo in WxQueryOrder, so
    // each key must be kept exactly as the matching remote parameter expects.
    Invoke<string>("WxPay", new Carpa.Collections.HashObject(new string[]{"detail","money","payCode","trade_no"}, new object[]{detail,money,payCode,trade_no}),  onSuccess, null);
    }
    public string WxPay(string detail,string money,string payCode,string trade_no)
    {
        return (string)Invoke<string>("WxPay", new Carpa.Collections.HashObject(new string[]{"detail","money","payCode","trade_no"}, new object[]{detail,money,payCode,trade_no}));
    }
    public void WxQueryOrder(string tradeNo, WebServiceSucceedEventHandler<string> onSuccess)
    {
    Invoke<string>("WxQueryOrder", new Carpa.Collections.HashObject(new string[]{"tradeNo"}, new object[]{tradeNo}),  onSuccess, null);
    }
    public string WxQueryOrder(string tradeNo)
    {
        return (string)Invoke<string>("WxQueryOrder", new Carpa.Collections.HashObject(new string[]{"tradeNo"}, new object[]{tradeNo}));
    }
    public void AlipayPay(string billCode,string payCode,string money, WebServiceSucceedEventHandler<string> onSuccess)
    {
    // The order here is billCode, payCode, money, which differs from WxPay where money comes
    // before payCode; keys and values are paired by position, so the two arrays must change
    // together.
    Invoke<string>("AlipayPay", new Carpa.Collections.HashObject(new string[]{"billCode","payCode","money"}, new object[]{billCode,payCode,money}),  onSuccess, null);
    }
    public string AlipayPay(string billCode,string payCode,string money)
    {
        return (string)Invoke<string>("AlipayPay", new Carpa.Collections.HashObject(new string[]{"billCode","payCode","money"}, new object[]{billCode,payCode,money}));
    }
    public void GetPayMentSreceived(WebServiceSucceedEventHandler<int> onSuccess)
    {
    // No arguments are needed, so both arrays are empty, and the count comes back as an int.
    Invoke<int>("GetPayMentSreceived", new Carpa.Collections.HashObject(new string[]{}, new object[]{}),  onSuccess, null);
    }
    public int GetPayMentSreceived()
    {
        return (int)Invoke<int>("GetPayMentSreceived", new Carpa.Collections.HashObject(new string[]{}, new object[]{}));
    }
    /// <summary>
    /// Seven keys are paired with seven values by position; for example, tradeNo is sixth and
    /// payType, the only int, is seventh in both arrays.
    /// </summary>
    public void SavePay(string billnumberId,string atypeId,string total,string nTotalMoney,string billtype,string tradeNo,int payType, WebServiceSucceedEventHandler<bool> onSuccess)
    {
    Invoke<bool>("SavePay", new Carpa.Collections.HashObject(new string[]{"billnumberId","atypeId","total","nTotalMoney","billtype","tradeNo","payType"}, new object[]{billnumberId,atypeId,total,nTotalMoney,billtype,tradeNo,payType}),  onSuccess, null);
    }
    public bool SavePay(string billnumberId,string atypeId,string total,string nTotalMoney,string billtype,string tradeNo,int payType)
    {
        return (bool)Invoke<bool>("SavePay", new Carpa.Collections.HashObject(new string[]{"billnumberId","atypeId","total","nTotalMoney","billtype","tradeNo","payType"}, new object[]{billnumberId,atypeId,total,nTotalMoney,billtype,tradeNo,payType}));
    }
    /// <summary>
    /// Unlike the other calls, the bill id and bill type are sent as ints, and the price comes back
    /// as a decimal.
    /// </summary>
    public void GetOverrunPrice(int billNumberId,int billtype, WebServiceSucceedEventHandler<decimal> onSuccess)
    {
    Invoke<decimal>("GetOverrunPrice", new Carpa.Collections.HashObject(new string[]{"billNumberId","billtype"}, new object[]{billNumberId,billtype}),  onSuccess, null);
    }
    public decimal GetOverrunPrice(int billNumberId,int billtype)
    {
        // The result is cast to decimal before it is returned; the callback overload above passes
        // the same value to onSuccess instead.
        return (decimal)Invoke<decimal>("GetOverrunPrice", new Carpa.Collections.HashObject(new string[]{"billNumberId","billtype"}, new object[]{billNumberId,billtype}));
    }
    }
}
