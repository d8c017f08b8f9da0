/*
 * Prepares the slow-moving goods page. It stores the requested mode, reads the user's list type
 * setting, and puts default dates and branch into the page context. The list type decides which
 * IsVisible_ flags are set. The data source, built from the raw page parameters, runs the query
 * and filters by sale ratio.
 */
namespace CarpaServer.SaleSystem
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.Web;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public class UQryUnsalableGoodsService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // An absent mode becomes an empty string.
            String Mode = this.PageParams.GetValue<String>("mode", "");
            this.Context["mode"] = Mode;
            // The setting read here also drives the visibility switch below.
            this.Context["Listtype"] = AppUtils.CheckUserConfig("sysdata", "FULLSALENAME", "B").ToString();
            IHashObject info = new HashObject();
            info["startdate"] = AppUtils.CheckMonthProcDate();
            info["enddate"] = AppUtils.GetCruDate();
            // A branch operator defaults to their own branch, and others get the fixed default id
            // and name.
            info["ctypeid"] = ((bool)AppUtils.UserInfo.IsJmOperator) ? AppUtils.UserInfo.BranchID.ToString() : "00001";
            info["cfullname"] = ((bool)AppUtils.UserInfo.IsJmOperator) ? AppUtils.GetBaseFullName("branch", AppUtils.UserInfo.BranchID.ToString()) : "内部机构";
            this.Context["info"] = info;
            // B and E both show the B group, and E also shows its own group. N and O show only
            // their own group. Any other value sets none of the four flags.
            switch (this.Context["Listtype"].ToString())
            {
                case "B":
                    this.Context["IsVisible_B"] = true;
                    this.Context["IsVisible_E"] = false;
                    this.Context["IsVisible_N"] = false;
                    this.Context["IsVisible_O"] = false;
                    break;
                case "E":
                    this.Context["IsVisible_B"] = true;
                    this.Context["IsVisible_E"] = true;
                    this.Context["IsVisible_N"] = false;
                    this.Context["IsVisible_O"] = false;
                    break;
                case "N":
                    this.Context["IsVisible_B"] = false;
                    this.Context["IsVisible_E"] = false;
                    this.Context["IsVisible_N"] = true;
                    this.Context["IsVisible_O"] = false;
                    break;
                case "O":
                    this.Context["IsVisible_B"] = false;
                    this.Context["IsVisible_E"] = false;
                    this.Context["IsVisible_N"] = false;
                    this.Context["IsVisible_O"] = true;
                    break;
            }

            // The data source receives the raw page parameters, so the query uses what the client
            // sends rather than the info defaults.
            this.Context["UQryUnsalableGoodsSource"] = new UQryUnsalableGoodsSource(this.PageParams);
            AppUtils.GetDigits(this.Context); 
            this.Context["printEnabled"] = UserLimit.CZXFX_DY;
        }
    }
}
