/*
 * Proxy for the serial number service. GetIniSerialQc looks up a quality grade from a serial
 * number and a product id, and it has both a callback form and a returning form.
 */
namespace CarpaServer.Serial.Proxy
{
    public class FactSerialGzServiceProxy : Carpa.Net.PageServiceProxy
    {
        public FactSerialGzServiceProxy() : base("CarpaServer/CarpaServer.Serial.FactSerialGzService.ajax") {}

        /// <summary>
        /// 获取串号对应的质量等级,为空时默认为正品
        /// </summary>
        public void GetIniSerialQc(string serial, string ptypeid, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            // Two keys are sent, serial and ptypeid, with the values in the same order as the
            // names; the string result goes to the callback.
            var m = "GetIniSerialQc";
            var p = new string[] { "serial", "ptypeid" };
            var v = new object[] { serial, ptypeid };

            Invoke<string>(m, new Carpa.Collections.HashObject(p, v), onSuccess);
        }

        /// <summary>
        /// 获取串号对应的质量等级,为空时默认为正品
        /// </summary>
        /// <returns>质量等级</returns>
        public string GetIniSerialQc(string serial, string ptypeid)
        {
            // Returning form; the string from Invoke is passed back as it is.
            var m = "GetIniSerialQc";
            var p = new string[] { "serial", "ptypeid" };
            var v = new object[] { serial, ptypeid };

            return Invoke<string>(m, new Carpa.Collections.HashObject(p, v));
        }
    }
}
