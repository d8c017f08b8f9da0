/*
 * Loads and saves the working hours of a stype. GetBill fills the page at startup for the
 * logged-in user's stype, and GetNewSourse returns the same shape for another stype. Both default
 * missing times to "00:00:00" and workday to "0111110", then split workday into one flag per
 * weekday. SaveData sends the edited values to the Gp_SaveWorkTime procedure.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Common;
using Galbenia.Web.Ajax;

namespace CarpaServer.Attendance
{
    /// <summary>
    /// 工作时间编辑页面处理
    /// </summary>
    [NeedLogin()]
    public class WorkTimeSetupService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject list=GetBill(UserInfo.StypeID);
            base.Context["bill"] = list;
        }
        /// <summary>
        /// 获取登录虚仓的工作时间
        /// </summary>
        /// <param name="stypeid">虚仓Id</param>
        public IHashObject GetBill( string stypeid)
        {
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                dh.AddParameter("stypeid", stypeid);
                string sql = "select * from worktime where stypeid=@stypeid";
                IHashObject row = dh.SelectFirstRow(sql);
                // When no worktime row exists for the stype, a new row carrying only stypeid is
                // built, so the defaults below apply.
                if (row == null)
                {
                    row = new HashObject();
                    row["stypeid"] = stypeid;
                }
                //取stypeid为nstypeid的fullname
                row["sfullname"] = AppUtils.GetBaseFullName("stype", stypeid);
                row["starttime"] = row.ContainsKey("starttime")==false? "00:00:00":row["starttime"].ToString();
                row["endtime"] = row.ContainsKey("endtime") == false ? "00:00:00" : row["endtime"].ToString();
                // Position 0 of workday is Sunday and position 6 is Saturday. The default
                // "0111110" therefore gives sun=0, mon..fri=1, sat=0.
                row["workday"] = row.ContainsKey("workday") == false ? "0111110" : row["workday"];
                string[] workday = new string[] { "sun", "mon", "tue", "wed", "thu", "fri", "sat" };
                for (int i = 0; i < 7; i++)
                {
                    // Each character becomes its own field, so workday must hold at least 7
                    // characters or Substring throws.
                    row[workday[i]] = row["workday"].ToString().Substring(i, 1);
                }
                return row;
            }
        }
        /// <summary>
        /// 保存读取 选中虚仓的工作朝九晚五
        /// </summary>
        /// <param name="data"></param>
        [WebMethod()]
        public void SaveData(IHashObject data)
        {
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                // Every key read here must be present in data; all five values go to
                // Gp_SaveWorkTime as parameters.
                dh.AddParameter("@starttime", data["starttime"]);
                dh.AddParameter("@endtime", data["endtime"]);
                dh.AddParameter("@latetime", data["latetime"]);
                dh.AddParameter("@workday", data["workday"]);
                dh.AddParameter("@stypeid", data["stypeid"]);
                dh.ExecuteNonQueryProcedure("Gp_SaveWorkTime");
            }
        }
        /// <summary>
        /// 获取指定虚仓的工作时间
        /// </summary>
        /// <param name="stypeid">虚仓Id</param>
        [WebMethod()]
        [NeedSyncProxy()]
        public IHashObject GetNewSourse(string stypeid)
        {
            // Uses the same lookup and defaults as GetBill, but as a web method the client can
            // call for any stype.
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                dh.AddParameter("stypeid", stypeid);
                string sql = "select * from worktime where stypeid=@stypeid";
                IHashObject row = dh.SelectFirstRow(sql);
                if (row == null)
                {
                    row = new HashObject();
                    row["stypeid"] = stypeid;
                }
                //取stypeid为nstypeid的fullname
                row["sfullname"] = AppUtils.GetBaseFullName("stype", stypeid);
                row["starttime"] = row.ContainsKey("starttime") == false ? "00:00:00" : row["starttime"].ToString();
                row["endtime"] = row.ContainsKey("endtime") == false ? "00:00:00" : row["endtime"].ToString();
                // The default applies only when the column is absent. A workday column that is
                // present but shorter than 7 characters still reaches the Substring loop.
                row["workday"] = row.ContainsKey("workday") == false ? "0111110" : row["workday"];
                string[] workday = new string[] { "sun", "mon", "tue", "wed", "thu", "fri", "sat" };
                for (int i = 0; i < 7; i++)
                {
                    row[workday[i]] = row["workday"].ToString().Substring(i, 1);
                }
                return row;
            }
        }
    }
}
