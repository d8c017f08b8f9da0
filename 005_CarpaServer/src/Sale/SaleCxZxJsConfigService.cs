/*
 * Prepares the settings dialog for the best-seller and slow-seller threshold. It turns the page's
 * model value into four radio flags, passes the percentage through as text, and picks the column
 * caption from saleflag.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;

namespace CarpaServer.Sale
{
    [NeedLogin]//除登陆外的操作均需要登陆
    public class SaleCxZxJsConfigService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            IHashObject pds = new HashObject();

            // All four flags start false. A model from "1" to "4" sets exactly one of them; any
            // other value leaves every option unselected.
            pds["r1"] = false;
            pds["r2"] = false;
            pds["r3"] = false;
            pds["r4"] = false;
            string model = PageParams["model"].ToString();
            if (model != null)
            {
                switch (model)
                {
                    case "1":
                        pds["r1"] = true;
                        break;
                    case "2":
                        pds["r2"] = true;
                        break;
                    case "3":
                        pds["r3"] = true;
                        break;
                    case "4":
                        pds["r4"] = true;
                        break;
                }

            }
            pds["percents"] = PageParams["percents"].ToString();
            Context["pds"] = pds;
            // saleflag "1" gives the best-seller caption ending in >=; any other value gives the
            // slow-seller caption ending in <.
            Context["colname"] = PageParams["saleflag"].ToString() == "1" ? "畅销标准百分比>=" : "滞销标准百分比<";
        }
    }
}
