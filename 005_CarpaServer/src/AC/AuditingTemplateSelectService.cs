/*
 * Backs the page for picking an auditing template. Initialize builds a pager of templates for the
 * requested bill type. It also fills a caption built from the unit's name and sets a flag for the
 * A8 product. Templates are owned by the verifying unit that the given stype points to, not by
 * that stype itself.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.AC
{
    [NeedLogin]
    public class AuditingTemplateSelectService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["templatedatasource"] = new AuditingTemplateDataSoucre(PageParams);
            // The caption comes from the stypeid page parameter, the same one the template query
            // uses.
            this.Context["stypename"] = GetStypeName(PageParams.GetValue<string>("stypeid"));
            // True only when productName is exactly "A8".
            this.Context["ShowA8"] = AppUtils.productName == "A8";
        }

        /// <summary>
        /// The self-join returns a row only when the stype's VerifyID matches an existing SType.
        /// The name returned is that of the given stype, with the caption prefix in front.
        /// </summary>
        private string GetStypeName(string stypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                StringBuilder sql = new StringBuilder();
                sql.Append("SELECT a.FullName FROM dbo.SType a ");
                sql.Append("INNER JOIN dbo.SType b ON a.VerifyID = b.TypeId ");
                sql.Append("WHERE a.TypeId = @stypeid");
                dbHelper.AddParameter("@stypeid", stypeid ?? string.Empty);
                DataRow row = dbHelper.ExecuteFirstRowSQL(sql.ToString());
                return "核算单位：" + row["fullname"].ToString();
            }
        }

    }

    /// <summary>
    /// Lists templates for a bill type, sorted by atid; queryParams must hold "billtype" and may
    /// hold "stypeid".
    /// </summary>
    [Serializable]
    public class AuditingTemplateDataSoucre : XWDbPagerDataSource
    {
        public AuditingTemplateDataSoucre(IHashObject pageParams): base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT atid,a.UserCode,a.FullName,b.FullName AS efullname, ");
            // IsDefault 1 shows as 是; any other value, including null, shows as 否.
            sql.Append("CASE a.IsDefault WHEN 1 THEN '是' ELSE '否' END AS [default] ");
            sql.Append("FROM dbo.Ac_Auditing_Template a ");
            // The inner join drops templates whose ETypeId has no employee row.
            sql.Append("INNER JOIN dbo.employee b ON a.ETypeId = b.typeId ");
            // The subquery maps the caller's stype to its verifying unit. A missing stypeid is
            // bound as an empty string, which matches no SType row, so the list is empty.
            sql.Append("WHERE a.BillType = @billtype AND a.STypeId = (SELECT VerifyID FROM dbo.SType WHERE TypeId = @stypeid)");
            dbHelper.AddParameter("@billtype", queryParams["billtype"]);
            dbHelper.AddParameter("@stypeid", queryParams["stypeid"] ?? string.Empty);
            sql.Append("order by atid");

            return dbHelper.ExecuteSQL(sql.ToString());
        }
    }
}
