/*
 * Shows one repair bill line and its list. getJJ loads a header row for the given billnumberid,
 * ptypeid and id. Initialize formats the row's date and turns its numeric state into text with
 * getState. The pager source runs Web_QueryWxBill for the same keys. flag drives all of this: "0"
 * reads wx_bill_jiejian and uses intake state names, while any other value reads wx_bill_call and
 * uses call-out state names.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Repair
{
    [NeedLogin]
    public class RepairBillListService : Galbenia.Web.Ajax.PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject obj = new HashObject();
            string flag = base.PageParams["flag"].ToString();
            obj = WxBillListPagerSource.getJJ(base.PageParams["billnumberid"].ToString(), base.PageParams["ptypeid"].ToString(), base.PageParams["id"].ToString(), flag);
            // A null header is passed to the page unchanged, without date or state formatting.
            if (obj != null)
            {
                obj["billdate"] = AppUtils.DateToStr(obj["billdate"]);
                // The state text uses the same flag as the lookup, so each code is read with the
                // meaning of the table it came from.
                obj["state"] = WxBillListPagerSource.getState(Convert.ToInt16(obj["state"]), flag);
            }
            base.Context["obj"] = obj;
            base.Context["billTypes"] = AppUtils.GetBillTypeList();
            // Only flag "0" gives the title 接件; every other value gives 报修.
            base.Context["title"] = flag == "0" ? "接件" : "报修";
            base.Context["WxBillListDataSource"] = new WxBillListPagerSource(base.PageParams);
        }
    }

    [Serializable]
    public class WxBillListPagerSource : XWDbPagerDataSource
    {
        public WxBillListPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
        }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // The command timeout is set on this helper before the procedure runs.
            dbHelper.CommandTimeout = 2000;
            // The arguments are positional: user id, billnumberid, ptypeid, id, flag.
            DataTable dt = dbHelper.ExecuteProcedure("Web_QueryWxBill", new object[] { UserInfo.UserID, queryParams["billnumberid"], queryParams["ptypeid"], queryParams["id"], queryParams["flag"] });
            return dt;
        }

        public static IHashObject getJJ(string billnumberid, string ptypeid, string id, string flag)
        {
            IHashObject rs = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // A row is returned only when all three keys match, and the same parameters serve
                // either query.
                dbHelper.AddParameter("@billnumberid", billnumberid);
                dbHelper.AddParameter("@id", id);
                dbHelper.AddParameter("@ptypeid", ptypeid);
                if (flag == "0")
                {
                    // The intake query also returns btypeid and etypeid. The LEFT JOIN with isnull
                    // keeps lines that have no employee, giving them an empty etypeid and
                    // efullname.
                    rs = dbHelper.SelectFirstRow("select p.usercode,p.fullname,b.billdate,b.billcode,bt.fullname as bfullname,bt.typeid as btypeid,b.linkman,isnull(e.typeid,'') as etypeid,b.linktel,isnull(e.fullname,'') as efullname,a.state from Billindex b"
                    + @"
                    INNER JOIN wx_bill_jiejian a ON a.billnumberid =b.billnumberid 
                    INNER JOIN btype bt on b.dealbtypeid=bt.typeid
                    INNER JOIN Ptype p on a.ptypeid=p.typeid
                    LEFT JOIN Employee e on a.etypeid=e.typeid
                    WHERE a.billnumberid=@billnumberid and a.id=@id and a.ptypeid=@ptypeid");
                }
                else
                {
                    rs = dbHelper.SelectFirstRow("select p.usercode,p.fullname,b.billdate,b.billcode,bt.fullname as bfullname,b.linkman,b.linktel,isnull(e.fullname,'') as efullname,a.state from Billindex b"
                    + @"
                    INNER JOIN wx_bill_call a ON a.billnumberid =b.billnumberid 
                    INNER JOIN btype bt on b.dealbtypeid=bt.typeid
                    INNER JOIN Ptype p on a.ptypeid=p.typeid
                    LEFT  JOIN Employee e on a.etypeid=e.typeid
                    WHERE a.billnumberid=@billnumberid and a.id=@id and a.ptypeid=@ptypeid");
                }
            }
            return rs;
        }


        /// <summary>
        /// Maps a state code to text. For example, flag "0" with state 3 gives 已送修. Flag "1" with
        /// state 3 gives an empty string, because the call-out branch names only codes 0 and 1.
        /// Unknown codes also give an empty string.
        /// </summary>
        public static string getState(int state, string flag)
        {
            string s = "";
            if (flag == "0")
            {
                switch (state)
                {
                    case 0:
                        s = "待修理";
                        break;
                    case 1:
                        s = "已换机";
                        break;
                    case 2:
                        s = "维修完成";
                        break;
                    case 3:
                        s = "已送修";
                        break;
                    case 4:
                        s = "已送修返回";
                        break;
                    case 5:
                        s = "已取件";
                        break;
                    default:
                        s = "";
                        break;
                }
            }
            else
            {
                switch (state)
                {
                    case 0:
                        s = "待上门维修";
                        break;
                    case 1:
                        s = "已上门维修";
                        break;
                    default:
                        s = "";
                        break;
                }
            }
            return s;
        }
    }

}
