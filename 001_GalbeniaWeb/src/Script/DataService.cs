/*
 * Exposes web methods that script clients call for pager data and for saving UI configuration.
 * Pager calls look up the PagerInfo kept in session for a pager id through
 * Controller.GetPagerInfo, record the request in the current log item when logging is running,
 * turn the client's order and filter shapes into DataOrder and DataFilter, and pass the call on to
 * the PagerInfo. RemoveSessionData tears down per-control session state, and the config methods
 * forward data to the UI config stores. The nested classes with lower-case public fields are the
 * shapes the client sends for sorting and filtering.
 */
using System;
using System.Data.SqlClient;
using System.Data.Common;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Web;
using System.Web.SessionState;

using Galbenia;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Configuration;
using Galbenia.Web.Ajax;
using System.Runtime.CompilerServices;
using Galbenia.Web.Script.Internal;
using Galbenia.Web.Common;
using Galbenia.Logging;

namespace Galbenia.Web.Script
{
    public class DataService : WebService
    {
        /// <summary>
        /// Every pager call finds its data source through this session lookup.
        /// </summary>
        private PagerInfo GetPagerInfo(String pagerId)
        {
            return Controller.GetPagerInfo(Session, pagerId);
        }

        /// <summary>
        /// For each id: when the session holds an item under the id itself, only that item is
        /// removed. Otherwise the PagerInfo under "pi_"+id has its data source cache invalidated,
        /// or a warning is logged when it is gone, and then the "pi_" key and the table info for
        /// the id are removed.
        /// </summary>
        [WebMethod]
        public void RemoveSessionData(String[] controlIds)
        {

            HttpSessionState session;
            string controlId;
            object obj1;
            string text1;
            PagerInfo pagerInfo;

            session = Session;
            // A missing session or a null id list makes the call do nothing.
            if((null == session) || (null == controlIds))
            {
                return;
            }

            foreach(String controlId_ in controlIds)
            {
                controlId = controlId_;
                obj1 = session[controlId];
                if(null != obj1)
                {
                    session.Remove(controlId);
                }
                else
                {
                    text1 = "pi_" + controlId;
                    pagerInfo = (PagerInfo)session[text1];
                    if(null != pagerInfo)
                    {
                        pagerInfo.DataSource.InvalidateCache();
                    }
                    else
                    {
                        HandleLostPageInfo(session, controlId, text1);
                    }

                    session.Remove(text1);
                    DataTableCache.RemoveTableInfo(session, controlId);
                }
            }
        }

        /// <summary>
        /// Logs a warning naming the client address, session id, missing key and session item
        /// count, and notes whether a matching HttpContextCache entry was removed; the address and
        /// note are left out when unavailable.
        /// </summary>
        private void HandleLostPageInfo(HttpSessionState session, string controlId, string key)
        {
            string text1;
            string text2;

            text1 = null;
            if(null != this.HttpContext.Request)
            {
                text1 = this.HttpContext.Request.UserHostAddress + " ";
            }

            text2 = null;
            if(SessionCacheManager.RemoveFromHttpContextCache(session.SessionID, controlId))
            {
                text2 = "，已移除HttpContextCache中的项";
            }

            Log.WarnFormat("{0}{1} PagerInfo已丢失：{2}，会话中项目数={3}{4}", text1, session.SessionID, key, session.Count, text2);
        }

        /// <summary>
        /// Request type 10 marks a new query, because queryParams are sent; 11 marks paging or
        /// re-sorting of the existing query.
        /// </summary>
        [WebMethod]
        public object GetPagerData(String pagerId, HashObject queryParams, _ScriptDataOrder[] orders, _ScriptDataFilter filter, int first, int count)
        {
            PagerInfo pagerInfo;

            pagerInfo = this.GetPagerInfo(pagerId);
            this.InitLogItem(pagerInfo, (null != queryParams) ? 10 : 11, queryParams, first, count);

            return pagerInfo.GetPagerData(queryParams, _ScriptDataOrder.ToDataOrders(orders), _ScriptDataFilter.ToDataFilter(filter), first, count);
        }

        /// <summary>
        /// Does nothing unless the log module has started and a log item exists for this context.
        /// Params records the formatted query, or "First=…,Count=…" for type 11, or an empty string
        /// otherwise, as for a type 13 call with no queryParams.
        /// </summary>
        private void InitLogItem(PagerInfo pagerInfo, int requestType, HashObject queryParams, int first, int count)
        {
            if (!LogQueue.LogModuleStarted) return;

            LogItem li = LogQueue.GetLogItem(HttpContext);
            if (null == li) return;
            li.Url = pagerInfo.DataSource.PageUrl;
            li.RequestType = requestType;
            if (null != queryParams)
            {
                li.Params = InternalUtils.FormatPageParams(queryParams);
            }
            else if (requestType == 11)
            {
                li.Params = String.Format("First={0},Count={1}", first, count);
            }
            else
            {
                li.Params = String.Empty;
            }
        }

        /// <summary>
        /// Same as GetPagerData, except that the first call of a series marks the session cache as
        /// initializing before the PagerInfo is looked up.
        /// </summary>
        [WebMethod]
        public object GetPagerDataEx(
            String pagerId
            , HashObject queryParams
            , _ScriptDataOrder[] orders
            , _ScriptDataFilter filter
            , int first
            , int count
            , bool isFirst
        )
        {
            PagerInfo pagerInfo;

            if(isFirst)
            {
                SessionCacheManager.SetCacheInitializing();
            }

            pagerInfo = GetPagerInfo(pagerId);
            InitLogItem(pagerInfo, (null != queryParams) ? 10 : 11, queryParams, first, count);
            return pagerInfo.GetPagerData(queryParams, _ScriptDataOrder.ToDataOrders(orders), _ScriptDataFilter.ToDataFilter(filter), first, count);
        }

        /// <summary>
        /// Logged as request type 13; the state, the parameters and any data fetch are handled by
        /// PagerInfo.SetQueryState.
        /// </summary>
        [WebMethod]
        public object SetQueryState(string pagerId, object state, HashObject queryParams, bool getData, int first, int count)
        {
            PagerInfo pagerInfo = GetPagerInfo(pagerId);
            InitLogItem(pagerInfo, 13, queryParams, first, count);

            return pagerInfo.SetQueryState(state, queryParams, getData, first, count);
        }

        /// <summary>
        /// ReadOnlySession lets this call run without taking the session write lock, since it only
        /// reads session data.
        /// </summary>
        [WebMethod(ReadOnlySession = true)]
        public object GetPagerSummary(string pagerId)
        {
            PagerInfo pagerInfo = GetPagerInfo(pagerId);
            InitLogItem(pagerInfo, 12, null, 0, 0);
            return pagerInfo.GetPagerSummary();
        }

        [WebMethod]
        public object GetPagerPreloadItems(string pagerId, string fields)
        {
            PagerInfo pagerInfo = GetPagerInfo(pagerId);
            return pagerInfo.GetPagerPreloadItems(fields);
        }

        /// <summary>
        /// The config save methods also run with a read-only session and pass the client data
        /// straight to the UI config stores.
        /// </summary>
        [WebMethod(ReadOnlySession = true)]
        public void SaveFormConfig(string formId, HashObject data)
        {
            UI.FormConfig.SaveData(formId, data);
        }

        [WebMethod(ReadOnlySession = true)]
        public void SaveGridConfig(string gridId, UI.GridConfigData data)
        {
            UI.GridConfig.SaveData(gridId, data);
        }

        [WebMethod(ReadOnlySession = true)]
        public void SaveMenuConfig(string menuId, HashObject data)
        {
            UI.MenuConfig.SaveData(menuId, data);
        }

        [WebMethod(ReadOnlySession = true)]
        public void SaveCorrelativeActionConfig(HashObject data)
        {
            UI.CorrelativeActionConfig.SaveData(data);
        }

        [WebMethod(ReadOnlySession = true)]
        public void SaveSelectorConfig(HashObject data)
        {
            UI.SelectorConfig.SaveData(data);
        }

        [WebMethod(ReadOnlySession = true)]
        public void RemoveSelectorConfig(string elementId)
        {
            UI.SelectorConfig.RemoveData(elementId);
        }

        #region 报表处理


        /// <summary>
        /// Returns the report page's initial data, built from the current session.
        /// </summary>
        [WebMethod(ReadOnlySession = true)]
        public object GetReportInitData()
        {
            return Actions.Report.GetInitData(Session);
        }

        #endregion

        #region 用于封装排序的 _ScriptDataOrder 类型

        /// <summary>
        /// Client shape of one sort key; the public lower-case fields match what the script client
        /// sends.
        /// </summary>
        public sealed class _ScriptDataOrder
        {
            public string dataField;
            public bool ascending;
            public _ScriptDataOrder()
            {
            }
            /// <summary>
            /// A null array maps to null, so the data source keeps its current order; otherwise
            /// each entry becomes a DataOrder in the same position.
            /// </summary>
            internal static DataOrder[] ToDataOrders(_ScriptDataOrder[] orders)
            {
                if (null == orders) return null;

                DataOrder[] result = new DataOrder[orders.Length];
                for (int i=0; i<orders.Length; i++)
                {
                    _ScriptDataOrder o = orders[i];
                    result[i] = new DataOrder(o.dataField, o.ascending);
                }

                return result;
            }
        }

        #endregion

        #region 用于封装过滤的 _ScriptDataFilter 类型

        public sealed class _ScriptDataFilter
        {
            public _ScriptDataFilterItem[] items;
            public bool append;
            public _ScriptDataFilter()
            {
            }
            /// <summary>
            /// A null filter maps to null so no filter is applied; a filter without items still
            /// yields a DataFilter, with null items and the append flag.
            /// </summary>
            internal static DataFilter ToDataFilter(_ScriptDataFilter filter)
            {
                if (null == filter) return null;

                DataFilterItem[] items=null;

                if (null!=filter.items)
                {
                    items = new DataFilterItem[filter.items.Length];
                    for(int i=0;i<items.Length;i++)
                    {
                        _ScriptDataFilterItem item = filter.items[i];
                        items[i] = new DataFilterItem(item.dataField, item.value, item.type, item.value1, item.value2);
                    }
                }

                return new DataFilter(items, filter.append);
            }

            #region 用于封装过滤项的 _ScriptDataFilterItem 类型

            /// <summary>
            /// Client shape of one filter condition: a field, a comparison type and up to three
            /// string values, which map one to one onto DataFilterItem.
            /// </summary>
            public sealed class _ScriptDataFilterItem
            {
                public string dataField;
                public string value = null;
                public DataFilterType type;
                public string value1 = null;
                public string value2 = null;
                public _ScriptDataFilterItem()
                {
                }
            }

            #endregion
        }

        #endregion
    }
}
