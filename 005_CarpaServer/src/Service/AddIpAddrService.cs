/*
 * Manages the login IP ranges of one employee. Initialize puts the employee id, a display name and
 * a paged list of that employee's ranges into the context. Save builds a start address from four
 * request parts and inserts it, together with a last-part upper bound, through IPSettingsHelper.
 * Del removes one range row by id. The list query rebuilds each upper bound as a full address for
 * display.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Logging;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class AddIpAddrService : PageService
    {
        public override void Initialize()
        {
            string etypeid = PageParams.GetValue<string>("etypeid", string.Empty);
            this.Context["etypeID"] = etypeid;
            string efullname = AppUtils.GetBaseFullName("employee", etypeid);
            // The "全部经手人" name is shown as "管理员" instead.
            this.Context["efullname"] = efullname == "全部经手人" ? "管理员" : efullname;
            this.Context["iplist"] = new AddIpAddrPagerSource(PageParams);
            base.Initialize();
        }

        [WebMethod]
        public void Save(HashObject data)
        {
            // ipFrom joins four parts with dots, while ipTo keeps only the last part given as the
            // upper bound. The list query later turns that part back into a full address.
            string ipFrom = string.Format("{0}.{1}.{2}.{3}", data["addrA"], data["addrB"], data["addrC"], data["addrDFrom"]);
            //SIP008---153.IP下的IP设置改造
            string ipTo = data["addrDTo"].ToString();
            // data must contain non-null "addrDTo" and "etypeid" entries, or ToString throws.
            string etypeID = data["etypeid"].ToString();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IPSettingsHelper settingsHelper = new IPSettingsHelper(dbHelper);
                settingsHelper.SaveIPRange(etypeID, ipFrom, ipTo);
            }
        }

        /*********153.IP下的IP设置改造：删除IP地址************/

        [Galbenia.Web.Ajax.WebMethod]
        public void Del(HashObject data)
        {
            string keyid = data["id"].ToString();

            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@id", keyid);
                // Deletes by id only; the row is not checked against the employee shown on the
                // page.
                db.ExecuteNonQuerySQL("delete from loginIP where id=@id");
            }
        }
    }

    public class IPSettingsHelper
    {
        private DbHelper dbHelper;

        public IPSettingsHelper(DbHelper objDbHelper)
        {
            dbHelper = objDbHelper;
        }

        /*********153.IP下的IP设置改造更新IP地址*************/
        public void SaveIPRange(string etypeID, string ipFrom, string ipTo)
        {
            dbHelper.AddParameter("@ETypeID", etypeID);
            // A null start or end is stored as an empty string.
            dbHelper.AddParameter("@IpAddr", ipFrom ?? string.Empty);
            dbHelper.AddParameter("@IpMax", ipTo ?? string.Empty);
            //SIP008---153.IP下的IP设置改造插入用户IP地址到loginIP表中
            dbHelper.ExecuteNonQuerySQL("insert into LoginIP(etypeid,ipaddr,ipmax) values(@ETypeID,@IpAddr,@IpMax)");
        }

        /// <summary>
        /// Reads the LoginUser table rather than LoginIP. It throws when the employee has no row
        /// and turns null columns into empty strings.
        /// </summary>
        public string[] GetIPRange(string etypeID)
        {
            dbHelper.AddParameter("@etypeID", etypeID);
            IHashObject row = dbHelper.SelectFirstRow("SELECT IpAddr, IpMax FROM LoginUser WHERE ETypeID = @etypeID");
            if (row == null)
                throw new Exception("未找到指定用户的信息");

            string ipFrom = row["ipaddr"] == null ? string.Empty : row["ipaddr"].ToString();
            string ipTo = row["ipmax"] == null ? string.Empty : row["ipmax"].ToString();
            return new string[] { ipFrom, ipTo };
        }
    }
    [Serializable]
    public class AddIpAddrPagerSource : XWDbPagerDataSource
    {
        public AddIpAddrPagerSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            // A missing etypeid is bound as an empty string.
            dbHelper.AddParameter("@etypeID", string.Format("{0}", queryParams.ContainsKey("etypeid") ? queryParams["etypeid"] : string.Empty));
            // Reverses ipaddr, keeps everything from its first dot onward, puts the reversed and
            // trimmed ipmax in front, then reverses the whole. A start of w.x.y.z with ipmax m
            // therefore shows as w.x.y.m.
            DataTable dt = dbHelper.ExecuteSQL("select ID,etypeid,IpAddr,REVERSE(rtrim(ltrim(REVERSE(ipmax)))+substring(REVERSE(ipaddr),charindex('.',REVERSE(ipaddr)),len(REVERSE(ipaddr)))) as ipmax from LoginIP x WHERE ETypeID = @etypeID");
            return dt;
        }
    }
}
