/*
 * Reads and writes one report-limit document, kept as entry "Data" of the "ReportLimit" UI config
 * store. The page service exposes loading and saving as web methods, and the client-cache provider
 * serves that same document.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Script.UI;

namespace Galbenia.XiWa.UI
{
    public class ReportLimitService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        [WebMethod]
        public void SaveData(IHashObject data)
        {
            UIConfigJsonFileStore fileStore = new UIConfigJsonFileStore("ReportLimit", false);
            fileStore.SaveData("Data", data);
            // Runs after the file is written, so a reload triggered by the invalidation sees the
            // new data.
            Settings.InvalidateClientCache("__ReportLimitData");
        }

        [WebMethod]
        public IHashObject GetData()
        {
            UIConfigJsonFileStore fileStore = new UIConfigJsonFileStore("ReportLimit", false);
            IHashObject data = (IHashObject)fileStore.LoadData("Data");
            return data;
        }
    }

    /// <summary>
    /// 报表权限数据
    /// </summary>
    public class ReportLimitDataProvider : IClientCacheProvider
    {
        /// <summary>
        /// Performs the same read as ReportLimitService.GetData.
        /// </summary>
        public object GetData()
        {
            UIConfigJsonFileStore fileStore = new UIConfigJsonFileStore("ReportLimit", false);
            return fileStore.LoadData("Data");
        }
    }
}
