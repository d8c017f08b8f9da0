/*
 * Feeds a pager grid with cost statistics and adds one extra column for each category that can be
 * viewed. DoQuery passes the page parameters to BcostStatDataSourceHelper and keeps the returned
 * table in dt. AddSummaryItems and ExpandColumn both do nothing until dt is set. Each of those two
 * methods reads the category list from the database again on every call and numbers its rows from
 * 1, so the nth category row matches the nth numbered total field.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;


namespace CarpaServer.Account
{
    [Serializable]
    public class BcostStatDataSource : XWDbPagerDataSource, IPagerDataColumnExpand
    {
        /// <summary>
        /// Holds the result of the last query. It stays null until DoQuery runs, and
        /// AddSummaryItems and ExpandColumn check it to skip their work.
        /// </summary>
        DataTable dt = null;

        public BcostStatDataSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            // Both ids start empty for each new data source, whatever the page passed in.
            this.queryParams.Add("btypeid", "");
            this.queryParams.Add("etypeid", "");
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            BcostStatDataSourceHelper helper = new BcostStatDataSourceHelper(dbHelper);
            dt = helper.DoQuery(queryParams);
            return dt;
        }

        public override void AddSummaryItems(SummaryItemCollection items)
        {
            DataTable dtcolcation = this.GetColCationCds();
            int i = 0;
            if (dt == null || dtcolcation == null) 
                return;

            foreach (DataRow dr in dtcolcation.Rows)
            {
                i = i + 1;
                items.Add("Total" + i.ToString());
            }
            // The plain Total summary comes after the numbered totals, so with three category rows
            // the items are Total1, Total2, Total3, Total.
            items.Add("Total");
        }

        public void ExpandColumn(ColumnExpandInfo info)
        {
            DataTable dtcolcation = this.GetColCationCds();
            int i = 0;
            if (dt == null || dtcolcation == null) return;
            info.Name = "ExpandColumn";
            foreach (DataRow dr in dtcolcation.Rows)
            {
                i = i + 1;
                info.Captions.Add(dr["FullName"].ToString());
                info.DataFields.Add("total" + i.ToString());
            }
        }
       /// <summary>
       /// 查询出可查看的分类列；
       /// </summary>
       /// <returns></returns>
        private DataTable GetColCationCds()
        {
            DataTable dtcds;
            string strSql;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                try
                {
                    db.BeginTransaction();
                    strSql = "Select a.FullName,a.typeid From Atype a ,GroupAtypeDetail g  Where a.typeid = g.typeid  and g.[check] = 1";
                    dtcds = db.ExecuteSQL(strSql);
                    db.CommitTransaction();
                    return dtcds;
                }
                catch
                {
                    db.RollbackTransaction();
                    throw;
                }
            }
        }
    }
}
