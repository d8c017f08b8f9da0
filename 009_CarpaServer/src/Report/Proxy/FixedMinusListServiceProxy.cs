using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's FixedMinusList page.
    /// </summary>
    public class FixedMinusListServiceProxy : PageServiceProxy
    {
        public FixedMinusListServiceProxy()
            : base("CarpaServer/CarpaServer.Report.FixedMinusListService.ajax")
        {
        }

        /// <summary>
        /// True when the fixed-asset decrease fixedMinusID no longer exists.
        /// </summary>
        public bool CheckFixedFixedMinus(string fixedMinusID)
        {
            return Invoke<bool>("CheckFixedFixedMinus", new HashObject(new string[] { "fixedMinusID" }, new object[] { fixedMinusID }));
        }

        /// <summary>
        /// Deletes the decrease data["FixedMinusID"]; the reply's result is negative on refusal, with the reason under "@retmsg".
        /// </summary>
        public void DelFixedMinus(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("DelFixedMinus", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
