/*
 * Holds the two operator queries the group edit page loads in Initialize. Both call the
 * Web_GetOperator procedure through AppUtilsFunction with an empty filter and the current user as
 * operatorId. They differ only in flag and ugid.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using CarpaServer.Base;
/// <summary>
/// 用户组
/// </summary>
/// 
namespace CarpaServer.Base
{
    [Serializable]
    public class UNGroupedUsersource
    {
        IHashObject queryParams = new HashObject();
        public UNGroupedUsersource(IHashObject pageParams)
        {
            // The page parameters are never read here, so ugid is always "-2" with flag "1".
            queryParams["ugid"] = "-2";
            queryParams["flag"] = "1";
            queryParams["filter"] = "";
            queryParams["operatorId"] = UserInfo.UserID;
        }
        public DataTable DoQuery()
        {
            using (DbHelper dbHelper = new DbHelper(UserInfo.ConnectionString))
            {
                return AppUtilsFunction.ExecuteProcedure("Web_GetOperator", queryParams);
            }
        }
    }

    [Serializable]
    public class GroupedUserSource
    {
        IHashObject queryParams = new HashObject();
        public GroupedUserSource(IHashObject pageParams)
        {
            queryParams["filter"] = "";
            queryParams["flag"] = "2";
            // Uses the gid page parameter, or "-1" when it is missing or empty, together with flag
            // "2".
            queryParams["ugid"] = string.IsNullOrEmpty(pageParams.GetValue<string>("gid")) == true ? "-1" : pageParams.GetValue<string>("gid");
            queryParams["operatorId"] = UserInfo.UserID;
        }
        public DataTable DoQuery()
        {
            using (DbHelper dbHelper = new DbHelper(UserInfo.ConnectionString))
            {
                return AppUtilsFunction.ExecuteProcedure("Web_GetOperator", queryParams);
            }
        }
    }
}
