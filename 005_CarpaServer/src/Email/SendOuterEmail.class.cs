using System;
using System.Net;
using System.Net.Mail;

namespace CarpaServer.Email
{
    /// <summary>
    /// 实现发送单个或多个邮件。多件邮件之间请用;隔开，不支持换行符。
    /// 在发件人地址没有设置之前，请不要  调用。
    /// This implements the Single and Batch SendMail methods
    /// </summary>
    public class SendOuterEmail
    {
        /// <summary>
        /// 记录邮件发送端口
        /// </summary>
        private Int32? Port;

        /// <summary>
        /// 记录邮件发送的等待时间
        /// </summary>
        private Int32? Timeout;

        /// <summary>
        /// The SMTP host name
        /// </summary>
        private string smtpHost;

        /// <summary>
        /// just a MailMessage
        /// </summary>
        private MailMessage myMail;

        /// <summary>
        /// 构造函数,smtpHost为要使用的smtp服务器的地址
        /// Base constructor: pass the host name of the SMTP server
        /// </summary>
        /// <param name="inSmtpHost">The name of the SMTP host</param>
        public SendOuterEmail(String inSmtpHost, Int32 inPort, Int32 inTimeout)
        {
            // Port and timeout are nullable so that the single-argument constructor leaves
            // SmtpClient's defaults in place.
            Port = inPort;
            Timeout = inTimeout;
            smtpHost = inSmtpHost;
        }

        public SendOuterEmail(String inSmtpHost)
        {
            smtpHost = inSmtpHost;
        }

        /// <summary>
        /// 向指定的邮件地址发送邮件,分号分开多个邮件地址
        /// Send the message to a specified email address
        /// 发送错误的原因通过ErrorMessage返回
        /// </summary>
        /// <param name="to">The address to send the email to</param>
        /// <param name="from">The From address of the email</param>
        /// <param name="CC">The copy to address</param>
        /// <param name="password">The password for the from email address</param>
        /// <param name="subject">The subject of the email</param>
        /// <param name="body">The message text of the email</param>
        /// <returns>true for success, false for failure</returns>
        public bool Send(String to, String from, String CC, string password, String subject, String body, out String ErrorMessage)
        {

            // Returns the exception message, including errors from address parsing or from
            // the send.
            try
            {
                BaseSend(to, from, CC, password, subject, body);
                ErrorMessage = "";
                return true;
            }
            catch (Exception e)
            {
                ErrorMessage = e.Message;
                return false;
            }
        }

        /// <summary>
        /// 发送错误的原因不返回,以便隐蔽发送错误的可能原因
        /// </summary>
        /// <param name="to"></param>
        /// <param name="from"></param>
        /// <param name="CC"></param>
        /// <param name="password"></param>
        /// <param name="subject"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        public bool Send(String to, String from, String CC, string password, String subject, String body)
        {
            // Same as the other overload, but the error text is dropped.
            try
            {
                BaseSend(to, from, CC, password, subject, body);
                return true;
            }
            catch
            {
                return false;
            }

        }
  

        /// <summary>
        /// Sending is synchronous, so delivery errors are thrown here and reported by Send.
        /// </summary>
        private void BaseSend(String to, String from, String CC, string password, String subject, String body)
        {

            myMail = new MailMessage();
            // set the From address for the email. 发件人地址
            myMail.From = new MailAddress(from);

            // See if the TO address string (to) contains multiple addresses.
            // Addresses must be separated by a semi-colon.
            // if so, add them individually to the Mail object
            // 分多个地址发送
            this.getAdressList(to, CC);

            myMail.Subject = subject;
            // set the body of the email. 邮件正文
            myMail.Body = body;
            // 邮件发送类
            SmtpClient client = new SmtpClient(smtpHost);
            if (Port != null)
            {
                client.Port = (Int32)Port;
            }
            if (Timeout != null)
            {
                client.Timeout = (Int32)Timeout;
            }
            // The login user name is the part before "@". A from address without "@" makes IndexOf
            // return -1 and Substring throw, and Send reports that as a failure.
            string username = from.Substring(0, from.IndexOf("@"));
            client.Credentials = new NetworkCredential(username, password);

            // 事件响应
            client.SendCompleted += new SendCompletedEventHandler(client_SendCompleted);

            // 传递信箱对象
            object myobject = myMail;
            // 同步发送，发送错误由调用方捕获
            client.Send(myMail);

        }

       // 响应函数
        private void client_SendCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            bool sendOK = true;
            String msg = "";
            // 传递信箱对象
            MailMessage myobject = e.UserState as MailMessage;

            if (e.Cancelled || (e.Error != null))
                sendOK = false;


            if (sendOK)
                msg = "发送成功";
            else
                msg = "发送失败";
        }
      
        /// <summary>
        /// 把收件人和抄送人分多个地址加入收件人列表
        /// Connects adresses with the MailMessage 
        /// </summary>
        /// <param name="to"></param>
        /// <param name="CC"></param>
        private void getAdressList(String to, String CC)
        {
            String[] TOs;
            String[] CCs;

            // Addresses are split on ';' with no trimming, so a trailing ';' gives an empty entry
            // and MailAddress throws.
            if (!String.IsNullOrEmpty(to))
            {
                TOs = to.Split(';');
                foreach (String address in TOs)
                {
                    myMail.To.Add(new MailAddress(address));
                }
            }
            if (!String.IsNullOrEmpty(CC))
            {
                // CC addresses are added to the To list.
                CCs = CC.Split(';');
                foreach (String address in CCs)
                {
                    myMail.To.Add(new MailAddress(address));
                }
            }
        }
    }
}
