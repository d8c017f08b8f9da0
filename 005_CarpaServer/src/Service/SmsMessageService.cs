/*
 * Login-required page that places the SMS settings from AppUtils.GetSms into Context. Save
 * encrypts the password with AppSecurity.GetMsgCiphertext and stores the account and password
 * through the setSms procedure.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Service
{
    /// <summary>
    /// PGN_SmsMessage页面服务对象。
    /// </summary>
    [NeedLogin]
    public class SmsMessageService : PageService
    {
        /// <summary>
        /// 对象初始化方法。该方法被框架自动调用。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            IHashObject sms=new HashObject();
            sms = AppUtils.GetSms();
            Context["sms"] = sms;


        }


        #region event
        [WebMethod, NeedSyncProxy]
        public int Save(IHashObject data)
        {
            int result = 0;
            // A missing pwd becomes "" before it is encrypted.
            string pwd = data.GetValue<string>("pwd", "");
            pwd = AppSecurity.GetMsgCiphertext(pwd);
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The first and fourth arguments are always empty strings; the procedure's return
                // value is returned unchanged.
                result = dbHelper.ExecuteReturnValueProcedure("setSms", new object[]{
                     "", data.GetValue<string>("account"), pwd, ""
                }
                );
            }
            return result;
        }
        #endregion

        #region util

        #endregion
    }
}
