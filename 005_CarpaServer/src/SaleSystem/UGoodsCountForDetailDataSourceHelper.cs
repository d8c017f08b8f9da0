/*
 * Builds and runs one call to FZrepGoodsCount from a page's query parameters. It defaults the
 * ochildfullname filter, maps unset size, color and attribute ids to -1, and fixes the mode to
 * "dl". It adds the current user and returns the procedure's table.
 */
using Galbenia.Web.Script;

namespace CarpaServer.SaleSystem
{
    public class UGoodsCountForDetailDataSourceHelper
    {
        DbHelper dbHelper;
        public UGoodsCountForDetailDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }

        public System.Data.DataTable DoQuery(IHashObject queryParams)
        {

            // A missing, null or empty ochildfullname becomes a fixed default text, written back
            // into the caller's queryParams. It is passed below as SaleTraitname.
            if (!queryParams.ContainsKey("ochildfullname"))
            {
                queryParams["ochildfullname"] = "全部";
            }
            else
            {
                if(queryParams["ochildfullname"] == null || queryParams["ochildfullname"].ToString() == "")
                {
                    queryParams["ochildfullname"] = "全部";
                }
            }

            this.dbHelper.AddParameter("beginDate", queryParams["startdate"]);
            this.dbHelper.AddParameter("EndDate", queryParams["enddate"]);
            this.dbHelper.AddParameter("BtypeId", queryParams["btypeid"]);
            this.dbHelper.AddParameter("KtypeId", queryParams["ktypeid"]);
            this.dbHelper.AddParameter("PtypeID", queryParams["ptypeid"]);
            // Empty size or color ids turn into -1. For example, psrec "" gives SizeID -1, while
            // "3" is passed unchanged. Because ToString is called on them, these keys must not
            // hold null.
            this.dbHelper.AddParameter("SizeID", queryParams["psrec"].ToString() == "" ? -1 : queryParams["psrec"]);
            this.dbHelper.AddParameter("ColorID", queryParams["pcrec"].ToString() == "" ? -1 : queryParams["pcrec"]);
            this.dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString() == "" ? -1 : queryParams["otypeid1"]);
            this.dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString() == "" ? -1 : queryParams["otypeid2"]);
            this.dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString() == "" ? -1 : queryParams["otypeid3"]);
            this.dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString() == "" ? -1 : queryParams["otypeid4"]);
            // Only four attribute pairs are sent here. An unset parent type is "0", and it maps to
            // -1 like the empty child ids above.
            this.dbHelper.AddParameter("Assist1TypeID", queryParams["otypeParentId1"].ToString() == "0" ? -1 : queryParams["otypeParentId1"]);
            this.dbHelper.AddParameter("Assist2TypeID", queryParams["otypeParentId2"].ToString() == "0" ? -1 : queryParams["otypeParentId2"]);
            this.dbHelper.AddParameter("Assist3TypeID", queryParams["otypeParentId3"].ToString() == "0" ? -1 : queryParams["otypeParentId3"]);
            this.dbHelper.AddParameter("Assist4TypeID", queryParams["otypeParentId4"].ToString() == "0" ? -1 : queryParams["otypeParentId4"]);
            // The mode is always "dl", whatever the query parameters hold.
            this.dbHelper.AddParameter("sMode", "dl");
            this.dbHelper.AddParameter("Etypeid", queryParams["etypeid"]);
            this.dbHelper.AddParameter("dtypeid",queryParams["dtypeid"]);
            this.dbHelper.AddParameter("SaleTraitname", queryParams["ochildfullname"]);
            this.dbHelper.AddParameter("pricetype", queryParams["iPriceType"]);
            this.dbHelper.AddParameter("CustType",queryParams["oparenttypeid"]);
            this.dbHelper.AddParameter("branchid", queryParams["branchid"]);
            this.dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);  
            System.Data.DataTable Datatable = this.dbHelper.ExecuteProcedure("FZrepGoodsCount");
            return Datatable;
        }
    }
}
