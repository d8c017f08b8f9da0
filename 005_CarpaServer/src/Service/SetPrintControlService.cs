/*
 * Loads and saves a print count and print password at two scopes: a global "full" setting kept in
 * Userconfig, and a per-employee "user" setting kept in loginuser. Initialize reads inputType from
 * the page and hands it to BindDataSource. BindDataSource publishes a hash with printCount and
 * printPassword under PrintControlDataSource, or null when nothing is found. Save writes values
 * back and then invalidates several cached settings objects. A stored count of empty or "0" is
 * shown as empty, and an empty count is saved as "0", so the two directions agree.
 */
namespace CarpaServer.Service
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using CarpaServer;
    using System;
    using System.Data;

    [NeedLogin]
    public class SetPrintControlService : PageService
    {
        /// <summary>
        /// Filled in Initialize; only "full" and "user" cause any data to be bound.
        /// </summary>
        private string inputType = null;

        /// <summary>
        /// Any caseType other than "full" or "user" leaves PrintControlDataSource unset.
        /// </summary>
        private void BindDataSource(string caseType)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                if (caseType == "full")
                {
                    IHashObject obj2 = new HashObject();
                    // Both config rows are read in one query and then picked apart with
                    // DataTable.Select by ConfigName.
                    DataTable table = helper.ExecuteSQL("SELECT ConfigName,[Value] FROM Userconfig WHERE ConfigName='fullPrintCount' OR ConfigName='fullPrintPassword'");
                    if (table.Rows.Count > 0)
                    {
                        // For example, a stored "0" becomes printCount "", while a stored "3"
                        // stays "3".
                        if (string.IsNullOrEmpty(table.Select("ConfigName='fullPrintCount'")[0]["Value"].ToString()) || (table.Select("ConfigName='fullPrintCount'")[0]["Value"].ToString() == "0"))
                        {
                            obj2["printCount"] = string.Empty;
                        }
                        else
                        {
                            obj2["printCount"] = table.Select("ConfigName='fullPrintCount'")[0]["Value"].ToString();
                        }
                        // The password is trimmed before it reaches the page; Save trims it again
                        // on write.
                        obj2["printPassword"] = table.Select("ConfigName='fullPrintPassword'")[0]["Value"].ToString().Trim();
                        base.Context["PrintControlDataSource"] = obj2;
                    }
                    else
                    {
                        base.Context["PrintControlDataSource"] = null;
                    }
                }
                if (caseType == "user")
                {
                    DataRow row2;
                    IHashObject obj3 = new HashObject();
                    string str = base.PageParams["etypeID"].ToString();
                    // The employee id is bound as a parameter rather than concatenated into the
                    // SQL.
                    helper.AddParameter("@etypeid", str);
                    // If no loginuser row matches, the context entry is set to null, the same as
                    // the global case with no config rows.
                    if ((row2 = helper.ExecuteFirstRowSQL("SELECT userPrintCount,userPrintPassword FROM loginuser WHERE etypeid=@etypeid")) != null)
                    {
                        if (string.IsNullOrEmpty(row2["userPrintCount"].ToString()) || (row2["userPrintCount"].ToString() == "0"))
                        {
                            obj3["printCount"] = string.Empty;
                        }
                        else
                        {
                            obj3["printCount"] = row2["userPrintCount"].ToString();
                        }
                        obj3["printPassword"] = row2["userPrintPassword"].ToString().Trim();
                        base.Context["PrintControlDataSource"] = obj3;
                    }
                    else
                    {
                        base.Context["PrintControlDataSource"] = null;
                    }
                }
            }
        }

        [WebMethod]
        public void Save(HashObject data)
        {
            string cmdText;
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // The scope comes from the posted data, not from the field set in Initialize, so
                // each save names its own target.
                string str2 = data.GetValue<string>("inputType").ToString();
                if (str2 == "full")
                {
                    // An empty count is stored as "0"; for example, "" becomes "0" and "5" stays
                    // "5".
                    helper.AddParameter("@printCount", (Convert.ToString(data["printCount"]) == "") ? "0" : Convert.ToString(data["printCount"]));
                    helper.AddParameter("@printPassword", Convert.ToString(data["printPassword"]).Trim());
                    helper.ExecuteNonQueryProcedure("Gp_FullPrintControl");
                }
                if (str2 == "user")
                {
                    helper.AddParameter("@userPrintCount", (Convert.ToString(data["printCount"]) == "") ? "0" : Convert.ToString(data["printCount"]));
                    helper.AddParameter("@userPrintPassword", Convert.ToString(data["printPassword"]).Trim());
                    // etypeID selects the row; an id that matches nothing updates zero rows.
                    helper.AddParameter("@etypeid", data["etypeID"]);
                    cmdText = "UPDATE loginuser SET userPrintCount=@userPrintCount, userPrintPassword=@userPrintPassword WHERE etypeid=@etypeid";
                    helper.ExecuteNonQuerySQL(cmdText);
                }
                // The caches are cleared after every save, even when inputType matched neither
                // scope.
                UserConfig.InvalidateCache();
                SysData.InvalidateCache();
                SysData1.InvalidateCache();
                UserInfo.InvalidateCache();
                Limit.InvalidateCache();
            }
        }

        public override void Initialize()
        {
            // PageParams is read only after base.Initialize has run.
            base.Initialize();
            this.inputType = base.PageParams["inputType"].ToString();
            this.BindDataSource(this.inputType);
        }
    }
}
