/*
 * Sends a new message through one call, MessageAdd, and passes its bool result to the callback.
 */
namespace CarpaServer.NewOA.Proxy {
	using Carpa.Collections;
	using Carpa.Net;
	
	public class BBS_PersonalMsgSendServiceProxy : Carpa.Net.PageServiceProxy {
		
		public BBS_PersonalMsgSendServiceProxy() : 
				base("CarpaServer/CarpaServer.NewOA.BBS_PersonalMsgSendService.ajax") {
		}
		
		public void MessageAdd(string ReceiverTypeID, string content, string chvMessageType, WebServiceSucceedEventHandler<bool> onSuccess) {
			// The key and value arrays pair up by position, so reordering one array without the
			// other would swap the three arguments.
			this.Invoke<bool>("MessageAdd", new HashObject(new string[] {
							"ReceiverTypeID",
							"content",
							"chvMessageType"}, 
					new object[] {
							ReceiverTypeID,
							content,
							chvMessageType}), onSuccess, null);
		}
	}
}
