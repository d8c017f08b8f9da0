/*
 * Serves the card sign-up and edit page and its Ajax calls. Initialize decides from ntype whether
 * the form is new, editable ("m") or view-only ("v"). For "m" and "v" it copies the card's fields
 * from the page parameters into the context. For any other ntype it leaves the defaults.
 * GetVipCardLx and GetWebVipCardLx read card types from nVipCardSet for the type selector. Search
 * looks up employees for the issuer field. Save passes the form's HashObject, keyed by short names
 * such as kh, cy, fk and yx, to the GP_nInsertVipCardSign procedure and returns its value.
 */
using System;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Nvip 
{
    [NeedLogin]
	public class VipCardSignEditService :PageService
	{
		public override void Initialize ()
		{
			base.Initialize ();

            // Both dates start as the current date, so a new card opens with issue and expiry set
            // to today. The "m" and "v" branch replaces them with the parsed parameter dates.
            string fkrq = AppUtils.GetCruDate();
            string yxrq = AppUtils.GetCruDate();
            string cid = PageParams["cid"].ToString();
            string tid = PageParams["tid"].ToString();
            string kh="";
            string cy="";
            string sex="0";
            string birthday="1980-01-01";
            string tel="";
            string addr="";
            string postcode="";
            string trade="";
            string idcard="";
            string fkr="";
            string qcje="0";
            string bz = "";
            string csje = "0";
            string csjf = "0";
            string deleted="0";
            bool iscz=false;
            string isqcje = "0";
            string isljje = "0";
            string iscard = "0";

            // The ntype check ignores letter case. Any value other than m or v, including an empty
            // one, takes the new-card branch below.
            if (PageParams["ntype"].ToString().ToLower()=="m" || PageParams["ntype"].ToString().ToLower() == "v")
            {
                Context["fkrq"] = fkrq;
                Context["yxrq"] = yxrq;
                
                // Index 0 is the first matching type id and index 2 is that type's discount label,
                // both for the card's own tid. Index 1 uses "0" so the selector always lists every
                // non-deleted type.
                Context["returnValue"] = GetVipCardLx(tid)[0];
                Context["returnString"] = GetVipCardLx("0")[1];
                Context["yh"] = GetVipCardLx(tid)[2];

                kh = PageParams["vipcardcode"].ToString();
                cy = PageParams["bname"].ToString();
                sex = PageParams["bsex"].ToString();
                // DateTime.Parse followed by reformatting normalises each date to yyyy-MM-dd text.
                // A parameter that cannot be parsed throws here and stops the page from loading.
                birthday = DateTime.Parse(PageParams["bbirthday"].ToString()).ToString("yyyy-MM-dd");
                tel = PageParams["btel"].ToString();
                addr = PageParams["baddr"].ToString();
                postcode = PageParams["bpostcode"].ToString();
                trade = PageParams["btrade"].ToString();
                idcard = PageParams["bidcard"].ToString();
                fkr = PageParams["ename"].ToString();
                fkrq = DateTime.Parse(PageParams["createdate"].ToString()).ToString("yyyy-MM-dd");
                yxrq = DateTime.Parse(PageParams["enddate"].ToString()).ToString("yyyy-MM-dd");
                deleted = PageParams["deleted"].ToString();
                bz = PageParams["comment"].ToString();
                csje = PageParams["beginmoney"].ToString();
                csjf = PageParams["begincent"].ToString();
                // Only the exact string "是" turns iscz on. Any other value leaves it false, which
                // also makes the opening-amount field read-only further down.
                if (PageParams["iscz"].ToString() == "是") iscz = true;
                isqcje = PageParams["qcczmoney"].ToString();
                isljje = PageParams["ljczmoney"].ToString();
                iscard = PageParams["czyemoney"].ToString();

                Context["show1"] = false;
                Context["show2"] = true;
                // show2 marks an existing card and show1 a new one. show3 is true only in view
                // mode.
                if (PageParams["ntype"].ToString().ToLower() == "m") Context["show3"] = false; else Context["show3"] = true;
            }
            else
            {
                Context["returnValue"] = GetVipCardLx("0")[0];
                Context["returnString"] = GetVipCardLx("0")[1];
                Context["yh"] = GetVipCardLx("0")[2];

                Context["show1"] = true;
                Context["show2"] = false;
                Context["show3"] = false;
            }

            Context["kh"] = kh;
            Context["cy"] = cy;
            Context["sex"] = sex;
            Context["sr"] = birthday;
            Context["tel"] = tel;
            Context["addr"] = addr;
            Context["yb"] = postcode;
            Context["hy"] = trade;
            Context["zj"] = idcard;
            Context["fkr"] = fkr;
            Context["fkrq"] = fkrq;
            Context["yxrq"] = yxrq;
            Context["bz"] = bz;
            Context["csje"] = csje;
            Context["csjf"] = csjf;
            Context["zt"] = deleted;
            Context["cz"] = iscz;
            Context["qcje"] = isqcje;
            Context["ljje"] = isljje;
            Context["czye"] = iscard;
            Context["ntype"] = PageParams["ntype"].ToString();
            Context["state"] = deleted;
            // These two compare the raw ntype with lowercase "v" and do not call ToLower, unlike
            // the branch test above.
            Context["showenable"] = PageParams["ntype"].ToString() != "v";
            Context["readonly"] = PageParams["ntype"].ToString() == "v";
            Context["cid"] = cid;

            // With iniCanModify set to "F", the opening amount is always read-only. Otherwise it
            // is editable only when the user holds LIMIT_NVIPCARD_QC and iscz is true; with that
            // limit, iniModifyTotal is "1" even when the field stays read-only.
            if (SysData.iniCanModify == "F")
            {
                Context["readqcje"] = true;
                Context["iniModifyTotal"] = "0";
            }
            else
            {
                if (Limit.LIMIT_NVIPCARD_QC)
                {
                    if (iscz) 
                        Context["readqcje"] = false;
                    else Context["readqcje"] = true;
                    Context["iniModifyTotal"] = "1";
                }
                else
                {
                    Context["readqcje"] = true;
                    Context["iniModifyTotal"] = "0";
                }
            }
            Context["inicanmodify"] = SysData.iniCanModify;
        }

        /// <summary>
        /// Returns {first type id, "id=name" list, discount label of the first row}. A tid of "0"
        /// lists every non-deleted type; any other tid restricts the query to that type. With no
        /// rows the result is {1, "", "不优惠"}.
        /// </summary>
        public object[] GetVipCardLx(string tid)
        {
            int rValue = 1;
            string rString = "";
            string yh = "不优惠";
            string ret = "";
            // The CASE turns discounttype 0 to 4 into fixed labels and maps every other value to
            // '会员价'. Rows with deleted = '1' are excluded in both queries.
            string deleted = "SELECT vipcardtypeid,typename,case discounttype when 0 then '不优惠' when 1 then '预设折扣1' when 2 then '预设折扣2' when 3 then '预设折扣3' when 4 then '预设折扣4' else '会员价' end as yh FROM nVipCardSet WHERE deleted<>'1' ORDER BY vipcardtypeid";
            if (tid != "0") deleted = "SELECT vipcardtypeid,typename,case discounttype when 0 then '不优惠' when 1 then '预设折扣1' when 2 then '预设折扣2' when 3 then '预设折扣3' when 4 then '预设折扣4' else '会员价' end as yh FROM nVipCardSet WHERE deleted<>'1' and vipcardtypeid=@tid ORDER BY vipcardtypeid";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The parameter is added in both cases, even though the unfiltered query does not
                // reference @tid.
                dbHelper.AddParameter("@tid", tid);
                DataTable dt = dbHelper.ExecuteSQL(deleted);

                foreach (DataRow r in dt.Rows)
                {
                    // ret is still empty only on the first row, so rValue and yh come from the
                    // lowest vipcardtypeid, given the ORDER BY.
                    if (ret == "")
                    {
                        rValue = Convert.ToInt32(r["vipcardtypeid"]);
                        yh = r["yh"].ToString();
                    }
                    ret = ret + r["vipcardtypeid"].ToString() + "=" + r["typename"].ToString() + ",";
                }
            }
            // Cuts off the trailing comma. For example, rows (2, A) and (5, B) build "2=A,5=B,"
            // and this returns "2=A,5=B".
            if (ret!="")
            {
                rString = AppUtils.Left(ret, ret.Length - 1);
            }
            return new object[] { rValue, rString,yh};
        }

        //根据姓名或代码查询职员返回HashObject
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject Search(string dbname, string usercodeOrfullname, string billtype)
        {
            // Only "employee" is accepted and maps to base type "1". Any other dbname goes to
            // CheckError with a message, and baseTypeId stays empty.
            string baseTypeId = "";
            switch (dbname)
            {
                case "employee":
                    baseTypeId = "1"; break;
                default:
                    AppUtils.CheckError(true, "无此基本信息类型！", new object[] { "" }); break;
            }
            return Vch.BillUtils.QueryBaseInfo(baseTypeId, usercodeOrfullname);
        }

        [WebMethod]
        public object[] GetWebVipCardLx(string cid)
        {
            int rValue = 1;
            string rString = "";
            string yh = "不优惠";
            string ret = "";
            string deleted = "SELECT vipcardtypeid,typename,case discounttype when 0 then '不优惠' when 1 then '预设折扣1' when 2 then '预设折扣2' when 3 then '预设折扣3' when 4 then '预设折扣4' else '会员价' end as yh FROM nVipCardSet WHERE deleted<>'1' and vipcardtypeid=@cid ORDER BY vipcardtypeid";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@cid", cid);
                DataTable dt = dbHelper.ExecuteSQL(deleted);

                foreach (DataRow r in dt.Rows)
                {
                    if (ret == "")
                    {
                        rValue = Convert.ToInt32(r["vipcardtypeid"]);
                        yh = r["yh"].ToString();
                    }
                    ret = ret + r["vipcardtypeid"].ToString() + "=" + r["typename"].ToString() + ",";
                }
            }
            if (ret != "")
            {
                rString = AppUtils.Left(ret, ret.Length - 1);
            }
            return new object[] { rValue, rString, yh };
        }    
        [WebMethod]
        public int Save(HashObject obj,string Action,string VipCardId,string fkr)
        {
            int result = 0;
            int _iscz=1;
            // The chk checkbox value must be a boxed bool. True sends IsCz = 1 and false sends 0.
            if (!(bool)obj["chk"]) _iscz = 0;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@OperatorID", UserInfo.UserID);
                dbHelper.AddParameter("@Action", Action);
                dbHelper.AddParameter("VipCardId", VipCardId);
                dbHelper.AddParameter("@VipCardCode", obj["kh"].ToString());
                dbHelper.AddParameter("@Bname", obj["cy"].ToString());
                // Card, issue, expiry and birthday dates arrive as text and are converted with
                // Convert.ToDateTime. The opening money and points are converted to decimal before
                // the procedure is called.
                dbHelper.AddParameter("@CreateDate", Convert.ToDateTime(obj["fk"].ToString()));
                dbHelper.AddParameter("@EndDate", Convert.ToDateTime(obj["yx"].ToString()));
                dbHelper.AddParameter("@EName", fkr);
                dbHelper.AddParameter("@Cardset", obj["lx"].ToString());
                dbHelper.AddParameter("@Bsex", obj["xb"].ToString());
                dbHelper.AddParameter("@Bbirthday", Convert.ToDateTime(obj["sr"].ToString()));
                dbHelper.AddParameter("@Btel", obj["dh"].ToString());
                dbHelper.AddParameter("@Baddr", obj["dz"].ToString());
                dbHelper.AddParameter("@Bpostcode", obj["yb"].ToString());
                dbHelper.AddParameter("@Btrade", obj["hy"].ToString());
                dbHelper.AddParameter("@BIDcard", obj["zj"].ToString());
                dbHelper.AddParameter("@VipStatus", obj["zt"].ToString());
                dbHelper.AddParameter("@Comment", obj["bz"].ToString());
                dbHelper.AddParameter("@BeginMoney", Convert.ToDecimal(obj["csje"]));
                dbHelper.AddParameter("@BeginCent", Convert.ToDecimal(obj["csjf"]));
                dbHelper.AddParameter("@IsCz", _iscz);
                dbHelper.AddParameter("@qccz", obj["qcje"].ToString());

                // Any failure inside the procedure is replaced by a generic "执行算法出错！" exception,
                // so the original error does not reach the caller.
                try
                {
                    result = dbHelper.ExecuteReturnValueProcedure("GP_nInsertVipCardSign"); 
                }
                catch (Exception)
                {

                    throw new Exception("执行算法出错！");
                }
            }
            return result;
        }
	}     
}
