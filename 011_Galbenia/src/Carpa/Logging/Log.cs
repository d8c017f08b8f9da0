using System.Diagnostics;

namespace Carpa.Logging
{
    /// <summary>
    /// 服务器日志。写入 System.Diagnostics.Trace 的监听器，由 Web.config 的 system.diagnostics 配置去处。
    /// </summary>
    public static class Log
    {
        public static void Error(string message)
        {
            Trace.TraceError(message);
        }

        public static void Warn(string message)
        {
            Trace.TraceWarning(message);
        }

        public static void Info(string message)
        {
            Trace.TraceInformation(message);
        }
    }
}
