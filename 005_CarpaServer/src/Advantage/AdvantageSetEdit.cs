/*
 * Backs the editor for promotion rebate standards. Initialize copies the selected standard's
 * fields from PageParams into the Context and picks quantity or amount labels by ntype, while a
 * data source loads the matching Advantage_standard rows. Both web methods call Gp_DealAdvantage
 * with the same input parameters plus an output @retValue, and return the procedure's return value
 * and that message as a two-element array.
 */
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
namespace CarpaServer.Advantage
{
    /// <summary>
    /// 促销活动费用返利设置
    /// </summary>
    [NeedLogin]
    public class AdvantageSetEditService : PageService
    {
        #region @@init
        public override void Initialize()
        {
            base.Initialize();
            // PageParams values are read with ToString, so each of these keys must be present and
            // non-null. A blank ename falls back to the logged-in user's name.
            Context["opname"] = ((PageParams["ename"].ToString().Trim())=="" ? UserInfo.UserName : PageParams["ename"].ToString());
            Context["AdvantageSetEditDataSource"] = new AdvantageSetEditDataSource(PageParams);
            Context["ntype"] = PageParams["ntype"].ToString();
            Context["standardcode"] = PageParams["standardcode"].ToString();
            Context["bh"] = PageParams["standardcode"].ToString();
            Context["mc"] = PageParams["standardname"].ToString();
            Context["qx"] = PageParams["dates"].ToString();
            Context["sm"] = PageParams["explain"].ToString();

            // An existing standard, shown by a non-empty code, makes the code field read-only; a
            // new one leaves it editable.
            if (PageParams["standardcode"].ToString() == "")
                Context["showbhreadonly"] = false;
            else
                Context["showbhreadonly"] = true;

            //增加其他费用默认显示控制
            if (PageParams["ntype"].ToString() == "1")
            {
                // With ntype "1" the rows are quantity ranges with a rebate amount per unit. Any
                // other ntype shows amount ranges with a percentage.
                Context["rc1"] = true;
                Context["rc2"] = false;
                Context["c1"] = "低限数量";
                Context["c2"] = "高限数量";
                Context["c3"] = "每单位商品返利金额";
            }
            else
            {
                Context["rc1"] = false;
                Context["rc2"] = true;
                Context["c1"] = "低限金额";
                Context["c2"] = "高限金额";
                Context["c3"] = "累计金额返利百分比%";
            }
        }
        #endregion

        #region//AddData  保存
        [WebMethodAttribute]
        public object[] AddData(HashObject obj)
        {
            int result = 0;
            string retValue = "";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@code", obj["bh"].ToString());
                dbHelper.AddParameter("@name", obj["mc"].ToString());
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                dbHelper.AddParameter("@type", obj["ntype"].ToString());
                dbHelper.AddParameter("@dates",obj["qx"].ToString());
                dbHelper.AddParameter("@lowqty", obj["lq"].ToString());
                dbHelper.AddParameter("@highqty", obj["hq"].ToString());
                dbHelper.AddParameter("@total",obj["tq"].ToString());
                dbHelper.AddParameter("@explain", obj["sm"].ToString());
                // The mode comes from the client here, whereas DelStandard fixes it to "D".
                dbHelper.AddParameter("@mode",obj["mode"].ToString());
                dbHelper.AddParameter("@stypeid", obj["stypeid"].ToString());//上级分支机构
                // Output parameter, read back after the call from hashobj under the same name.
                dbHelper.AddOutputParameter("@retValue", "");
                IHashObject hashobj; //存储过程参数替换后的是类似 HashObject
                // result is the procedure's return value; together with @retValue it forms the
                // array returned to the page.
                result = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("Gp_DealAdvantage", out hashobj);
                retValue = hashobj["@retValue"].ToString();
            }
            return new object[] { result, retValue };
        }
        #endregion

        #region//DelStandard  删除
        [WebMethodAttribute]
        public object[] DelStandard(HashObject obj)
        {
            int result = 0;
            string retValue = "";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@code", obj["standardcode"].ToString());
                // For deletion only code, type, low and high quantity and branch carry data. The
                // other inputs are sent as empty strings so the parameter list matches AddData.
                dbHelper.AddParameter("@name", "");
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                dbHelper.AddParameter("@type", obj["type"].ToString());
                dbHelper.AddParameter("@dates", "");
                dbHelper.AddParameter("@lowqty",obj["lowqty"].ToString());
                dbHelper.AddParameter("@highqty", obj["highqty"].ToString());
                dbHelper.AddParameter("@total", "");
                dbHelper.AddParameter("@explain","");
                dbHelper.AddParameter("@mode", "D");
                dbHelper.AddParameter("@stypeid", obj["stypeid"].ToString());//上级分支机构
                dbHelper.AddOutputParameter("@retValue", "");
                IHashObject hashobj; //存储过程参数替换后的是类似 HashObject
                result = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("Gp_DealAdvantage", out hashobj);
                retValue = hashobj["@retValue"].ToString();
            }
            return new object[] { result, retValue };
        }
        #endregion
    }

    [System.Serializable]
    public class AdvantageSetEditDataSource : XWDbPagerDataSource
    {
        public AdvantageSetEditDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            AdvantageSetEditDataSourceHelper helper = new AdvantageSetEditDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }

    public class AdvantageSetEditDataSourceHelper
    {
        private DbHelper dbHelper;
        public AdvantageSetEditDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            // With no standard code selected, all type 3 standards are listed; with a code, only
            // that code and the requested ntype.
            string sql = "Select * From Advantage_standard Where Type=3";
            if (queryParams["standardcode"].ToString() != "")
                sql = "Select * From Advantage_standard Where StandardCode=@code AND type=@ntype";

            // Both parameters are added even when the type 3 query does not reference them.
            dbHelper.AddParameter("@code", queryParams["standardcode"]);
            dbHelper.AddParameter("@ntype", queryParams["ntype"]);
            return GetResultDataTable(dbHelper.ExecuteSQL(sql));
        }
        public DataTable GetResultDataTable(DataTable dt)
        {
            return dt;
        }
    }
}
