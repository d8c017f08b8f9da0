/*
 * Collects the data a page returns to its client and turns data-source objects into client-ready
 * descriptions as they are assigned. Init must run first, because it stores the session, form id
 * and client info that every conversion uses. Assigning a pager, chart or scheduler source through
 * the indexer saves the source in session under an id built from the form id and key. It then
 * stores a hash describing that id and the first data, not the source itself. Pager conversion is
 * the largest part: it applies grid config that PageService already put under GridsKey, a default
 * order and a page position restored from saved selector config, then fills first-page data and
 * counts.
 */
using System;
using System.Web.SessionState;
using Galbenia.Web.Script;
using Galbenia.Web.Script.UI;
using Galbenia.Web.Common;

namespace Galbenia.Web.Ajax
{
    public sealed class ServerContext
    {
        /// <summary>
        /// PageService writes loaded grid configs here before the page initializes, and
        /// GetServerPagerInfo reads them back.
        /// </summary>
        internal const string GridsKey = "__Grids";
        internal const string GridInfosKey = "__GridInfos";
        /// <summary>
        /// Until Init runs, formId and clientInfo are null, so CheckClientInfo rejects every
        /// data-source assignment.
        /// </summary>
        private HttpSessionState session;
        private string formId;
        private IHashObject clientInfo;

        internal ServerContext()
        {
        }

        private IHashObject data = new HashObject();
        internal IHashObject Data
        {
            get { return data; }
        }

        public object this[string key]
        {
            get { return data[key]; }
            set
            {
                // Each data-source kind is replaced by its description before storing, and any
                // other value, null included, is stored unchanged. The checks run in this order,
                // so a value implementing several of these types is handled as the first match.
                if (value is IPagerDataSource)
                {
                    value = GetServerPagerInfo(key, (IPagerDataSource)value);
                }
                else if (value is ChartDataSourceBase)
                {
                    value = GetServerChartDataSourceInfo(key, (ChartDataSourceBase)value);
                }
                else if (value is ISchedulerDatasource)
                {
                    value = GetServerSchedulerDataSourceInfo(key, (ISchedulerDatasource)value);
                }
                data[key] = value;
            }
        }

        private IHashObject pageParms = new HashObject();
        internal IHashObject PageParms
        {
            get { return pageParms; }
        }

        internal void Init(HttpSessionState session, string formId, IHashObject clientInfo)
        {
            this.session = session;
            this.formId = formId;
            this.clientInfo = clientInfo;
            // Without a "__Params" entry, the empty hash from the field initializer stays in
            // place.
            if (clientInfo != null && clientInfo.ContainsKey("__Params"))
            {
                pageParms = (IHashObject)clientInfo["__Params"];
            }
        }

        private void CheckClientInfo(string name)
        {
            // A data source can only be assigned under a key the client declared in its info for a
            // known form. Anything else throws InvalidOperationException.
            if (String.IsNullOrEmpty(formId) || clientInfo == null || !clientInfo.ContainsKey(name))
            {
                throw new InvalidOperationException("客户端没有提供信息 " + name);
            }
        }

        private object GetServerChartDataSourceInfo(string name, ChartDataSourceBase dataSource)
        {
            CheckClientInfo(name);
            // For example, formId "F1" and key "sales" give "$F1$sales", which becomes both the
            // session key and the id sent to the client.
            string dataSourceId = '$' + formId + '$' + name;
            session[dataSourceId] = dataSource;

            IHashObject info = new HashObject();
            info["ChartId"] = dataSourceId;

            // With no chart items, the client receives only the id and no serialized data.
            if (dataSource.ChartItems.Count > 0)
            {
                info["ChartData"] = SilverlightService.GetChartData(dataSource);
            }
            return info;
        }

        private object GetServerSchedulerDataSourceInfo(string name, ISchedulerDatasource dataSource)
        {
            CheckClientInfo(name);
            string dataSourceId = '$' + formId + '$' + name;
            session[dataSourceId] = dataSource;

            IHashObject info = new HashObject();
            info["SchedulerId"] = dataSourceId;

            // The client entry for this key must be a hash with BeginDateTime and EndDateTime
            // DateTime values; the casts throw otherwise.
            IHashObject clientDateInfo = (IHashObject)clientInfo[name];
            info["SchedulerData"] = Scheduler.GetScheduleData(dataSource, (DateTime)clientDateInfo["BeginDateTime"], (DateTime)clientDateInfo["EndDateTime"]);
            return info;
        }

        /// <summary>
        /// Traced: "/Root/App/App.Folder.Page.ajax/Method" loses ".ajax" and splits into six
        /// segments. "App.Folder.Page" becomes "App/Folder/Page.gspx", and the three characters of
        /// "App" are cut, leaving "/Folder/Page.gspx". Because there are at least five segments,
        /// "Root" is prefixed, giving "/Root/Folder/Page.gspx". The path needs at least three
        /// segments.
        /// </summary>
        private static string GetPageUrl(string methodUrl )
        {
            methodUrl = methodUrl.Replace( ".ajax", string.Empty );
            string[] strs = methodUrl.Split( '/' );
            
            int len = strs.Length;
            
            string urlTemp = strs[len - 2].Replace('.', '/') + ".gspx";
            string appName = strs[len - 3];

            urlTemp = urlTemp.Substring( appName.Length );

            if ( len >= 5 )
            {
                urlTemp = '/' + strs[len - 4] + urlTemp;
            }
            return urlTemp;
        }

        private object GetServerPagerInfo(string name, IPagerDataSource dataSource)
        {
            IHashObject dict;
            IHashObject info;
            bool showAll;
            IHashObject defaultOrder;
            int pageSize;
            {
                CheckClientInfo(name);
                string dataSourceId = '$' + formId + '$' + name;
                // The page URL comes from the current request path, so this conversion depends on
                // HttpContext.Current.
                dataSource.PageUrl = ServerContext.GetPageUrl( System.Web.HttpContext.Current.Request.Path );

                // A PagerInfo is kept in session under "pi_" plus the data-source id, next to the
                // id the client will page with.
                session["pi_" + dataSourceId] = new PagerInfo(session, dataSourceId, dataSource);
                SessionCacheManager.SetCacheInitializing();
                // The session cache is marked as initializing and the source's cache is
                // invalidated before any query below runs.
                dataSource.InvalidateCache();
                info = (IHashObject)clientInfo[name];
                if (dataSource is IPagerDataSourceGridConfig)
                {
                    string configGuid = info.GetValue<string>( "ConfigGUID" );
                    GridConfigData _configInfo = null;
                    IHashObject _gridInfo = null;
                    if ( configGuid != null )
                    {
                        // The configuration is found only if PageService loaded this ConfigGUID
                        // into the data under GridsKey before Initialize. Otherwise DoGridConfig
                        // receives null.
                        IHashObject hashObj = data.GetValue<IHashObject>( GridsKey );
                        if ( hashObj != null )
                        {
                            _configInfo = hashObj.GetValue<GridConfigData>( configGuid );
                        }

                        IHashObject _gridInfos = clientInfo.GetValue<IHashObject>( GridInfosKey );
                        if ( _gridInfos != null )
                        {
                            _gridInfo = _gridInfos.GetValue<IHashObject>( configGuid );
                        }
                    }
                    ((IPagerDataSourceGridConfig)dataSource).DoGridConfig( _gridInfo, _configInfo );
                }

                // The client entry must hold an int PageSize and a bool ShowAll; the casts throw
                // if either is missing.
                pageSize = (int)info["PageSize"];

                showAll = (bool)info["ShowAll"];
                defaultOrder = info.ContainsKey("DefaultOrder") ? (IHashObject)info["DefaultOrder"] : null;
                // A default order is applied as a single DataOrder only when the source supports
                // sorting, and it is otherwise ignored.
                if (defaultOrder != null && dataSource is IPagerDataSort)
                {
                    ((IPagerDataSort)dataSource).SetOrders(new DataOrder[] { 
                    new DataOrder((string)defaultOrder["DataField"],(bool)defaultOrder["Ascending"])});
                }
                dict = new HashObject();
                dict["PagerId"] = dataSourceId;

                // The check comes after the PagerInfo has already been put in session, so a
                // rejected source still leaves that entry behind.
                if ( !( dataSource is IPagerDataSourceGetQueryParams ) )
                    throw new ScriptException(dataSource.GetType().Name + " 没实现 IPagerDataSourceGetQueryParams");
            }

            object queryParams = ((IPagerDataSourceGetQueryParams)dataSource).GetQueryParams();

            object prevParentValue = null;
            string parentField = "";
            bool reSetParent = false;
            // A saved position is restored only for a hash of query params, outside show-all mode,
            // when the client names a base info type and says it has not searched yet. A missing
            // "__HasSearched" counts as true.
            if ( queryParams is IHashObject && !showAll && clientInfo.ContainsKey( "__BaseInfoTypeName" ) && !clientInfo.GetValue<bool>( "__HasSearched", true ) )
            {
                // The selector config key is the hash code, as a string, of "<base info
                // type>.<page element id>".
                string str = string.Format( "{0}.{1}", clientInfo[ "__BaseInfoTypeName" ], GetPageElementId( dataSource.PageUrl ) );
                IHashObject obj = SelectorConfig.LoadData( str.GetHashCode().ToString() );
                IHashObject obj1 = (IHashObject)queryParams;
                // The saved state is used only if it was stored with the same page size. Then the
                // parent field is switched to the saved parent id, and page index, selection and
                // layer list are restored.
                if ( obj != null && obj.GetValue<int>( "pageSize", -1 ) == pageSize )
                {
                    reSetParent = true;
                    parentField = obj.GetValue<string>( "parentField" );
                    if ( !string.IsNullOrEmpty( parentField ) )
                    {
                        // The original parent value is kept so it can be put back if the restored
                        // position yields nothing.
                        prevParentValue = obj1[ parentField ];
                        obj1[ parentField ] = obj.GetValue<string>( "parid" );
                    }

                    dict[ "PageIndex" ] = obj.GetValue<string>( "pageIndex" );
                    dict[ "SelectIndex" ] = obj.GetValue<string>( "selectIndex" );
                    dict[ "LayerinfoList" ] = obj[ "layerinfoList" ];
                }
            }


            if (queryParams != null)
            {
                dict["QueryParams"] = queryParams;
            }

            if (dataSource is IPagerDataSourceGetSettings)
            {
                dict["Settings"] = ((IPagerDataSourceGetSettings)dataSource).GetSettings();
            }

            // A page size of zero or less skips all data fetching and the DelayQuery flag.
            if (pageSize > 0)
            {
                // Sources whose type, or a base type, carries DelayQueryAttribute get no data now,
                // only the DelayQuery flag.
                if (!dataSource.GetType().IsDefined(typeof(DelayQueryAttribute), true))
                {
                    FillPagerInfo(dataSource, pageSize, showAll, dict);

                    if (!showAll)
                    {
                        int nITemCount = System.Convert.ToInt32( dict[ "ItemCount" ] );
                        bool reSetted = false;
                        // The restored position must point to an existing row. For example, page
                        // size 20, PageIndex 2 and SelectIndex 5 need at least 46 items; with 40
                        // items everything resets to 0.
                        if ( nITemCount < pageSize * dict.GetValue<int>( "PageIndex", 0 ) + dict.GetValue<int>( "SelectIndex", 0 ) + 1 )
                        {
                            dict[ "PageIndex" ] = 0;
                            dict[ "SelectIndex" ] = 0;
                            dict[ "LayerinfoList" ] = new HashObjectList();

                            reSetted = true;
                        }
                        else
                        {
                            // For a nonzero page, FirstPageData is fetched again at that offset,
                            // overwriting the first page that FillPagerInfo read. For example,
                            // PageIndex 2 and size 20 fetch items 40 to 59.
                            if ( dict.GetValue<int>( "PageIndex", 0 ) * pageSize != 0 )
                            {
                                dict[ "FirstPageData" ] = dataSource.GetItemList( dict.GetValue<int>( "PageIndex", 0 ) * pageSize, pageSize );
                            }

                            if ( dataSource is IPagerDataSourceGetPageIndex )
                            {
                                // A source that reports its own page index of 0 or more overrides
                                // the restored one.
                                int pageIndex = ( (IPagerDataSourceGetPageIndex)dataSource ).GetPageIndex();
                                if ( pageIndex >= 0 )
                                {
                                    dict[ "PageIndex" ] = pageIndex;
                                }
                            }
                        }

                        // An item count of 0 always triggers the reset above, so whenever this
                        // block runs, PageIndex and SelectIndex are already 0.
                        if ( ( nITemCount == 0 || reSetted ) && reSetParent )
                        {
                            if (queryParams is IHashObject && !string.IsNullOrEmpty( parentField ) )
                            {
                                ( (IHashObject)queryParams )[ parentField ] = prevParentValue;
                            }

                            // The data is refilled with the original parent value in place, and
                            // the restored layer list is discarded.
                            FillPagerInfo( dataSource, pageSize, showAll, dict );
                            dict[ "LayerinfoList" ] = new HashObjectList();
                        }
                    }
                }
                else
                {
                    dict["DelayQuery"] = true;
                }
            }

            // The flag is set unless the source is an IMemoryPagerDataSource that reports itself
            // as a memory pager.
            if ( !( dataSource is IMemoryPagerDataSource && ( dataSource as IMemoryPagerDataSource ).GetIsMemoryPager() ) )
            {
                dict[ "IsNotMemoryPager" ] = true;
            }

            return dict;
        }

        /// <summary>
        /// Cuts everything up to the end of the last occurrence of the application path, unless
        /// that path is empty or "/". It then drops the first character and the final twelve, and
        /// turns '/' into '.'.
        /// </summary>
        private static string GetPageElementId( string str )
        {
            if ( string.IsNullOrEmpty( System.Web.HttpContext.Current.Request.ApplicationPath ) || System.Web.HttpContext.Current.Request.ApplicationPath == "/" )
                return str.Substring( 1, str.Length - 13 ).Replace( '/', '.' );
            str = str.Substring( str.LastIndexOf( System.Web.HttpContext.Current.Request.ApplicationPath ) + System.Web.HttpContext.Current.Request.ApplicationPath.Length );
            return str.Substring( 1, str.Length - 13 ).Replace( '/', '.' );
        }

        private static void FillPagerInfo(IPagerDataSource dataSource, int pageSize, bool showAll, IHashObject info)
        {
            // Outside show-all mode, it fetches one page from offset 0 and then counts items
            // separately.
            int fetchSize = pageSize;
            int itemCount = -1;
            if (showAll)
            {
                if (dataSource is IPagerDataSourceSupportsShowAll)
                {
                    // Sources that support show-all receive -1 as the fetch size and still get a
                    // separate count afterwards.
                    fetchSize = -1;
                }
                else
                {
                    // Other sources are counted first and asked for exactly that many items. The
                    // count is reused, so no second count is made.
                    itemCount = dataSource.GetItemCount();
                    fetchSize = itemCount;
                }
            }

            info["FirstPageData"] = dataSource.GetItemList(0, fetchSize);
            if (itemCount < 0)
            {
                itemCount = dataSource.GetItemCount();
            }

            info["ItemCount"] = itemCount;

            object dsColumnExpands = Galbenia.Web.Script.PagerInfo.GetDataSourceColumnExpands(dataSource);
            if (dsColumnExpands != null)
            {
                info["ColumnExpands"] = dsColumnExpands;
            }

            object dsCellMergeItems = Galbenia.Web.Script.PagerInfo.GetDataSourceCellMergeItems(dataSource);
            if (dsCellMergeItems != null)
            {
                info["CellMergeItems"] = dsCellMergeItems;
            }

            if (dataSource is IPagerDataSourceGetQueryState)
            {
                info["QueryState"] = ((IPagerDataSourceGetQueryState)dataSource).GetQueryState();
            }
        }
    }
}
