/*
 * Proxy for the SerialDealModify1Service path exposing SaveSerialData, which sends one IHashObject
 * and reports an int status through onSuccess.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Serial.Proxy
{
    public class SerialDealModify1ServiceProxy : PageServiceProxy
    {
        public SerialDealModify1ServiceProxy():
            base("CarpaServer/CarpaServer.Serial.SerialDealModify1Service.ajax")
		{
		}

        /// <summary>
        /// 更改其他单据中序列号主信息
        /// </summary>
        /// <param name="obj">;行号，序列号主键，新旧产品主键</param>
        /// <param name="onSuccess"></param>
        /// <returns>必须为 int，如果为 0 表示序列号库存不足；-1 表示风控，-2表示序列号为已上架序列号不可修改</returns>
        public void SaveSerialData(Carpa.Collections.IHashObject obj, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // The caller's IHashObject is nested under the key "obj". The int that reaches
            // onSuccess carries the status codes listed above.
            base.Invoke<int>("SaveSerialData", new HashObject(new string[] { "obj" }, new object[] { obj }), onSuccess);
        }
    }
}
