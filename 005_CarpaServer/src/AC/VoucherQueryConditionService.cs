/*
 * Prepares the page context for a voucher query form. It supplies the Ac_Period row count and
 * latest month, the current period read from sysdata, and a flag that hides the stype option for
 * one product edition.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Common;
using Galbenia.XiWa;
using Galbenia.Web.Script;

namespace CarpaServer.AC
{
    [NeedLogin]
    public class VoucherQueryConditionService:PageService
    {
        public override void Initialize()
        {
            base.Initialize(); 
            PageParams.CheckSetValue("notre", 0);
            IHashObject obj = new HashObject();
            obj["listcount"] = GetNatureCount(); //获取科目类的数量,观察是否已经初始化
            obj["nowfperiod"] = GetNowFPeriod(); //获取当前期间
            Context["obj"] = obj;
            // stypeisvisible is false only when productName is "V3".
            Context["stypeisvisible"] = (AppUtils.productName == "V3" ? false : true);
        }

        /// <summary>
        /// 获取科目类的数量,观察是否已经初始化
        /// </summary>
        /// <returns></returns>
        public IHashObject GetNatureCount()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // An aggregate query returns one row even on an empty table; in that case count is
                // 0 and fmonth is null.
                return dbHelper.SelectFirstRow("select count(*) count, max(fmonth) fmonth from Ac_Period");
            }
        }

        /// <summary>
        /// 获取当前期间
        /// </summary>
        /// <returns></returns>
        public int GetNowFPeriod()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                object result = dbHelper.ExecuteScalerSQL("SELECT SubValue FROM sysdata WHERE SubName='FPeriod'");

                // A missing FPeriod row yields 0, while a non-numeric SubValue makes int.Parse
                // throw FormatException.
                return result == null ? 0 : int.Parse(result.ToString());
            }
        }

    }
}
