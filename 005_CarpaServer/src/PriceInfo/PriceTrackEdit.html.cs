/*
 * Prepares the form for adding or editing one price-tracking record and saves it through a stored
 * procedure. Initialize builds "pds" from page parameters. Mode "a" leaves the record fields
 * blank; any other mode copies them in and picks the starting price by the type code "lx". It also
 * keeps the incoming ptypeid and btypeid as "sptypeid" and "sbtypeid", so SavePriceTrack can pass
 * the original keys alongside the edited ones. Currency rows from AC_CURRENCY and the
 * foreign-currency switch are handed to the page too.
 */
using System;
using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
namespace CarpaServer.PriceInfo
{
	[NeedLogin]
    public class PriceTrackEditService : PageService
	{
        public override void Initialize()
        {
            base.Initialize();

            string price = "";
            IHashObject pds = new HashObject();
            if (PageParams["mode"].ToString() == "a")
            {
                pds["stypeid"] = PageParams["stypeid"].ToString();
                pds["sfullname"] = AppUtils.GetBaseFullName("stype", PageParams["stypeid"].ToString());
                pds["ptypeid"] = "";
                pds["pfullname"] = "";
                pds["btypeid"] = "";
                pds["bfullname"] = "";
                pds["price"] = price;
            }
            else
            {
                pds["stypeid"] = PageParams["stypeid"].ToString();
                pds["sfullname"] = AppUtils.GetBaseFullName("stype", PageParams["stypeid"].ToString());
                pds["ptypeid"] = PageParams["ptypeid"].ToString();
                pds["pfullname"] = PageParams["pfullname"].ToString();
                pds["btypeid"] =PageParams["btypeid"].ToString();
                pds["bfullname"] = PageParams["bfullname"].ToString();
                pds["cid"] = PageParams["cid"];
                pds["cname"] = PageParams["cname"];
                pds["uid"] = PageParams["uid"];
                pds["ufullname"] = PageParams["ufullname"];
                // Each lx value from "0" to "5" names a different price parameter to show, for
                // example lx "3" takes "costprice". Any other lx leaves price as the empty string.
                if (PageParams["lx"].ToString() == "0")
                    price = PageParams["saleorderprice"].ToString();
                if (PageParams["lx"].ToString() == "1")
                    price = PageParams["saleprice"].ToString();
                if (PageParams["lx"].ToString() == "2")
                    price = PageParams["buyorderprice"].ToString();
                if (PageParams["lx"].ToString() == "3")
                    price = PageParams["costprice"].ToString();
                if (PageParams["lx"].ToString() == "4")
                    price = PageParams["responseprice"].ToString();
                if (PageParams["lx"].ToString() == "5")
                    price = PageParams["queryprice"].ToString();
                pds["price"] = price;
            }
            pds["mode"] = PageParams["mode"].ToString();
            pds["sptypeid"] = PageParams["ptypeid"].ToString();
            pds["sbtypeid"] = PageParams["btypeid"].ToString();
            pds["lx"] = PageParams["lx"].ToString();
            // When CheckBtypeAll returns 1, the flag is "3" whatever lx is. Otherwise lx 0, 1 and
            // 4 give "1", lx 2, 3 and 5 give "2", and any other lx leaves btypeall unset.
            if (Account.AccountUtils.CheckBtypeAll() ==1)
            {
                pds["btypeall"] = "3";
            }
            else
            {
                if (PageParams["lx"].ToString() == "0" || PageParams["lx"].ToString() == "1" || PageParams["lx"].ToString() == "4")
                    pds["btypeall"] = "1";
                if (PageParams["lx"].ToString() == "2" || PageParams["lx"].ToString() == "3" || PageParams["lx"].ToString() == "5")
                    pds["btypeall"] = "2";
            }

            Context["pds"] = pds;
            // Uses the same split as btypeall, except that every lx outside 0, 1 and 4 falls
            // through to "rtgtype" instead of leaving the value unset.
            Context["typename"] = Account.AccountUtils.CheckBtypeAll() == 1 ? "rtbtype" : (PageParams["lx"].ToString() == "0" || PageParams["lx"].ToString() == "1" || PageParams["lx"].ToString() == "4" ? "rtjtype" : "rtgtype");             
            Context["showcostrpice"] = PageParams.GetValue<string>("replacetext", "");
            Context["IsForeignCurrency"] = SysData.IsForeignCurrency;
            Context["accurrency"] = GetAC_CURRENCY();            
        }
        /// <summary>
        /// Returns every currency row with its id, its name as cname, and its rate, for the page's
        /// currency choice.
        /// </summary>
        private IHashObjectList GetAC_CURRENCY()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObjectList items = dbHelper.Select("SELECT cid,fullname as cname,rate FROM AC_CURRENCY");
                return items;
            }
        }
        [WebMethod]
        public int SavePriceTrack(HashObject obj)
        {
            int result = 0;
            // Turns a missing uid into 0, so @uid and, in edit mode, @suid both receive a number.
            obj["uid"] = obj.GetValue<int>("uid", 0);
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
                dbHelper.AddParameter("@BTypeId", obj["btypeid"].ToString());
                dbHelper.AddParameter("@PTypeId", obj["ptypeid"].ToString());
                dbHelper.AddParameter("@STypeId", obj["stypeid"].ToString());
                dbHelper.AddParameter("@cid", obj["cid"]);
                dbHelper.AddParameter("@uid", obj["uid"]);
                // A price that is empty or not numeric makes Convert.ToDecimal throw
                // FormatException before the procedure is called.
                dbHelper.AddParameter("@Price", Convert.ToDecimal(obj["price"]));
                dbHelper.AddParameter("@nType", obj["lx"].ToString());

                // In add mode the original-key parameters are blank or 0. In edit mode they carry
                // the ptypeid and btypeid captured when the form opened, plus the current cid and
                // uid, so the procedure receives both the original and the edited keys.
                if (obj["mode"].ToString() == "a")
                {
                    dbHelper.AddParameter("@SBTypeId", "");
                    dbHelper.AddParameter("@SPTypeId", "");
                    dbHelper.AddParameter("@scid", 0);
                    dbHelper.AddParameter("@suid", 0);
                }
                else
                {
                    dbHelper.AddParameter("@SBTypeId", obj["sbtypeid"].ToString());
                    dbHelper.AddParameter("@SPTypeId", obj["sptypeid"].ToString());
                    dbHelper.AddParameter("@scid", obj["cid"]);
                    dbHelper.AddParameter("@suid", obj["uid"]);
                }
                // The procedure's return value goes back to the caller unchanged.
                result = dbHelper.ExecuteReturnValueProcedure("Gp_DealPriceTrackInfo");
            }
            return result;
        }
	}
}
