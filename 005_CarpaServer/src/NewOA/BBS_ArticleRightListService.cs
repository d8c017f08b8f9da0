/*
 * Manages per-employee rights on one board catalog. The list source selects employees who have a
 * LoginUser row, left-joins their OA_Right row for the catalog, and expands the stored RightString
 * into boolean columns. ArticlePower does the reverse: it packs each row's booleans into an
 * eight-character string and replaces the employee's OA_Right row for the catalog, all within one
 * transaction. The list takes its catalog id from the parameter "s", while ArticlePower takes it
 * from obj["typeid"].
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using CarpaServer.Common;
using Galbenia.XiWa;

namespace CarpaServer.NewOA
{
    #region Service
    /// <summary>
    /// 板块授权服务
    /// </summary>
    [NeedLogin]
    public class BBS_ArticleRightListService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["ArticleRightListPagerSource"] = new ArticleRightListPagerSource(base.PageParams);
        }

        /// <summary>
        /// Returns false after rolling back if any statement throws, so either all rows are written
        /// or none are. An empty list commits an empty transaction and returns true.
        /// </summary>
        [WebMethod]
        public bool ArticlePower(HashObject[] listObj, HashObject obj)
        {
            string RightString = "";
            StringBuilder sbSql = new StringBuilder();

            #region 插入权限发布的用户权限数据,key="typeid" ,写入数据表OA_Right

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.BeginTransaction();
                try
                {
                    //权限循环插入
                    for (int i = 0; i < listObj.GetLength(0); i++)
                    {
                        RightString = "";
                        // Character order: bread, bwrite, bviewright, bdel, bdocking, btitle, then
                        // a fixed "0", then bcote. For example, read and write only gives
                        // "11000000".
                        RightString += (listObj[i].GetValue<bool>("bread") == true) ? "1" : "0";
                        RightString += (listObj[i].GetValue<bool>("bwrite") == true) ? "1" : "0";
                        RightString += (listObj[i].GetValue<bool>("bviewright") == true) ? "1" : "0";
                        RightString += (listObj[i].GetValue<bool>("bdel") == true) ? "1" : "0";
                        RightString += (listObj[i].GetValue<bool>("bdocking") == true) ? "1" : "0";
                        RightString += (listObj[i].GetValue<bool>("btitle") == true) ? "1" : "0";
                        RightString += "0";
                        RightString += (listObj[i].GetValue<bool>("bcote") == true) ? "1" : "0";

                        string employeeTypeId = listObj[i]["typeid"].ToString().Replace("'", "''");
                        string catalogId = Convert.ToString(obj["typeid"]).Replace("'", "''");

                        // The builder is cleared on each pass, so every statement holds only the
                        // current employee's delete and insert.
                        sbSql.Remove(0, sbSql.Length);
                        // The delete followed by the insert leaves exactly one row per employee
                        // and catalog. If the list repeats an employee, the last entry wins.
                        sbSql.Append(" DELETE FROM OA_Right WHERE [ETypeID_EmployeeTypeID] = '" + employeeTypeId + "'");
                        sbSql.Append(" AND [CatalogID] ='" + catalogId + "' ");

                        sbSql.Append(" INSERT INTO OA_Right ([ETypeID_EmployeeTypeID],[CatalogID],[RightString],[ModifyDate],[ETypeID_ModifierTypeID]) ");
                        sbSql.Append(" VALUES('" + employeeTypeId + "','" + catalogId + "','");
                        sbSql.Append(RightString);
                        // The modify date comes from the database server clock, and the modifier
                        // is the current user.
                        sbSql.Append("',GETDATE(),'" + UserInfo.UserID + "') ");
                        dbHelper.ExecuteNonQuerySQL(sbSql.ToString());
                    }
                    dbHelper.CommitTransaction();
                }
                catch (Exception)
                {
                    dbHelper.RollbackTransaction();
                    return false;
                }
            }
            #endregion

            return true;
        }
    }
    #endregion

    #region 数据源
    [Serializable]
    public class ArticleRightListPagerSource : XWDbPagerDataSource
    {
        /// <summary>
        /// The missing filter keys are defaulted to empty strings so the helper's ToString calls
        /// find a value. The catalog key "s" is not defaulted.
        /// </summary>
        public ArticleRightListPagerSource(IHashObject pageParams)
            : base(AppUtils.ConnectionString)
        {
            this.queryParams = pageParams;
            if (!pageParams.ContainsKey("typeid"))
                this.queryParams["typeid"] = "";
            if (!pageParams.ContainsKey("userid"))
                this.queryParams["userid"] = "";
            if (!pageParams.ContainsKey("username"))
                this.queryParams["username"] = "";
            if (!pageParams.ContainsKey("deptypeid"))
                this.queryParams["deptypeid"] = "";
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            ArticleRightListDataSourceHelper helper = new ArticleRightListDataSourceHelper(dbHelper);
            return GetResultTable(helper.DoQuery(queryParams));
        }
        /// <summary>
        /// 解析权限datatable并返回
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public DataTable GetResultTable(DataTable dt)
        {
            // Seven boolean columns are appended to the query result and filled per row from
            // RightString. Employees with no rights row carry the text 'NULL', produced by the
            // helper's ISNULL, and that text is what gets decoded.
            dt.Columns.Add("bread",typeof(bool));
            dt.Columns.Add("bwrite",typeof(bool));
            dt.Columns.Add("bviewright",typeof(bool));
            dt.Columns.Add("bdel",typeof(bool));
            dt.Columns.Add("bdocking",typeof(bool));
            dt.Columns.Add("btitle",typeof(bool));
            dt.Columns.Add("bcote", typeof(bool));
            foreach( DataRow dr in dt.Rows)
            {
                dr["bread"] = AppUtils.LoginUserInfo.OA_IsRightCatalog(OperatorLimit.BBS_RIGHT_READ, dr["RightString"].ToString());
                dr["bwrite"] = AppUtils.LoginUserInfo.OA_IsRightCatalog(OperatorLimit.BBS_RIGHT_WRITE, dr["RightString"].ToString());
                dr["bviewright"] = AppUtils.LoginUserInfo.OA_IsRightCatalog(OperatorLimit.BBS_RIGHT_VIEWRIGHT, dr["RightString"].ToString());
                dr["bdel"] = AppUtils.LoginUserInfo.OA_IsRightCatalog(OperatorLimit.BBS_RIGHT_DEL, dr["RightString"].ToString());
                dr["bdocking"] = AppUtils.LoginUserInfo.OA_IsRightCatalog(OperatorLimit.BBS_RIGHT_DOCKING, dr["RightString"].ToString());
                // btitle is decoded with BBS_RIGHT_BATCHDEL and bcote with BBS_RIGHT_VIEWEMULATE,
                // so these columns do not share names with their constants.
                dr["btitle"] = AppUtils.LoginUserInfo.OA_IsRightCatalog(OperatorLimit.BBS_RIGHT_BATCHDEL, dr["RightString"].ToString());
                dr["bcote"] = AppUtils.LoginUserInfo.OA_IsRightCatalog(OperatorLimit.BBS_RIGHT_VIEWEMULATE, dr["RightString"].ToString());
            }
            return dt;
        }
    }

    #endregion

    #region DataSourceHelper
    /// <summary>
    /// Builds and runs the employee-rights SQL on a DbHelper owned by the caller; it does not open
    /// or dispose the connection.
    /// </summary>
    class ArticleRightListDataSourceHelper
    {
        private DbHelper dbHelper;

        public ArticleRightListDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }


        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            StringBuilder sbSql = new StringBuilder();
            string catalogId = Convert.ToString(queryParams["s"]).Replace("'", "''");
            // A non-empty userid or username switches to a name search. Both LIKE filters are
            // always applied, and an empty value becomes '%%', which matches every non-null value.
            // For example, userid "01" with an empty username finds every user code containing 01.
            if (queryParams["userid"].ToString() != "" || queryParams["username"].ToString() != "")//按用户链接查询
            {
                // The inner join limits results to employees who have a LoginUser row; the left
                // join keeps those with no rights row for the catalog.
                sbSql.Append("SELECT A.[typeId],A.[FullName],A.[UserCode],ISNULL(C.[RightString],'NULL') AS [RightString] FROM employee AS A ");
                sbSql.Append("INNER JOIN LoginUser AS B ON A.[typeId] = B.[ETypeID] ");
                sbSql.Append("LEFT JOIN (SELECT [ETypeID_EmployeeTypeID],[CatalogID],[RightString] FROM OA_Right WHERE [CatalogID] ='" + catalogId + "')AS C ");
                sbSql.Append("ON A.[typeId] = C.[ETypeID_EmployeeTypeID] ");
                sbSql.Append("WHERE A.[UserCode] LIKE '%" + Convert.ToString(queryParams["userid"]).Replace("'", "''") + "%' ");
                sbSql.Append("AND A.[FullName] LIKE '%" + Convert.ToString(queryParams["username"]).Replace("'", "''") + "%' ");
                sbSql.Append("AND A.[deleted] = 0 ");
                sbSql.Append("ORDER BY A.[UserCode],A.[FullName]");
            }
            else
            {
                string depTypeId = Convert.ToString(queryParams["deptypeid"]).Replace("'", "''");
                sbSql.Append("SELECT A.[typeId],A.[FullName],A.[UserCode],ISNULL(C.[RightString],'NULL') AS [RightString] FROM employee AS A ");
                sbSql.Append("INNER JOIN LoginUser AS B ON A.[typeId] = B.[ETypeID] ");
                sbSql.Append("LEFT JOIN (SELECT [ETypeID_EmployeeTypeID],[CatalogID],[RightString] FROM OA_Right WHERE [CatalogID] = '" + catalogId + "')AS C ");
                sbSql.Append("ON A.[typeId] = C.[ETypeID_EmployeeTypeID] ");
                // Matches employees whose Parid starts with deptypeid and whose sonnum is 0. An
                // empty deptypeid compares LEFT(Parid, 0) with '', which is always true, so every
                // such employee is returned.
                sbSql.Append("WHERE LEFT(A.[Parid],LEN('" + depTypeId + "')) = '" + depTypeId + "'  AND A.[sonnum] = 0 ");
                sbSql.Append("AND A.[deleted] = 0 ");
                sbSql.Append("ORDER BY A.[UserCode],A.[FullName]");
            }
            return dbHelper.ExecuteSQL(sbSql.ToString());
        }
    }
    #endregion
}
