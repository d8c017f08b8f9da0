/*
 * Builds the purchase analysis page and its column layout. Initialize fills the page context with
 * the chosen assist types, one ptypeattribute row, a data source over the page parameters and two
 * permission flags. The data source hands its query to UBuyAnalyseCharDataSourceHelper.
 * ExpandColumn then turns the columns of the queried table into display columns: the column at
 * index 1 gets a caption looked up in AssistType, and later columns get fixed captions from
 * _GetShowName. Without the SPCGFX_CBCK right, only some of the later columns are shown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Buy
{
    public class UBuyAnalyseCharService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["xmsource"] = GetAssistType();
            Context["ptypeattribute"] = GetPtypeUsingAssistType();
            Context["UBuyAnalyseCharDataSource"] = new UBuyAnalyseCharDataSource(PageParams);
            Context["enablePrint"] = UserLimit.SPCGFX_DY;
            Context["Params"] = PageParams;
            Context["SPCGFX_CBCK"] = UserLimit.SPCGFX_CBCK;
        }

        /// <summary>
        /// Returns the AssistType rows with choose=1, ordered by TypeOrder, with TypeOrder renamed
        /// to typeid; the DbHelper is disposed once the select returns.
        /// </summary>
        private IHashObjectList GetAssistType()
        {
            string sql = "select TypeOrder as 'typeid',TypeName from dbo.AssistType where choose=1 Order by TypeOrder";
            using ( DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList list = dbHelper.Select(sql); 
                return list;
            }
        }
        /// <summary>
        /// Returns at most one ptypeid row, because of "top 1"; an empty list means ptypeattribute
        /// has no rows.
        /// </summary>
        private IHashObjectList GetPtypeUsingAssistType()
        {
            string sql = "select top 1 ptypeid from ptypeattribute ";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList list = dbHelper.Select(sql);
                return list;
            }
        }
    }


     [Serializable]
     public class UBuyAnalyseCharDataSource : XWDbPagerDataSource, IPagerDataColumnExpand
     {
		public UBuyAnalyseCharDataSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
		{
            // The page parameters are kept as the query parameters that DoQuery hands to the
            // helper.
            queryParams = pageParams;
            
		}

        protected override DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {
            UBuyAnalyseCharDataSourceHelper h = new UBuyAnalyseCharDataSourceHelper(dbHelper);
            return h.DoQuery(queryParams);
        }


        public void ExpandColumn(ColumnExpandInfo info)
        {
            DataTable dt = base.QueryData; 
            info.Name = "Customer";           
            string name;
            // The loop starts at 1, so column 0 is never added as a display column.
            for (int i = 1; i < dt.Columns.Count; i++)
            {
                name = dt.Columns[i].Caption.ToString();
                if (i == 1)
                {
                    using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                    {
                        // Only the last character of the column caption is used as TypeOrder; for
                        // example, a caption ending in "3" looks up the AssistType row with
                        // TypeOrder 3.
                        dbHelper.AddParameter("@TypeOrder", name.Substring(name.Length - 1, 1));
                        IHashObject h = dbHelper.SelectFirstRow("SELECT  TypeName from AssistType where choose=1 AND TypeOrder=@TypeOrder ");
                        // When no row matches, the caption is left empty, but the column is still
                        // added.
                        info.Captions.Add(h == null ? "" : h["typename"].ToString());
                        info.DataFields.Add(name);
                    }
                }
                else
                {
                    // With the cost-view right, every column after index 1 is shown.
                    if (UserLimit.SPCGFX_CBCK)
                    {
                        info.Captions.Add(_GetShowName(name));
                        info.DataFields.Add(name);
                    }
                    else
                    {
                        // Without that right, only indexes 2, 4, 6 and 8 are kept; in a ten-column
                        // table, columns 3, 5, 7 and 9 are hidden.
                        if (i == 2 || i == 4 || i == 6 || i == 8)
                        {
                            info.Captions.Add(_GetShowName(name));
                            info.DataFields.Add(name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps a column name to its display caption through a dictionary that is rebuilt on each
        /// call; the lookup is case-sensitive, and any name outside the six keys gets
        /// "defaultName".
        /// </summary>
        private string _GetShowName(string colname)
        {
            IDictionary<string, string> name = new Dictionary<string, string>();
            name.Add("qty", "采购数量");
            name.Add("total", "采购金额");
            name.Add("tqty", "退货数量");
            name.Add("ttotal", "退货金额");
            name.Add("sqty", "实购数量");
            name.Add("stotal", "实购金额");

            string ret = "";

            if (!name.TryGetValue(colname, out ret))
            {
                ret = "defaultName";
            }

            return ret;
            
        }
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            items.Add("qty");
            items.Add("Total");
            items.Add("Tqty");
            items.Add("tTotal");
            items.Add("Sqty");
            items.Add("STotal");
        }
    }
}
