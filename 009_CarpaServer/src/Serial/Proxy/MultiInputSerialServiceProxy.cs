/*
 * Proxy for the serial multi-input service with a single remote operation, SaveData.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Serial.Proxy
{
    /// <summary>
    /// http://localhost:8081/CarpaServer/CarpaServer.Serial.MultiInputSerialService.ajax
    /// </summary>
    public class MultiInputSerialServiceProxy : PageServiceProxy
    {
        public MultiInputSerialServiceProxy() : base("CarpaServer/CarpaServer.Serial.MultiInputSerialService.ajax") { }
        

        /// <summary>
        /// 保存
        /// </summary>
        public void SaveData(IHashObject fileInfo, WebServiceSucceedEventHandler<string> onSuccess)
        {
            // The whole fileInfo map travels as one value under the key fileInfo. Its string
            // result arrives only through onSuccess, because no blocking overload exists.
            this.Invoke<string>("SaveData", new HashObject(new[] { "fileInfo" }, new object[] { fileInfo }), onSuccess, null);
        }
    }
}
