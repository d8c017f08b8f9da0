/*
 * Client proxy for the OperatorBillControlRightService .ajax path. Every method wraps its
 * arguments in a HashObject keyed by name and calls the inherited Invoke. The three Save overloads
 * differ in whether headData is sent and whether a callback is supplied. saveSimple sends a single
 * etypeid and has an int result, either passed to onSuccess or returned.
 */
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Service.Proxy
{
    public class OperatorBillControlRightServiceProxy : PageServiceProxy
    {
        public OperatorBillControlRightServiceProxy()
            : base("CarpaServer/CarpaServer.Service.OperatorBillControlRightService.ajax")
        {
        }

        /// <summary>
        /// The non-generic handler means the caller receives no typed result from Save.
        /// </summary>
        public void Save(IHashObject data, IHashObject headData, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("Save", new HashObject("data", data, "headData", headData), onSuccess, null);
        }

        /// <summary>
        /// Only the data key is sent, so the request carries no headData entry at all, unlike the
        /// other two overloads.
        /// </summary>
        public void Save(IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("Save", new HashObject("data", data), onSuccess, null);
        }

        /// <summary>
        /// This overload has no callback and no return value, so the caller cannot see any result.
        /// </summary>
        public void Save(IHashObject data, IHashObject headData)
        {
            Invoke("Save", new HashObject("data", data, "headData", headData));
        }

        public void saveSimple(string etypeid, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("saveSimple", new HashObject("etypeid", etypeid), onSuccess, null);
        }

        /// <summary>
        /// The lower-case method string is sent as written, so it must stay identical to the name
        /// used in the callback overload.
        /// </summary>
        public int saveSimple(string etypeid)
        {
            return Invoke<int>("saveSimple", new HashObject("etypeid", etypeid));
        }
    }
}
