/*
 * Puts two id and fullname lookup lists, repair modes and operation sorts, into the page context
 * at initialization. Each list opens and disposes its own helper, so the two reads run as separate
 * queries.
 */
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Repair
{
    [NeedLogin]
    public class BalanceBillQueryInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["operationsort"] = GetOperationSort();
            Context["repairmode"] = GetRepairMode();

        }

        private IHashObjectList GetRepairMode()
        {
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "select id,fullname from QP_RepairMode";
                return dbHelper.Select(sql);
            }
        }

        private IHashObjectList GetOperationSort()
        {
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "select id,fullname from QP_OperationSort";
                return dbHelper.Select(sql);
            }
        }
    }
}
