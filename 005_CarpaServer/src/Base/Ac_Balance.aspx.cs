/*
 * Builds an account balance query page. On initialization it puts a pager data source and several
 * display values into the page context: the stype name, a period label, a currency name and a flag
 * for showing the currency column. The nested data source reads the same page parameter map. When
 * it queries, it supplies a fallback for every key it reads, maps the keys to stored-procedure
 * parameters (inverting four of the boolean flags), and runs WEB_AcBalanceQuery.
 */
namespace CarpaServer.Base
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;
    using System;
    using System.Data;

    [NeedLogin]
    public class Ac_BalanceService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.DataBind();
        }

        public void DataBind()
        {
            // The data source keeps a reference to PageParams itself, so the fallbacks it supplies
            // later are applied to the page's own parameter map.
            base.Context["AcBalanceDataSource"] = new AcBalanceDataSource(base.PageParams);
            base.Context["stype"] = base.PageParams.ContainsKey("stypename") ? base.PageParams["stypename"].ToString() : string.Empty;
            // Both keys must be present to get a period label; if either is missing the label is
            // empty. A null value is treated as an empty string, so a null start with an end of
            // "5" gives " - 5 期".
            if (base.PageParams.ContainsKey("fpstart") && base.PageParams.ContainsKey("fpend"))
            {
                string valueAsString = (base.PageParams["fpstart"] != null) ? base.PageParams["fpstart"].ToString() : string.Empty;
                string str2 = (base.PageParams["fpend"] != null) ? base.PageParams["fpend"].ToString() : string.Empty;
                // When start and end match, the label is the single value: start "3" and end "3"
                // give "3", while start "3" and end "5" give "3 - 5 期".
                if (valueAsString == str2)
                {
                    base.Context["fperiod"] = valueAsString;
                }
                else
                {
                    base.Context["fperiod"] = valueAsString + " - " + str2 + " 期";
                }
            }
            else
            {
                base.Context["fperiod"] = string.Empty;
            }
            string str3 = string.Empty;
            // The currency name is looked up in the cidsource map, using the cid parameter as the
            // key. An unknown cid, or no cidsource at all, leaves the name empty.
            if (base.PageParams.ContainsKey("cidsource") && (base.PageParams["cidsource"] != null))
            {
                // Gives cid an empty-string fallback before ToString is called on it.
                base.PageParams.CheckSetValue("cid", "");
                string key = base.PageParams["cid"].ToString();
                HashObject obj3 = base.PageParams["cidsource"] as HashObject;
                if (obj3.ContainsKey(key))
                {
                    str3 = obj3[key].ToString();
                }
                else
                {
                    str3 = string.Empty;
                }
            }
            base.Context["ctype"] = str3;
            // The flag is 1 only when the resolved currency name is exactly the literal "所有币种";
            // any other name, including an empty one, gives 0.
            base.Context["cidvisible"] = (str3 == "所有币种") ? 1 : 0;
        }

        [Serializable]
        public class AcBalanceDataSource : XWDbPagerDataSource
        {
            public AcBalanceDataSource(IHashObject pageParams) : base(UserInfo.ConnectionString)
            {
                this.queryParams = pageParams;
            }

            /// <summary>
            /// The query runs against the helper supplied by the base pager. If the procedure
            /// returns no table, an empty DataTable is returned instead of null.
            /// </summary>
            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                DataTable table;
                bool flag;
                DataTable table2 = new DataTable();
                string str = string.Empty;
                // Each key read below first gets a fallback through CheckSetValue: an empty string
                // for the ID and period keys, and "False" for the flag keys that are read with
                // GetValue<bool>.
                this.queryParams.CheckSetValue("stypeid", string.Empty);
                this.queryParams.CheckSetValue("atypeid", string.Empty);
                this.queryParams.CheckSetValue("cid", string.Empty);
                this.queryParams.CheckSetValue("leveal", string.Empty);
                this.queryParams.CheckSetValue("levealcheck", "False");
                this.queryParams.CheckSetValue("fyear", string.Empty);
                this.queryParams.CheckSetValue("fpstart", string.Empty);
                this.queryParams.CheckSetValue("fpend", string.Empty);
                this.queryParams.CheckSetValue("shownotpost", "False");
                this.queryParams.CheckSetValue("isshowfnull", "False");
                this.queryParams.CheckSetValue("isbalancenull", "False");
                this.queryParams.CheckSetValue("isshowfynull", "False");
                this.queryParams.CheckSetValue("isshowsubtotal", "False");
                dbHelper.AddParameter("@STypeId", this.queryParams["stypeid"]);
                dbHelper.AddParameter("@ATypeId", this.queryParams["atypeid"]);
                dbHelper.AddParameter("@Cid", this.queryParams["cid"]);
                // When levealcheck is true, the level sent is always 10 and the leveal value is
                // ignored.
                flag = this.queryParams.GetValue<bool>("levealcheck");
                dbHelper.AddParameter("@Leveal", flag ? 10 : this.queryParams["leveal"]);
                dbHelper.AddParameter("@FYear", this.queryParams["fyear"]);
                dbHelper.AddParameter("@FPeriodStart", this.queryParams["fpstart"]);
                dbHelper.AddParameter("@FPeriodEnd", this.queryParams["fpend"]);
                // shownotpost maps directly, so true sends 1. The four flags after it are
                // inverted: true sends 0 and false sends 1. With the "False" fallback,
                // @IsShowFNull is therefore sent as 1.
                flag = this.queryParams.GetValue<bool>("shownotpost");
                dbHelper.AddParameter("@IsShowNoAccount", flag ? 1 : 0);
                flag = this.queryParams.GetValue<bool>("isshowfnull");
                dbHelper.AddParameter("@IsShowFNull", flag ? 0 : 1);
                flag = this.queryParams.GetValue<bool>("isbalancenull");
                dbHelper.AddParameter("@IsBalanceNull", flag ? 0 : 1);
                flag = this.queryParams.GetValue<bool>("isshowfynull");
                dbHelper.AddParameter("@IsShowFYNull", flag ? 0 : 1);
                flag = this.queryParams.GetValue<bool>("isshowsubtotal");
                dbHelper.AddParameter("@IsShowSubTotal", flag ? 0 : 1);
                // The current user's ID is always sent as the operator parameter, whatever the
                // page passed.
                dbHelper.AddParameter("@chvOperatorID", UserInfo.UserID);
                DataTable dt = dbHelper.ExecuteProcedure("WEB_AcBalanceQuery");
                if (dt != null)
					table = dt;
                else
					table = table2;
                return table;
            }
        }
    }
}
