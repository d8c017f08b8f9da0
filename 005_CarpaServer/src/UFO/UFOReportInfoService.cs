/*
 * Backs a page that shows and edits a report template's settings. Initialize exposes the page
 * parameters and sets the isselect flag from isshare. Save first asks GetName for a name that
 * differs from other class-3 templates, then updates the row only if the user created it or is
 * user 00001.
 */
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.UFO
{
    [NeedLogin]
    public class UFOReportInfoService : PageService
    {
		public override void Initialize()
		{
			base.Initialize();
            this.Context["obj"] = this.PageParams;
            // isselect is 0 only when isshare is 1; a missing isshare reads as 0 and gives
            // isselect 1.
            if (this.PageParams.GetValue<int>("isshare", 0) == 1)
                this.Context["isselect"] = 0;
            else
                this.Context["isselect"] = 1;
		}

        [WebMethod]
        public int Save(HashObject data)
        {
            //数据库操作语句
            // As UFOReportDataAction.doEdit: the creator's report, or any for 00001
            string sql = "UPDATE ufo_temple SET templename=@templename,isshare=@isshare,remarks=@remarks WHERE id=@id AND classid=3 AND (CreateEtypeID=@etypeid OR @etypeid='00001')";
            // Returns the number of rows changed, 0 when the id does not match or the user may not
            // edit it.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@templename", GetName(data));
                dbHelper.AddParameter("@isshare", data["isshare"]);
                dbHelper.AddParameter("@remarks", data["remarks"]);
                dbHelper.AddParameter("@id", data["id"]);
                dbHelper.AddParameter("@etypeid", AppUtils.UserInfo.UserID);
                return dbHelper.ExecuteNonQuerySQL(sql);
            }
        }

        /// <summary>
        /// Counts other class-3 templates with the same name, skipping this id, and adds that count
        /// as a suffix: "Sales" with two matches becomes "Sales2".
        /// </summary>
        private string GetName(HashObject data)
        {
            string sql="SELECT count(id) FROM ufo_temple WHERE templename=@templename AND classid=3 AND id<>@id";
            // The count runs on its own connection, separate from the one Save opens.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@templename", data["templename"]);
                dbHelper.AddParameter("@id", data["id"]);
                int k = dbHelper.ExecuteIntSQL(sql);
                if (k > 0) return data["templename"].ToString() + (k).ToString();
                return data["templename"].ToString();
            }
        }
    }
}
