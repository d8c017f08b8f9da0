/*
 * Backs the page for changing the points password stored in nVipCardSign.pWord. Initialize copies
 * the card id, card code, holder name and current password from the page parameters into Context,
 * and sets IsShowSp from the user id. SavePass then checks the supplied old password against the
 * stored one before it writes the new one, except for user "00001".
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Nvip {
    //会员积分密码修改
    [NeedLogin]
    public class VipCardSignModiPassService : PageService {
        public override void Initialize() {
            base.Initialize();
            Context["cardid"] = PageParams["vipcardid"].ToString();
            Context["kh"] = PageParams["vipcardcode"].ToString();
            Context["cyr"] = PageParams["bname"].ToString();
            Context["pass"] = PageParams["pword"].ToString();
            
            if (UserInfo.UserID == "00001") Context["IsShowSp"] = false;
            else Context["IsShowSp"] = true;
        }

        [WebMethod]
        public void SavePass(HashObject obj) {
            string sPass = obj.GetValue<string>("sp") ?? string.Empty;
            string newPass = obj["np"].ToString();
            string renewPass = obj["rp"].ToString();
            string vipcardid = obj["cardid"].ToString();   

            // User "00001" skips the old-password check, which matches IsShowSp being false for
            // that user in Initialize.
            if (UserInfo.UserID != "00001")
            {
                string oldPass;
                using (DbHelper queryHelper = AppUtils.CreateDbHelper()) {
                    queryHelper.AddParameter("@cardid", vipcardid);
                    var dr = queryHelper.ExecuteFirstRowSQL("Select pWord From nVipCardSign Where VipCardId = @cardid");
                    // When no card row matches, the stored password counts as empty, so only an
                    // empty "sp" passes the check.
                    oldPass = dr != null ? dr["pWord"].ToString() : string.Empty;
                }
                if (oldPass != sPass)
                {
                    throw new Exception("原密码不正确！");
                }
            }

            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                // Any database error is replaced by a generic failure message, and the original
                // exception is not passed on.
                try {
                    dbHelper.AddParameter("@pword",obj["np"].ToString());
                    dbHelper.AddParameter("@cardid",vipcardid);
                    dbHelper.ExecuteNonQuerySQL("Update nVipCardSign Set pWord = @pword Where VipCardId = @cardid");
                } catch (Exception) {
                    throw new Exception("密码修改失败！");
                }
            }
        }
    }
}
