/*
 * Wraps the VipConsumeService ajax endpoint with two callback-only calls. GetSelectionInfo sends a
 * query map plus three strings under matching keys and gets a map back. ClearPoint sends a card
 * number, a checker and a decimal amount and gets a bool back.
 */
using Carpa.Net;
using Carpa.Collections;
using System.Data.Common;
using Carpa;

namespace CarpaServer.Nvip.Proxy
{
    public class VipConsumeServiceProxy : PageServiceProxy
    {
        public VipConsumeServiceProxy( ) : base("CarpaServer/CarpaServer.Nvip.VipConsumeService.ajax")
        {
        }
        public void GetSelectionInfo( IHashObject queryParams,string preCheckFlag,string checkFlag,string vipcodeList,WebServiceSucceedEventHandler<IHashObject> onSuccess )
        {
            // The four keys and four values are paired by position.
            Invoke("GetSelectionInfo",new HashObject(new string[] { "queryParams","preCheckFlag","checkFlag","vipcodeList" },new object[] { queryParams,preCheckFlag,checkFlag,vipcodeList}),onSuccess);
        }
        public void ClearPoint( string vipCardNo,string checker,decimal money,WebServiceSucceedEventHandler<bool> onSuccess )
        {
            Invoke("ClearPoint",new HashObject(new string[] { "vipCardNo","checker","money" },new object[] { vipCardNo,checker,money}),onSuccess);
        }
    }
}
