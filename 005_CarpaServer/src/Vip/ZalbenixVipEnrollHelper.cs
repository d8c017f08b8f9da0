/*
 * Static database helpers behind the VIP card enrollment page. InsertVipInfo and UpdateVipInfo
 * both turn a form hash into parameters for the same stored procedure, FN_FZSetVipCard. Only the
 * insert also sends @CardNo and @makeDate, and only the insert checks the card type first.
 * GetVipInfo reads one non-deleted card joined with its type, price type and issuing branch, and
 * GetVipInfoBool only tests whether such a card exists. Each method opens and disposes its own
 * DbHelper.
 */
using System;
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vip
{
    public static class ZalbenixVipEnrollHelper
    {
        /// <summary>
        /// Returns the procedure's positive return value on success, -99 when the card type check
        /// fails, and 0 for any other result.
        /// </summary>
        public static int InsertVipInfo(IHashObject data)
        {
            int ReturnValue = 0;
            int result = 0;
            IHashObject result2 = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Passes only when a vipcardtypes row with isStop = 1 exists for the requested
                // orderid. Converting to an integer first means only a number is concatenated into
                // the SQL.
                IHashObject cardTypeRow = dbHelper.SelectFirstRow(@"select 1 from vipcardtypes  where isStop = 1 and orderid=" + Convert.ToInt32(data["vipcardtypeid"]) + " ");
                if (cardTypeRow == null)
                {
                    AppUtils.CheckError(true, "卡类型被停用或被删除！", null);
                    return -99;
                }

                int cardid = Convert.ToInt32(data["cardid"].ToString());
                string tecardholder = data["tecardholder"].ToString();
                string tephone = data["tephone"].ToString();
                string debirthday = data["debirthday"].ToString();
                string teidno = data["teidno"].ToString();
                // An empty send-out date falls back to the server's current time, formatted by
                // DateTime.ToString in the server culture.
                string desendoutday = string.IsNullOrEmpty(data["desendoutday"].ToString()) ? System.DateTime.Now.ToString() : data["desendoutday"].ToString();
                string teemail = data["teemail"].ToString();
                // 0 maps to "男" and any other number to "女". InitCardInfo maps back "女" to 1 and
                // everything else to 0.
                string ddesex = Convert.ToInt32(data["ddesex"].ToString()) == 0 ? "男" : "女";
                string teaddress = data["teaddress"].ToString();
                string teworkingunit = data["teworkingunit"].ToString();
                string teremark = data["teremark"].ToString();
                string tepassword = data["tepassword"].ToString();
                // Passwords are run through SysPassWord with mode 1 before saving; InitCardInfo
                // applies mode -1 when loading them for the form.
                tepassword = VipPageHelper.SysPassWord(tepassword, 1);
                // Missing totals default to 0 here, unlike UpdateVipInfo, which converts the raw
                // strings.
                decimal necumulateconsumetotal = Convert.ToDecimal(data.GetValue<decimal>("necumulateconsumetotal", 0));
                decimal ljxfjfje = 0;
                decimal necumulateintegraltotal = Convert.ToDecimal(data.GetValue<decimal>("necumulateintegraltotal", 0));
                string cardnumber = data.GetValue<string>("cardnumber", "");
                int vipcardtypeid = data.GetValue<int>("vipcardtypeid", 0);
                string makeDate = System.DateTime.Now.ToString();
                int cardIsStart = data.GetValue<int>("cardstateisstart", 0);
                string validDate = data.GetValue<string>("devalidday", System.DateTime.Now.ToString());
                string holderpy = data.GetValue<string>("holderpy", "");
                // @isover is 0 only when ftag is exactly "A"; "M", "B" or anything else sends 1.
                int over = 0;
                if (data["ftag"].ToString() == "A")
                {
                    over = 0;
                }
                else
                {
                    over = 1;
                }
                string handoutdept = data["handoutdept"].ToString();

                // Parameter names must match FN_FZSetVipCard's parameters, since the procedure
                // serves both inserts and updates.
                dbHelper.AddParameter("@CardId", cardid);
                dbHelper.AddParameter("@HolderName", tecardholder);
                dbHelper.AddParameter("@HolderTel", tephone);
                dbHelper.AddParameter("@Birthday", debirthday);
                dbHelper.AddParameter("@HolderID", teidno);
                dbHelper.AddParameter("@HandOutDate", desendoutday);
                dbHelper.AddParameter("@Email", teemail);
                dbHelper.AddParameter("@sex", ddesex);
                dbHelper.AddParameter("@HolderAdd", teaddress);
                dbHelper.AddParameter("@Holderwork", teworkingunit);
                dbHelper.AddParameter("@Comment", teremark);
                dbHelper.AddParameter("@AllConsume", necumulateconsumetotal);
                dbHelper.AddParameter("@AllIntegral", necumulateintegraltotal);
                dbHelper.AddParameter("@LJXFJFJE", ljxfjfje);
                dbHelper.AddParameter("@isover", over);
                dbHelper.AddParameter("@PassWord", tepassword);
                dbHelper.AddParameter("@BranchID", handoutdept);
                dbHelper.AddParameter("@CardNo", cardnumber);
                dbHelper.AddParameter("@Typeid", vipcardtypeid);
                dbHelper.AddParameter("@makeDate", makeDate);
                dbHelper.AddParameter("@State", cardIsStart);
                dbHelper.AddParameter("@validDate", validDate);
                dbHelper.AddParameter("@HolderPY", holderpy);
               // result2 receives the procedure's output parameters but is not read afterwards.
               result = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("FN_FZSetVipCard", out result2);

                // -9 is reported as a duplicate card number and -2 as a write error. A positive
                // result becomes the return value; 0 and other negatives leave ReturnValue at 0.
                if (result == -9)
                {
                    AppUtils.CheckError(true, cardnumber + "卡号重复，请重新输入", null);
                }
                else if (result == -2)
                {
                    AppUtils.CheckError(true, cardnumber + "写入错误，请重新输入", null);
                }
                else if (result > 0)
                {
                    ReturnValue = result;
                }
            }
            return ReturnValue;
        }

        /// <summary>
        /// Returns a negative procedure code unchanged and 0 for anything else, so -9 stays -9 and
        /// 15 becomes 0. There is no card type check, and no card number is sent.
        /// </summary>
        public static int UpdateVipInfo(IHashObject data)
        {
            int result = 0;
            IHashObject result2 = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                int cardid = Convert.ToInt32(data["cardid"].ToString());
                string tecardholder = data["tecardholder"].ToString();
                string tephone = data["tephone"].ToString();
                string debirthday = data["debirthday"].ToString();
                string teidno = data["teidno"].ToString();
                string desendoutday = string.IsNullOrEmpty(data["desendoutday"].ToString()) ? System.DateTime.Now.ToString() : data["desendoutday"].ToString();
                string teemail = data["teemail"].ToString();
                string ddesex = Convert.ToInt32(data["ddesex"].ToString()) == 0 ? "男" : "女";
                string teaddress = data["teaddress"].ToString();
                string teworkingunit = data["teworkingunit"].ToString();
                string teremark = data["teremark"].ToString();
                string tepassword = data["tepassword"].ToString();
                tepassword = VipPageHelper.SysPassWord(tepassword, 1);
                // The value is converted from its string form, so an empty string throws
                // FormatException instead of defaulting to 0.
                decimal necumulateconsumetotal = Convert.ToDecimal(data["necumulateconsumetotal"].ToString());
                decimal ljxfjfje = 0;
                decimal necumulateintegraltotal = Convert.ToDecimal(data["necumulateintegraltotal"].ToString());
                int over = 0;
                if (data["ftag"].ToString() == "A")
                {
                    over = 0;
                }
                else
                {
                    over = 1;
                }

                string handoutdept = data["handoutdept"].ToString();
                // A missing card type id is sent as 0.
                int typeid = data.GetValue<int>("vipcardtypeid", 0);
                int cardIsStart = data.GetValue<int>("cardstateisstart", 0);
                string validDate = data.GetValue<string>("devalidday", System.DateTime.Now.ToString());
                string holderpy = data.GetValue<string>("holderpy", "");
                
                dbHelper.AddParameter("@CardId", cardid);
                dbHelper.AddParameter("@HolderName", tecardholder);
                dbHelper.AddParameter("@HolderTel", tephone);
                dbHelper.AddParameter("@Birthday", debirthday);
                dbHelper.AddParameter("@HolderID", teidno);
                dbHelper.AddParameter("@HandOutDate", desendoutday);
                dbHelper.AddParameter("@Email", teemail);
                dbHelper.AddParameter("@sex", ddesex);
                dbHelper.AddParameter("@HolderAdd", teaddress);
                dbHelper.AddParameter("@Holderwork", teworkingunit);
                dbHelper.AddParameter("@Comment", teremark);
                dbHelper.AddParameter("@AllConsume", necumulateconsumetotal);
                dbHelper.AddParameter("@AllIntegral", necumulateintegraltotal);
                dbHelper.AddParameter("@LJXFJFJE", ljxfjfje);
                dbHelper.AddParameter("@isover", over);
                dbHelper.AddParameter("@PassWord", tepassword);
                dbHelper.AddParameter("@BranchID", handoutdept);
                dbHelper.AddParameter("@Typeid", typeid);
                dbHelper.AddParameter("@State", cardIsStart);
                dbHelper.AddParameter("@validDate", validDate);
                dbHelper.AddParameter("@HolderPY", holderpy);
                
                result = dbHelper.ExecuteOutputParameterProcedureAndReturnValue("FN_FZSetVipCard", out result2);
            }
            return result < 0 ? result : 0;
        }

        /// <summary>
        /// Returns the first matching non-deleted card; callers test the result for null before
        /// use. cardstate 1, 0, 2 and 3 become text labels, and any other value yields NULL. The
        /// numeric state is kept as cardstateid.
        /// </summary>
        public static IHashObject GetVipInfo(string vipID)
        {
            IHashObject dataObj = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@cardid", vipID);
                string sql = @"select a.cardid,a.cardno,b.name as TypeName,b.orderid as Typeid,a.savemoney,
a.cardstate AS cardstateid,b.BranchID, 
        case when a.cardstate = 1 then '使用' 
            when a.cardstate = 0 then '停用' 
            when a.cardstate = 2 then '挂失'
            when a.cardstate = 3 then '作废'
        end as cardstate,
a.makeDate,a.ValidDate,c.displayName as DiscountName,d.fullname as StoreName, 
d.BranchId as storeid,a.HolderName,a.HolderTel,a.birthday,a.HolderID,a.HandOutDate,a.email,
a.sex,a.HolderAdd,a.HolderWork,a.comment,a.allconsume,a.ljxfjfje,a.allintegral,a.[password],a.holderpy
from vipcards a
left join vipcardtypes b on a.CardTypeID = b.orderid
left join pricetype c on b.pricetypeid = c.pricetypeid
left join Branch d on a.handoutdept = d.BranchId
where a.deleted = 0 and cardid = @cardid ";
                dataObj = dbHelper.SelectFirstRow(sql);
            }

            return dataObj;
        }

        /// <summary>
        /// True when at least one non-deleted card has this id.
        /// </summary>
        public static bool GetVipInfoBool(string vipid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@cardid", vipid);
                string sql = "SELECT COUNT(*) FROM vipcards WHERE CardID=@cardid AND Deleted=0";
                return dbHelper.ExecuteIntSQL(sql) > 0 ? true : false;
            }
        }
    }
}
