/*
 * Lists and deletes commission schemes. AdvantageSetService puts mode flags and an
 * AdvantageSetDataSource into the page context. The data source pins stypeid to the logged-in
 * user's and passes the query to AdvantageSetDataSourceHelper. The helper runs a filtered query on
 * the DbHelper it was given and adds a text column naming the scheme mode. DelStandard refuses to
 * delete a scheme that Advantage rows still reference.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
using System.Collections;
using CarpaServer.Common;

namespace CarpaServer.Advantage
{
    [NeedLogin]
    public class AdvantageSetService : PageService
    {
        #region 重写方法
        public override void Initialize()
        {
            base.Initialize();
            Context["AdvantageSetDataSource"] = new AdvantageSetDataSource(base.PageParams);
            // An ntype of 1 selects quantity mode: chkr1 on, chkr2 off and the quantity heading.
            // Any other value selects amount mode.
            Context["chkr1"] = (((IDictionary<string, object>)base.PageParams)["ntype"].ToString() == "1" ? true : false);
            Context["chkr2"] = (((IDictionary<string, object>)base.PageParams)["ntype"].ToString() == "1" ? false : true);
            Context["head"] = (((IDictionary<string, object>)base.PageParams)["ntype"].ToString() == "1" ? "数量" : "金额");
        }
        #endregion

        #region ajax方法
        /// <summary>
        /// 删除提成方案
        /// </summary>
        /// <param name="code">提成方案代码</param>
        [WebMethod]
        public int DelStandard(string code)
        {
            // Returns -2 when any Advantage row still uses the code, -1 when the delete removed no
            // row, and 0 when a scheme was deleted.
            int total = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@code", code);
                total = dbHelper.ExecuteIntSQL("select count(billnumberid) from Advantage where standardcode = @code");
                if (total == 0)
                {
                    dbHelper.AddParameter("@code", code);
                    total = dbHelper.ExecuteNonQuerySQL("Delete From Advantage_standard Where StandardCode=@code");
                    if (total == 0)
                        return -1;
                    else
                        return 0;
                }
                else
                    return -2;
            }
        }
        #endregion
    }

    /// <summary>
    /// 提成方案
    /// </summary>
    [Serializable]
    public class AdvantageSetDataSource : XWDbPagerDataSource
    {
        public AdvantageSetDataSource(IHashObject pageParams) :
            base(UserInfo.ConnectionString)
        {
            // stypeid is overwritten with the user's own, so a value sent by the page is not used
            // for filtering.
            queryParams = pageParams;
            ((IDictionary<string, object>)queryParams)["stypeid"] = UserInfo.StypeID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // The helper adds its parameters to and runs on the pager's DbHelper rather than
            // opening a connection of its own.
            AdvantageSetDataSourceHelper helper = new AdvantageSetDataSourceHelper(dbHelper);
            return helper.DoQuery(queryParams);
        }
    }

    public class AdvantageSetDataSourceHelper
    {
        private DbHelper dbHelper;

        public AdvantageSetDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public DataTable DoQuery(IDictionary<string, object> queryParams)
        {
            dbHelper.AddParameter("@ntype", queryParams["ntype"]);
            dbHelper.AddParameter("@operatorid", UserInfo.UserID);
            dbHelper.AddParameter("@stypeid", queryParams["stypeid"]);
            // A row must match the mode and belong either to an employee in the operator's managed
            // set or to the operator itself. Its stypeid must also be in the operator's managed
            // set and equal the given one. Advantage_Total1 is the total cast to four decimal
            // places.
            string sql = "Select distinct a.*,cast(a.Advantage_Total as numeric(18,4)) as Advantage_Total1,b.Fullname as EName "
                        + "From Advantage_standard a "
                        + "join employee b "
                        + "on (a.etypeid=b.typeid) "
                        + "Where a.Type=@ntype "
                        + "AND (a.etypeid IN (SELECT * FROM F_GetManDetailEType(@operatorid)) Or a.etypeid=@operatorid) "
                        + "AND a.stypeid IN(SELECT typeid FROM  F_GetManDetailSType(@operatorid)) "
                        + "AND a.STypeId = @stypeid "
                        + "ORDER BY a.StandardCode ";
            return GetResultDataTable(dbHelper.ExecuteSQL(sql), queryParams["ntype"].ToString());
        }

        public DataTable GetResultDataTable(DataTable dt, string ntype)
        {
            // fs depends only on ntype, so every row receives the same label; an empty table just
            // gains the column.
            dt.Columns.Add("fs",typeof(string));
            foreach (DataRow row in dt.Rows)
            {
                if (ntype == "1")
                    row["fs"] = "按数量";
                else
                    row["fs"] = "按金额";
            }
            return dt;
        }
    }
}
