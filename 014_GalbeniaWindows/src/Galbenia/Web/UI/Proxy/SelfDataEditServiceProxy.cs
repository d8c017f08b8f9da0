using Carpa.Collections;
using Carpa.Net;

namespace Galbenia.Web.UI.Proxy
{
    /// <summary>
    /// The server framework's SelfDataEditService: adds and updates the records of a
    /// self-defined data type.
    /// </summary>
    public class SelfDataEditServiceProxy : PageServiceProxy
    {
        public SelfDataEditServiceProxy()
            : base("Galbenia.Web/Galbenia.Web.UI.SelfDataEditService.ajax")
        {
        }

        public void AddSelfDataRecord(IHashObject values, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("AddSelfDataRecord", new HashObject(new[] { "values" }, values), onSuccess);
        }

        public void UpdateSelfDataRecord(IHashObject values, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("UpdateSelfDataRecord", new HashObject(new[] { "values" }, values), onSuccess);
        }

        public void DelSelfDataRecord(IHashObject values, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("DelSelfDataRecord", new HashObject(new[] { "values" }, values), onSuccess);
        }
    }

    /// <summary>
    /// The server framework's SelfDataService: the page of the self-defined data types, whose
    /// "dataSource" pages through a type's records (query: _id, partypeid).
    /// </summary>
    public class SelfDataServiceProxy : PageServiceProxy
    {
        public SelfDataServiceProxy()
            : base("Galbenia.Web/Galbenia.Web.UI.SelfDataService.ajax")
        {
        }

        /// <summary>
        /// The types: _id and name of each.
        /// </summary>
        public void GetSelfDataTypes(WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            Invoke<System.Collections.IList>("GetSelfDataTypes", new HashObject(), onSuccess);
        }
    }
}
