/*
 * Fills the input page's Context with the currency list and the foreign-currency flag.
 * GetAC_CURRENCY aliases fullname as cfullname and puts an "all currencies" row with cid 0 in
 * front of the rows from AC_CURRENCY.
 */
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.Account
{
    [NoNeedLogin]
    public class ArApCx_InputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["accurrency"] = GetAC_CURRENCY();
            Context["IsForeignCurrency"] = SysData.IsForeignCurrency;
        }

        private IHashObjectList GetAC_CURRENCY()
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                IHashObjectList result = db.Select("SELECT cid,fullname as cfullname,rate FROM AC_CURRENCY");
                HashObject allRow = new HashObject();
                // The added row has no rate key, and inserting it at index 0 makes it the first
                // choice.
                allRow.Add("cid", 0);
                allRow.Add("cfullname", "所有币种");
                ((IList<IHashObject>)result).Insert(0, allRow);
                return result;
            }
        }
    }
}
