using Carpa.Collections;
using Carpa.Net;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The client of the server framework's DataService (Galbenia.Web.Script.DataService): the
    /// pages, summaries and state of the data sources that page services keep for grids, and the
    /// grids' saved layouts.
    /// </summary>
    internal sealed class DataServiceProxy : WebServiceProxy
    {
        internal static readonly DataServiceProxy Instance = new DataServiceProxy();

        DataServiceProxy()
            : base("Galbenia.Web/Galbenia.Web.Script.DataService.ajax")
        {
        }

        /// <summary>
        /// count items from first (a negative count asks for all); queryParams null keeps the
        /// query, orders null keeps the order, filter null keeps the filter ({items, append}).
        /// The reply holds itemList and itemCount, and pageIndex and queryState when the source
        /// gives them.
        /// </summary>
        public void GetPagerData(string pagerId, IHashObject queryParams, object[] orders, IHashObject filter, int first, int count, WebServiceSucceedEventHandler<IHashObject> onSuccess, WebServiceFailedEventHandler onFailure)
        {
            IHashObject parameters = new HashObject();
            parameters["pagerId"] = pagerId;
            parameters["queryParams"] = queryParams;
            parameters["orders"] = orders;
            parameters["filter"] = filter;
            parameters["first"] = first;
            parameters["count"] = count;
            Invoke<IHashObject>("GetPagerData", parameters, onSuccess, onFailure);
        }

        /// <summary>
        /// Gives the source a new state (a tree row's expansion, ...) and, with getData, the page.
        /// </summary>
        public void SetQueryState(string pagerId, object state, IHashObject queryParams, bool getData, int first, int count, WebServiceSucceedEventHandler<IHashObject> onSuccess, WebServiceFailedEventHandler onFailure)
        {
            IHashObject parameters = new HashObject();
            parameters["pagerId"] = pagerId;
            parameters["state"] = state;
            parameters["queryParams"] = queryParams;
            parameters["getData"] = getData;
            parameters["first"] = first;
            parameters["count"] = count;
            Invoke<IHashObject>("SetQueryState", parameters, onSuccess, onFailure);
        }

        /// <summary>
        /// The summaries of all the source's items: a list of {dataField, value}.
        /// </summary>
        public void GetPagerSummary(string pagerId, WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            Invoke<System.Collections.IList>("GetPagerSummary", new HashObject("pagerId", pagerId), onSuccess);
        }

        public void SaveFormConfig(string formId, IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SaveFormConfig", new HashObject("formId", formId, "data", data), onSuccess);
        }

        public void SaveGridConfig(string gridId, IHashObject data)
        {
            Invoke("SaveGridConfig", new HashObject("gridId", gridId, "data", data), (WebServiceSucceedEventHandler)null);
        }
    }
}
