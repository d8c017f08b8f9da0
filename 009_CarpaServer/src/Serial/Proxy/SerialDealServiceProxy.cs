/*
 * Client proxy for the SerialDealService .ajax path. Each method packs its arguments into a
 * HashObject keyed by parameter name and passes that, with the server method name, to the
 * inherited Invoke. Overloads that take an onSuccess handler return nothing and hand the result to
 * the handler. Overloads without a handler return the result to the caller directly.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Serial.Proxy
{
    public class SerialDealServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The constructor gives the base class the .ajax path that names the server-side service
        /// these calls go to.
        /// </summary>
        public SerialDealServiceProxy()
            : base("CarpaServer/CarpaServer.Serial.SerialDealService.ajax")
        {
        }

        public void DelSerial(string serial, WebServiceSucceedEventHandler<int> onSuccess)
        {
            // Only a callback form exists here, so the int result is available only inside
            // onSuccess.
            Invoke<int>("DelSerial", new HashObject("serial", serial), onSuccess, null);
        }

        public void GetCustomInfoByPtype(string ptypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("GetCustomInfoByPtype", new HashObject("ptypeid", ptypeid), onSuccess, null);
        }

        public IHashObject GetCustomInfoByPtype(string ptypeid)
        {
            return Invoke<IHashObject>("GetCustomInfoByPtype", new HashObject("ptypeid", ptypeid));
        }

        public void GetSerialBarcodeInfo(string serial, string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            // HashObject takes alternating key and value arguments, so the serial and stypeid keys
            // travel together in one object.
            Invoke<IHashObject>("GetSerialBarcodeInfo", new HashObject("serial", serial, "stypeid", stypeid), onSuccess, null);
        }

        /// <summary>
        /// This is the returning twin of the callback overload above and sends the same two keys.
        /// </summary>
        public IHashObject GetSerialBarcodeInfo(string serial, string stypeid)
        {
            return Invoke<IHashObject>("GetSerialBarcodeInfo", new HashObject("serial", serial, "stypeid", stypeid));
        }
    }
}
