/*
 * Lists Btype entries by running BaseUtils.SearchBase with mostly fixed parameters, formats the
 * result with BtypePageHelper, and drops rows marked deleted unless ifDeleted is nonzero.
 */
using System;

using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Common;
using Galbenia.XiWa;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;
namespace CarpaServer.Base
{
    [Serializable]   
    class BtypeLinePagerDataSource : XWDbPagerDataSource
    {
        /// <summary>
        /// Stores the caller's parameter object itself rather than a copy, so qeryParams and
        /// queryParams refer to the same object and every value set here also lands in the caller's
        /// object.
        /// </summary>
        public BtypeLinePagerDataSource(IHashObject qeryParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = qeryParams;
            queryParams["MagEType"] = UserInfo.UserID;
            queryParams["mode"] = BaseTypeOfSearch.Btype2;
            // mode becomes Btype1 when parid begins with "00001" and Btype2 otherwise; parid must
            // be present, or ToString throws.
            if (AppUtils.Left(qeryParams["parid"].ToString(), 5) == "00001")
            {
                queryParams["mode"] = BaseTypeOfSearch.Btype1;
            }
            else
            {
                queryParams["mode"] = BaseTypeOfSearch.Btype2;
            }
            queryParams["FiltVal"] = "";
            queryParams["barcode"] = "";
            queryParams["ktypeid"] = "00000";
            qeryParams.CheckSetValue("startdate", "");
            qeryParams.CheckSetValue("enddate", "");
            // Page number, count and size of 999999 ask SearchBase for all matching rows at once.
            queryParams["pageno"] = 999999;
            queryParams["pagecount"] = 999999;
            queryParams["pagesize"] = 999999;
            qeryParams.CheckSetValue("usercode", "");
            qeryParams.CheckSetValue("fullname", "");
            // Forced to 0, so DoQuery applies the deleted-row filter unless queryParams is changed
            // after construction.
            queryParams["ifDeleted"] = 0;
        }

        protected override System.Data.DataTable DoQuery(Galbenia.Web.Script.DbHelper dbHelper)
        {

            System.Data.DataTable newTable = BtypePageHelper.FormatData(BaseUtils.SearchBase(queryParams));
            // Clone copies only the schema, so the kept rows are copied in one by one below.
            System.Data.DataTable filerTable = newTable.Clone();

            if (queryParams.GetValue<int>("ifDeleted") == 0)
            {
                System.Data.DataRow[] rows = newTable.Select("deleted <> 1");
                foreach (System.Data.DataRow dr in rows)
                {
                    System.Data.DataRow newdr = filerTable.NewRow();
                    // Cloning ItemArray gives the new row its own copy of the source row's values.
                    newdr.ItemArray = (object[])dr.ItemArray.Clone();
                    filerTable.Rows.Add(newdr);
                }

            }
            else
            {
                filerTable = newTable;
            }
            return filerTable;
        }
    }
}
