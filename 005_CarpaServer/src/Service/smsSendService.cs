/*
 * Backs a login-gated SMS template page. Initialize puts the template list and an empty hash
 * object into the page context. Two web methods delete or add a template, each opening its own
 * database helper that is disposed when the call ends.
 */
using System.Linq;
using System.Web;
using System.Web.Services.Protocols;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class smsSendService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["smstemplate"] = AppUtils.GetSmsTemplate();
            IHashObject testObj = new HashObject();
            Context["obj"] = testObj;
        }

        [WebMethod()]
        public int DelTemp(string id)
        {
            int result = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@id", id);
                // The result is the affected row count, so an id that matches no row gives 0.
                result = dbHelper.ExecuteNonQuerySQL("delete from SmsTemplate where [id]=@id");
            }
            return result;
        }
        [WebMethod()]
        public int SaveTemp(string message)
        {
            int result = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Returns the stored procedure's return value.
                result = dbHelper.ExecuteReturnValueProcedure("GPInsertTemp", message);
            }
            return result;
        }
    }
}
