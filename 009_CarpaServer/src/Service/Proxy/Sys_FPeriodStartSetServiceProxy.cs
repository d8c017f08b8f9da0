/*
 * Calls the remote Sys_FPeriodStartSetService to load grid rows, ask whether a clear button should
 * show, run a check and save rows. Each read comes in two forms sharing one argument pack: one
 * delivers the result to onSuccess, the other returns it cast to IList, bool or int. Save exists
 * only in callback form and yields its string result through onSuccess.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Service.Proxy
{
    public class Sys_FPeriodStartSetServiceProxy : PageServiceProxy
    {
    public Sys_FPeriodStartSetServiceProxy() : base("CarpaServer/CarpaServer.Service.Sys_FPeriodStartSetService.ajax"){}
    public void GetGridList(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
    {
    // A call without parameters still sends a HashObject, built from two empty arrays, so the
    // remote side receives zero named arguments.
    Invoke<System.Collections.IList>("GetGridList", new Carpa.Collections.HashObject(new string[]{}, new object[]{}),  onSuccess, null);
    }
    public System.Collections.IList GetGridList()
    {
        return (System.Collections.IList)Invoke<System.Collections.IList>("GetGridList", new Carpa.Collections.HashObject(new string[]{}, new object[]{}));
    }
    public void ClearBtnIsVisible( WebServiceSucceedEventHandler<bool> onSuccess)
    {
        Invoke<bool>("ClearBtnIsVisible", new Carpa.Collections.HashObject(new string[]{}, new object[]{}), onSuccess, null);
    }
    public bool ClearBtnIsVisible()
    {
        // The result is cast to bool; the callback overload above delivers the same value through
        // onSuccess instead.
        return (bool)Invoke<bool>("ClearBtnIsVisible", new Carpa.Collections.HashObject(new string[]{}, new object[]{}));
    }
    public void GetCheckResult(IHashObject par, WebServiceSucceedEventHandler<int> onSuccess)
    {
    Invoke<int>("GetCheckResult", new Carpa.Collections.HashObject(new string[]{"par"}, new object[]{par}),  onSuccess, null);
    }
    public int GetCheckResult(IHashObject par)
    {
        // par is forwarded whole under one key, and the integer result is cast to int before it is
        // returned.
        return (int)Invoke<int>("GetCheckResult", new Carpa.Collections.HashObject(new string[]{"par"}, new object[]{par}));
    }
    public void Save(System.Collections.IList data, WebServiceSucceedEventHandler<string> onSuccess)
    {
    // The IList of rows is sent as one value under the key data, and the string result reaches the
    // caller only through onSuccess.
    Invoke<string>("Save", new Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data}),  onSuccess, null);
    }
    }
}
