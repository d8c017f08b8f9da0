/*
 * Shows a member card's points and sets its total to a value the user enters. Initialize copies
 * the card fields from the page parameters into Context["info"] for display. EditIntegral first
 * stamps the card with a new UpdateTag from XW_GetUpdateTag. It then reads the stored points total
 * and passes FZModifyIntegral the difference between the new total and the old one, not the new
 * total itself.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Vip
{
    public class UVipIntegralModifyService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            IHashObject info = new HashObject();
            info["vctypeid"] = PageParams["vctypeid"];
            info["cardno"] = PageParams["cardno"];
            info["holdername"] = PageParams["holdername"];
            info["allintegral"] = PageParams["allintegral"];
            info["allconsume"] = PageParams["allconsume"];
            info["ljxfjfje"] = PageParams["ljxfjfje"];
            Context["info"] = info;
            AppUtils.GetDigits(Context);
        }

        [WebMethod]
        public int EditIntegral(IHashObject data)
        {
            using (var dbHelper=AppUtils.CreateDbHelper())
            {
            object updateTag = 0;
            dbHelper.AddParameter("@BaseType", "VipCards");
            dbHelper.AddOutputParameter("@UpdateTag", updateTag);
            IHashObject result = dbHelper.ExecuteOutputParameterProcedure("XW_GetUpdateTag");
            // The vctypeid value is used as the card's cardid, both here and in the queries below.
            string sql = "update vipcards set UpdateTag = " + Convert.ToInt32(result["@UpdateTag"]) + " where cardid =" + Convert.ToInt32(data["vctypeid"].ToString());
            dbHelper.ExecuteNonQuerySQL(sql);
            double inte=0.0;
            double allint = 0.0; 
            int j=0;
            int i=0;
            object hh=new object();
            hh =dbHelper.ExecuteScalerSQL("select allintegral from vipcards where cardid="+Convert.ToInt32(data["vctypeid"].ToString()));
            // A missing edtNewIntegral counts as 0, so the change becomes minus the current total.
            // A stored total that is null or DBNull counts as 0.
            allint = data["edtNewIntegral"]==null?0:Convert.ToInt32(data["edtNewIntegral"].ToString());
            // Example: a stored total of 120 and a new value of 150 give a change of 30.
            inte=allint - (hh == null || hh is DBNull ? 0: Convert.ToDouble(hh));
            // The procedure's return value goes straight back to the client; j is always 0 here.
            i = dbHelper.ExecuteReturnValueProcedure("FZModifyIntegral", Convert.ToInt32(data["vctypeid"].ToString()), AppUtils.UserInfo.UserID, inte, 0, 0, 0, 0, j);
            return i;
            }
        }
    }
}
