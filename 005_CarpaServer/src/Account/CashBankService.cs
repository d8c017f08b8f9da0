/*
 * Sets up the account query pages, whose "ftag" parameter picks the title, the procedure mode and
 * the print permission. Initialize adds fbtCMode and szPeriod to PageParams and hands that same
 * object to CashBankDataSource, whose query reads them back. It also stores the entry filter in
 * Context["info"]. CheckGetData runs FZDJTJGetDrawBarMonth for a mode and account and returns its
 * return value.
 */
using Galbenia.Web.Script;
using System.Web.UI;
using Galbenia.Web.Ajax;

namespace CarpaServer.Account
{
	public class CashBankService : PageService
	{
		public override void Initialize()
		{
			base.Initialize();
			string szPriceStyle = "";
			bool enablePrint = true;
			// "ftag" is read without a presence check, so every caller of this page must send it.
			this.Context[ "ftag" ] = PageParams[ "ftag" ].ToString();

			// The mode letter does not always equal the tag: "Z" maps to "S", "B" maps to "C" and
			// "C" maps to "B".
			switch ( PageParams[ "ftag" ].ToString() ) 
			{
			    case "B":
					this.Context["title"] = "现金银行查询";
					szPriceStyle = "C"; //单价类别   
					enablePrint = UserLimit.XJYXCX_DY;
					break;
				case "E":
					this.Context[ "title" ] = "费用支出";
					szPriceStyle = "E"; //单价类别   
					enablePrint = UserLimit.FYZC_DY;
					break;
				case "O":
					this.Context[ "title" ] = "其它收入查询";
					szPriceStyle = "O"; //单价类别   
					enablePrint = UserLimit.QTSRCX_DY;
					break;
				case "G":
					this.Context[ "title" ] = "固定资产查询";
					szPriceStyle = "G"; //单价类别   
					enablePrint = UserLimit.GDZCCX_DY;
					break;
			    case "Z":
					this.Context[ "title" ] = "损益表";
					szPriceStyle = "S"; //单价类别
					enablePrint = UserLimit.SYB_DY;
					break;
				// "C" checks no permission, so printing stays enabled.
				case "C":
					this.Context[ "title" ] = "资产负债表（树形表）";
					szPriceStyle = "B"; //单价类别
					break;
			    // An unknown tag leaves the title unset, the mode empty and printing enabled.
			    default:
					break;
			}
			// CashBankDataSourceHelper passes fbtCMode as the first argument of FZGetAtypeInfo and
			// szPeriod as the third.
			PageParams.Add( "fbtCMode", szPriceStyle );
			PageParams.Add("szPeriod", AppUtils.CheckUserConfig("sysdata", "period", "1"));
			this.Context[ "CashBankDataSource" ] = new CashBankDataSource( PageParams );
			this.Context["IniOver"] = AppUtils.CheckUserConfigBool("sysdata", "iniover", "1", false);
			this.Context["enablePrint"] = enablePrint;
			IHashObject info = new Galbenia.Web.Script.HashObject();
			// Users for whom IsJmOperator is true are limited to their own branch; every other
			// user gets "00001", labelled "内部机构".
			info[ "ctypeid" ] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID.ToString() : "00001";
			info[ "cfullname" ] = AppUtils.UserInfo.IsJmOperator ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";

			this.Context[ "info" ] = info;//入场过滤之ctypeid

		}
        [WebMethod]
        public int CheckGetData(string Mode, string Typeid)
        {
            // Only cMode and atypeid vary. The other filters are empty and ifjs is 0, and the
            // using block disposes the helper after the return value is read.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("cMode", Mode);
                dbHelper.AddParameter("atypeid", Typeid);
                dbHelper.AddParameter("ptypeid", "");
                dbHelper.AddParameter("btypeid", "");
                dbHelper.AddParameter("etypeid", "");
                dbHelper.AddParameter("ktypeid", "");
                dbHelper.AddParameter("BranchId", "");
                dbHelper.AddParameter("ifjs", 0);
                dbHelper.AddParameter("PriceStyle", "");
                int Returnx = dbHelper.ExecuteReturnValueProcedure("FZDJTJGetDrawBarMonth");
                return Returnx;
            }
        }

	}
}
