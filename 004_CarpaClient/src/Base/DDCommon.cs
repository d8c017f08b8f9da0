/*
 * Static 钉钉 helpers for the client. SendMessage passes one push straight to a new
 * DDCallBoardServiceProxy. AutoSendMessage builds a parameter hash for a bill and a card number
 * and sends it through DDSendMessage. In the callback it reads the first returned row. When that
 * row has havesend 1 and a phone number, it saves a sent record under the next message id and
 * pushes the message through SendMessage.
 */
using CarpaServer.Base.Proxy;
using CarpaClient.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient;
using Carpa.Net;

namespace CarpaClient.Base
{
	/// <summary>
	/// 钉钉共用方法
	/// </summary>
	public class DDCommon
	{
		/// <summary>
		/// 发送后保存发送记录
		/// </summary>
		/// <param name="tel">手机号</param>
		/// <param name="message">消息</param>
		/// <param name="id">编号</param>
		/// <param name="dbname">发送最终用户库名，一般是SessionUser.DB值</param>
		public static void SendMessage(string tel, string message, string id = "0", string dbname = "")
		{
			// Every call makes its own proxy and keeps no state between calls.
			DDCallBoardServiceProxy proxy = new DDCallBoardServiceProxy();
			proxy.SendMessage(tel, message, id, dbname);
		}

		/// <summary>
		/// 自动钉钉推送
		/// </summary>
		/// <param name="sendtype">推送类型：发送方式：1、推送 2、手工推送</param>
		/// <param name="vchcode">业务号</param>
		/// <param name="vchtype">单据类型</param>
		/// <param name="carNo">会员卡号</param>
		/// <param name="total">金额</param>
		/// <param name="integral">是否使用积分：0、不使用 其他是使用</param>
		/// <param name="slsSave">是否储值支付：45、储值支付 其他是其他方式</param>
		/// <param name="consumetotal">消费金额（头款+尾款=消费金额）</param>
		public static void AutoSendMessage(int sendtype, int vchcode, int vchtype, string carNo, string total, string integral = "",
			string slsSave = "", string consumetotal = "")
		{
			//售货单消费(vchtype==11)、售退单退货（vchtype==12）
			if ((vchtype != 11 && vchtype != 12)&& sendtype==2 )
				return;

			// Only a card number equal to "" ends the call here; any other value goes on to the
			// service.
			if (carNo == "")
				return;

			DDCallBoardServiceProxy proxy = new DDCallBoardServiceProxy();
			IHashObject param = new HashObject();
			param["sendtype"] = sendtype;
			param["cardno"] = carNo;
			param["vchcode"] = vchcode;
			param["vchtype"] = vchtype;
			param["total"] = total;
			param["isintegral"] = integral;
			param["issave"] = slsSave;
			param["consumetotal"] = consumetotal;
			// havesend, message and tel go out as placeholders, and the callback reads the real
			// values from the first returned row.
			param["havesend"]= 0;
			param["message"]="";
			param["tel"]="";
			proxy.DDSendMessage(param,lists=>
			{
				// A null or empty result becomes an empty hash, so tel reads "" and havesend reads
				// 0, and nothing is saved or pushed.
				IHashObject result = (lists != null && lists.Count > 0) ? (IHashObject)lists[0] : new HashObject();
				string tel = result.GetValue<string>("tel", "");
				string message = result.GetValue<string>("message", "");
				string sendid = result.GetValue<string>("sendid", "");
				if ((result.GetValue<int>("havesend", 0) == 1) && (tel != ""))
				{
					//保存钉钉发送记录
					int id = (proxy.GetDDMessageID());
					// The id is the service value plus one, the same rule the call board page
					// uses.
					id++;
					IHashObject recordParam = new HashObject();
					recordParam["id"] = id;
					recordParam["message"] = message;
					recordParam["sendid"] = 1;//发送状态：0、未发送 1、已发送
					recordParam["tel"] = tel;
					// fullname holds the card number here instead of a staff name.
					recordParam["fullname"] = carNo;
					proxy.SaveDDMessageRecord(recordParam);
					//发送钉钉消息
					SendMessage(tel, message, id.ToString(), CarpaClient.UserInfo.DataBase);
				}

			});

		}
	}
}
