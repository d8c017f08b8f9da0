using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's OperateLog page.
    /// </summary>
    public class OperateLogServiceProxy : PageServiceProxy
    {
        public OperateLogServiceProxy()
            : base("CarpaServer/CarpaServer.Report.OperateLogService.ajax")
        {
        }

        /// <summary>
        /// Deletes the log entries whose ids the condition lists.
        /// </summary>
        public void DeleteLog(string deleteCond, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("DeleteLog", new[] { "deleteCond" }, new object[] { deleteCond }, onSuccess);
        }

        /// <summary>
        /// Deletes every log entry.
        /// </summary>
        public void ClearOperateLog(WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("ClearOperateLog", new string[0], new object[0], onSuccess);
        }

        /// <summary>
        /// Stores a system setting (e.g. WORKLOGDAYS, the days the log is kept).
        /// </summary>
        public void SaveSysData(string name, string value, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SaveSysData", new[] { "name", "value" }, new object[] { name, value }, onSuccess);
        }
    }
}
