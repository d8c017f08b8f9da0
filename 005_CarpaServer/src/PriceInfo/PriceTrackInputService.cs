/*
 * Fills the price tracking input page context with business-type options derived from
 * AccountUtils.CheckBtypeAll, the system foreign-currency flag and a currency list read from
 * AC_CURRENCY.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Repair;
using Galbenia.XiWa.Script;
using CarpaServer.Account;
namespace CarpaServer.PriceInfo
{
    [NeedLogin]
    public class PriceTrackInputService : PageService
    {
        override public void Initialize()
        {
            base.Initialize();
            Context["btypeall"] = AccountUtils.CheckBtypeAll();
            // When CheckBtypeAll returns 1 the page gets "3" here and "rsbtype" below; any other
            // result gives "1" and "rsjtype".
            Context["BTypeLx"] = AccountUtils.CheckBtypeAll() == 1 ? "3" : "1";
            Context["typename"] = AccountUtils.CheckBtypeAll() == 1 ? "rsbtype" : "rsjtype";
            Context["IsForeignCurrency"] = SysData.IsForeignCurrency;
            Context["accurrency"] = GetAC_CURRENCY();
        }

        /// <summary>
        /// 币种信息
        /// </summary>
        /// <returns></returns>
        private IHashObjectList GetAC_CURRENCY()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList list = dbHelper.Select("SELECT cid,fullname as cfullname,rate FROM AC_CURRENCY");
                // Puts a cid 0 entry labelled as all currencies at the top, giving the page a
                // choice that selects no single currency; this entry has no rate.
                list.Insert(0, new HashObject() { { "cid",0},{"cfullname","所有币种"}});
                return list;

            }
        }
    }
}
