/*
 * Puts the sample bill-number list from BillNumberCustomDefineHelper into Context as dataSource,
 * using a db helper that is disposed before Initialize returns.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Service {
    [NeedLogin]
    public class BillNumberSelectorService : PageService {
        public override void Initialize() {
            base.Initialize();

            using (DbHelper db = AppUtils.CreateDbHelper()) {

                BillNumberCustomDefineHelper helper = new BillNumberCustomDefineHelper(db);
                Context["dataSource"] = helper.GetBillNumSampleList();
            }
        }
    }
}
