/*
 * Static wrappers around one shared SendMessageServiceProxy for SMS account checks and sending.
 * The two send methods differ in validation: sendMessage drops bad or empty entries and sends the
 * rest, while sendMessageWithCheck refuses the whole list if any entry is not 11 digits. Both
 * charge per number, doubling the cost for messages over 65 characters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Carpa.Net;
using System.Security.Cryptography;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Common;
using CarpaServer.Proxy;
using CarpaServer.Common.Proxy;
using System.Text.RegularExpressions;
namespace CarpaClient.Common
{
    [WebServiceProxyType(typeof(SendMessageServiceProxy))]
    public class SendMessage
    {
        private static SendMessageServiceProxy service = new SendMessageServiceProxy();
        /// <summary>
        /// Returns the MD5 of the UTF-8 bytes as 32 lowercase hex characters, two per byte.
        /// </summary>
        private static string GetMD5Hash(string input)
        {
            MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();

            byte[] data = md5Hasher.ComputeHash(Encoding.UTF8.GetBytes(input));
            StringBuilder sBuilder = new StringBuilder();

            for (int i = 0; i < data.Length; i++)
            {
                sBuilder.AppendFormat("{0:x2}", data[i]);
            }
            return sBuilder.ToString();
        }

        /// <summary>
        /// 短信账号验证
        /// </summary>
        /// <param name="Account"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public static bool MsgAccVerify(string Account, string Password)
        {
            return service.Verify(Account, Password);
        }
        public static bool MsgAccVerify()
        {
            // Checks the stored account by sending to "000" with no text, zero count and zero
            // cost, and treats every reply except the service's wrong-account message as valid.
            return service.sendMessage("000", "", 0, 0) != "用户不存在或密码不正确!";
        }
        /// <summary>
        /// 短信发送
        /// </summary>
        /// <param name="PhoneList">手机号列表，以逗号分隔</param>
        /// <param name="Message">短信内容</param>
        /// <returns></returns>
        public static string sendMessage(string PhoneList, string Message)
        {
            UIUtils.CheckError(PhoneList.Length > 100, "手机号集合长度不能大于100");
            string[] sArray = PhoneList.Split(new char[1] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string phoneNums = "";
            int PhoneNumCount = 0;
            foreach (string str in sArray)
            {
                // Entries that are not exactly 11 digits are skipped without notice; if none pass,
                // the service is not called.
                if (Regex.IsMatch(str, "^[0-9]{11}$"))
                {
                    phoneNums = phoneNums + str + ",";
                    PhoneNumCount++;
                }
            }
            if (phoneNums != "")
            {
                // The trailing comma is removed before sending; cost is per number, so two valid
                // numbers and a 70-character message give 2 × 2 = 4.
                phoneNums = phoneNums.Remove(phoneNums.Length - 1);
                int Costs = (Message.Length > 65 ? 2 : 1) * PhoneNumCount;
                return service.sendMessage(phoneNums, Message, PhoneNumCount, Costs);
            }
            else
                return "接收的短信号码不正确！";
        }
        //阻塞
        public static string sendMessageWithCheck(string PhoneList, string Message)
        {
            UIUtils.CheckError(PhoneList.Length > 100, "手机号集合长度不能大于100");
            // Without RemoveEmptyEntries, an empty entry such as one after a trailing comma fails
            // the check and rejects the whole list; a passing list is sent unchanged.
            string[] sArray = PhoneList.Split(new char[1] { ',' });
            foreach (string str in sArray)
            {
                if (!Regex.IsMatch(str, "^[0-9]{11}$"))
                {
                    return "手机号码错误！";
                }
            }
            int Costs = (Message.Length > 65 ? 2 : 1) * sArray.Length;
            return service.sendMessage(PhoneList, Message, sArray.Length, Costs);
        }
    }
}
