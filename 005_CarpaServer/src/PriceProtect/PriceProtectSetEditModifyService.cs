/*
 * Prepares and saves the edit form for one price-protection entry. Initialize copies ids, prices,
 * dates and bill type from the page parameters into a HashObject named pds. It resolves display
 * names for product, customer, stype and company through AppUtils.GetBaseFullName and decides
 * which customer selector the form uses. SavePpDataModify reads the same keys back, including
 * jzdate, priceid and lx, and passes them to the Gp_UpdatePriceProtect procedure.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.PriceProtect
{
    [NeedLogin]
    public class PriceProtectSetEditModifyService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            IHashObject pds = new HashObject();
            pds["ptypeid"] = PageParams["ptypeid"];
            pds["pfullname"] = AppUtils.GetBaseFullName("ptype", PageParams["ptypeid"].ToString());

            pds["btypeid"] = PageParams["btypeid"];
            pds["bfullname"] = AppUtils.GetBaseFullName("btype", PageParams["btypeid"].ToString());

            pds["oldprice"] = PageParams["oldprice"].ToString();
            pds["newprice"] = PageParams["newprice"].ToString();
            pds["startdate"] = PageParams["startdate"].ToString();
            pds["enddate"] = PageParams["enddate"].ToString();
            // The page's date parameter is stored under jzdate, the key SavePpDataModify reads it
            // from.
            pds["jzdate"] = PageParams["date"].ToString();
            pds["stypeid"] = PageParams["stypeid"].ToString();
            pds["sfullname"] = AppUtils.GetBaseFullName("stype", PageParams["stypeid"].ToString());

            Context["sfullname"] = pds["sfullname"];

            // billtype is stored under lx here, while the btypeall and typename choices below read
            // the page's own lx parameter.
            pds["lx"] = PageParams["billtype"].ToString();

            pds["company"] = AppUtils.GetBaseFullName("btype", "00000");
            pds["priceid"] = PageParams["priceid"].ToString();

            // This choice runs in parallel with typename below. If CheckBtypeAll() returns 1 the
            // result is "3" and rtbtype; otherwise lx "149" gives "1" and rtjtype, and any other
            // lx gives "2" and rtgtype.
            if (Account.AccountUtils.CheckBtypeAll() == 1)
                pds["btypeall"] = "3";
            else
                pds["btypeall"] = PageParams["lx"].ToString() == "149" ? "1" : "2";

            Context["pds"] = pds;
            Context["typename"] = Account.AccountUtils.CheckBtypeAll() == 1 ? "rtbtype" : PageParams["lx"].ToString() == "149" ? "rtjtype" : "rtgtype";
        }

        [WebMethod]
        public int SavePpDataModify(HashObject obj)
        {
            int iresult = 0;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
                dbHelper.AddParameter("@Ptypeid", obj["ptypeid"].ToString());
                dbHelper.AddParameter("@BtypeID", obj["btypeid"].ToString());
                dbHelper.AddParameter("@OldPrice", obj["oldprice"].ToString());
                dbHelper.AddParameter("@NewPrice", obj["newprice"].ToString());
                dbHelper.AddParameter("@Date", obj["jzdate"].ToString());
                // WriteDate is always today and WriteID the current user, and State is always the
                // fixed value, whatever the client sent.
                dbHelper.AddParameter("@WriteDate", DateTime.Today);
                dbHelper.AddParameter("@WriteID", UserInfo.UserID);
                dbHelper.AddParameter("@State", "有效");
                dbHelper.AddParameter("@CurID", obj["priceid"].ToString());
                dbHelper.AddParameter("@StartDate", obj["startdate"].ToString());
                dbHelper.AddParameter("@EndDate", obj["enddate"].ToString());
                dbHelper.AddParameter("@BillType", obj["lx"].ToString());
                dbHelper.AddParameter("@stypeid", obj["stypeid"].ToString());
                // Returns the procedure's return value unchanged; its meaning is set by the
                // procedure.
                iresult = dbHelper.ExecuteReturnValueProcedure("Gp_UpdatePriceProtect");
            }
            return iresult;
        }
    }
}
