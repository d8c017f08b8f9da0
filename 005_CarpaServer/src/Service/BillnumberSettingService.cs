/*
 * Backs a login-required page for the bill number settings of one bill type, and hands all the
 * work to BillNumberCustomDefineHelper. Initialize reads the bill type and name from the page
 * parameters and loads the current settings into Context. GetPreviewString and Save each open
 * their own DbHelper, wrap it in a new helper and dispose of it when the call returns.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class BillNumberSettingService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Convert.ToInt32 throws on a non-numeric "bill" value and gives 0 for null.
            var billtype = Convert.ToInt32(PageParams["bill"]);
            Context["billType"] = billtype;
            Context["billName"] = PageParams["billName"];
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                var helper = new BillNumberCustomDefineHelper(dbHelper);
                Context["dataSource"] = helper.GetBillNumSettings(billtype);
            }
        }

        [WebMethod]
        public string GetPreviewString(int billtype, HashObject data)
        {
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                var helper = new BillNumberCustomDefineHelper(dbHelper);
                return helper.GetPreviewString(billtype, data);
            }
        }

        [NeedSyncProxy]
        [WebMethod]
        public int Save(HashObject data)
        {
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                var helper = new BillNumberCustomDefineHelper(dbHelper);
                return helper.Save(data);
            }
        }
    }
}
