/*
 * When the page initializes, the base setup runs first. Then every row of BalanceSelect is read
 * through a DbHelper from AppUtils and stored in Context under "dataSource".
 */
using System.Web;
using Carpa;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;
using System.Data.SqlClient;

namespace CarpaServer.Vch
{
    [NeedLogin()]
    public class BalanceSelectService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["dataSource"] = this.GetDataSource();
        }

        public DataTable GetDataSource()
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                return helper.ExecuteSQL("SELECT * FROM BalanceSelect");
            }
        }

    }
}
