/*
 * Runs one pager's data requests for a single data source kept in session. Query parameters are
 * converted and validated, through ParamsConverter, before they reach the source, either through
 * PagerDataSource or through a public "SetQueryParams" method found by reflection and cached.
 * Orders, filters, column expansion, cell merges, summaries, query state and page index are used
 * only when the source implements the matching interface. Results are built as a HashObject with
 * keys such as "itemList" and "itemCount" for the script client.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Galbenia.Web.Ajax;
using Galbenia.Web.Common;
using Galbenia.Web.Validation;
using System.Reflection;

namespace Galbenia.Web.Script
{
    internal class ParamsConverter : IObjectConverter
    {
        private JavaScriptSerializer serializer;
        private string parameterName;

        internal ParamsConverter(JavaScriptSerializer serializer, string parameterName)
        {
            this.serializer = serializer;
            this.parameterName = parameterName;
        }

        /// <summary>
        /// Converts the client object to the target type, then validates it under the parameter
        /// name; a raw IDictionary&lt;string, object&gt; target is not validated. A failed check
        /// throws with the name and all results in the message.
        /// </summary>
        public object ConvertObjectToType(object o, Type type)
        {
            object result = Galbenia.Web.Ajax.Serialization.ObjectConverter.ConvertObjectToType(o, type, serializer);
            if (type != typeof(IDictionary<string, object>))
            {
                ValidationResults results = new ValidationResults();
                ValidationManager.Validate(type, result, parameterName, results);
                if (!results.IsValid)
                {
                    throw new Exception(string.Format("查询参数“{0}”验证失败：\n{1}", parameterName, results.ToString()));
                }
            }
            return result;
        }
    }

    [Serializable]
    internal class PagerInfo
    {
        private const string cMethodName = "SetQueryParams";

        private IPagerDataSource dataSource;
        private MethodInfo setQueryParamsMethod;
        private ParameterInfo setQueryParamsMethodParameter;

        internal IPagerDataSource DataSource
        {
            get { return dataSource; }
        }

        /// <summary>
        /// The session id and pager id are written onto the data source so the source knows which
        /// session and pager it serves.
        /// </summary>
        internal PagerInfo(System.Web.SessionState.HttpSessionState session, string pagerId, IPagerDataSource dataSource)
        {
            if (string.IsNullOrEmpty(pagerId)) throw new ArgumentNullException("pagerId");
            if (null == dataSource) throw new ArgumentNullException("dataSource");

            dataSource.SessionID = session.SessionID;
            dataSource.PagerId = pagerId;

            this.dataSource = dataSource;
        }

        /// <summary>
        /// Marks the source as reporting when the user agent contains "Indy Library" or the
        /// "__IsReporting" flag is true. The flag also clears queryParams, so such a call only
        /// fetches data. Example: an Indy client sending real parameters runs the query, and its
        /// cache is then invalidated unless it is a Db source that does not need a requery; a
        /// flagged call never invalidates. Without an HttpContext, IsReporting is left unchanged.
        /// </summary>
        internal object GetPagerData(IHashObject queryParams, DataOrder[] orders, DataFilter filter, int first, int count)
        {
            System.Web.HttpContext httpContext = System.Web.HttpContext.Current;
            if (null != httpContext)
            {
                string userAgent = httpContext.Request.UserAgent;
                bool isReporting = null != userAgent && userAgent.IndexOf("Indy Library", StringComparison.OrdinalIgnoreCase) >= 0;
                if (null!=queryParams
                    && queryParams.GetValue<Boolean>("__IsReporting", false))
                {
                    isReporting = true;
                    queryParams = null; //此为标记，不是查询
                }
                dataSource.IsReporting = isReporting;
            }

            bool isQueryParams = null != queryParams;

            if (isQueryParams)
            {
                InvokeSetQueryParams(queryParams);
            }

            if (null != orders && dataSource is IPagerDataSort)
            {
                ((IPagerDataSort)dataSource).SetOrders(orders);
            }

            if (null != filter && dataSource is IPagerDataFilter)
            {
                ((IPagerDataFilter)dataSource).SetFilter(filter);
            }

            // Columns are expanded on a new query when the source supports single or multiple
            // expansion, and on every page when it implements IPagerDataColumnExpandOnEveryPage.
            bool hasColumnExpand =
                (
                    isQueryParams
                    && (dataSource is IPagerDataColumnExpand || dataSource is IPagerDataColumnExpands)
                )
                || dataSource is IPagerDataColumnExpandOnEveryPage;

            object result = GetPagerData(first, count, hasColumnExpand, isQueryParams);
            if (dataSource.IsReporting && isQueryParams)
            {
                if (!(dataSource is DbPagerDataSourceBase) || (dataSource as DbPagerDataSourceBase).NeedRequeryWhenReporting)
                {
                    dataSource.InvalidateCache();
                }
            }
            return result;
        }

        /// <summary>
        /// A non-null state requires the source to implement IPagerDataState, otherwise
        /// InvalidOperationException. The "__NeedColumnExpand" and "__NeedQuery" flags are honoured
        /// only when the state is an IHashObject. Parameters are applied after the state, and a
        /// call with getData false returns null.
        /// </summary>
        internal object SetQueryState(object state, IHashObject queryParams, bool getData, int first, int count)
        {
            if (null != state)
            {
                var stateSvr = dataSource as IPagerDataState;
                if (null == stateSvr) throw new InvalidOperationException(dataSource.GetType().FullName + " 没有实现接口 IPagerDataState");
                stateSvr.SetState(state);
            }

            bool needColumnExpand = false;
            bool needQuery = false;
            if (state is IHashObject)
            {
                needColumnExpand = null != queryParams && queryParams.GetValue<bool>("__NeedColumnExpand");
                needQuery = null != queryParams && queryParams.GetValue<bool>("__NeedQuery");
            }

            if (null != queryParams)
            {
                InvokeSetQueryParams(queryParams);
            }

            // Passes needQuery on, so queryState is returned when the flag is set.
            return getData ? GetPagerData(first, count, needColumnExpand, needQuery) : null;
        }

        /// <summary>
        /// A non-negative count fetches one page. A negative count fetches all items: sources
        /// supporting show-all get count -1; others are counted first and then asked for that many,
        /// e.g. 57 items gives GetItemList(0, 57).
        /// </summary>
        private object GetPagerData(int first, int count, bool hasColumnExpand, bool needQuery)
        {
            object itemList;
            int itemCount;

            if (count >= 0)
            {
                itemList = dataSource.GetItemList(first, count);
                itemCount = dataSource.GetItemCount();
            }
            else
            {
                if (dataSource is IPagerDataSourceSupportsShowAll)
                {
                    itemList = dataSource.GetItemList(0, -1);
                    itemCount = dataSource.GetItemCount();
                }
                else
                {
                    itemCount = dataSource.GetItemCount();
                    itemList = dataSource.GetItemList(0, itemCount);
                }
            }

            IHashObject result = new HashObject();
            result["itemList"] = itemList;
            result["itemCount"] = itemCount;
            if (hasColumnExpand)
            {
                // A source that yields no expansion adds no "columnExpands" key, so the client
                // keeps its current columns.
                object columnExpands = GetDataSourceColumnExpands(dataSource);
                if (null != columnExpands)
                    result["columnExpands"] = columnExpands;
            }

            if (dataSource is IPagerDataCellMerge)
            {
                result["cellMergeItems"] = GetDataSourceCellMergeItems(dataSource);
            }

            if (needQuery && dataSource is IPagerDataSourceGetQueryState)
            {
                result["queryState"] = (dataSource as IPagerDataSourceGetQueryState).GetQueryState();
            }

            //小于0是无效值
            if (dataSource is IPagerDataSourceGetPageIndex)
            {
                int pageIndex = (dataSource as IPagerDataSourceGetPageIndex).GetPageIndex();
                if (pageIndex >= 0)
                {
                    result["pageIndex"] = pageIndex;
                }
            }

            return result;
        }

        /// <summary>
        /// Fills a new collection through the source and returns its Data; a source without the
        /// interface gives null.
        /// </summary>
        internal static object GetDataSourceCellMergeItems(object dataSource)
        {
            if(dataSource is IPagerDataCellMerge)
            {
                CellMergeItemCollection cellMergeItems = new CellMergeItemCollection();
                (dataSource as IPagerDataCellMerge).AddCellMergeItems(cellMergeItems);
                return cellMergeItems.Data;
            }
            return null;
        }

        /// <summary>
        /// The single-expansion interface is checked first, so a source implementing both uses only
        /// ExpandColumn. An empty name, or an empty list, gives null; an entry in the list without
        /// a name throws ArgumentException from _ScriptColumnExpandInfo.
        /// </summary>
        internal static object GetDataSourceColumnExpands(object dataSource)
        {
            if (dataSource is IPagerDataColumnExpand)
            {
                ColumnExpandInfo expandInfo = new ColumnExpandInfo();
                (dataSource as IPagerDataColumnExpand).ExpandColumn(expandInfo);
                if (!string.IsNullOrEmpty(expandInfo.Name))
                {
                    _ScriptColumnExpandInfo scriptInfo = new _ScriptColumnExpandInfo(expandInfo);
                    return new object[] { scriptInfo };
                }
            }
            else if (dataSource is IPagerDataColumnExpands)
            {
                ColumnExpandInfoList expandInfoList = new ColumnExpandInfoList();
                (dataSource as IPagerDataColumnExpands).ExpandColumns(expandInfoList);
                if (expandInfoList.Count > 0)
                {
                    object[] result = new object[expandInfoList.Count];
                    for (int i = 0; i < expandInfoList.Count; i++)
                    {
                        result[i] = new _ScriptColumnExpandInfo(expandInfoList[i]);
                    }
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// PagerDataSource instances get a converter named "queryParams" and take the parameters
        /// directly. Any other source must have exactly one public method named SetQueryParams with
        /// one parameter; it is looked up once and cached in the two fields, and the parameters are
        /// converted and validated against that parameter's type and name.
        /// </summary>
        private void InvokeSetQueryParams(IHashObject queryParams)
        {
            JavaScriptSerializer serializer = JavaScriptSerializer.CreateInstance();

            if (dataSource is PagerDataSource)
            {
                PagerDataSource pds = (PagerDataSource)dataSource;
                pds.SetObjectConverter(new ParamsConverter(serializer, "queryParams"));
                pds.SetQueryParams(queryParams);
            }
            else
            {
                if (null == setQueryParamsMethod)
                {
                    Type dsType = dataSource.GetType();

                    MethodInfo m = dsType.GetMethod(cMethodName);
                    if (null == m)
                    {
                        // ThrowErrorFormat always throws, so the code below never sees a null
                        // method.
                        ThrowErrorFormat(@"要求有public方法“{0}”", cMethodName);
                    }

                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length != 1)
                    {
                        ThrowErrorFormat(@"的方法“{0}”参数个数要求是 1，现在是 {1}", cMethodName, ps.Length);
                    }

                    setQueryParamsMethodParameter = ps[0];
                    setQueryParamsMethod = m;
                }

                object arg = new ParamsConverter(serializer, setQueryParamsMethodParameter.Name).ConvertObjectToType(queryParams, setQueryParamsMethodParameter.ParameterType);
                object[] args = { arg };

                try
                {
                    setQueryParamsMethod.Invoke(dataSource, args);
                }
                catch (Exception ex)
                {
                    // Reflection wraps a thrown exception in TargetInvocationException; the inner
                    // one is rethrown so callers see the method's own error.
                    throw ex.InnerException != null ? ex.InnerException : ex;
                }
            }
        }

        /// <summary>
        /// Requires IPagerDataSummary. Items are added by the public interface, then by the
        /// internal one, and the calculating interface runs last so it can work on all items
        /// collected.
        /// </summary>
        internal object GetPagerSummary()
        {
            if (!(dataSource is IPagerDataSummary)) ThrowErrorFormat("没有实现 IPagerDataSummary 接口");

            SummaryItemCollection summaryItems = new SummaryItemCollection();
            (dataSource as IPagerDataSummary).AddSummaryItems(summaryItems);
            var internalSummary = (dataSource as IPagerDataInternalSummary);
            if (internalSummary != null)
            {
                internalSummary.AddSummaryItems(summaryItems);
            }

            var calcSummary = (dataSource as IPagerDataCalcSummary);
            if (calcSummary != null)
            {
                calcSummary.CalcSummaryItems(summaryItems);
            }

            return summaryItems.Data;
        }

        private void ThrowErrorFormat(string format, params object[] args)
        {
            ThrowError(string.Format(format, args));
        }

        private void ThrowError(string error)
        {
            // Every pager error message starts with the data source's full type name.
            throw new Exception("分页数据源“" + dataSource.GetType().FullName + "”" + error);
        }

        internal object GetPagerPreloadItems(string fields)
        {
            // Only Db-based sources can return preload items; others throw the prefixed error.
            if (!(dataSource is DbPagerDataSourceBase)) ThrowErrorFormat("必须是 DbPagerDataSource 类型");

            var dbSource = (DbPagerDataSource)dataSource;
            return dbSource.GetPreloadItems(fields);
        }
    }

    /// <summary>
    /// Column expansion info as the script client reads it; a name is required, and the caption,
    /// data-field and report-field lists are taken from the ColumnExpandInfo.
    /// </summary>
    public sealed class _ScriptColumnExpandInfo
    {
        public String name;
        public IList<string> captions;
        public IList<string> dataFields;
        public IList<string> reportFields;
        internal _ScriptColumnExpandInfo(ColumnExpandInfo info)
        {
            if (string.IsNullOrEmpty(info.Name)) throw new ArgumentException("列展开的接口实现中要求提供 Name 值");

            name = info.Name;
            captions = info.Captions;
            dataFields = info.DataFields;
            reportFields = info.ReportFields;
        }
    }
}
