/*
 * Backs the btype list page. Initialize puts a pager data source and two price-type option strings
 * into Context, and the web methods pass saves, path lookups, deletes, stops and starts on to
 * helper classes.
 */
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Vch;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    [NeedLogin]
    public class BtypeLineService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["list"] = new BtypeLinePagerDataSource(PageParams);
            // Each option string gets a leading 0=无 entry ahead of the price types read from
            // BillUtils.
            Context["buyprice"] = "0=无," + BillUtils.GetAllBuyPriceTypeList();
            Context["saleprice"] = "0=无," + BillUtils.GetAllSalePriceTypeList();
            // True only for the user whose ID is exactly 00001.
            Context["isCustom"] = UserInfo.UserID == "00001";
        }

        [WebMethod]
        public bool Save(HashObject obj)
        {
            return BtypePageHelper.Save(obj);
        }

        [WebMethod]
        [NeedSyncProxy]
        public string GetPath(string typeId)
        {
            return BtypePageHelper.GetPath(typeId);
        }

        [WebMethod]
        public bool Delete(HashObject obj, string pagerId)
        {
            // The pager cache for the calling page is dropped before the change so the next fetch
            // rereads the list; this happens before the delete runs, so it happens even when the
            // delete then fails.
            InvalidatePagerDataSourceCache(pagerId);
            return BaseUtils.DeleteBase(obj, BaseTypeOfDeleteBaseInfo.Btype);
        }

        [WebMethod]
        public bool Stop(HashObject obj, string pagerId, bool stop)
        {
            InvalidatePagerDataSourceCache(pagerId);
            return BaseUtils.Stop(obj, BaseTypeOfDeleteBaseInfo.Btype);
        }

        [WebMethod]
        public bool Start(HashObject obj, string pagerId)
        {
            InvalidatePagerDataSourceCache(pagerId);
            return BaseUtils.Start(obj, BaseTypeOfDeleteBaseInfo.Btype);
        }

        [WebMethod]
        [NeedSyncProxy]
        public void UpdateCache()
        {
            // Clears eight named base-info caches on the current profile cache, btype among them;
            // nothing is returned.
            XWProfileCache.Current.ClearBaseInfoCache("btype");
            XWProfileCache.Current.ClearBaseInfoCache("jtype");
            XWProfileCache.Current.ClearBaseInfoCache("gtype");
            XWProfileCache.Current.ClearBaseInfoCache("areatype");
            XWProfileCache.Current.ClearBaseInfoCache("gbtype");

            XWProfileCache.Current.ClearBaseInfoCache("allsettlement");
            XWProfileCache.Current.ClearBaseInfoCache("csettlement");
            XWProfileCache.Current.ClearBaseInfoCache("supplier");
        }
    }
}
