// Written for GoodsBillBase's custom value columns (a linked column showing the name that the code value
// map gives the value picked), after GoodsBillServiceProxy, which asks the bill service for it.
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.vch.Proxy;

namespace CarpaServer.Vch
{
    public static class VchHelper
    {
        /// <summary>
        /// Asks the bill service for the name of the custom value reality (with its sn) under the
        /// code value map; onSuccess gets the name, onFailure the error of a failed call.
        /// </summary>
        public static void GetCustValuesFromId(string reality, string sn, string filter, IHashObject pageParams, IHashObject codeValueMap, WebServiceSucceedEventHandler<string> onSuccess, WebServiceFailedEventHandler onFailure)
        {
            new GoodsBillServiceProxy().GetCustValuesFromId(reality, sn, filter, pageParams, codeValueMap, onSuccess, onFailure);
        }
    }
}
