/*
 * Sets up the detail-ledger page for one unit. Initialize fills Context["info"] from PageParams,
 * using the default dates when start or end is missing and empty strings for the other fields. It
 * picks the payable or receivable title and the column labels from the btypeid prefix, attaches
 * the data source and sets printing from "flag". GetBalanceValue repeats the data source helper's
 * FZGetCurrentTotal call so the client can fetch a unit's total up to a date.
 */
using Galbenia.Web.Script;
using System.Web.UI;
using Galbenia.Web.Ajax;

namespace CarpaServer.Account
{
	public class ShouldPorRBillDetailService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			// A missing or null StartDate falls back to CheckMonthProcDate, and a missing or null
			// Enddate falls back to GetCruDate.
			string szStratDate = PageParams.ContainsKey("StartDate") && PageParams["StartDate"] != null ? PageParams["StartDate"].ToString() : AppUtils.CheckMonthProcDate();
			string szEnddate = PageParams.ContainsKey( "Enddate" ) && PageParams[ "Enddate" ] != null ? PageParams[ "Enddate" ].ToString() : AppUtils.GetCruDate();

			Galbenia.Web.Script.IHashObject info = new Galbenia.Web.Script.HashObject();
			info[ "ctypeid" ] = PageParams.ContainsKey("ctypeid") && PageParams["ctypeid"] != null ? PageParams["ctypeid"].ToString() : "";
			info[ "cfullname" ] = PageParams.ContainsKey( "cfullname" ) && PageParams[ "cfullname" ] != null ? PageParams[ "cfullname" ].ToString() : "";
			info["btypeid"] = PageParams.ContainsKey("btypeid") && PageParams["btypeid"] != null ? PageParams["btypeid"].ToString() : "";
			info["bfullname"] = PageParams.ContainsKey("bfullname") && PageParams["bfullname"] != null ? PageParams["bfullname"].ToString() : "";
			info[ "startdate" ] = szStratDate;
			info[ "enddate" ] = szEnddate;
			this.Context[ "info" ] = info;

			// A missing btypeid becomes "", and Substring(0, 5) below then throws for it, as for
			// any id shorter than five characters.
			string szBtypeid = info[ "btypeid" ].ToString();
			this.Context["title"] = (szBtypeid.Substring(0, 5) == "00001" || szBtypeid.Substring(0, 5) == "00007") ? "应付款查询--明细账本" : "应收款查询--明细账本";
			// The labels swap for 00001/00007 units, matching the data source, which counts reduce
			// minus increase for them. The column named increase is then shown as "Reduce".
			this.Context["increase"] = (szBtypeid.Substring(0, 5) == "00001" || szBtypeid.Substring(0, 5) == "00007") ? "Reduce" : "Increase";
			this.Context["reduce"] = (szBtypeid.Substring(0, 5) == "00001" || szBtypeid.Substring(0, 5) == "00007") ? "Increase" : "Reduce";

			this.Context[ "ShouldPorRBillDetailDataSource" ] = new ShouldPorRBillDetailDataSource( PageParams );
			// Printing defaults to allowed and is narrowed only for the three known flags.
			this.Context["enablePrint"] = true;
			string szFlag = PageParams["flag"].ToString();
			switch (szFlag)
			{
				case "WLFX":
					this.Context["enablePrint"] = UserLimit.WLFX_DY;
					break;
				case "YSKCX":
					this.Context["enablePrint"] = UserLimit.YSKCX_DY;
					break;
				case "YFKCX":
					this.Context["enablePrint"] = UserLimit.YFKCX_DY;
					break;
				default:
					break;
			}
		}
        /// <summary>
        /// The returned value is dTotal from FZGetCurrentTotal for the unit and branch up to
        /// Enddate; lCount takes no part in it.
        /// </summary>
        [WebMethod]
        public decimal GetBalanceValue(string szBranchid, string szBtypeid, int lCount, string Enddate, int includeYS,int includeYF)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {

                try
                {
                    // Like the data source, this collapses both flags into one value, e.g.
                    // includeYS 0 and includeYF 2 send 1 for both.
                    int include = (includeYS + includeYF) > 0 ? 1:0;
                    dbHelper.BeginTransaction();
                    dbHelper.AddParameter("szSelect", "btype");
                    dbHelper.AddParameter("szAtypeid", "");
                    dbHelper.AddParameter("szPtypeid", "");
                    dbHelper.AddParameter("szBtypeid", szBtypeid);
                    dbHelper.AddParameter("szEtypeid", "");
                    dbHelper.AddParameter("szKtypeid", "");
                    dbHelper.AddParameter("Enddate", Enddate);
                    dbHelper.AddOutputParameter("dQty", 0.0);
                    dbHelper.AddOutputParameter("dTotal", 0.0);
                    dbHelper.AddParameter("BranchId", szBranchid);
                    dbHelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
                    dbHelper.AddParameter("includeYS", include);
                    dbHelper.AddParameter("includeYF", include);
                    IHashObject OutputValue;
                    int iThisTime = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("FZGetCurrentTotal", out OutputValue);
                    dbHelper.CommitTransaction();
                    // Any failure is passed on to the caller as an error.
                    return OutputValue.GetValue<decimal>("dTotal");
                }
                catch 
                {
                    throw;
                }
            }
        }
	}
}
