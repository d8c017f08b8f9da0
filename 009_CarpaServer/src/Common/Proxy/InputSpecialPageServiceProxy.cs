using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// The page service of the client's common special query-condition page (Common/InputSpecialPage).
    /// </summary>
    public class InputSpecialPageServiceProxy : PageServiceProxy
    {
        public InputSpecialPageServiceProxy()
            : base("CarpaServer/CarpaServer.Common.InputSpecialPageService.ajax")
        {
        }

        /// <summary>
        /// The id (xjtypeid) and name (xjfullname) of the type whose number is no, or null.
        /// </summary>
        public IHashObject GetXJtype(string no)
        {
            return Invoke<IHashObject>("GetXJtype", new HashObject(new string[] { "no" }, new object[] { no }));
        }

        /// <summary>
        /// The current user's store (menid, menname); empty when the user belongs to none.
        /// </summary>
        public IHashObject GetMenInfo()
        {
            return Invoke<IHashObject>("GetMenInfo", new HashObject());
        }

        /// <summary>
        /// The stored number of stock-up days.
        /// </summary>
        public int GetBHday()
        {
            return Invoke<int>("GetBHday", new HashObject());
        }

        /// <summary>
        /// Keeps (saveData) or clears the user's default dates of the query.
        /// </summary>
        public void SavaData(bool saveData, string userId, string beginDate, string endDate, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SavaData", new HashObject(new string[] { "saveData", "userId", "beginDate", "endDate" }, new object[] { saveData, userId, beginDate, endDate }), onSuccess);
        }

        /// <summary>
        /// Keeps (saveData) or clears the user's default dates, times of day and time interval of the query.
        /// </summary>
        public void SavaDataAndTime(bool saveData, string userId, string beginDate, string endDate, string beginTime, string endTime, int timeInterval, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SavaDataAndTime", new HashObject(new string[] { "saveData", "userId", "beginDate", "endDate", "beginTime", "endTime", "timeInterval" }, new object[] { saveData, userId, beginDate, endDate, beginTime, endTime, timeInterval }), onSuccess);
        }

        /// <summary>
        /// Stores the number of stock-up days.
        /// </summary>
        public void SavaBHday(string bhday, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SavaBHday", new HashObject(new string[] { "bhday" }, new object[] { bhday }), onSuccess);
        }
    }
}
