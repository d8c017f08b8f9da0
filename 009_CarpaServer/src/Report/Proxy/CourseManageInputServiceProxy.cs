using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's CourseManageInput page.
    /// </summary>
    public class CourseManageInputServiceProxy : PageServiceProxy
    {
        public CourseManageInputServiceProxy()
            : base("CarpaServer/CarpaServer.Report.CourseManageInputService.ajax")
        {
        }

        public void SavaData(bool isChecked, string userID, string text, string text2, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SavaData", new Carpa.Collections.HashObject(new string[] { "isChecked", "userID", "text", "text2" }, new object[] { isChecked, userID, text, text2 }), onSuccess);
        }
    }
}
