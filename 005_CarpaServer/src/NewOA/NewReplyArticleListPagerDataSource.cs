using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.NewOA
{
    /// <summary>
    /// 最新回复页的标题：day 为 0、-1、-2（今日、昨日、前日，同客户端最新回复页的按钮）
    /// </summary>
    public static class NewReplyArticleListHelper
    {
        public static string ChargeTitle(string day)
        {
            switch (day)
            {
                case "0":
                    return "今日回复";
                case "-1":
                    return "昨日回复";
                case "-2":
                    return "前日回复";
                default:
                    return string.Empty;
            }
        }
    }

    /// <summary>
    /// 最新回复：OA_PublicDB 中回复的帖子（ParentID 不为 0，同 BBS_ReplyArticleService 写入的），
    /// 创建于今天之前 day 天（DATEDIFF 同首页今日新帖 OADataBindDataSource）；列与权限（OA_Right，00001 不限）同首页今日新帖
    /// </summary>
    [Serializable]
    public class NewReplyArticleListPagerDataSource : XWDbPagerDataSource
    {
        public NewReplyArticleListPagerDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            string sql = "SELECT a.Title, a.id, c.typeid, left(c.typeid,6) as firstnode, a.CatalogID, a.CreateDate, a.ETypeID_CreatorTypeID,"
                + " a.clickNumber, a.ReplyNumber, e.typeid as etypeid, c.Name as CatalogName"
                + " FROM OA_PublicDB a"
                + " INNER JOIN Employee e ON a.ETypeID_CreatorTypeID=e.typeid"
                + " INNER JOIN OA_Catalog c ON a.CatalogID=c.TypeID";
            if (UserInfo.UserID != "00001")
            {
                sql += " INNER JOIN OA_Right L ON a.CatalogID=L.CatalogID AND SUBSTRING(L.RightString,1,1)=1 AND SUBSTRING(L.RightString,LEN(L.RightString),1)=1 AND ETypeID_EmployeeTypeID=@userid";
                dbHelper.AddParameter("@userid", UserInfo.UserID);
            }
            sql += " WHERE DATEDIFF(dd,getdate(),a.CreateDate)=@day AND a.ParentID<>0";
            dbHelper.AddParameter("@day", Convert.ToInt32(queryParams["day"]));
            return dbHelper.ExecuteSQL(sql);
        }
    }
}
