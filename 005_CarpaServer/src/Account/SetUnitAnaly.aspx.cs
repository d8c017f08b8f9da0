/*
 * Fills the page context for editing the ARLimite and APLimite values of one unit, identified by
 * btypeid. Both limits default to 0 and are rounded to Pub_Total decimal places. That number is
 * also passed on as dig_total.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    public class SetUnitAnalyService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["title"] = "应收应付上限设置";
            int dig_total = AppUtils.ConfigNum.Pub_Total;
            this.Context["btypeid"] = this.PageParams["btypeid"];
            this.Context["bfullname"] = this.PageParams["bfullname"];
            // Math.Round on a decimal rounds half to even, so with two places 12.345 becomes
            // 12.34.
            this.Context["ARLimite"] = Math.Round(this.PageParams.GetValue<decimal>("ARLimite", 0), dig_total);
            this.Context["APLimite"] = Math.Round(this.PageParams.GetValue<decimal>("APLimite", 0), dig_total);
            this.Context["dig_total"] = dig_total;
            
        }
    }
}
