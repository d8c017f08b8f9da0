/*
 * Edit page for cash-money items. Initialize loads the record through
 * Ac_CashMoneyPageHelper.GetEditData. Save and Add tag the posted hash with the target table name,
 * then hand it to the update or insert procedure and return that procedure's integer result.
 */
using Galbenia.XiWa;
using CarpaServer.Common;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    /// <summary>
    /// Ac_CashMoneyItemsEditService 的摘要说明
    /// </summary>
    [NeedLogin]
    public class Ac_CashMoneyItemsEditService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["obj"] = Ac_CashMoneyPageHelper.GetEditData(this.PageParams);
        }

        [Galbenia.Web.Ajax.WebMethod]
        public int Save(HashObject obj)
        {
            // Any dbname sent by the client is overwritten, so this page only ever targets
            // Ac_CashMoneyItems.
            obj["dbname"] = "Ac_CashMoneyItems";
            return AppUtilsFunction.ExecuteReturnValueProcedure("Gp_UpdateAc_CashMoney", obj);
        }
        [Galbenia.Web.Ajax.WebMethod]
        public int Add(HashObject obj)
        {
            obj["dbname"] = "Ac_CashMoneyItems";
            // Add opens and disposes its own DbHelper, while Save goes through AppUtilsFunction.
            using(DbHelper dbHelp = AppUtils.CreateDbHelper())
            {
                return dbHelp.ExecuteReturnValueProcedure("Gp_InsertAc_CashMoney", obj);
            }
        }
    }
}
