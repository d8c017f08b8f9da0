/*
 * Prepares the single-item sales analysis page by putting default filter values, a data source,
 * print permission and digit settings into the page context. The defaults live in info, while the
 * data source is given the raw page parameters.
 */
namespace CarpaServer.SaleSystem
{
    using System;
    using Galbenia.Web;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using System.Data.SqlClient;

    public class UQryOneWareAnalyService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject info = new HashObject();
            // Each of the four parameters falls back to an empty string when its key is absent or
            // its value is null, so the ToString calls below never see null.
            info["ptypeid"] = PageParams.ContainsKey("ptypeid")&&PageParams["ptypeid"]!=null?PageParams["ptypeid"].ToString():"";
            info["pfullname"] = PageParams.ContainsKey("pfullname") && PageParams["pfullname"] != null ? PageParams["pfullname"].ToString() : "";
            info["ctypeid"] = PageParams.ContainsKey("ctypeid") && PageParams["ctypeid"] != null ? PageParams["ctypeid"].ToString() : "";
            info["cfullname"] = PageParams.ContainsKey("cfullname") && PageParams["cfullname"] != null ? PageParams["cfullname"].ToString() : "";
            // With no branch given, a branch operator gets their own branch id and name, and
            // anyone else gets the fixed default id and name.
            if (info["ctypeid"].ToString() == "")
            {
                info["ctypeid"] = AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID : "00001";
                info["cfullname"] =  AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchName : "内部机构";
            }
            // Only the current year number is stored here, as a string, and no end date is set.
            info["startdate"] = DateTime.Now.Year.ToString();
            this.Context["info"] = info; 

            // The data source takes the raw page parameters, not the info defaults above.
            this.Context["UQryOneWareAnalyDataSource"] = new UQryOneWareAnalyDataSource(this.PageParams);
            this.Context["printEnable"] = UserLimit.DPFX_DY;
            AppUtils.GetDigits(this.Context); 
        }
    }
}
