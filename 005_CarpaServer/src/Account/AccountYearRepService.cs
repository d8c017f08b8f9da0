/*
 * Prepares the report page. It copies the dates into the page context and flattens the selected
 * units and day buckets into comma lists. It then hands the enlarged parameter set to
 * AccountYearRepDataSource.
 */
using System.Collections;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    public class AccountYearRepService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["title"] = "应收款账龄分析";
            Context["DateTmp"] = PageParams["DateTmp"];
            Context["Enddate"] = PageParams["Enddate"].ToString();

            string sPubUnit = "";
            // The end date comes first and every entry keeps its trailing comma. For example, end
            // date E with days 30 and 60 gives "E,30,60,".
            string sDateTmp = PageParams["Enddate"].ToString() + ",";

            foreach (IHashObject item in PageParams["PubUnit"] as IList)
            {
                sPubUnit = sPubUnit + item["rec"].ToString() + ",";
            }
            foreach (IHashObject item in PageParams["DateTmp"] as IList)
            {
                sDateTmp = sDateTmp + item["day"].ToString() + ",";
            }
            // Only sPubUnit has its last comma trimmed, so at least one unit must be selected.
            // With none, the length is zero and Substring gets -1, which throws.
            sPubUnit = sPubUnit.Substring(0, sPubUnit.Length - 1);
            // Both keys are added before the data source is built, so its queries see them.
            PageParams.Add("sPubUnit", sPubUnit);
            PageParams.Add("sDateTmp", sDateTmp);

            Context["AccountYearRepDataSource"] = new AccountYearRepDataSource(PageParams);
            Context["enablePrint"] = UserLimit.ZLFX_DY;
        }

    }
}
