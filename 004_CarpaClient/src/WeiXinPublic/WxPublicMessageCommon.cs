/*
 * Sends WeChat official-account template messages to card holders through
 * WxPublicMessageServiceProxy, and both methods return at once when SysData.WxPulicAppID is empty.
 * SendTemplateMessage packs voucher details into a parameter object and asks the server for
 * message data. It sends one message only when the first reply row is flagged as set and carries
 * an openid, message data and template id. SendWxVipBirthDay asks for birthday data by login date,
 * builds one personalised row per card, and sends the rows as one batch.
 */
using CarpaServer.WeiXinPublic.Proxy;
namespace CarpaClient.WeiXinPublic
{
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Json;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    public class WxPublicMessageCommon
    {
        public static void SendTemplateMessage(int sendtype, string cardNo, int vchcode, int vchtype, string total, string isintegral = "", string issave = "", string consumetotal = "")
        {
            if (string.IsNullOrEmpty(CarpaClient.SysData.WxPulicAppID))
            {
                return;
            }
            
            // Only send type 2 is limited by voucher type: for example, sendtype 2 with vchtype 45
            // returns here, while sendtype 1 with vchtype 45 goes on.
            if ((vchtype) != 11 && (vchtype) != 12 && sendtype == 2)
            {
                return;
            }

            if (string.IsNullOrEmpty(cardNo))
            {
                return;
            }
            // The optional strings default to empty, so every key is always present in pars.
            IHashObject pars = new HashObject();
            pars.Add("sendtype", sendtype);
            pars.Add("cardno", cardNo);
            pars.Add("vchcode", vchcode);
            pars.Add("vchtype", vchtype);
            pars.Add("total", total);
            pars.Add("isintegral", isintegral);
            pars.Add("issave", issave);
            pars.Add("consumetotal", consumetotal);


            WxPublicMessageServiceProxy proxy = new WxPublicMessageServiceProxy();

            proxy.GetWxSendMessageData(pars,
                (lists) =>
                {
                    // Only the first reply row is used; a null or empty reply becomes an empty
                    // object whose isset defaults to 0, so nothing is sent.
                    IHashObject dataObject = (lists != null && lists.Count > 0) ? (IHashObject)lists[0] : new HashObject();
                    if (dataObject != null)
                    {
                        string messagedata = dataObject.GetValue<string>("messagedata");
                        string templateid = dataObject.GetValue<string>("templateid");
                        string wxOpenid = dataObject.GetValue<string>("wxopenid");
                        int isset = dataObject.GetValue<int>("isset",0);
                        if (isset == 0)
                        {
                            return;
                        }                        
                        if (string.IsNullOrEmpty(wxOpenid))
                        {
                            return;
                        }
                        if (string.IsNullOrEmpty(messagedata))
                        {
                            return;
                        }

                        if (string.IsNullOrEmpty(templateid))
                        {
                            return;
                        }
                        // The whole row is passed, so its message data and template id travel with
                        // the openid.
                        proxy.SendTemplateMessage(wxOpenid, cardNo, dataObject);

                    }

                });
            

        }
        
    public static void SendWxVipBirthDay()
    {
        if (string.IsNullOrEmpty(CarpaClient.SysData.WxPulicAppID))
        {
            return;
        }
        IHashObject pars = new HashObject();
        // The other keys are sent empty; the reply is read back under the @havesend, @message and
        // @templateid names.
        pars["logindate"] = CarpaClient.UserInfo.LoginDate;
        pars["havesend"] = "";
        pars["message"] = "";
        pars["sendid"] = "";
        pars["templateid"] = "";



        WxPublicMessageServiceProxy proxy = new WxPublicMessageServiceProxy();
        proxy.SendWxVipBirthDay(pars,
        (result) =>
        {
            // Sending happens only when @havesend is 1; a missing value counts as 0.
            if (result.GetValue<int>("@havesend",0) == 1)
            {
                IHashObjectList lists = new HashObjectList();//存入可以发送的数据
                IList dts = result.GetValue<IList>("dt", new ArrayList());
                for(int i=0;i< dts.Count;i++)
                {
                    IHashObject dt = (IHashObject)dts[i];
                    // The message and template are shared by all rows, but each row gets its own
                    // copy with the 【持卡人】 placeholder replaced by that row's holdername.
                    string message = result.GetValue<string>("@message", "");
                    string templateid = result.GetValue<string>("@templateid","");
                    message = message.Replace("【持卡人】", dt.GetValue<string>("holdername", ""));
                    string wxOpenid = dt.GetValue<string>("wxopenid", "");
                    string cardno = dt.GetValue<string>("cardno", "");

                    // Rows without an openid are skipped; an empty template id skips every row.
                    if (string.IsNullOrEmpty(wxOpenid) || string.IsNullOrEmpty(templateid))
                    {
                        continue;
                    }

                    // The fields are added to the reply row itself, and that row then joins the
                    // batch.
                    dt.Add("messagedata", message);
                    dt.Add("templateid", templateid);
                    lists.Add(dt);
                }
                // The batch call is made only when at least one row qualified.
                if (lists.Count > 0)
                {
                   proxy.SendTemplateMessageList(lists);                   
                    
                }

            }

        });
    }


    }

}
