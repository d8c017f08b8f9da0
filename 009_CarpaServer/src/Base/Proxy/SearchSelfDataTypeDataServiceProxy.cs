/*
 * Lets the client ask the remote SearchSelfDataTypeDataService for rows of one data type that
 * match a filter string. SearchData comes in two forms built on the same argument pack: one hands
 * the list to onSuccess and returns nothing, the other returns the list itself, cast to IList.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
    public class SearchSelfDataTypeDataServiceProxy : PageServiceProxy
    {
    public SearchSelfDataTypeDataServiceProxy() : base("CarpaServer/CarpaServer.Base.SearchSelfDataTypeDataService.ajax"){}
    public void SearchData(string datatypeid,string filter, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
    {
    // Keys and values are paired by position, so datatypeid and filter must stay in the same order
    // in both arrays.
    Invoke<System.Collections.IList>("SearchData", new Carpa.Collections.HashObject(new string[]{"datatypeid","filter"}, new object[]{datatypeid,filter}),  onSuccess, null);
    }
    public System.Collections.IList SearchData(string datatypeid,string filter)
    {
        return (System.Collections.IList)Invoke<System.Collections.IList>("SearchData", new Carpa.Collections.HashObject(new string[]{"datatypeid","filter"}, new object[]{datatypeid,filter}));
    }
    }
}
