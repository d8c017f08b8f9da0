/*
 * Serves the UFO report list page. Initialize puts the report category table and a paged report
 * source into the page Context. The web methods look up, delete and share report templates in
 * UFO_Temple. Delete and share only touch rows with classid 3, and through the @etypeid check only
 * the caller's own reports unless the caller's user ID is 00001. ReportDataPagerSource runs the
 * Web_QueryUFOReportData procedure for the category it was built with, and adds a visibility
 * filter for every user other than 00001.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.UFO
{
    [NeedLogin]
    public class UFOReportDataService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // The tree uses the same query the client can call directly, so both see the same
            // SysType 1 categories ordered by ID.
            Context["TreeDataSource"] = GetReportCategoryDataSource();
            
            IHashObject param = new HashObject();
            // Starting category for the report list; the pager reads it back through
            // queryParams["typeid"].
            param["typeid"] = "0000100001";
            
            Context["ReportDataSource"] = new ReportDataPagerSource(param);
        }

        [WebMethod]
        public DataTable GetReportCategoryDataSource()
        {
            string sql = "SELECT * FROM UFO_ReportCategory where SysType=1 order by ID ASC";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.ExecuteSQL(sql);
            }
        }

        [WebMethod]
        public DataRow GetReportID(string name)
        {
            // One @name is matched against both a template name and a category name. Only
            // templates with classid 1 or 2 qualify, so the classid 3 reports handled by the
            // methods below are never returned here.
            string sql = "SELECT TOP 1 ID,(SELECT top 1 typeid FROM UFO_ReportCategory WHERE [Name]=@name AND systype=1) AS TempleCategoryID FROM dbo.UFO_Temple WHERE TempleName=@name and classid in (1,2)";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@name", name);

                return dbHelper.ExecuteFirstRowSQL(sql);
            }
        }

        /// <summary>
        /// 删除报表
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [WebMethod]
        public int DeleteReport(int id)
        {
            // As UFOReportDataAction.doDelete: the creator's report, or any for 00001
            string sql = "DELETE FROM UFO_Temple WHERE ID=@id AND classid=3 AND (CreateEtypeID=@etypeid OR @etypeid='00001')";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@id", id);
                dbHelper.AddParameter("@etypeid", AppUtils.UserInfo.UserID);

                // Returns the affected row count: 0 when the ID does not exist, is not classid 3,
                // or belongs to another user and the caller is not 00001.
                return dbHelper.ExecuteNonQuerySQL(sql);                
            }
        }

        [WebMethod]
        public bool ShareReport(int id, int isShare)
        {
            // As UFOReportDataAction.doShare: the creator's report, or any for 00001
            string sql = "update UFO_Temple set isshare=@isshare where id=@id and classid=3 and (CreateEtypeID=@etypeid or @etypeid='00001')";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@id", id);
                dbHelper.AddParameter("@etypeid", AppUtils.UserInfo.UserID);
                dbHelper.AddParameter("@isshare", isShare);

                // False covers both a missing report and one the caller may not change.
                return dbHelper.ExecuteNonQuerySQL(sql) > 0;
            }
        }
    }

    /// <summary>
    /// Keeps the query parameters for later page requests; the base class gets the user's
    /// connection string and DoQuery supplies the rows.
    /// </summary>
    [Serializable]
    internal class ReportDataPagerSource : XWDbPagerDataSource
    {
        public ReportDataPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            string strWhere = string.Empty;           

            // For user 00001 strWhere stays empty and every report comes back. Other users see
            // only classid 3 reports in SysType 1 categories that they created or that are shared.
            // The filter reaches the procedure as text, so single quotes in the user ID are
            // doubled, e.g. O'Neil becomes O''Neil.
            if (UserInfo.UserID != "00001")
                strWhere = " and a.classid=3 and b.systype=1 and (a.CreateEtypeID='" + (UserInfo.UserID ?? string.Empty).Replace("'", "''") +
                  "' or a.isshare=1) ";
            
            dbHelper.AddParameter("@OperatorId", UserInfo.UserID);

            // Taken from the constructor's params, so the category is fixed when the source is
            // built.
            dbHelper.AddParameter("@parid", this.queryParams["typeid"]);
            dbHelper.AddParameter("@createEtypeId", UserInfo.UserID);
            dbHelper.AddParameter("@strWhere", strWhere);
            return dbHelper.ExecuteProcedure("Web_QueryUFOReportData");
        }
    }
}
