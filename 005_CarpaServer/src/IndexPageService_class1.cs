/*
 * Data sources for the home page widgets: each stores its parameters and overrides DoQuery, which
 * the pager base class calls with a DbHelper. Several constructors write the operator ID or fixed
 * values into queryParams, which is the caller's own object. OA and note sources build SQL text
 * around the current user's ID, while the stock, birthday and intercourse sources call stored
 * procedures.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer
{
    #region 类省

    #region OA估计没有用了
    /// <summary>
    /// Lists top-level posts (ParentID 0) created on the current date, with their catalog and
    /// creator; the {0} slot receives an optional rights join.
    /// </summary>
    [Serializable]
    public class OADataBindDataSource : XWDbPagerDataSource
    {
        public OADataBindDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            string sql = "SELECT       a.Title,\r\n"
                                        + "                                        a.id,\r\n"
                                        + "                                        c.typeid,\r\n"
                                        + "                                        left(c.typeid,6) as firstnode,\r\n"
                                        + "                                        a.CatalogID,\r\n"
                                        + "                                        a.CreateDate,\r\n"
                                        + "                                        a.ETypeID_CreatorTypeID,\r\n"
                                        + "                                        a.clickNumber,\r\n"
                                        + "                                        a.ReplyNumber,    \r\n"
                                        + "                                        e.typeid as etypeid,\r\n"
                                        + "                                        c.Name as CatalogName\r\n"
                                        + "                                FROM    OA_PublicDB a\r\n"
                                        + "                                        INNER JOIN Employee e ON a.ETypeID_CreatorTypeID=e.typeid\r\n"
                                        + "                                        INNER JOIN OA_Catalog c ON a.CatalogID=c.TypeID\r\n"
                                        + "                                        {0} \r\n"
                                        + "                                WHERE    DATEDIFF(dd,getdate(),CreateDate)=0\r\n"
                                        + "                                        AND a.ParentID=0 ";

            // For any user ID other than "00001", the join keeps only catalogs whose OA_Right row
            // for this user has 1 as the first and last character of RightString; for "00001"
            // nothing is added.
            var rightString = UserInfo.UserID == "00001" ? "" : string.Format(
                  " INNER JOIN OA_Right L ON a.CatalogID=L.CatalogID  AND  SUBSTRING(L.RightString,1,1)=1 AND  SUBSTRING(L.RightString,LEN(L.RightString),1)=1 AND ETypeID_EmployeeTypeID='{0}'",
                  UserInfo.UserID);

            // Runs through AppUtilsFunction.ExecuteSQL rather than the dbHelper it was given.
            return AppUtilsFunction.ExecuteSQL(String.Format(sql, rightString));
        }
    }

    /// <summary>
    /// 邮件收发杂志数据源
    /// </summary>
    [Serializable]
    public class OAMailDataSource : XWDbPagerDataSource
    {
        public OAMailDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Selects unread Email rows where the current user is both creator and receiver,
            // labelling each read state and the sender's name.
            string sql = " SELECT  a.Title,\r\n"
                        + "                                    CONVERT(VARCHAR(19),a.CreateDate,120) AS CreateDate,\r\n"
                        + "                                    a.id,\r\n"
                        + "                                    '001003001001' as typeid,\r\n"
                        + "                                    left(a.CatalogID,6) as firstnode,\r\n"
                        + "                                    (CASE WHEN a.IsRead=1 THEN '已读' ELSE '未读' END ) as start,\r\n"
                        + "                                    e.FullName as efullname\r\n"
                        + "                            FROM OA_PrivateDB  a\r\n"
                        + "                                    INNER JOIN employee e ON e.typeId=a.ETypeID_SenderTypeID\r\n"
                        + "                                    {0}\r\n"
                        + "                            WHERE   a.IsRead<>1 AND a.[ETypeID_CreatorTypeID] = '" + UserInfo.UserID + "'";
            sql += "                AND a.ETypeID_ReceiverTypeID='" + UserInfo.UserID + "'";
            sql += "                AND a.[Type] = 'Email'";

            // Same rights join as the OA source, but fixed to the one catalog also returned as
            // typeid.
            var rightString = UserInfo.UserID == "00001" ? "" : string.Format(
                  " INNER JOIN OA_Right L ON L.CatalogID='001003001001'  AND  SUBSTRING(L.RightString,1,1)=1 AND  SUBSTRING(L.RightString,LEN(L.RightString),1)=1 AND L.ETypeID_EmployeeTypeID='{0}'",
                  UserInfo.UserID);

            return dbHelper.ExecuteSQL(String.Format(sql, rightString));
        }
    }

    /// <summary>
    /// 便签数据源
    /// </summary>
    [Serializable]
    public class ScratchpadDataSource : XWDbPagerDataSource
    {
        public ScratchpadDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Note-type rows addressed to the current user in a single fixed catalog.
            string sql = " SELECT  Title,\r\n"
                        + "                                    CreateDate\r\n"
                        + "                            FROM OA_PrivateDB \r\n"
                        + "                            WHERE [Type]='Note' AND ETypeID_ReceiverTypeID='" + UserInfo.UserID + "' AND CatalogID='001003003'";
            return dbHelper.ExecuteSQL(sql);
        }
    }
    #endregion

    /// <summary>
    /// 库存警告数据库源
    /// </summary>
    [Serializable]
    public class StockAlermUpAndDownDataSource : XWDbPagerDataSource
    {
        public StockAlermUpAndDownDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // OperatorId lands in the caller's hash; the procedure still receives UserID as its
            // first positional argument.
            queryParams["OperatorId"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Arguments are positional, so their order must match the procedure's parameter list.
            return GetResultDataTable(dbHelper.ExecuteProcedure("Web_QueryStockAlermUpAndDown",
                new object[] {
                                    UserInfo.UserID,
                                    queryParams["etypeid"],
                                    queryParams["ktypeid"],
                                    queryParams["ptypeid"],
                                    queryParams["usercode"],
                                    queryParams["fullname"],
                                    queryParams["rtype"],
                                    queryParams["numvalue"]}));
        }

        /// <summary>
        /// 增加2个字段：szdqty库存合理数量 和 xzdqty修改过的库存合理数量
        /// </summary>
        public DataTable GetResultDataTable(DataTable dt)
        {
            // Both new columns start equal to zdqty in every row, and a DBNull zdqty is copied as
            // DBNull. Adding a column name that already exists throws DuplicateNameException, so a
            // table passes through here once.
            dt.Columns.Add("szdqty", typeof(decimal));
            dt.Columns.Add("xzdqty", typeof(decimal));
            foreach (DataRow dr in dt.Rows)
            {
                dr["szdqty"] = dr["zdqty"]; ;
                dr["xzdqty"] = dr["zdqty"]; ;
            }
            return dt;
        }
    }

    /// <summary>
    /// VIP生日提醒数据源
    /// </summary>
    [Serializable]
    public class VipBirthdayDataSource : XWDbPagerDataSource
    {
        public VipBirthdayDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // A missing wherestring becomes an empty string, and the birthday setting is stored as
            // text.
            queryParams["wherestring"] = pageParams.ContainsKey("wherestring") ? pageParams["wherestring"].ToString() : "";
            queryParams["vipbirthdaybj"] = UserConfig.VipBirthDayBj.ToString();
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return dbHelper.ExecuteProcedure("Web_QueryVipBirthday",
                                             new object[] { UserInfo.UserID, queryParams["wherestring"], queryParams["vipbirthdaybj"] });
        }
    }

    /// <summary>
    /// 进销存记录数据源
    /// </summary>
    [Serializable]
    public class GetInterCouseSettingDataSource : XWDbPagerDataSource
    {
        public GetInterCouseSettingDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            queryParams["OperatorId"] = UserInfo.UserID;
            // The boolean setting is sent as the text "true" or "false".
            queryParams["ifstype"] = SysData.IfSType ? "true" : "false";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The whole hash goes to the procedure, including OperatorId and ifstype added above.
            return dbHelper.ExecuteProcedure("Web_GetIntercourseSetting", queryParams);
        }
    }
    #endregion
}
