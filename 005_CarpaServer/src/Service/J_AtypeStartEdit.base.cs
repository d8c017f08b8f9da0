/*
 * Edits the Total00 starting value of one ac_items record for one stypeid. Initialize builds a
 * form object from the typeid, type and stypeid parameters, adds the codes, names and summed total
 * read by AtypeStart, and sets IsReadOnly and IsEnabled as exact opposites. AtypeStartSave refuses
 * to run when config row 1 for the branch holds 1. Otherwise it calls Gp_SaveItemsini inside a
 * transaction, committing on success and rolling back and rethrowing on any error.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Service {
	[NeedLogin]
	public class AtypeStartEditService: PageService {
		public override void Initialize() {
			base.Initialize();

			ContextFormDataSource();
		}

		private void ContextFormDataSource() {
            string typeidstr = PageParams["typeid"].ToString();
            // stypeid falls back to the user's own StypeID when the page does not send one.
            string stypeid = PageParams.GetValue<string>("stypeid", UserInfo.StypeID);
            string typestr = PageParams["type"].ToString();
            string usercode = string.Empty;
            string fullname = string.Empty;
            string name = string.Empty;
            decimal total = 0;
            IHashObject siny = AtypeStart(typeidstr, stypeid);
            // When no row matches, the form gets empty strings and a total of 0.
            if (siny != null) {
                usercode = siny["usercode"].ToString();
                fullname = siny["fullname"].ToString();
                name = siny["name"].ToString();
                // A missing sum is read as 0. Rows of 100 and NULL sum to 100 through isnull, but
                // no AType_Total rows at all gives DBNull and therefore 0.
                total = Convert.ToDecimal(siny["total00"] == DBNull.Value ? 0 : siny["total00"]);
            }
            IHashObject obj = new HashObject();
            obj["typeid"] = typeidstr;
            obj["type"] = typestr;
            obj["usercode"] = usercode;
            obj["fullname"] = fullname;
            obj["name"] = name;
            obj["total"] = total;
            obj["stypeid"] = stypeid;
            obj["sfullname"] = AppUtils.GetBaseFullName("stype", stypeid);
            Context["obj"] = obj;
            // The form is read-only when the branch's ini flag is set or an otype parameter is
            // present.
            Context["IsReadOnly"] = ServiceUtils.GetIniSflag(stypeid) || PageParams.ContainsKey("otype");
            Context["IsEnabled"] = !ServiceUtils.GetIniSflag(stypeid) && !PageParams.ContainsKey("otype"); 
		}

		public IHashObject AtypeStart(string typeid, string stypeid) {
            IHashObject hashobj = null;
            string strSql=string.Format("select a.nid as typeid,a.UserCode,a.FullName,a.Name,Total00=(select sum(isnull(b.Total00,0)) ");
            // Single quotes in both ids are doubled so the values stay inside the SQL string
            // literals, and a null id becomes an empty string. The subquery sums Total00 for this
            // record and branch only.
            strSql = string.Format("{0}  from AType_Total b where b.ATypeID = a.nid and b.stypeid='{1}') from ac_items a  where a.nid='{2}'", strSql, (stypeid ?? string.Empty).Replace("'", "''"), (typeid ?? string.Empty).Replace("'", "''"));
            hashobj = AppUtilsFunction.SelectFirstRow(strSql);
            return hashobj;
        }

        [WebMethod]
        public void AtypeStartSave(HashObject obj) {
            // stypeid defaults to 00001 when obj does not contain it.
            string stypeid = obj.GetValue<string>("stypeid", "00001");
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                // This check runs before the transaction begins, so a branch whose config 1 is set
                // never reaches the procedure.
                int flag = dbHelper.ExecuteIntSQL(string.Format("SELECT Value FROM SType_UserConfig WHERE  ConfigNo = '1' AND stypeid='{0}' ", (stypeid ?? string.Empty).Replace("'", "''")));
                if (flag == 1)
                    throw new Exception(string.Format("{0}已经开账！请确认",SysData.IfSType?"当前分支机构":"系统"));

                dbHelper.BeginTransaction();
                try {
                    dbHelper.AddParameter("@typeid", obj["typeid"]);
                    dbHelper.AddParameter("@stypeid", stypeid);
                    // A missing total is saved as 0, and the same value goes into both @total00
                    // and @ntotal00.
                    dbHelper.AddParameter("@total00", obj["total"]??0);
                    dbHelper.AddParameter("@ntotal00", obj["total"]??0);
                    dbHelper.AddParameter("@cid", null);
                    dbHelper.ExecuteNonQueryProcedure("Gp_SaveItemsini");

                    if (dbHelper.HasBegunTransaction) dbHelper.CommitTransaction();
                }
                catch (Exception) {
                    // throw; rethrows the original exception with its stack trace after the
                    // rollback.
                    if (dbHelper.HasBegunTransaction) dbHelper.RollbackTransaction();
                    throw;
                }
            }  
        }
	}
}
