/*
 * Serves the unit maintenance page: Initialize places a PtypeUnitDs in the context, and doDel
 * removes one unit by id through Gp_DelPtypeUnit.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer;

namespace CarpaServer.Base
{
    [NeedLogin]
    public class PtypeUnitService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            base.Context["PtypeUnitDs"] = new PtypeUnitDs(this.PageParams);
        }
        [WebMethod]
        public void doDel(int id)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The id goes to the procedure as @Unitsid, and the procedure's result is not
                // checked.
                dbHelper.AddParameter("@Unitsid", id);

                 dbHelper.ExecuteNonQueryProcedure("Gp_DelPtypeUnit");
            }
        }
    }
}
