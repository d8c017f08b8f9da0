/*
 * Holds process-wide defaults for the web UI, data paging, decimal formatting, printing and export
 * in one static class. The static constructor reads a few `AppSettings` keys once and applies them
 * through the public setters. Many setters also copy the new value into `ClientSettings`, a shared
 * hash of values intended for the client side, so the server value and the client copy change
 * together. The class also keeps a registry of client cache providers keyed by name, with a
 * version counter per key that rises each time that cache is invalidated.
 */
namespace Galbenia.Web.Script {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Text;
    using Galbenia.Web.Script.UI;

    /// <summary>
    /// Sealed with a private constructor, so it is never instantiated and all state lives in static
    /// fields shared by every request in the process.
    /// </summary>
    public sealed class Settings {
        /// <summary>
        /// Stays 0 unless the config key holds a positive number, and in that case the
        /// `ClientSettings` key is never written at startup.
        /// </summary>
        static int defaultWebRequestTimeout = 0;
        static int decimalPrecision = 14;
        static int decimalScale = 4;
        /// <summary>
        /// A value of 0 means "not set", and `MaxIntLength` then derives the integer digit count
        /// from precision minus scale.
        /// </summary>
        static int decimalIntDigits = 0;
        static HAlign gridColumnDefaultHeaderAlign = HAlign.Left;
        /// <summary>
        /// Starts null and is only filled by the `GridColumnDefaultHeaderAlign` setter, so it stays
        /// null until that setter runs even though the alignment field already defaults to Left.
        /// </summary>
        static string gridColumnDefaultHeaderAlignCache = null;
        static string gridRowNoColumnCaption = "行号";
        static string okButtonText = "确定";
        static string closeButtonText = "关闭";
        static string cancelButtonText = "取消";
        static bool buttonAutoWidth;
        static bool numberEditDefaultShowCalculator = false;
        /// <summary>
        /// Mirror of the client-visible settings, filled by the setters below. Static field
        /// initializers run before the static constructor body, so this hash exists when the
        /// constructor writes to it.
        /// </summary>
        internal static readonly IHashObject ClientSettings = new HashObject();
        static string gotoPageButtonText = null;
        static string requiredCPrintVersion = null;
        static string cPrintDataDirName = null;
        static bool cPrintExecuteNotUseIEDialog = false;
        static string editFilterChars = null;
        static object defaultSelectorValue = null;
        static int maxMDIPageCount = 20;
        static bool gridPagerDefaultShowRefreshButton = false;
        static bool gridDefaultAllowConfig = false;
        static bool gridDefaultAllowResize = false;
        static bool gridDefaultAllowCopy = false;
        static bool gridDefaultAutoPagerPageSize = false;
        static bool gridMultiSelectColumnDefaultShowHeaderCheckBox = false;
        static string logModuleConnectionString = null;
        static bool dbPagerDataSourceDefaultUseMemorySort = false;
        static string clientWidthContextName = null;
        static string clientHeightContextName = null;
        static IReportInit reportInit;
        static IDbHelperCreator dbHelperCreator;
        /// <summary>
        /// Guards only the lazy creation of the provider dictionaries and the duplicate check in
        /// `RegisterClientCacheProvider`.
        /// </summary>
        static object registerLock = new object();
        /// <summary>
        /// Both dictionaries stay null until the first provider is registered, so readers of
        /// `ClientCacheProviders` and `ClientCacheVersions` must handle null.
        /// </summary>
        static IDictionary<string, IClientCacheProvider> clientCacheProviders;
        static IDictionary<string, int> clientCacheVersions;
        /// <summary>
        /// Read once when the type is initialized; changing the config afterwards has no effect on
        /// these two flags.
        /// </summary>
        internal static readonly bool DisableErrorAlert = AppSettings.GetBool("Carpa.DisableErrorAlert");
        internal static readonly bool AddP3PHeader = AppSettings.GetBool("Carpa.AddP3PHeader");
        static IDbHelperThreadUsageTracker dbHelperThreadUsageTracker;
        static bool useBelnoRel;
        static bool onlyUseBelnoRel;
        static string profileKeySessionVarName;
        static bool useReportDataFromCarpaServer;
        static Galbenia.Web.ORM.ITableCacheProvider ormTableCacheProvider;
        static bool dbPagerDataSourceRoundValueForSummary;
        static IClientSpeedLogger clientSpeedLogger;
        static IClientInfoLogger clientInfoLogger;
        static WebExportMode webExportMode;
        static Galbenia.Web.Script.UI.ICustomConfigStoreProvider customConfigStoreProvider;
        static bool htmlEditorEnableUploadImage;

        /// <summary>
        /// Each option is applied only when its key is present, so a missing key keeps the field
        /// default. Values go through the property setters so that mirrored settings also reach
        /// `ClientSettings`.
        /// </summary>
        static Settings() {
            int timeout = AppSettings.GetInt("Carpa.DefaultWebRequestTimeout");
            if (timeout > 0) {
                DefaultWebRequestTimeout = timeout;
            }
            bool value;
            // `GetConfig` returns true whenever the key is non-empty, so a present key overrides
            // the default even when its text is not "true" (for example "yes" sets `UseBelnoRel`
            // to false).
            if (GetConfig("Carpa.UseBelnoRel", out value)) {
                UseBelnoRel = value;
            }
            if (GetConfig("Carpa.CPrintExecuteNotUseIEDialog", out value)) {
                CPrintExecuteNotUseIEDialog = value;
            }
            // Both anti-hijack entries are added only when the key is present and equal to "true";
            // otherwise `ClientSettings` has no `antiHijack` key at all.
            if (GetConfig("Carpa.AntiHijack", out value) && value) {
                ClientSettings["antiHijack"] = true;
                ClientSettings["antiHijackHint"] = AppSettings.GetString("Carpa.AntiHijackHint");
            }
            if (GetConfig("Carpa.UseReportDataFromCarpaServer", out value)) {
                UseReportDataFromCarpaServer = value;
            }
            // Only the text "npoi", in any letter case, selects NPOI; any other non-empty value
            // leaves `WebExportMode` at its default.
            string webExportMode = AppSettings.GetString("Carpa.WebExportMode");
            if (!String.IsNullOrEmpty(webExportMode)) {
                if (String.Equals(webExportMode.ToLower(), "npoi", StringComparison.OrdinalIgnoreCase)) {
                    Settings.WebExportMode = WebExportMode.NPOI;
                }
            }
            // Assigning the value the field already has is what writes the
            // `gridMultiSelectColumnDefaultShowHeaderCheckBox` key into `ClientSettings` at
            // startup.
            GridMultiSelectColumnDefaultShowHeaderCheckBox = false;
            // Runs once per process, as part of type initialization.
            CorrelativeActionConfig.Register();
            HtmlEditorEnableUploadImage = true;
        }

        /// <summary>
        /// Gives the caller two facts: whether the key is set at all (the return value) and whether
        /// it reads "true" ignoring case (`value`). For example, "TRUE" gives true/true, "0" gives
        /// true/false, and an empty or missing key gives false/false.
        /// </summary>
        private static bool GetConfig(string key, out bool value) {
            value = false;
            string s = AppSettings.GetString(key);
            if (!String.IsNullOrEmpty(s)) {
                value = String.Equals(s, "true", StringComparison.OrdinalIgnoreCase);
                return true;
            }
            return false;
        }

        private Settings() {
        }

        /// <summary>
        /// Writes the field and the client copy together, so the server value and the value sent to
        /// the client cannot drift apart through this setter.
        /// </summary>
        public static int DefaultWebRequestTimeout {
            get { return defaultWebRequestTimeout; }
            set { defaultWebRequestTimeout = value; ClientSettings["defaultWebRequestTimeout"] = value; }
        }

        public static IReportInit ReportInit {
            get { return reportInit; }
            set { reportInit = value; }
        }
        public static IDbHelperCreator DbHelperCreator {
            get { return dbHelperCreator; }
            set { dbHelperCreator = value; }
        }

        public static IDbHelperThreadUsageTracker DbHelperThreadUsageTracker {
            get { return dbHelperThreadUsageTracker; }
            set { dbHelperThreadUsageTracker = value; }
        }

        public static int DecimalPrecision {
            get { return decimalPrecision; }
            set { decimalPrecision = value; }
        }

        public static int DecimalScale {
            get { return decimalScale; }
            set { decimalScale = value; }
        }

        public static int DecimalIntDigits {
            get { return decimalIntDigits; }
            set { decimalIntDigits = value; }
        }

        /// <summary>
        /// Maximum number of integer digits for decimals. An explicit `DecimalIntDigits` above 0
        /// wins; otherwise it is precision minus scale, floored at 0.
        /// </summary>
        internal static int MaxIntLength {
            get {
                if (decimalIntDigits > 0) {
                    return decimalIntDigits;
                }
                else {
                    // With the defaults, 14 - 4 gives 10. If the scale were set to 16 with a
                    // precision of 14, the result is -2 and 0 is returned.
                    int i = DecimalPrecision - DecimalScale;
                    return i > 0 ? i : 0;
                }
            }
        }

        public static string GridRowNoColumnCaption {
            get { return gridRowNoColumnCaption; }
            set { gridRowNoColumnCaption = value; }
        }

        /// <summary>
        /// The setter also computes the string form once, so rendering code can read
        /// `GridColumnDefaultHeaderAlignCache` instead of converting on every use.
        /// </summary>
        public static HAlign GridColumnDefaultHeaderAlign {
            get { return gridColumnDefaultHeaderAlign; }
            set { gridColumnDefaultHeaderAlign = value; gridColumnDefaultHeaderAlignCache = HtmlTextWriter.HAlignToString(value); }
        }

        internal static string GridColumnDefaultHeaderAlignCache {
            get { return gridColumnDefaultHeaderAlignCache; }
        }

        /// <summary>
        /// Like the other setters that write `ClientSettings`, this keeps the client copy in step;
        /// setters without that write, such as `GridDefaultAutoPagerPageSize`, change only the
        /// server-side value.
        /// </summary>
        public static bool GridPagerDefaultShowRefreshButton {
            get { return gridPagerDefaultShowRefreshButton; }
            set { gridPagerDefaultShowRefreshButton = value; ClientSettings["gridPagerDefaultShowRefreshButton"] = value; }
        }

        public static bool GridDefaultAllowCopy {
            get { return gridDefaultAllowCopy; }
            set { gridDefaultAllowCopy = value; ClientSettings["gridDefaultAllowCopy"] = value; }
        }

        public static bool GridDefaultAllowConfig {
            get { return gridDefaultAllowConfig; }
            set { gridDefaultAllowConfig = value; ClientSettings["gridDefaultAllowConfig"] = value; }
        }

        public static bool GridDefaultAllowResize {
            get { return gridDefaultAllowResize; }
            set { gridDefaultAllowResize = value; ClientSettings["gridDefaultAllowResize"] = value; }
        }

        public static bool GridDefaultAutoPagerPageSize {
            get { return gridDefaultAutoPagerPageSize; }
            set { gridDefaultAutoPagerPageSize = value; }
        }

        public static bool GridMultiSelectColumnDefaultShowHeaderCheckBox {
            get { return gridMultiSelectColumnDefaultShowHeaderCheckBox; }
            set { gridMultiSelectColumnDefaultShowHeaderCheckBox = value; ClientSettings["gridMultiSelectColumnDefaultShowHeaderCheckBox"] = value; }
        }

        public static bool ButtonAutoWidth {
            get { return buttonAutoWidth; }
            set { buttonAutoWidth = value; }
        }

        public static string OkButtonText {
            get { return okButtonText; }
            set { okButtonText = value; }
        }

        public static string CloseButtonText {
            get { return closeButtonText; }
            set { closeButtonText = value; }
        }

        public static string CancelButtonText {
            get { return cancelButtonText; }
            set { cancelButtonText = value; }
        }

        public static bool NumberEditDefaultShowCalculator {
            get { return numberEditDefaultShowCalculator; }
            set { numberEditDefaultShowCalculator = value; ClientSettings["numberEditDefaultShowCalculator"] = value; }
        }

        public static string EditFilterChars {
            get { return editFilterChars; }
            set { editFilterChars = value; ClientSettings["editFilterChars"] = value; }
        }

        /// <summary>
        /// Updates the client copy before the field; the value may be any object, including null,
        /// and is stored as given.
        /// </summary>
        public static object DefaultSelectorValue {
            get { return defaultSelectorValue; }
            set { ClientSettings["defaultSelectorValue"] = value; defaultSelectorValue = value; }
        }

        public static string GotoPageButtonText {
            get { return gotoPageButtonText; }
            set { gotoPageButtonText = value; ClientSettings["gotoPageButtonText"] = value; }
        }

        public static string RequiredCPrintVersion {
            get { return requiredCPrintVersion; }
            set { requiredCPrintVersion = value; ClientSettings["requiredCPrintVersion"] = value; }
        }

        public static string CPrintDataDirName {
            get { return cPrintDataDirName; }
            set { cPrintDataDirName = value; ClientSettings["CPrintDataDirName"] = value; }
        }

        public static bool CPrintExecuteNotUseIEDialog {
            get { return cPrintExecuteNotUseIEDialog; }
            set {
            }
        }

        public static int MaxMDIPageCount {
            get { return maxMDIPageCount; }
            set { ClientSettings["maxMDIPageCount"] = value; maxMDIPageCount = value; }
        }

        public static string LogModuleConnectionString {
            get { return logModuleConnectionString; }
            set { logModuleConnectionString = value; }
        }

        public static bool DbPagerDataSourceDefaultUseMemorySort {
            get { return dbPagerDataSourceDefaultUseMemorySort; }
            set { dbPagerDataSourceDefaultUseMemorySort = value; }
        }

        public static string ClientWidthContextName {
            get { return clientWidthContextName; }
            set { clientWidthContextName = value; }
        }

        public static string ClientHeightContextName {
            get { return clientHeightContextName; }
            set { clientHeightContextName = value; }
        }

        /// <summary>
        /// Registers each cache key exactly once. A null or empty key and a null provider throw
        /// `ArgumentNullException`; the arguments are checked before the lock is taken.
        /// </summary>
        public static void RegisterClientCacheProvider(string cacheKey, IClientCacheProvider provider) {
            if (String.IsNullOrEmpty(cacheKey)) throw new ArgumentNullException("cacheKey");
            if (provider == null) throw new ArgumentNullException("provider");
            IClientCacheProvider old;
            // The null check, the dictionary creation and the duplicate test happen under one
            // lock, so two threads registering the first provider do not each create their own
            // dictionaries.
            lock (registerLock) {
                if (clientCacheProviders == null) {
                    clientCacheProviders = new Dictionary<string, IClientCacheProvider>();
                    clientCacheVersions = new Dictionary<string, int>();
                }
                // A second registration under the same key throws `InvalidOperationException`
                // naming the existing provider's type and leaves the first registration in place.
                if (clientCacheProviders.TryGetValue(cacheKey, out old)) {
                    throw new InvalidOperationException(String.Format("客户端缓存 {0} 已被注册为 {1}", cacheKey, old.GetType().FullName));
                }
                clientCacheProviders[cacheKey] = provider;
            }
        }

        /// <summary>
        /// Bumps the version for a registered key so that consumers of `ClientCacheVersions` can
        /// tell the cache changed. An unregistered key, or a call before any registration, throws.
        /// The first invalidation stores 1, and later ones add 1 each (1, 2, 3, and so on).
        /// </summary>
        public static void InvalidateClientCache(string cacheKey) {
            if (clientCacheProviders == null || !clientCacheProviders.ContainsKey(cacheKey)) throw new Exception("客户端缓存 " + cacheKey + "未注册");
            int oldVersion;
            // Version updates lock on the versions dictionary itself rather than on
            // `registerLock`.
            lock (clientCacheVersions) {
                if (!clientCacheVersions.TryGetValue(cacheKey, out oldVersion)) {
                    clientCacheVersions[cacheKey] = 1;
                }
                else {
                    clientCacheVersions[cacheKey] = oldVersion + 1;
                }
            }
        }

        /// <summary>
        /// Exposes the live dictionary rather than a copy; it is null until
        /// `RegisterClientCacheProvider` has run once.
        /// </summary>
        internal static IDictionary<string, IClientCacheProvider> ClientCacheProviders {
            get { return clientCacheProviders; }
        }

        internal static IDictionary<string, int> ClientCacheVersions {
            get { return clientCacheVersions; }
        }

        public static bool UseBelnoRel {
            get { return useBelnoRel; }
            set { useBelnoRel = value; }
        }

        public static bool OnlyUseBelnoRel {
            get { return onlyUseBelnoRel; }
            set { onlyUseBelnoRel = value; }
        }

        public static string ProfileKeySessionVarName {
            get { return profileKeySessionVarName; }
            set { profileKeySessionVarName = value; }
        }

        public static bool UseReportDataFromCarpaServer {
            get { return useReportDataFromCarpaServer; }
            set { useReportDataFromCarpaServer = value; }
        }
        
        /// <summary>
        /// Has no field in this class; it reads and writes `LoginPageInfo.SessionVarName` directly.
        /// </summary>
        public static string LoginUserSessionVarName {
            get { return LoginPageInfo.SessionVarName; }
            set { LoginPageInfo.SessionVarName = value; }
        }

        public static Galbenia.Web.ORM.ITableCacheProvider ORMTableCacheProvider {
            get { return ormTableCacheProvider; }
            set { ormTableCacheProvider = value; }
        }

        public static bool DbPagerDataSourceRoundValueForSummary {
            get { return dbPagerDataSourceRoundValueForSummary; }
            set { dbPagerDataSourceRoundValueForSummary = value; }
        }

        internal static IClientSpeedLogger ClientSpeedLogger {
            get { return clientSpeedLogger; }
            set { clientSpeedLogger = value; }
        }

        internal static IClientInfoLogger ClientInfoLogger {
            get { return clientInfoLogger; }
            set { clientInfoLogger = value; }
        }

        public static WebExportMode WebExportMode {
            get { return webExportMode; }
            set { webExportMode = value; }
        }

        public static Galbenia.Web.Script.UI.ICustomConfigStoreProvider CustomConfigStoreProvider {
            get { return Settings.customConfigStoreProvider; }
            set { Settings.customConfigStoreProvider = value; }
        }
         
        public static bool HtmlEditorEnableUploadImage {
            get { return htmlEditorEnableUploadImage; }
            set { htmlEditorEnableUploadImage = value; }
        }

		/// <summary>
		/// Delegates to `UIConfigJsonFileStoreBase.ClearCache`, and holds no state of its own.
		/// </summary>
		public static void ClearConfigCache() {
			UIConfigJsonFileStoreBase.ClearCache();
		}
    }
}
