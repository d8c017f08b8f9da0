/*
 * Login-gated input page for repair-return queries. On initialization it loads every Qp_BackType
 * row, ordered by BackTypeId, into the context under "backtype" so the page can list the return
 * types.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.UI;
using Galbenia.Web.Validation.Validators;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Repair
{
    /// <summary>
    /// 退修条件录入界面
    /// </summary>
    [NeedLogin]
    public class BackingOutQueryInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["backtype"] = GetBackTypeList();
        }

        /// <summary>
        /// 查询退修类型
        /// </summary>
        /// <returns></returns>
        public static IHashObjectList GetBackTypeList()
        {
            String sql = "select * from Qp_BackType ORDER BY BackTypeId";
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // The rows are returned from inside the using block, so the helper is disposed
                // only after Select has produced the list.
                return db.Select(sql);
            }
        }
    }
}
