/*
 * Wraps an SMS service object in web methods that check the account, report the remaining message
 * count and send messages. Every method reads the fixed SMS account and password from AppUtils,
 * except AQAccVerify, which takes them as arguments. Every method points the shared service at the
 * fixed service address before making any other call. Sending always verifies the account first,
 * and the send methods then return either a status message or a success flag.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
namespace CarpaServer.Common
{
    public class SendMessage : Galbenia.Web.Ajax.WebService
    {
        /// <summary>
        /// One service instance is shared by every web method of this object. State set on it, such
        /// as the service address and the last fee query, carries over between calls, so each
        /// method sets the address again before it uses the service.
        /// </summary>
        private aqSMSCom.IService service = new aqSMSCom.ServiceClass();
        /// <summary>
        /// 短信账号固定使用此webservice
        /// </summary>
        static string INWebService = "http://sms.example/AQService.asmx";

        #region 短信账号验证方法
        /// <summary>
        /// 短信账号验证方法
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public Boolean AccVerify()
        {
            String Account = ""; 
            String Password = "";

            // This method does not catch exceptions, so a failure in the service reaches the
            // caller. AQAccVerify below turns the same kind of failure into false.
            Account = AppUtils.GetSmsAccount();
            Password = AppUtils.GetSmsPassword();

            bool InDataReturn = false;
            service.AQSetServiceURL(INWebService);
            InDataReturn = service.AQAccVerify(Account, Password);
            return InDataReturn;
        }

        /// <summary>
        /// 指定账号验证方法
        /// </summary>
        /// <param name="Account">账号</param>
        /// <param name="Password">密码</param>
        /// <returns></returns>
        [WebMethod]
        public Boolean AQAccVerify(string Account, string Password)
        {
            // Any exception from the service becomes false, so a caller cannot tell a wrong
            // password from a failed call.
            try
            {
                bool InDataReturn = false;
                service.AQSetServiceURL(INWebService);
                InDataReturn = service.AQAccVerify(Account, Password);
                return InDataReturn;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region 获取账号信息方法
        /// <summary>
        /// 获取短信账号剩余条数
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public int AQAccFeeInfo()
        {
            // Starts at "0", so an account that fails verification reports 0 remaining messages
            // instead of raising an error.
            String TemplateValue = "0";
            String Account = "";
            String Password = "";

            Account = AppUtils.GetSmsAccount();
            Password = AppUtils.GetSmsPassword();

            service.AQSetServiceURL(INWebService);
            if (service.AQAccVerify(Account, Password) == true)
            {
                // AQAccFeeInfo has to run before AQAccFeeInfoReturnValues, because the LastNum
                // value is read from the result of that fee query.
                service.AQAccFeeInfo(Account, Password);
                TemplateValue = service.AQAccFeeInfoReturnValues("LastNum");
             
            }
            // Convert.ToInt32 throws a FormatException if LastNum is not a number, and returns 0
            // if it is null.
            return Convert.ToInt32(TemplateValue);
        }
        #endregion


        /// <summary>
        /// Returns a status text, not a flag. The steps run in order: verify the account, read the
        /// remaining count, then send. Each failure stops the chain and sets its own message.
        /// </summary>
        [WebMethod]
        public String singleSend(String RecvNos, String Content)
        {
            String Msg = "短信未发出!";
            String Account = "";
            String Password = "";
            String TemplateValue = "0";
            Account = AppUtils.GetSmsAccount();
            Password = AppUtils.GetSmsPassword();

            service.AQSetServiceURL(INWebService);
            if (service.AQAccVerify(Account, Password) == true)
            {
                service.AQAccFeeInfo(Account, Password);
                TemplateValue = service.AQAccFeeInfoReturnValues("LastNum");
                // A remaining count of 0 or less blocks the send. Any positive count, even 1, lets
                // the send go ahead, whatever RecvNos holds.
                if (Convert.ToInt32(TemplateValue) > 0)
                {
                    // If the send call returns false, Msg keeps its first value, the not-sent
                    // message.
                    if (service.AQCustomSend(Account, Password, RecvNos, Content, "") == true)
                    {
                        Msg = "短信已发出!";
                    }
                }
                else
                {
                    Msg = "余额不足，请充值!";
                }
            }
            else
            {
                Msg = "请检查短信账号，密码";
            }
            return Msg;
        }

        /// <summary>
        /// 自定义发送
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public Boolean AQCustomSend(String RecvNos, String Content, String Content1, String Content2)
        {
            // Stays false when verification fails. Otherwise it holds the result of the last send
            // made.
            Boolean InDataReturn = false;
            String Account = "";
            String Password = "";
          
            Account = AppUtils.GetSmsAccount();
            Password = AppUtils.GetSmsPassword();
            service.AQSetServiceURL(INWebService);
            InDataReturn = service.AQAccVerify(Account, Password);
            if (InDataReturn == true)
            {
                // Content is always sent. Content1 and Content2 go out as separate messages to the
                // same RecvNos, and only when they are not blank. Both must be non-null because
                // they are trimmed.
                InDataReturn = service.AQCustomSend(Account, Password, RecvNos, Content, "");
                if (Content1.Trim() != "")
                    InDataReturn = service.AQCustomSend(Account, Password, RecvNos, Content1, "");
                if (Content2.Trim() != "")
                    InDataReturn = service.AQCustomSend(Account, Password, RecvNos, Content2, "");
            }
            return InDataReturn;
        }
        /// <summary>
        /// 定制发送（与群发接口相同）
        /// </summary>
        /// <returns></returns>
        [WebMethod, NeedSyncProxy]
        public Boolean AQSendMulti(String RecvNos, string Content, String Content1, String Content2, String Comment)
        {
            Boolean InDataReturn = false;
            String Account = "";
            String Password = "";
        

            Account = AppUtils.GetSmsAccount();
            Password = AppUtils.GetSmsPassword();
      
            service.AQSetServiceURL(INWebService);
            InDataReturn = service.AQAccVerify(Account, Password);
            if (InDataReturn == true)
            {
                // Works like AQCustomSend but goes through the multi-send call and passes Comment
                // with each message. The returned flag is the result of the last send made.
                InDataReturn = service.AQSendMulti(Account, Password, RecvNos, Content, Comment, "");
                if (Content1.Trim() != "")
                    InDataReturn = service.AQSendMulti(Account, Password, RecvNos, Content1, Comment, "");
                if (Content2.Trim() != "")
                    InDataReturn = service.AQSendMulti(Account, Password, RecvNos, Content2, Comment, "");
            }
            return InDataReturn;
        }
    }
}
