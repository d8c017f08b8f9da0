/*
 * Serves a cargo-space picker. Initialize puts a CargoDataSource built from the page parameters
 * into Context, and that data source returns the matching CARGOTYPE rows for one ktypeid. A web
 * method resolves a ktypeid into the stock name and its stype name.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class CargoSelectorService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["sysCount"] = 5;
            Context["CargoDataSource"] = new CargoDataSource(PageParams);
        }

        [WebMethod]
        public IHashObject GetSNameKnameByID(string ktypeid)
        {
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                // Stock is joined to stype so that one row returns both names. The id is bound as
                // a parameter rather than placed in the SQL text.
                string sql = "select t.FullName as sfullname, s.FullName AS kfullname "
                       + "from stock s inner join stype t on t.TypeId = s.STypeID "
                       + "where s.typeId = @ktypeid";
                dbhelper.AddParameter("@ktypeid", ktypeid);
                IHashObject data = dbhelper.SelectFirstRow(sql);

                return data;
            }
        }
    }

    /// <summary>
    /// 库位数据源.
    /// </summary>
    [Serializable]
    public class CargoDataSource : XWDbPagerDataSource
    {
        public CargoDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams refers to the pageParams object itself, so OperatorID is also written
            // into the caller's page parameters.
            queryParams = pageParams;
            queryParams["OperatorID"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Single quotes are doubled because both values are formatted into SQL string
            // literals. An empty filter becomes '%%', which places no text restriction on the LIKE
            // tests.
            string filter = (queryParams.GetValue<string>("filter", "") ?? "").Replace("'", "''");
            string ktypeid = (queryParams.GetValue<string>("ktypeid") ?? "").Replace("'", "''");
            // {1} fills the ktypeid literal and {0} appears twice, so the filter "A1" matches rows
            // whose userCode or FullName contains A1.
            return AppUtilsFunction.ExecuteSQL(string.Format(
                             "select '' as parid, CargoID, UserCode, FullName, PyCode from CARGOTYPE where deleted = 0 and ktypeid = '{1}' and (userCode like '%{0}%' or FullName like '%{0}%') order by usercode",
                             filter, ktypeid));
        }
    }
}
