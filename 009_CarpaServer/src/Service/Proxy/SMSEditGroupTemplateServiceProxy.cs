/*
 * Wraps the server's SMS group-template service as client calls. Each method packs its arguments
 * into a HashObject under fixed key names and hands it, with the server method name, to the
 * inherited Invoke. Most operations come in pairs: one form takes a success callback and returns
 * nothing, the other returns the result directly. GetBtypeInfoWithGroup and
 * SaveSMSTemplateWithGroup exist only in callback form. No state is kept beyond the service
 * address given to the base class.
 */
namespace CarpaServer.Service.Proxy {
	using System.Collections;
	using System.Data.Common;
	using System.Web;

	using Carpa.Collections;
	using Carpa.Net;

	public class SMSEditGroupTemplateServiceProxy : PageServiceProxy {
		/// <summary>
		/// Every Invoke made by this class is sent to the service named by this address string.
		/// </summary>
		public SMSEditGroupTemplateServiceProxy() : base("CarpaServer/CarpaServer.Service.SMSEditGroupTemplateService.ajax") {
		}
		
		/*检测编码是否冲突*/
		public void CheckSMSCodeWithTemplate(string code, WebServiceSucceedEventHandler<int> onSuccess) {
			// The key "code" is the parameter name sent with the call. The int result arrives
			// through onSuccess, and the trailing null fills the remaining Invoke argument.
			this.Invoke<int>("CheckSMSCodeWithTemplate", new HashObject(new string[] {"code"}, code), onSuccess, null);
		}
		
		/*检测编码是否冲突*/
		public int CheckSMSCodeWithTemplate(string code) {
			return this.Invoke<int>("CheckSMSCodeWithTemplate", new HashObject(new string[] {"code"}, code));
		}
		
		/*默认短信签名*/
		public void GetSMSSign(WebServiceSucceedEventHandler<string> onSuccess) {
			// An empty HashObject sends the call with no parameters.
			this.Invoke<string>("GetSMSSign", new HashObject(), onSuccess, null);
		}
		
		/*默认短信签名*/
		public string GetSMSSign() {
			return this.Invoke<string>("GetSMSSign", new HashObject());
		}
		
		//单据内容提取数据并进行短信模板组替换
		public void GetBtypeInfo(string typeid, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
			// typeid travels as a string, and the reply comes back as a keyed IHashObject.
			this.Invoke<IHashObject>("GetBtypeInfo", new HashObject(new string[] {"typeid"}, typeid), onSuccess, null);
		}
		
		//单据内容提取数据并进行短信模板组替换
		public IHashObject GetBtypeInfo(string typeid) {
			return this.Invoke<IHashObject>("GetBtypeInfo", new HashObject(new string[] {"typeid"}, typeid));
		}
		
		//保存短信短信内容为已编辑
		public void InsertToAfterSend(string sendmobile, string sendcontent, string wldw, WebServiceSucceedEventHandler onSuccess) {
			// The three key names line up by position with the three values that follow, so
			// reordering one list without the other sends values under the wrong names. The
			// untyped handler carries no result value.
			this.Invoke("InsertToAfterSend", new HashObject(new string[] {"sendmobile", "sendcontent", "wldw"}, sendmobile, sendcontent, wldw), onSuccess, null);
		}
		
		//保存已编辑的短信短信内容为已编辑
		public void InsertToAfterSend(string sendmobile, string sendcontent, string wldw) {
			// Must send the same keys as the callback form, or the two overloads reach the server
			// with different payloads.
			this.Invoke("InsertToAfterSend", new HashObject(new string[] {"sendmobile", "sendcontent", "wldw"}, sendmobile, sendcontent, wldw));
		}
		
		//保存短信短信内容为待编辑
		public void InsertToBeforeSend(string sendmobile, string sendcontent, string wldw, WebServiceSucceedEventHandler onSuccess) {
			this.Invoke("InsertToBeforeSend", new HashObject(new string[] {"sendmobile", "sendcontent", "wldw"}, sendmobile, sendcontent, wldw), onSuccess, null);
		}
		
		//保存短信短信内容为待编辑
		public void InsertToBeforeSend(string sendmobile, string sendcontent, string wldw) {
			this.Invoke("InsertToBeforeSend", new HashObject(new string[] {"sendmobile", "sendcontent", "wldw"}, sendmobile, sendcontent, wldw));
		}
		
		/*保存待编辑的生日短信内容*/
		public void InsertToBeforeSendForBirthday(string sendmobile, string sendcontent, string wldw, string birthday, WebServiceSucceedEventHandler onSuccess) {
			// Same payload as InsertToBeforeSend plus a birthday entry, which is passed as a
			// string.
			this.Invoke("InsertToBeforeSendForBirthday", new HashObject(new string[] {"sendmobile", "sendcontent", "wldw", "birthday"}, sendmobile, sendcontent, wldw, birthday), onSuccess, null);
		}
		
		//保存待编辑的生日短信内容
		public void InsertToBeforeSendForBirthday(string sendmobile, string sendcontent, string wldw, string birthday) {
			this.Invoke("InsertToBeforeSendForBirthday", new HashObject(new string[] {"sendmobile", "sendcontent", "wldw", "birthday"}, sendmobile, sendcontent, wldw, birthday));
		}
		
		//单据内容提取数据分组并进行短信模板组替换
		public void GetBtypeInfoWithGroup(IHashObject data, WebServiceSucceedEventHandler<IList> onSuccess) {
			// The whole data object goes under one key, and the server answers with a list.
			this.Invoke<IList>("GetBtypeInfoWithGroup", new HashObject(new string[] {"data"}, data), onSuccess, null);
		}
		
		//保存分组短信模板
		public void SaveSMSTemplateWithGroup(IHashObject data, int flag, int tempid, WebServiceSucceedEventHandler<int> onSuccess) {
			// flag and tempid travel as ints next to the data object. The server's int answer
			// reaches onSuccess.
			this.Invoke<int>("SaveSMSTemplateWithGroup", new HashObject(new string[] {"data", "flag", "tempid"}, data, flag, tempid), onSuccess, null);
		}
	}
}
