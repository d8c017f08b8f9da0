/*
 * Prepares the business analysis input page. It loads the currency list from AC_CURRENCY with an
 * extra first entry, cid 0 for all currencies, and passes along whether foreign currency is
 * enabled.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Stat
{
    /// <summary>
    /// QP_BInteAnsiInput 服务端脚本
    /// </summary>
    [NeedLogin]
    public class QP_BInteAnsiInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["accurrency"] = GetAC_CURRENCY();
            Context["IsForeignCurrency"] = SysData.IsForeignCurrency;
        }
        private IHashObjectList GetAC_CURRENCY()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList cur = dbHelper.Select("SELECT cid,fullname as cfullname,rate FROM AC_CURRENCY");
                // cid 0 is the value QP_BInteAnsiTreeDataSource tests to detect the all-currency
                // choice.
                cur.Insert(0, new HashObject { 
                { "cid",0 },{"cfullname","所有币种"}
                });
                return cur;
            }
        }
    }
}
