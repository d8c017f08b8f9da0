/*
 * Supplies a goods-adding page. The service puts a fixed title, the assist-type list and the raw
 * page parameters into the context, and wraps those same parameters in a pager data source. The
 * data source runs FZQueryVirtualGoodsDetail with named parameters built from the query parameters
 * and the current user. It does this only once a "_stat" key is present; before that it returns an
 * empty table without calling the database.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;

namespace CarpaServer.PH
{
    public class AddPtypeForPHService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            base.Context["title"] = "添加商品";
            base.Context["AssisttypeList"] = AppUtils.GetAssisttype();
            base.Context["obj"] = this.PageParams;

            base.Context["AddPtypeForPHDataSource"] = new AddPtypeForPHDataSource(PageParams);

        }


    }

    [Serializable, DelayQuery]
    public class AddPtypeForPHDataSource : XWDbPagerDataSource
    {
        public AddPtypeForPHDataSource(IHashObject pageParams)
            : base(AppUtils.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // Only the presence of the "_stat" key is tested, never its value, and that alone
            // decides between a real query and an empty result.
            if (this.queryParams.ContainsKey("_stat"))
            {
                // Each key read here with ToString must hold a non-null value, or the call throws
                // before the procedure runs.
                dbHelper.AddParameter("szPtypeId", this.queryParams["ptypeid"].ToString());
                dbHelper.AddParameter("szBeginData", this.queryParams["startdate"].ToString());
                dbHelper.AddParameter("szEndData", this.queryParams["enddate"].ToString());
                dbHelper.AddParameter("btypeid", "");
                dbHelper.AddParameter("Ktypeid", this.queryParams["ktypeid"].ToString());

                dbHelper.AddParameter("BranchId", this.queryParams["bctypeid"].ToString());
                // An empty attribute id becomes -1 and any other value is passed on as it is. For
                // example, otypeid1 "" gives attrib1 -1, while "15" gives "15".
                dbHelper.AddParameter("attrib1", this.queryParams["otypeid1"].ToString() == "" ? -1 : this.queryParams["otypeid1"]);
                dbHelper.AddParameter("attrib2", this.queryParams["otypeid2"].ToString() == "" ? -1 : this.queryParams["otypeid2"]);
                dbHelper.AddParameter("attrib3", this.queryParams["otypeid3"].ToString() == "" ? -1 : this.queryParams["otypeid3"]);
                dbHelper.AddParameter("attrib4", this.queryParams["otypeid4"].ToString() == "" ? -1 : this.queryParams["otypeid4"]);
                dbHelper.AddParameter("attrib5", this.queryParams["otypeid5"].ToString() == "" ? -1 : this.queryParams["otypeid5"]);
                dbHelper.AddParameter("attrib6", this.queryParams["otypeid6"].ToString() == "" ? -1 : this.queryParams["otypeid6"]);
                dbHelper.AddParameter("attrib7", this.queryParams["otypeid7"].ToString() == "" ? -1 : this.queryParams["otypeid7"]);
                dbHelper.AddParameter("attrib8", this.queryParams["otypeid8"].ToString() == "" ? -1 : this.queryParams["otypeid8"]);

                // Parent type ids use "0" rather than the empty string as their unset value, and
                // "0" likewise maps to -1.
                dbHelper.AddParameter("attribTypeid1", this.queryParams["otypeParentId1"].ToString() == "0" ? -1 : this.queryParams["otypeParentId1"]);
                dbHelper.AddParameter("attribTypeid2", this.queryParams["otypeParentId2"].ToString() == "0" ? -1 : this.queryParams["otypeParentId2"]);
                dbHelper.AddParameter("attribTypeid3", this.queryParams["otypeParentId3"].ToString() == "0" ? -1 : this.queryParams["otypeParentId3"]);
                dbHelper.AddParameter("attribTypeid4", this.queryParams["otypeParentId4"].ToString() == "0" ? -1 : this.queryParams["otypeParentId4"]);
                dbHelper.AddParameter("attribTypeid5", this.queryParams["otypeParentId5"].ToString() == "0" ? -1 : this.queryParams["otypeParentId5"]);
                dbHelper.AddParameter("attribTypeid6", this.queryParams["otypeParentId6"].ToString() == "0" ? -1 : this.queryParams["otypeParentId6"]);
                dbHelper.AddParameter("attribTypeid7", this.queryParams["otypeParentId7"].ToString() == "0" ? -1 : this.queryParams["otypeParentId7"]);
                dbHelper.AddParameter("attribTypeid8", this.queryParams["otypeParentId8"].ToString() == "0" ? -1 : this.queryParams["otypeParentId8"]);
                // Size and color ids are passed as text with no -1 mapping, so an empty value
                // stays an empty string.
                dbHelper.AddParameter("Sizeid",this.queryParams["psrec"].ToString());
                dbHelper.AddParameter("Colorid",this.queryParams["pcrec"].ToString());
                // Querytype and type are fixed at zero, and btypeid above is always empty.
                dbHelper.AddParameter("Querytype", "0");
                dbHelper.AddParameter("type",0);
                dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
                DataTable ExtResut = dbHelper.ExecuteProcedure("FZQueryVirtualGoodsDetail");
                return ExtResut;
            }
            else
            {
                // Returns a new table with no columns when no query has been requested.
                DataTable ExtResut = new DataTable();
                return ExtResut;
            }

        }
    }

}
