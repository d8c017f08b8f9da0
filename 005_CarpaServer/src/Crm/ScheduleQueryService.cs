/*
 * Backs the schedule query page. The default date range runs from SysData.MothFirstDay to today,
 * formatted with ToShortDateString in the current culture's short date pattern.
 */
using System;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Common;

namespace CarpaServer.Crm {
	[Galbenia.Web.Script.NeedLogin]
    public class ScheduleQueryService : PageService {

        public override void Initialize() {
            base.Initialize();

            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                LogHelper log = new LogHelper(dbHelper);
                Context["dateFrom"] = SysData.MothFirstDay;
				Context["dateTo"] = DateTime.Now.ToShortDateString();

            }
        }
    }
}
