/*
 * Abstract base for selector proxies. Each subclass supplies its own service path, and this class
 * adds four selector calls that go through the inherited Invoke. SetParidToStore,
 * QuickQueryBaseInfo and GetCurOperatorInfo each come in two forms: a callback overload that hands
 * the typed reply to onSuccess (with null as the last argument), and a blocking overload that
 * returns the reply. UUServer has only the callback form and carries no typed result. Arguments
 * travel under the key "Params", or the call sends an empty HashObject when it takes none.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Selector.Proxy
{
    public abstract class SelectorVServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// Protected, so only subclasses such as ReportSelectorVServiceProxy can create one, each
        /// passing its own path.
        /// </summary>
        protected SelectorVServiceProxy(string servicePath)
            : base(servicePath)
        {
        }

        public void UUServer(WebServiceSucceedEventHandler onSuccess)
        {
            this.Invoke("UUServer", new HashObject()
                , onSuccess, null);
        }
        public void SetParidToStore(IHashObject Params, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("SetParidToStore", new HashObject("Params"
                    , Params)
                , onSuccess, null);
        }
        public IHashObject SetParidToStore(IHashObject Params)
        {
            return this.Invoke<IHashObject>("SetParidToStore", new HashObject("Params"
                    , Params));
        }
        public void QuickQueryBaseInfo(IHashObject Params, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("QuickQueryBaseInfo", new HashObject("Params"
                    , Params)
                , onSuccess, null);
        }
        public IHashObject QuickQueryBaseInfo(IHashObject Params)
        {
            return this.Invoke<IHashObject>("QuickQueryBaseInfo", new HashObject("Params"
                    , Params));
        }
        public void GetCurOperatorInfo(WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("GetCurOperatorInfo", new HashObject()
                , onSuccess, null);
        }
        public IHashObject GetCurOperatorInfo()
        {
            return this.Invoke<IHashObject>("GetCurOperatorInfo", new HashObject());
        }
    }
}
