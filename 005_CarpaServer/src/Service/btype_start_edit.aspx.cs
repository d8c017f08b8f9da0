/*
 * Loads one btype's opening balance details for the edit page and hands them to the client as a
 * single hash under Context["obj"]. Initialize reads bTypeLx first. returnData then runs the
 * BtypeStart query, copies its columns into instance fields, merges the phone and contact fields,
 * and picks the ar or ap totals by bTypeLx. It packs all of that, plus per-currency rows from
 * GetArapIniDetails, into a new HashObject. The fields are per-request scratch state shared
 * between these steps, and stypeid falls back to the logged-in user's StypeID when the page does
 * not pass one.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class BtypeStartEditService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // bTypeLx must be set before returnData runs, because returnData reads it to choose
            // totals and to filter the detail rows.
            bTypeLx = ((IDictionary<string, object>)PageParams)["bTypeLx"].ToString();
            Context["obj"] = returnData(PageParams);

            // Uses the page's stypeid when the key exists, otherwise the user's own StypeID, and
            // stores GetIniSflag's result for that id as IsReadOnly.
            string sTypeId=(((IDictionary<string,object>)PageParams).ContainsKey("stypeid")?((IDictionary<string,object>)PageParams)["stypeid"].ToString():UserInfo.StypeID);
            Context["IsReadOnly"] = ServiceUtils.GetIniSflag(sTypeId);
        }

        /// <summary>
        /// Fields start empty or zero, so when BtypeStart finds no row the page still gets a
        /// complete object with blank text and zero totals.
        /// </summary>
        private IHashObject returnData(IHashObject pageParams)
        {
            // Passes the user's StypeID to CheckSetValue for stypeid, so the key can be indexed on
            // the next line.
            pageParams.CheckSetValue("stypeid", UserInfo.StypeID);
            IHashObject val = BtypeStart(((IDictionary<string, object>)PageParams)["typeid"].ToString(), ((IDictionary<string, object>)pageParams)["stypeid"].ToString());
            // A null result means no btype row matched typeid. Text columns that come back as
            // DBNull become empty strings through ToString, and the query wraps the four sums in
            // isnull so the decimal conversions see zero.
            if(val != null)
            {
                userCode = ((IDictionary<string, object>)val)["usercode"].ToString();
                fullName = ((IDictionary<string, object>)val)["fullname"].ToString();
                postCode = ((IDictionary<string, object>)val)["postcode"].ToString();
                telAndAddress = ((IDictionary<string, object>)val)["telandaddress"].ToString();
                comment = ((IDictionary<string, object>)val)["initcomment"].ToString();
                tel1 = ((IDictionary<string, object>)val)["tel1"].ToString();
                tel2 = ((IDictionary<string, object>)val)["tel2"].ToString();
                tel3 = ((IDictionary<string, object>)val)["tel3"].ToString();
                linkMan1 = ((IDictionary<string, object>)val)["linkman1"].ToString();
                linkMan2 = ((IDictionary<string, object>)val)["linkman2"].ToString();
                arTotal = Convert.ToDecimal(((IDictionary<string, object>)val)["artotal00"]);
                apTotal = Convert.ToDecimal(((IDictionary<string, object>)val)["aptotal00"]);
                ysTotal = Convert.ToDecimal(((IDictionary<string, object>)val)["ystotal00"]);
                yfTotal = Convert.ToDecimal(((IDictionary<string, object>)val)["yftotal00"]);
            }
            // Each non-empty phone except tel3 is followed by a slash, and a trailing slash is
            // trimmed afterwards: tel1 "111", tel2 "222", tel3 empty gives "111/222/" and then
            // "111/222"; only tel2 "222" and tel3 "333" gives "222/333" unchanged.
            tel = string.Format("{0}{1}{2}", (!string.IsNullOrEmpty(tel1) ? string.Format("{0}/", tel1) : ""),
                (!string.IsNullOrEmpty(tel2) ? string.Format("{0}/", tel2) : ""),
                (!string.IsNullOrEmpty(tel3) ? string.Format("{0}", tel3) : ""));
            // Keeps the index below from running on an empty string when all three phones are
            // blank.
            if (tel.Length != 0)
            {
                if (tel[tel.Length - 1] == '/') tel = tel.Substring(0, tel.Length - 1);
            }
            linkMan = linkMan1;
            // When linkMan1 is empty, linkMan2 is used as it is; otherwise the two are joined with
            // a slash.
            if (string.IsNullOrEmpty(linkMan))
            {
                linkMan = linkMan2;
            }
            else
            {
                linkMan = linkMan + "/" + linkMan2;
            }
            // Only the exact string "1" selects the ar and ys values; any other bTypeLx, including
            // empty, selects the ap and yf ones.
            total = bTypeLx == "1"?arTotal:apTotal;//如果是客户，显示的是应收款；供应商的话取得应付款
            pretotal = bTypeLx == "1" ? ysTotal : yfTotal;//如果是客户，显示的是预售款；供应商的话取得预付款

            // typeid and stypeid are read again so they are echoed back in the hash; sfullname
            // looks up the stype name from the raw parameter with an empty default.
            typeid = ((IDictionary<string, object>)PageParams)["typeid"].ToString();
            string stypeid = PageParams.GetValue<string>("stypeid", UserInfo.StypeID);
            IHashObject obj = new HashObject();
            ((IDictionary<string, object>)obj)["usercode"] = userCode;
            ((IDictionary<string, object>)obj)["fullname"] = fullName;
            ((IDictionary<string, object>)obj)["postcode"] = postCode;
            ((IDictionary<string, object>)obj)["telandaddress"] = telAndAddress;
            ((IDictionary<string, object>)obj)["linkman"] = linkMan;
            ((IDictionary<string, object>)obj)["tel"] = tel;
            ((IDictionary<string, object>)obj)["comment"] = comment;
            ((IDictionary<string, object>)obj)["total"] = total;
            ((IDictionary<string, object>)obj)["pretotal"] = pretotal;
            ((IDictionary<string, object>)obj)["typeid"] = typeid;
            ((IDictionary<string, object>)obj)["bTypeLx"] = bTypeLx;
            ((IDictionary<string, object>)obj)["stypeid"] = stypeid;
            ((IDictionary<string, object>)obj)["sfullname"] = AppUtils.GetBaseFullName("stype", pageParams.GetValue<string>("stypeid", ""));
            ((IDictionary<string, object>)obj)["details"] = GetArapIniDetails(bTypeLx, typeid, stypeid);
            return obj;
        }

        /// <summary>
        /// Sums the BType_ARAPTotal rows for one btype within one stype, grouping on the btype's
        /// own columns so one row comes back. The stype filter sits in the join condition rather
        /// than the WHERE clause, so a btype with no matching total rows still returns its details
        /// with zero sums.
        /// </summary>
        public static IHashObject BtypeStart(string typeid, string stypeid)
        {
            IHashObject start = null;
            string sql = @"select b.usercode, b.fullname, b.postcode,b. telandaddress, 
                                  b.initcomment, b.tel1, b.tel2, b.tel3, b.linkman1, b.linkman2, isnull(sum(r.ARTotal00),0) as artotal00,isnull(sum(r.aptotal00),0) as aptotal00,isnull(sum(r.ystotal00),0) as ystotal00 ,isnull(sum(r.yftotal00),0) as yftotal00   from btype b
                            left join BType_ARAPTotal r on r.BTypeID=b.typeId  and r.stypeid='" + SqlText(stypeid) + @"'
                                            where  b.TypeID='" + SqlText(typeid) + @"' group by b.usercode, b.fullname, b.postcode,b. telandaddress, b.initcomment, b.tel1, b.tel2, b.tel3, b.linkman1, b.linkman2";
            // The caller treats a null result as no matching btype.
            start = AppUtilsFunction.SelectFirstRow(sql);


            return start;
        }

        /// <summary>
        /// Returns one row per BType_ARAPTotal record for the btype and stype, each with the
        /// currency fullname looked up by cid. The type is placed as a literal in every CASE: "1"
        /// picks artotal00, nartotal00, ystotal00 and nystotal00, and anything else picks the ap
        /// and yf counterparts, aliased to the same four names either way.
        /// </summary>
        private IHashObjectList GetArapIniDetails(string type, string typeid, string stypeid)
        {
            return AppUtilsFunction.Select(string.Format("select (select fullname from Ac_Currency where cid=a.cid) as cfullname,"
                + "case '{0}' when '1' then artotal00 else aptotal00 end as total,"
                + "case '{0}' when '1' then nartotal00 else naptotal00 end as ntotal,"
                + "case '{0}' when '1' then ystotal00 else yftotal00 end as pretotal,"
                + "case '{0}' when '1' then nystotal00 else nyftotal00 end as npretotal "
                + "from btype_araptotal a where btypeid='{1}' and stypeid ='{2}'", SqlText(type), SqlText(typeid), SqlText(stypeid)));
        }

        /// <summary>
        /// Doubles every single quote so a value can sit inside a quoted SQL literal without ending
        /// it; a'b becomes a''b. A null stays null, and both concatenation and string.Format render
        /// it as empty text.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


        /// <summary>
        /// Per-request state: returnData fills these from the query row and page parameters, then
        /// copies them into the outgoing hash.
        /// </summary>
        private string typeid = string.Empty; //btypeId
        private string bTypeLx = string.Empty; //客户还是供应商
        private string userCode = string.Empty;//代码
        private string fullName = string.Empty;//名称

        private string postCode = string.Empty;//邮编
        private string telAndAddress = string.Empty;//电话与地址

        private string tel = string.Empty; //电话
        private string linkMan = string.Empty;//联系人
        private string comment = string.Empty;//备注

        private string tel1 = string.Empty;//电话1
        private string tel2 = string.Empty;//电话2
        private string tel3 = string.Empty;//电话3
        private string linkMan1 = string.Empty;//联系人1
        private string linkMan2 = string.Empty;//联系人2
        private decimal total = 0; //欠款总额
        private decimal pretotal = 0;//预售款总额

        //数据库读出
        private decimal arTotal = 0;
        private decimal apTotal = 0;
        private decimal ysTotal = 0;
        private decimal yfTotal = 0;
    }
}
