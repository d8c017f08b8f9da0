/*
 * Edits the opening balance of one expense account (AType) for one stype. Initialize loads the
 * account through AtypeStartEdit, whose total sums AType_Total over this account and every account
 * whose ID starts with it. It then marks the form read-only when the stype opening flag is set.
 * AtypeStartEdit1Save passes typeid, stypeid and total to Gp_UpdateATypeTotall00 and returns its
 * result.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Service
{
    [Galbenia.Web.Script.NeedLogin]
    public class AtypeStartEdit1Service : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string typeid = PageParams["typeid"].ToString();
            string stypeid = PageParams.GetValue<string>("stypeid");
            decimal total00 = 0;

            IHashObject rs = AtypeStartEdit(typeid, stypeid);

            // The total stays 0 when no AType row matches or Total00 is DBNull. The isnull in the
            // query already turns an empty sum into 0.
            if (rs != null && rs["total00"] != DBNull.Value)
            {
                total00 = Convert.ToDecimal(rs["total00"]);
            }

            IHashObject obj = new HashObject();
            obj["typeid"] = typeid;
            obj["total"] = total00;
            obj["stypeid"] = stypeid;
            obj["sfullname"] = AppUtils.GetBaseFullName("stype", stypeid);

            Context["obj"] = obj;

            // IsReadOnly and IsEnabled are always opposite values of the same flag.
            Context["IsReadOnly"] = ServiceUtils.GetIniSflag(stypeid);
            Context["IsEnabled"] = !ServiceUtils.GetIniSflag(stypeid);

        }

        public IHashObject AtypeStartEdit(string typeid, string stypeid)
        {
            IHashObject row = null;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@stypeid", stypeid);
                db.AddParameter("@typeid", typeid);
                // LIKE typeid+'%' is a prefix match. For example, typeid 0001 sums the rows for
                // 0001, 00010 and 000101 within the given stype, so a parent shows its children's
                // total.
                row = db.SelectFirstRow("select a.typeId,a.UserCode,a.FullName,a.Name,"
                   + " Total00=(select isnull(sum(b.Total00),0) from AType_Total b where b.ATypeID like a.typeid+'%' and b.stypeid=@stypeid)"
                   + " from AType a "
                   + " where a.TypeID= @typeid");
            }
            
            return row;
        }

        /// <summary>
        /// 保存费用期初数据
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [WebMethod]
        public int AtypeStartEdit1Save(HashObject obj)
        {
            IHashObject arr = new HashObject();
            arr["ATypeId"] = obj["typeid"];
            arr["stypeid"] = obj["stypeid"];
            // The posted total is read as a decimal and handed to the procedure as Total00.
            arr["Total00"] = obj.GetValue<decimal>("total");
            return AppUtilsFunction.ExecuteReturnValueProcedure("Gp_UpdateATypeTotall00", arr);
        }


    }
}
