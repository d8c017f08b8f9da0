/*
 * Proxy for the password prompt service; it only passes its .ajax path to PageServiceProxy and
 * declares no calls.
 */
namespace CarpaServer.Common.Proxy {
    
    
    /// <summary>
    /// 通用(密码修改)数据接口
    /// </summary>
    public class MessagePromptPassWordServiceProxy : Carpa.Net.PageServiceProxy {
        
        public MessagePromptPassWordServiceProxy() : 
                base("CarpaServer/CarpaServer.Common.MessagePromptPassWordService.ajax") {
        }
    }
}
