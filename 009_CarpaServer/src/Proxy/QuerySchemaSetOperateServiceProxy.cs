/*
 * Drives the remote QuerySchemaSetOperateService for a scheme screen: it fetches Zt lists, checks
 * Zt connections, counts matches and saves new or edited schemes. Every method builds a HashObject
 * from parallel key and value arrays and hands it to Invoke together with the remote method name.
 * Methods offered in two forms share the same argument pack; the callback form returns nothing and
 * delivers its result to onSuccess, while the other returns the result cast to IList. GetSameNum,
 * SaveData and SaveEditData exist only in callback form, so their results cannot be read
 * synchronously.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Proxy
{
    public class QuerySchemaSetOperateServiceProxy : PageServiceProxy
    {
    public QuerySchemaSetOperateServiceProxy() : base("CarpaServer/CarpaServer.QuerySchemaSetOperateService.ajax"){}
    public void GetZtList(IHashObject paramList, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
    {
    // paramList is forwarded as one nested hash object under the key paramList, not spread into
    // separate keys.
    Invoke<System.Collections.IList>("GetZtList", new Carpa.Collections.HashObject(new string[]{"paramList"}, new object[]{paramList}),  onSuccess, null);
    }
    public System.Collections.IList GetZtList(IHashObject paramList)
    {
        return (System.Collections.IList)Invoke<System.Collections.IList>("GetZtList", new Carpa.Collections.HashObject(new string[]{"paramList"}, new object[]{paramList}));
    }
    /// <summary>
    /// Five keys are matched to five values by position; for example, ruletype sits fifth in both
    /// arrays, so reordering only one array would send each value under the wrong name.
    /// </summary>
    public void SaveData(string schemename,string schemeexplain,IHashObject paramList,System.Collections.IList selectedList,int ruletype, WebServiceSucceedEventHandler onSuccess)
    {
    Invoke("SaveData", new Carpa.Collections.HashObject(new string[]{"schemename","schemeexplain","paramList","selectedList","ruletype"}, new object[]{schemename,schemeexplain,paramList,selectedList,ruletype}),  onSuccess, null);
    }
    /// <summary>
    /// Takes the same five values as SaveData plus schemeid at the front and masterIsdefault at the
    /// end, giving seven keys paired with seven values in the same order.
    /// </summary>
    public void SaveEditData(string schemeid,string schemename,string schemeexplain,IHashObject paramList,System.Collections.IList selectedList,int ruletype,int masterIsdefault, WebServiceSucceedEventHandler onSuccess)
    {
    Invoke("SaveEditData", new Carpa.Collections.HashObject(new string[]{"schemeid","schemename","schemeexplain","paramList","selectedList","ruletype","masterIsdefault"}, new object[]{schemeid,schemename,schemeexplain,paramList,selectedList,ruletype,masterIsdefault}),  onSuccess, null);
    }
    public void GetNewZtNameList(string schemeid, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
    {
    Invoke<System.Collections.IList>("GetNewZtNameList", new Carpa.Collections.HashObject(new string[]{"schemeid"}, new object[]{schemeid}),  onSuccess, null);
    }
    public System.Collections.IList GetNewZtNameList(string schemeid)
    {
        // Sends only schemeid and returns the list cast to IList, whereas the callback overload
        // above returns nothing and leaves the list to onSuccess.
        return (System.Collections.IList)Invoke<System.Collections.IList>("GetNewZtNameList", new Carpa.Collections.HashObject(new string[]{"schemeid"}, new object[]{schemeid}));
    }
    /// <summary>
    /// The result arrives as an IHashObject inside onSuccess; no overload returns it directly.
    /// </summary>
    public void GetSameNum(System.Collections.IList selectedList,int ruletype, WebServiceSucceedEventHandler<IHashObject> onSuccess)
    {
    Invoke<IHashObject>("GetSameNum", new Carpa.Collections.HashObject(new string[]{"selectedList","ruletype"}, new object[]{selectedList,ruletype}),  onSuccess, null);
    }
    public void checkZtConnection(System.Collections.IList selectedList, WebServiceSucceedEventHandler onSuccess)
    {
    Invoke("checkZtConnection", new Carpa.Collections.HashObject(new string[]{"selectedList"}, new object[]{selectedList}),  onSuccess, null);
    }
    /// <summary>
    /// Sends the same selectedList as the callback overload but declares no return value, so any
    /// result from the remote call is not handed back to the caller.
    /// </summary>
    public void checkZtConnection(System.Collections.IList selectedList)
    {
        Invoke("checkZtConnection", new Carpa.Collections.HashObject(new string[]{"selectedList"}, new object[]{selectedList}));
    }
    }
}
