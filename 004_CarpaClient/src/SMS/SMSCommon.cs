/*
 * Static helpers that send text messages through the SMS send board service proxy, with each call
 * creating its own proxy. SendSMS passes a phone list and message straight to the service and
 * returns its reply. AutoSendSMS asks the service to build a message for a voucher's card and, in
 * the asynchronous callback, saves and sends it when the service says to. SendSMSVipBirthDay does
 * the same for every birthday cardholder the service returns for the login date.
 */
using CarpaServer.SMS.Proxy;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Common;
using ArrayList = System.Collections.ArrayList;


namespace CarpaClient.SMS
{
    public class SMSCommon
    {
        public static string SendSMS(string tels, string message,string ids,string flag)
        {
            SMSSendBoardServiceProxy proxy = new SMSSendBoardServiceProxy();
            return proxy.SendSMS(tels, message, ids, flag);
        }

        /// <summary>
        /// 自动发短信
        /// </summary>
        /// <param name="sendtype">是否大于100积分才发积分短信，1代表是</param>
        /// <param name="vchcode">单据号码</param>
        /// <param name="vchtype">单据类型</param>
        /// <param name="carNo">卡号</param>
        /// <param name="total">金额</param>
        /// <param name="integral">积分</param>
        /// <param name="slsSave">存储余额</param>
        public static void AutoSendSMS(int sendtype, int vchcode, int vchtype, string carNo, string total, string integral = "",string slsSave="",string consumetotal="")
        {
            // With sendtype 2, only vchtype 11 or 12 continues. For example, sendtype 2 with
            // vchtype 5 returns at once, while any other sendtype goes on for every voucher type.
            if ((vchtype != 11) && (vchtype != 12) && sendtype==2)
            {
                return;
            }
            // Only an empty card number stops here.
            if (carNo == "")
            {
                return;
            }
            SMSSendBoardServiceProxy proxy = new SMSSendBoardServiceProxy();
            IHashObject para = new HashObject();
            para["sendtype"] = sendtype;
            para["cardno"] = carNo;
            para["vchcode"] = vchcode;
            para["vchtype"] = vchtype;
            para["total"] = total;
            para["isintegral"] = integral;
            para["consumetotal"] = consumetotal;
            para["issave"] = slsSave;
            
            // havesend, message and tel are sent as blank placeholders, and the callback reads
            // their values from the first returned row.
            para["havesend"] = 0;
            para["message"] = "";

            para["tel"] = "";
            proxy.SMSSendMessage(para, lists =>
            {
                // A null or empty result becomes an empty row whose havesend defaults to 0, so
                // nothing is sent.
                IHashObject data = lists != null && lists.Count>0 ? (IHashObject)lists[0] : new HashObject();
                string mTel = data.GetValue<string>("tel", "");
                string mMessage = data.GetValue<string>("message", "");
                if (data.GetValue<int>("havesend", 0) == 1 && mTel !="")
                {
                    IHashObject indata = new HashObject();
                    indata["message"] = mMessage;
                    indata["sendtime"] = DateTime.Now;
                    // The saved record uses send ID 1 and stores the card number as its name.
                    indata["sendid"] =1;
                    indata["tel"] =mTel;
                    indata["fullname"] = carNo;
                    proxy.SaveAndAutoSendSMS (mTel , mMessage , indata);
                }
            });
        }

        /// <summary>
        /// 会员生日提醒
        /// </summary>
        public static void SendSMSVipBirthDay()
        {
            IHashObject searchcondition = new HashObject();
            searchcondition["logindate"] = UserInfo.LoginDate;
            // These are sent blank along with the login date; the reply is read under the
            // @-prefixed keys havesend, message and sendid.
            searchcondition["havesend"] = "";
            searchcondition["message"] = "";
            searchcondition["sendid"] = "";
            SMSSendBoardServiceProxy proxy = new SMSSendBoardServiceProxy();
            proxy.SendSMSVipBirthDay(searchcondition, result =>
            {
                // Only a reply with @havesend 1 sends anything. Its dt list holds one row per
                // cardholder and defaults to empty.
                if (result.GetValue<int>("@havesend", 0) == 1)
                {
                    var lists = result.GetValue<System.Collections.IList>("dt", new ArrayList());
                    for (int i = 0; i < lists.Count; i++)
                    {
                         IHashObject lps = (IHashObject)lists[i];
                         string tel = lps.GetValue<string>("holdertel", "");
                         // The template is read for each row, and its [持卡人] placeholder is
                         // replaced by that row's holder name, so each holder gets a personalised
                         // text.
                         string message = result.GetValue<string>("@message", "");
                         int sendid = result.GetValue<int>("@sendid", 0);
                         message = message.Replace("[持卡人]", lps.GetValue<string>("holdername", ""));
                        // Rows without a holder phone number are skipped; the rest are saved with
                        // the card number as their name.
                        if (!string.IsNullOrEmpty(tel))
                        {
                            IHashObject indata = new HashObject();
                            indata["message"] = message;
                            indata["sendtime"] = DateTime.Now;
                            indata["sendid"] =sendid;
                            indata["tel"] =tel;
                            indata["fullname"] = lps.GetValue<string>("cardno", "");
                            proxy.SaveAndAutoSendSMS(tel, message, indata);
                        }
                    }
                }
            });
        }
    }
}
