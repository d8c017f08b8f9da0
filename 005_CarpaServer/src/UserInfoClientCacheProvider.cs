using Galbenia.Web.Script;
using Galbenia.Web;

namespace CarpaServer
{
    /// <summary>
    /// Sends UserInfo.Data to the client under the cache name "userinfo", with the branch the
    /// operator signed in to ("branchid", "branchname") and the account set's database ("database"):
    /// the session's, so on a copy of the data.
    /// </summary>
    public class UserInfoClientCacheProvider : IClientCacheProvider
    {
        public const string CacheName = "userinfo";
        public object GetData()
        {
            IHashObject data = new HashObject();
            UserInfo.Data.CopyTo(data);
            data["branchid"] = AppUtils.UserInfo.BranchID;
            data["branchname"] = AppUtils.UserInfo.BranchName;
            data["database"] = AppUtils.UserInfo.Database;
            return data;
        }
    }
}
