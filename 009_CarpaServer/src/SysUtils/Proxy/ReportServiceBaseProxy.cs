/*
 * Abstract base for report proxies: a subclass supplies its service path, which the constructor
 * passes on to FzDrpButtonBasePageServiceProxy, and the subclass then inherits these report calls.
 * Most calls come in pairs, one handing the result to a WebServiceSucceedEventHandler and one
 * returning it directly; IsRoot has only the callback form. Each call builds a HashObject of
 * alternating keys and values whose keys are string literals copied from the parameter names, so
 * renaming a parameter leaves its key unchanged.
 */
using System.Collections;
using Carpa;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.SysUtils.Proxy
{
    public abstract class ReportServiceBaseProxy : FzDrpButtonBasePageServiceProxy
    {
        /// <summary>
        /// Protected, so only subclasses such as ReportTemplateServiceProxy choose the path.
        /// </summary>
        protected ReportServiceBaseProxy(string servicePath)
            : base( servicePath)
        {
        }

        /// <summary>
        /// Sends QueryId as an int under the capitalised key QueryId; the IList result reaches
        /// onSuccess.
        /// </summary>
        public void GetQuerySchemaDetailData(int QueryId, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            base.Invoke("GetQuerySchemaDetailData", new HashObject( "QueryId" ,  QueryId ),onSuccess, null);
        }

        public IList GetQuerySchemaDetailData(int QueryId)
        {
            return base.Invoke<IList>("GetQuerySchemaDetailData", new HashObject( "QueryId" ,  QueryId ));
        }

        /// <summary>
        /// queryModuleId is sent as an int with a lower-case key, while CreateGridConfigID sends a
        /// string under QueryModuleId.
        /// </summary>
        public void GetOprtQuerySchema(int queryModuleId, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            base.Invoke("GetOprtQuerySchema", new HashObject( "queryModuleId" ,  queryModuleId ),onSuccess, null);
        }

        public IList GetOprtQuerySchema(int queryModuleId)
        {
            return base.Invoke<IList>("GetOprtQuerySchema", new HashObject( "queryModuleId" ,  queryModuleId ));
        }

        public void GetModuleName(int queryModuleId, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            base.Invoke("GetModuleName", new HashObject( "queryModuleId" ,  queryModuleId ),onSuccess, null);
        }

        public IHashObject GetModuleName(int queryModuleId)
        {
            return base.Invoke<IHashObject>("GetModuleName", new HashObject( "queryModuleId" ,  queryModuleId ));
        }

        /// <summary>
        /// ClearSelfCache and SendParams take the non-generic handler and have a void direct
        /// overload, because no value comes back to the caller.
        /// </summary>
        public void ClearSelfCache(string cacheKey, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("ClearSelfCache", new HashObject( "cacheKey" ,  cacheKey ),onSuccess, null);
        }

        public void ClearSelfCache(string cacheKey)
        {
            base.Invoke("ClearSelfCache", new HashObject( "cacheKey" ,  cacheKey ));
        }

        /// <summary>
        /// Five pairs are sent, in this order: the queryParams hash, the two axis field names, the
        /// axisY list and the ext flag.
        /// </summary>
        public void GetChartData2(IHashObject queryParams,string axisX,string axisXTextField,IList axisY,bool ext, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            base.Invoke("GetChartData2", new HashObject( "queryParams" ,  queryParams ,  "axisX" ,  axisX ,  "axisXTextField" ,  axisXTextField ,  "axisY" ,  axisY ,  "ext" ,  ext ),onSuccess, null);
        }

        public IList GetChartData2(IHashObject queryParams,string axisX,string axisXTextField,IList axisY,bool ext)
        {
            return base.Invoke<IList>("GetChartData2", new HashObject( "queryParams" ,  queryParams ,  "axisX" ,  axisX ,  "axisXTextField" ,  axisXTextField ,  "axisY" ,  axisY ,  "ext" ,  ext ));
        }

        /// <summary>
        /// Differs from GetChartData2 by sending isSelfCache and sourceId instead of a queryParams
        /// hash, and priceTypeField in place of ext.
        /// </summary>
        public void GetChartData(bool isSelfCache,string sourceId,string axisX,string axisXTextField,IList axisY,string priceTypeField, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            base.Invoke("GetChartData", new HashObject( "isSelfCache" ,  isSelfCache ,  "sourceId" ,  sourceId ,  "axisX" ,  axisX ,  "axisXTextField" ,  axisXTextField ,  "axisY" ,  axisY ,  "priceTypeField" ,  priceTypeField ),onSuccess, null);
        }

        public IList GetChartData(bool isSelfCache,string sourceId,string axisX,string axisXTextField,IList axisY,string priceTypeField)
        {
            return base.Invoke<IList>("GetChartData", new HashObject( "isSelfCache" ,  isSelfCache ,  "sourceId" ,  sourceId ,  "axisX" ,  axisX ,  "axisXTextField" ,  axisXTextField ,  "axisY" ,  axisY ,  "priceTypeField" ,  priceTypeField ));
        }

        public void SendParams(IHashObject hash, WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SendParams", new HashObject( "hash" ,  hash ),onSuccess, null);
        }

        public void SendParams(IHashObject hash)
        {
            base.Invoke("SendParams", new HashObject( "hash" ,  hash ));
        }

        /// <summary>
        /// The int result goes to onSuccess here; the overload below returns it directly.
        /// </summary>
        public void CreateGridConfigID(string QueryModuleId, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke("CreateGridConfigID", new HashObject( "QueryModuleId" ,  QueryModuleId ),onSuccess, null);
        }

        public int CreateGridConfigID(string QueryModuleId)
        {
            return base.Invoke<int>("CreateGridConfigID", new HashObject( "QueryModuleId" ,  QueryModuleId ));
        }

        /// <summary>
        /// No direct overload exists, so the bool result is reachable only through onSuccess.
        /// </summary>
        public void IsRoot(string baseTypeName,string recordID, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke("IsRoot", new HashObject( "baseTypeName" ,  baseTypeName ,  "recordID" ,  recordID ),onSuccess, null);
        }
    }
}
