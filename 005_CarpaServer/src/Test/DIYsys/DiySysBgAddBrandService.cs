/*
 * Takes the fields of a brand form from the client and hands them as named parameters to the
 * GP_DIY_AddBrand stored procedure. It returns nothing to the caller.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Test.DIYsys
{
    [NeedLogin]
    public class DiySysBgAddBrandService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        [WebMethod]
        public void AddBrand(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Each value is read from the posted hash by key and converted with ToString
                // before it is bound.
                dbHelper.AddParameter("parid",data["parid"].ToString());
                dbHelper.AddParameter("usercode", data["usercode"].ToString());
                dbHelper.AddParameter("fullname", data["fullname"].ToString());
                dbHelper.AddParameter("name", data["name"].ToString());
                // The procedure's remark parameter is filled from the client's "comment" key, not
                // from a key named "remark".
                dbHelper.AddParameter("remark", data["comment"].ToString());

                dbHelper.ExecuteNonQueryProcedure("GP_DIY_AddBrand");
            }
        }

    }
}
