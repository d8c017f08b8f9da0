/*
 * Backs the unit-of-measure edit page. Initialize calls CheckSetValue on notre with 0 and exposes
 * the page parameters as Context["obj"]. editUnit saves a unit's name, code and comment to
 * PType_Units.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using System.Data;
using Galbenia.XiWa.Script;
using System.Web.SessionState;

namespace CarpaServer.Base
{
    /// <summary>
    /// -计量单位编辑service
    /// </summary>
    [NeedLogin]
    public class UnitEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.PageParams.CheckSetValue("notre", 0);
            this.Context["obj"] = this.PageParams;
        }
        //保存计量单位信息

        [WebMethod]
        public int editUnit(IHashObject data)
        {
            using (DbHelper objDbHelper = AppUtils.CreateDbHelper())
            {
                string sql;
                // A missing unitsid defaults to -1, so zero or below inserts a new unit and a
                // positive id updates it. The three text fields are bound for either statement,
                // with null turned into empty text. Returns the affected-row count, which is 0
                // when the id matches no row.
                if (data.GetValue<int>("unitsid", -1) > 0)
                {
                    objDbHelper.AddParameter("@unitsid", data.GetValue<int>("unitsid"));
                    sql = "UPDATE PType_Units SET  FullName=@fullname,UserCode=@usercode,Comment=@comment WHERE UnitsId=@unitsid";
                }
                else
                    sql = "INSERT PType_Units( FullName,UserCode,Comment ) VALUES (@fullname,@usercode,@comment)";
                objDbHelper.AddParameter("@fullname", data.GetValue<string>("fullname", "") ?? "");
                objDbHelper.AddParameter("@usercode", data.GetValue<string>("usercode", "") ?? "");
                objDbHelper.AddParameter("@comment", data.GetValue<string>("comment", "") ?? "");
                int num = objDbHelper.ExecuteNonQuerySQL(sql);
                return num;
            }
        }
    }
}
