using System;
using System.Collections;
using Galbenia.Web.Script;
using CarpaServer.IMServer;

namespace CarpaServer.NewOA
{
    public partial class OAUtils
    {
        /// <summary>
        /// Sends one message to every user of listDatas (rows with typeid), through the message
        /// server as the client's IMNoSockUtils.SendMultMessage does.
        /// </summary>
        public static DateTime SendMultMessage(IList listDatas, string title, string content, string typeid, string billcode, string billtype, MessageTypeNoSocket messageType, string senderID, string senderName)
        {
            HashObject messageObj = new HashObject();
            messageObj["title"] = title;
            messageObj["content"] = content;
            messageObj["typeid"] = typeid;
            messageObj["billcode"] = billcode;
            messageObj["billtype"] = billtype;
            messageObj["senderid"] = senderID;
            messageObj["sendername"] = senderName;
            messageObj["messagetype"] = (int)messageType;
            messageObj["senderip"] = string.Empty;
            messageObj["receiverip"] = string.Empty;
            messageObj["constring"] = AppUtils.ConnectionString;
            return new IMNoSocketServer().SendMultMessage(listDatas, messageObj);
        }
    }
}
