/*
 * Page service for copying from one btype id to another. Initialize moves the incoming btypeid and
 * bfullname into the btypeidx and bfullnamex keys and blanks the original keys, so the page opens
 * with the source filled and the target empty. SaveCopyData sends both ids and the current user to
 * GP_PtypeMultiCodeCopy and returns the procedure's return value.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.UI;
using Galbenia.XiWa.Script;

namespace CarpaServer.PriceProtect
{
    [NeedLogin]
    public class PTypeDbmSetCopyService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            HashObject ht = new HashObject();
            ht["bfullnamex"] = PageParams["bfullname"].ToString();
            ht["btypeidx"] = PageParams["btypeid"].ToString();

            ht["btypeid"] = "";
            ht["bfullname"] = "";

            Context["pds"] = ht;

            Context["btypeidx"] = PageParams["btypeid"];
        }

        [WebMethod]
        public int SaveCopyData(HashObject obj)
        {
            int result = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@OperatorID", UserInfo.UserID);
                dbHelper.AddParameter("@BtypeId", obj["btypeidx"].ToString());
                dbHelper.AddParameter("@ABtypeID", obj["btypeid"].ToString());

                result = dbHelper.ExecuteReturnValueProcedure("GP_PtypeMultiCodeCopy");
            }

            return result;
        }
    }
}
