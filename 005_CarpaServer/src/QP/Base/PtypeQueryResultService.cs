/*
 * Provides a product search page and a bulk update. Initialize registers a pager source that
 * always runs QP_Web_SearchBase with fixed arguments: the whole tree from "00000", no date range,
 * and a page size large enough to return every row at once. The search is keyed by the entrycode
 * page parameter. AlldiTrans takes the selected rows, copies each product's UserCode into
 * EntryCode in a single parameterised UPDATE, and then clears the ptype base-info cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Base
{
    [NeedLogin]
    public class PtypeQueryResultService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["list"] = new PtypeQueryResultPagerDataSource(this.PageParams);
        }

        [WebMethod]
        public bool AlldiTrans(IList list)
        {
            // Builds one parameter per selected row. The list elements must be HashObject
            // instances that carry a typeid.
            StringBuilder strInClause = new StringBuilder(" (");
            using (DbHelper dbHelper= AppUtils.CreateDbHelper())
            {
                for (int i = 0; i < list.Count; i++)
                {
                    var hashObject = list[i] as HashObject;
                    dbHelper.AddParameter("@typeid" + i, hashObject.GetValue<string>("typeid"));
                    strInClause.Append("@typeid").Append(i).Append(",");
                }
              
                // Replaces the trailing comma with ")". For example, two rows give "
                // (@typeid0,@typeid1)".
                strInClause.Replace(",", ")",strInClause.Length-1,1);
                string strSQL = String.Format("UPDATE dbo.ptype SET EntryCode=UserCode WHERE typeid in {0}"
                                             ,strInClause.ToString());
               int ret= dbHelper.ExecuteNonQuerySQL(strSQL);
                // The cache is cleared before the result is checked, so this happens whether or
                // not the update returns a negative value.
                XWProfileCache.Current.ClearBaseInfoCache("ptype");

                // Only a negative result counts as failure.
                if (ret < 0) return false;
                return true;
            }
        }
    }

    [Serializable]
    internal class PtypeQueryResultPagerDataSource : XWDbPagerDataSource
    {
        public PtypeQueryResultPagerDataSource(IHashObject qeryParams)
            : base(UserInfo.ConnectionString)
        {
            base.queryParams = qeryParams;
            queryParams["MagEType"] = UserInfo.UserID;
            queryParams["mode"] = BaseTypeOfSearch.Ptype;
            queryParams["parid"] = "00000";
            queryParams["FiltVal"] = "";
            // barcode mirrors entrycode. DoQuery copies it again, so a change to entrycode after
            // construction still reaches the search.
            queryParams["barcode"] = qeryParams["entrycode"];
            queryParams["ktypeid"] = "00000";
            queryParams["startdate"] = "";
            queryParams["enddate"] = "";
            queryParams["pageno"] = 1;
            // pagecount and pagesize are both 9999999 with pageno 1, so the procedure returns
            // every match in a single page.
            queryParams["pagecount"] = 9999999;
            queryParams["pagesize"] = 9999999;
        }

        #region 重写 XWPagerDataSource 方法
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            queryParams["barcode"] = queryParams["entrycode"];
            return AppUtilsFunction.ExecuteProcedure("QP_Web_SearchBase", queryParams);
        }
        #endregion
    }
}
