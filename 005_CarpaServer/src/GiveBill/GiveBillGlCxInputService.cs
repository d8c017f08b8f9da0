/*
 * Prepares the default filter for a query input page. Both dates start at SysData.CruDate, and
 * every other filter field starts as an empty string. The page also gets the result of
 * AccountUtils.CheckBtypeAll, and the selector type names are chosen from it.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Account;

namespace CarpaServer.GiveBill
{
    [NeedLogin()]
    public class GiveBillGlCxInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            IHashObject pds = new HashObject();
            pds["startdate"] = SysData.CruDate;
            pds["enddate"] = SysData.CruDate;
            pds["btypeid1"] = "";
            pds["btypeFullName1"] = "";
            pds["btypeid2"] = "";
            pds["btypeFullName2"] = "";
            pds["etypeid"] = "";
            pds["etypeFullName"] = "";
            pds["ktypeid"] = "";
            pds["ktypeFullName"] = "";
            pds["billcode"] = "";
            Context["pds"] = pds;

            // When CheckBtypeAll returns 1, both unit selectors use rmbtype; any other value gives
            // rmjtype for the first and rmgtype for the second.
            Context["intbtypeall"] = AccountUtils.CheckBtypeAll();
            Context["typename1"] = AccountUtils.CheckBtypeAll() == 1 ? "rmbtype" : "rmjtype";
            Context["typename2"] = AccountUtils.CheckBtypeAll() == 1 ? "rmbtype" : "rmgtype";
        }
    }
}
