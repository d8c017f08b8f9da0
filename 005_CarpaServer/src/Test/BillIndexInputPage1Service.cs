/*
 * Builds the list of bill type names for a page that needs a login. The list comes from a
 * comma-separated string of bill type numbers, chosen by which version tags the installation
 * includes.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Test
{
    [NeedLogin]
    public class BillIndexInputPage1Service : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The names are looked up from the numbers that GetBillList returns, so the page only
            // offers the bill types picked for the current version.
            Context["billTypes"] = AppUtils.GetBillTypeNames(GetBillList());
        }

        private string GetBillList()
        {
            // If no version tag below matches, the empty string is what gets passed to
            // GetBillTypeNames.
            string billList = "";

            //v3升级版
            if (AppUtils.IncludeVersionTag(AppUtils.V3VersionList) || AppUtils.IncludeVersionTag(AppUtils.A8VersionList))
            {
                billList = "177,178,179,180,181,182,183,184,185,186";
            }

            //v3二手车
            if (AppUtils.IncludeVersionTag("Qp_2s"))
            {
                // Each matching check replaces the list instead of adding to it. When several tags
                // are present, the last match wins, in this order: Qp_Mr, then Qp_Pj, then Qp_2s,
                // then the V3/A8 lists.
                billList = "176,177,180,181,182,184,185";
            }
            if (AppUtils.IncludeVersionTag("Qp_Pj"))
            {
                billList = "176,177,179,180,181,182,184,185,305,160,140,141,142,143,161,144,145,146,147,16,139,126,148,149,150,151,159,183";
            }
            if (AppUtils.IncludeVersionTag("Qp_Mr"))
            {
                billList = "176,177,180,181,182,184,185,305,160,140,141,142,143,161,144,145,146,147,16,139,126,148,149,150,151,159";
            }

            return billList;
        }
    }
}
