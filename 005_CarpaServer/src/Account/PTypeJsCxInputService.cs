/*
 * Fills the currency page's Context with the currency list and the foreign currency flag.
 */
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    [NeedLogin]
    public class PTypeJsCxInputService:   PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["accurrency"] = GetAC_CURRENCY();
            Context["IsForeignCurrency"] = SysData.IsForeignCurrency;
        }
        private IHashObjectList GetAC_CURRENCY()
        {
            using(DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList  lData = dbHelper.Select("SELECT   cid, "
                   + "fullname   AS   cfullname, "
                   + "rate "
                   + "FROM     AC_CURRENCY   ");
                HashObject newData = new HashObject();
                newData.Add("cid", 0);
                newData.Add("cfullname", "所有币种");
                // An "all currencies" entry with cid 0 is placed first so it heads the list;
                // unlike the AC_CURRENCY rows, it has no rate field.
                lData.Insert(0, newData);
                return lData;
            }           
        }
    }
}
