/*
 * Serves the web method that a page's client script calls to get its startup data. It binds a
 * ServerContext to the session, form id and client info, then fills that context in a fixed order:
 * grid configs and processed grid infos, whatever the page's Initialize override assigns, form
 * config, main menu config, and versioned client caches. It then returns the context's data hash.
 * An indexer keeps per-page variables in session state. One IGridInfoProcessor, held in a static
 * field shared by every instance, may be registered to transform the grid infos the client sends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Script.UI;
using Galbenia.Web.Common;

namespace Galbenia.Web.Ajax
{
    [PageService]
    public class PageService : WebService
    {
        /// <summary>
        /// The same key is read from the client info for the client's cache versions and written
        /// into the context for the caches returned.
        /// </summary>
        private const string CachesKey = "__Caches";

        /// <summary>
        /// Registration is process-wide and allowed once: null throws ArgumentNullException, and a
        /// second call throws InvalidOperationException.
        /// </summary>
        internal static void RegisterGridInfoProcessor(IGridInfoProcessor gridInfoProcessor)
        {
            if (gridInfoProcessor == null) throw new ArgumentNullException("gridInfoProcessor");
            if (PageService.gridInfoProcessor != null)
            {
                throw new InvalidOperationException("GridInfoProcessor 不能注册多次");
            }
            PageService.gridInfoProcessor = gridInfoProcessor;
        }

        [WebMethod]
        public IHashObject _GetServerContextData(string formId, HashObject clientInfo)
        {
            // Init has to run first: it stores the session, form id and client info that
            // ServerContext needs when the page assigns data sources.
            context.Init(Session, formId, clientInfo);
            // Grid configs are put into the context before InternalInitialize, so pager sources
            // assigned in Initialize can find them under GridsKey in
            // ServerContext.GetServerPagerInfo.
            CheckReturnGridConfig(clientInfo);
            // ConfigGUID is set here because CheckReturnFormConfig reads it a few steps later.
            ConfigGUID = clientInfo != null ? clientInfo.GetValue<string>( "__ConfigGUID" ) : null;
            InternalInitialize();
            CheckReturnFormConfig( clientInfo );
            CheckReturnMenuConfig( clientInfo );
            CheckReturnClientCaches( clientInfo );

            var logItem = LogQueue.GetLogItem( this.HttpContext );
            // The request id and form guid are recorded only when the request has a log item.
            if ( context.Data != null && logItem != null )
            {
                context.Data[ "__RequestId" ] = logItem.RequestId;
                if ( logItem is WebLogItem )
                {
                    ( (WebLogItem)logItem ).FormGuid = clientInfo != null ? clientInfo.GetValue<string>( "__FormGuid" ) : null;
                }
            }
            return context.Data;
        }

        public string ConfigGUID { get; private set; }

        /// <summary>
        /// The client's GridsKey entry must be an object array of config keys. Keys whose config
        /// does not load are skipped. GridsKey and GridInfosKey are set in the context only when at
        /// least one entry survives.
        /// </summary>
        private void CheckReturnGridConfig( HashObject clientInfo )
        {
            if ( clientInfo == null || !clientInfo.ContainsKey( ServerContext.GridsKey ) ) return;

            IHashObject grids = new HashObject();
            foreach ( string key in (object[])clientInfo[ ServerContext.GridsKey ] )
            {
                GridConfigData config = GridConfig.LoadData( key );
                if ( config != null ) grids[ key ] = config;
            }
            if ( grids.Count > 0 )
            {
                context[ ServerContext.GridsKey ] = grids;
            }

            IHashObject gridInfos = clientInfo.GetValue<IHashObject>( ServerContext.GridInfosKey );
            // Grid infos are ignored unless a processor was registered. Entries with a null value,
            // or for which the processor returns null, are dropped.
            if ( gridInfos != null && gridInfoProcessor != null )
            {
                IHashObject hashObject = new HashObject();

                foreach ( KeyValuePair<string, object> pair in gridInfos )
                {
                    string key = pair.Key;
                    IHashObject val = (IHashObject)pair.Value;
                    if ( val != null )
                    {
                        IHashObject newVal = gridInfoProcessor.ProcessGridInfo( val );
                        if ( newVal != null )
                        {
                            hashObject[ key ] = newVal;
                        }
                    }
                }
                if ( hashObject.Count > 0 )
                {
                    context[ ServerContext.GridInfosKey ] = hashObject;
                }
            }
        }

        private void CheckReturnFormConfig( HashObject clientInfo )
        {
            // A null or empty ConfigGUID, including when no client info was sent, returns no form
            // config.
            if ( string.IsNullOrEmpty( ConfigGUID ) ) return;

            context[ "__Config" ] = FormConfig.LoadData( ConfigGUID );
        }

        private void CheckReturnMenuConfig( HashObject clientInfo )
        {
            string menu = clientInfo != null ? clientInfo.GetValue<string>( "__MainMenu" ) : null;
            if ( string.IsNullOrEmpty( menu ) ) return;

            context[ "__MainMenu" ] = MenuConfig.LoadData( menu );
        }


        private static IGridInfoProcessor gridInfoProcessor;

        /// <summary>
        /// Runs between the grid config step and the form, menu and cache steps, so Initialize
        /// overrides see grid data but not the later entries.
        /// </summary>
        internal protected virtual void InternalInitialize()
        {
            Initialize();
        }
        public virtual void Initialize() { }

        private ServerContext context = new ServerContext();
        public ServerContext Context
        {
            get
            {
                return context;
            }
        }

        public IHashObject PageParams
        {
            get { return context.PageParms; }
        }

        /// <summary>
        /// Reads and writes session values under a key scoped to the page class. Assigning null
        /// removes the entry instead of storing null.
        /// </summary>
        public object this[string name]
        {
            get { return this.Session[GetPageVarName(name)]; }
            set
            {
                string key = GetPageVarName(name);
                if (value != null)
                {
                    this.Session[key] = value;
                }
                else
                {
                    this.Session.Remove(key);
                }
            }
        }

        private string GetPageVarName(string name)
        {
            // The key is the hex form of the hash of the runtime type's full name plus '_' plus
            // the name. Every instance of the same page class therefore shares the same variables
            // within a session.
            string hash = this.GetType().FullName;
            return hash.GetHashCode().ToString("x", CultureInfo.InvariantCulture) + "_" + name;
        }

        private void CheckReturnClientCaches( HashObject clientInfo )
        {
            IDictionary<string,IClientCacheProvider> providers = Settings.ClientCacheProviders;
            // Caches are returned only when providers are configured and the session is logged in.
            if ( providers == null || providers.Count == 0 ) return;

            if ( !LoginPageInfo.InternalGetHasLogin( this.Session ) )
            {
                // 未登录时不返回远程数据缓存
                return;
            }
            IHashObject clientCaches = null;

            if ( clientInfo != null )
            {
                clientCaches = clientInfo.GetValue<IHashObject>( CachesKey );
            }

            IDictionary<string, int> lastVersions = Settings.ClientCacheVersions;
            IHashObject caches = null;

            foreach ( KeyValuePair<string, IClientCacheProvider> pair in providers )
            {
                string key = pair.Key;

                // A client that reports no version gets -1, and a provider missing from
                // ClientCacheVersions counts as server version 0. So such a client receives every
                // provider at least once.
                int clientVersion = -1;
                if ( clientCaches != null )
                {
                    clientVersion = clientCaches.GetValue<int>( key, -1 );
                }

                int version;
                if ( !lastVersions.TryGetValue( key, out version ) )
                {
                    version = 0;
                }

                // Data is sent only when the server version is newer. For example, server 3 and
                // client 3 sends nothing, while server 3 and client 2 sends {Version: 3, Data:
                // ...}.
                if ( version > clientVersion )
                {
                    IHashObject info = new HashObject();
                    info[ "Version" ] = version;
                    info[ "Data" ] = pair.Value.GetData();

                    // The caches hash is created and attached to the context only when the first
                    // outdated provider is found.
                    if ( caches == null )
                    {
                        caches = new HashObject();
                        context[ CachesKey ] = caches;
                    }
                    caches[ key ] = info;
                }
            }
        }
    }
}
