/*
 * Backs a product selector page. Initialize fixes the parid page parameter at "00000" and puts a
 * paged product list source in the page context. GetColorSize is a web method that returns one
 * product's row with its size and color lists. The pager source reads the same page parameter
 * object it was built with, so the parid set here and any filterstr added later both shape its
 * query. GetColorSize opens its own master-database connection and runs up to three queries on it.
 */
using System;

using Galbenia.Web.Script;
using System.Data;
using Galbenia.Web.Ajax;

namespace CarpaServer.Demo
{
    public class PTypeSelectorPageDemoService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            // DoQuery binds this value as @parid, so the list shows the ptype rows whose parid
            // equals it; it must be set before the source is built.
            PageParams["parid"] = "00000";
            Context["list"] = new FzPtypeListPagerDataSource(PageParams);
        }

        /// <summary>
        /// 最新机制颜色表和尺码表
        /// </summary>
        /// <param name="ptypeid"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObject GetColorSize(string ptypeid)
        {
            if (string.IsNullOrEmpty(ptypeid))
            {
                return null;
            }
            // Result keys are PInfo (the product row), SizeList and ColorList. Both lists are
            // present but empty when the product row has no ids.
            IHashObject rs = new HashObject();
            using (DbHelper dbHelper = new DbHelper(AppUtils.connectConfigNum.MasterConnectionString))
            {
                dbHelper.AddParameter("typeid", ptypeid);
                // If no undeleted product matches, PInfo is null and null is returned, as for an
                // empty product id.
                IHashObject PInfo = dbHelper.SelectFirstRow("Select * From PType Where typeid=@typeid And deleted=0");
                if (PInfo == null)
                {
                    return null;
                }
                rs.Add("PInfo", PInfo);
                //取出该货品的颜色，尺码列表
                string colorIdList = PInfo.GetValue<string>("ColorIdList");
                string sizeIdList = PInfo.GetValue<string>("SizeIdList");

                // The size id list is spliced into the SQL as text, so it must be a
                // comma-separated list of ids; an empty list gives an empty size list.
                IHashObjectList SizeList = string.IsNullOrEmpty(sizeIdList) ? new HashObjectList() : dbHelper.Select(@"Select Name As sizename
                                                ,SizeID As sizeid
                                                ,BarCode As sizecode
                                                From Size
                                                Where SizeID In(" + sizeIdList + @")
                                                Order By [Order]");
                rs.Add("SizeList", SizeList);

                // Follows the same rule as the size list: no color ids gives an empty list,
                // otherwise colors come back in [Order] order with lowercase aliases for name, id
                // and barcode.
                IHashObjectList ColorList = string.IsNullOrEmpty(colorIdList) ? new HashObjectList() : dbHelper.Select(@"Select Name As colorname
                                                    ,ColorID As colorid
                                                    ,BarCode As colorcode
                                                    From Color
                                                    Where ColorID In(" + colorIdList + @")
                                                    Order By [Order]");
                rs.Add("ColorList", ColorList);
                return rs;
            }



        }


        [Serializable]
        private class FzPtypeListPagerDataSource : DbPagerDataSource
        {
            public FzPtypeListPagerDataSource(IHashObject pageParams)
                : base(AppUtils.connectConfigNum.MasterConnectionString)
            {
                // The page parameter object is held by reference, so values added to it after
                // construction, such as filterstr, are seen by DoQuery.
                queryParams = pageParams;
            }
            protected override DataTable DoQuery(DbHelper dbHelper)
            {
                dbHelper.AddParameter("parid", queryParams["parid"]);
                // A missing or empty filterstr leaves str_where null, and concatenating null adds
                // nothing, so the query lists every row under parid.
                string filterstr = queryParams.ContainsKey("filterstr") ? (string)queryParams["filterstr"] : null;
                string str_where = null;
                if (!String.IsNullOrEmpty(filterstr))
                {

                    // Example: filterstr "ab" becomes "%ab%", which matches any usercode or
                    // fullname containing ab; both LIKE tests share the one bound parameter.
                    string likeStr = String.Format("%{0}%", filterstr);
                    str_where = " and (usercode like @likeStr or fullname like @likeStr)";
                    dbHelper.AddParameter("likeStr", likeStr);
                }



                // Rows are sorted by typeid, then fullname, and sonnum is returned with each row.
                DataTable listTable = dbHelper.ExecuteSQL(
                    @"select typeid,sonnum,
usercode,fullname,recprice,unit1 from ptype
 where parid=@parid" + str_where + " order by typeid,fullname"
                );

                return listTable;
            }
        }
    }
}
