using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Proxy
{
    /// <summary>
    /// 服务类 CarpaServer.QuerySchemaSetOperateService
    /// </summary>
    public class QuerySchemaSetOperateServiceProxy : PageServiceProxy
    {

        /// <summary>
        /// 默认构造。
        /// </summary>
        public QuerySchemaSetOperateServiceProxy() : base("CarpaServer/CarpaServer.QuerySchemaSetOperateService.ajax")
        {
        }
        /// <summary>
        /// Web Method 定义：public IList GetZtList(IHashObject paramList)
        /// </summary>
        public void GetZtList(IHashObject paramList, WebServiceSucceedEventHandler<IList> onSuccess)
        {
			// paramList is sent whole, and the IList result arrives through onSuccess.
			this.Invoke("GetZtList", new HashObject(new String[] { "paramList" }, new Object[] { paramList }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public IList GetZtList(IHashObject paramList)
        /// </summary>
        public IList GetZtList(IHashObject paramList)
        {
			// This is the waiting form. It returns the IList from GetZtList directly.
			return this.Invoke<IList>("GetZtList", new HashObject(new String[] { "paramList" }, new Object[] { paramList }));
        }

        /// <summary>
        /// Web Method 定义：public void SaveData(String schemename, String schemeexplain, IHashObject paramList, IList selectedList, int ruletype)
        /// </summary>
        public void SaveData(String schemename, String schemeexplain, IHashObject paramList, IList selectedList, int ruletype, WebServiceSucceedEventHandler onSuccess)
        {
			// Five keys and five values are paired by position. Keep them aligned when the server
			// signature changes.
			this.Invoke("SaveData", new HashObject(new String[] { "schemename", "schemeexplain", "paramList", "selectedList", "ruletype" }, new Object[] { schemename, schemeexplain, paramList, selectedList, ruletype }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public void SaveEditData(String schemeid, String schemename, String schemeexplain, IHashObject paramList, IList selectedList, int ruletype, int masterIsdefault)
        /// </summary>
        public void SaveEditData(String schemeid, String schemename, String schemeexplain, IHashObject paramList, IList selectedList, int ruletype, int masterIsdefault, WebServiceSucceedEventHandler onSuccess)
        {
			// SaveEditData adds schemeid first and masterIsdefault last to the SaveData
			// parameters. Both arrays must keep exactly that order.
			this.Invoke("SaveEditData", new HashObject(new String[] { "schemeid", "schemename", "schemeexplain", "paramList", "selectedList", "ruletype", "masterIsdefault" }, new Object[] { schemeid, schemename, schemeexplain, paramList, selectedList, ruletype, masterIsdefault }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public IList GetNewZtNameList(String schemeid)
        /// </summary>
        public void GetNewZtNameList(String schemeid, WebServiceSucceedEventHandler<IList> onSuccess)
        {
			// The key here is "schemeid" in lower case, unlike "schemeId" in
			// QuerySchemaSetService. Each key follows its own server signature.
			this.Invoke("GetNewZtNameList", new HashObject(new String[] { "schemeid" }, new Object[] { schemeid }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public IList GetNewZtNameList(String schemeid)
        /// </summary>
        public IList GetNewZtNameList(String schemeid)
        {
			// This is the waiting form. It blocks and returns the IList directly.
			return this.Invoke<IList>("GetNewZtNameList", new HashObject(new String[] { "schemeid" }, new Object[] { schemeid }));
        }

        /// <summary>
        /// Web Method 定义：public IHashObject GetSameNum(IList selectedList, int ruletype)
        /// </summary>
        public void GetSameNum(IList selectedList, int ruletype, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
			// GetSameNum has only a callback form. The IHashObject result arrives through
			// onSuccess.
			this.Invoke("GetSameNum", new HashObject(new String[] { "selectedList", "ruletype" }, new Object[] { selectedList, ruletype }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public void checkZtConnection(IList selectedList)
        /// </summary>
        public void checkZtConnection(IList selectedList, WebServiceSucceedEventHandler onSuccess)
        {
			// The server returns void, so onSuccess signals only that the call completed.
			this.Invoke("checkZtConnection", new HashObject(new String[] { "selectedList" }, new Object[] { selectedList }), onSuccess, null);
        }

        /// <summary>
        /// Web Method 定义：public void checkZtConnection(IList selectedList)
        /// </summary>
        public void checkZtConnection(IList selectedList)
        {
			// This overload passes no handler, so the caller gets no result back.
			this.Invoke("checkZtConnection", new HashObject(new String[] { "selectedList" }, new Object[] { selectedList }));
        }

    }
}
