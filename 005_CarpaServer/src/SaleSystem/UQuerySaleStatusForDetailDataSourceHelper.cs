/*
 * Runs the FZQuerySaleDetail stored procedure for the sale detail report. The query runs only when
 * the parameters contain a _stat key. Otherwise DoQuery returns an empty table with no columns.
 * Before binding, ochildfullname is normalised to "全部" in the caller's own parameter object. The
 * filter values are then mapped onto the procedure parameters, with -1 standing for "no filter" on
 * the attrib and assist slots.
 */
using System;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.SaleSystem {
    /// <summary>
    /// 销售状况明细查询
    /// </summary>
    public class UQuerySaleStatusForDetailDataSourceHelper {

        /// <summary>
        /// Supplied by the caller and used only to add parameters and run the procedure.
        /// </summary>
        private DbHelper dbHelper;
        public UQuerySaleStatusForDetailDataSourceHelper(DbHelper dbHelper) {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams) {
            #region
            // Without _stat no database call is made, which keeps a page load with no submitted
            // query from running the procedure.
            if (queryParams.ContainsKey("_stat")) {

                // A missing, null or empty ochildfullname becomes "全部" (the word for "all"); the
                // value is written back into queryParams, so the caller sees it afterwards.
                if (!queryParams.ContainsKey("ochildfullname")) {
                    queryParams["ochildfullname"] = "全部";
                }
                else {
                    if (queryParams["ochildfullname"] == null || queryParams["ochildfullname"].ToString() == "") {
                        queryParams["ochildfullname"] = "全部";
                    }
                }
                dbHelper.AddParameter("szPtypeId", queryParams["ptypeid"]);
                dbHelper.AddParameter("szBeginData", queryParams["startdate"]);
                dbHelper.AddParameter("szEndData", queryParams["enddate"]);
                // For attrib1 to attrib8, an empty otypeidN becomes -1 and any other value is
                // passed as given: otypeid3 = "" gives attrib3 = -1, while "12" gives "12". Each
                // otypeidN key must be present with a non-null value, since ToString is called on
                // it.
                dbHelper.AddParameter("attrib1", queryParams["otypeid1"].ToString().Equals("") ? -1 : (object)queryParams["otypeid1"]);
                dbHelper.AddParameter("attrib2", queryParams["otypeid2"].ToString().Equals("") ? -1 : (object)queryParams["otypeid2"]);
                dbHelper.AddParameter("attrib3", queryParams["otypeid3"].ToString().Equals("") ? -1 : (object)queryParams["otypeid3"]);
                dbHelper.AddParameter("attrib4", queryParams["otypeid4"].ToString().Equals("") ? -1 : (object)queryParams["otypeid4"]);
                dbHelper.AddParameter("attrib5", queryParams["otypeid5"].ToString().Equals("") ? -1 : (object)queryParams["otypeid5"]);
                dbHelper.AddParameter("attrib6", queryParams["otypeid6"].ToString().Equals("") ? -1 : (object)queryParams["otypeid6"]);
                dbHelper.AddParameter("attrib7", queryParams["otypeid7"].ToString().Equals("") ? -1 : (object)queryParams["otypeid7"]);
                dbHelper.AddParameter("attrib8", queryParams["otypeid8"].ToString().Equals("") ? -1 : (object)queryParams["otypeid8"]);
                // Assist slots use a different sentinel from the attrib slots: only the string "0"
                // maps to -1, so otypeParentId2 = "0" gives -1 but an empty string is passed on as
                // an empty string.
                dbHelper.AddParameter("Assist1TypeID", queryParams["otypeParentId1"].ToString().Equals("0") ? -1 : (object)queryParams["otypeParentId1"]);
                dbHelper.AddParameter("Assist2TypeID", queryParams["otypeParentId2"].ToString().Equals("0") ? -1 : queryParams["otypeParentId2"]);
                dbHelper.AddParameter("Assist3TypeID", queryParams["otypeParentId3"].ToString().Equals("0") ? -1 : queryParams["otypeParentId3"]);
                dbHelper.AddParameter("Assist4TypeID", queryParams["otypeParentId4"].ToString().Equals("0") ? -1 : queryParams["otypeParentId4"]);
                dbHelper.AddParameter("Assist5TypeID", queryParams["otypeParentId5"].ToString().Equals("0") ? -1 : queryParams["otypeParentId5"]);
                dbHelper.AddParameter("Assist6TypeID", queryParams["otypeParentId6"].ToString().Equals("0") ? -1 : queryParams["otypeParentId6"]);
                dbHelper.AddParameter("Assist7TypeID", queryParams["otypeParentId7"].ToString().Equals("0") ? -1 : queryParams["otypeParentId7"]);
                dbHelper.AddParameter("Assist8TypeID", queryParams["otypeParentId8"].ToString().Equals("0") ? -1 : queryParams["otypeParentId8"]);
                // psrec and pcrec feed the size and color filters; they are read without a
                // default.
                dbHelper.AddParameter("Sizeid", queryParams["psrec"]);
                dbHelper.AddParameter("Colorid", queryParams["pcrec"]);
                dbHelper.AddParameter("SaleTraitname", queryParams["ochildfullname"]);
                dbHelper.AddParameter("pricetype", queryParams["iPriceType"]);
                dbHelper.AddParameter("CustType", queryParams["oparenttypeid"]);
                dbHelper.AddParameter("@szBtypeId", queryParams["btypeid"]);
                dbHelper.AddParameter("@szEtypeId", queryParams["etypeid"]);
                dbHelper.AddParameter("@szKtypeId", queryParams["ktypeid"]);
                dbHelper.AddParameter("@szDtypeId", queryParams["dtypeid"]);
                dbHelper.AddParameter("@qtytype", queryParams["qtytype"]);
                dbHelper.AddParameter("@branchid", queryParams["ctypeid"]);
                // The operator id comes from the logged-in user, never from the request
                // parameters.
                dbHelper.AddParameter("@OperatorId", AppUtils.UserInfo.UserID.ToString());
                // opid that is missing, null or empty is sent as "0"; otherwise its own value is
                // sent.
                dbHelper.AddParameter("@OpID", (string.IsNullOrEmpty(queryParams.GetValue<string>("opid")) ? "0" : queryParams.GetValue<string>("opid", "0")));

                DataTable table = dbHelper.ExecuteProcedure("FZQuerySaleDetail");
                return table;


           
            #endregion
            }
            // Returns an empty DataTable with no columns when _stat is absent.
            return new DataTable();

        }
    }
}
