/*
 * Saves a product unit by passing the submitted unitsid, usercode, fullname, comment and optype to
 * the Gp_SavePtypeUnit procedure; Initialize adds nothing beyond the base page setup.
 */
namespace CarpaServer.Base
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;

    [NeedLogin]
    public class PtypeUnitEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        [WebMethod]
        public void doSave(IHashObject data)
        {
            using (DbHelper dbh = AppUtils.CreateDbHelper())
            {
                // Each field goes through ToString, so all five keys must be present and non-null,
                // or the call throws before the procedure runs.
                dbh.AddParameter("@Unitsid", data["unitsid"].ToString());
                dbh.AddParameter("@UserCode", data["usercode"].ToString());
                dbh.AddParameter("@FullName", data["fullname"].ToString());
                dbh.AddParameter("@Comment", data["comment"].ToString());
                dbh.AddParameter("@optype", data["optype"].ToString());

                dbh.ExecuteNonQueryProcedure("Gp_SavePtypeUnit");



            }
        }
    }
}
