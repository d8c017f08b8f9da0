using System;
using System.Web;
using Galbenia.Web.Common;
using Galbenia.Web.Script;

namespace Galbenia.Web.Handlers
{
    /// <summary>
    /// Queues the speed figures that a client reports (AdminService.LogClientSpeed) for the log
    /// writer. The known figures become fields; the rest of the data goes along as it is.
    /// </summary>
    internal sealed class ClientSpeedLogger : IClientSpeedLogger
    {
        public void LogClientSpeed(HashObject data)
        {
            ClientSpeedLogItem item = new ClientSpeedLogItem();
            item.DateTime = DateTime.Now;
            item.RequestType = data.GetValue<int?>("type");
            item.ClientDateTime = data.GetValue<DateTime>("clientDateTime", DateTime.Now);
            item.LoadElapsed = data.GetValue<long>("loadElapsed");
            item.ClientElapsed = data.GetValue<long>("clientElapsed");
            item.ClientElapsedUI = data.GetValue<long>("clientElapsedUI");
            item.LoadDataElapsed = data.GetValue<long>("loadDataElapsed");
            item.NetworkElapsed = data.GetValue<long>("networkElapsed");
            item.ReceivePackageSize = data.GetValue<long>("receivePackageSize");
            item.SendPackageSize = data.GetValue<long>("sendPackageSize");
            item.Title = data.GetValue<string>("title");
            item.Url = data.GetValue<string>("url");
            item.Params = data.GetValue<string>("params");
            item.FormGuid = data.GetValue<string>("formGuid");
            item.ClientSLVersion = data.GetValue<string>("slVersion");
            item.RequestId = data.GetValue<ulong>("requestId");
            item.IPAddress = WebUtils.GetIP();
            foreach (string key in new[] { "type", "clientDateTime", "loadElapsed", "clientElapsed", "clientElapsedUI", "loadDataElapsed",
                "networkElapsed", "receivePackageSize", "sendPackageSize", "title", "url", "params", "formGuid", "slVersion", "requestId" })
            {
                data.Remove(key);
            }
            item.Data = data;
            LogQueue.Add(item);
        }
    }

    /// <summary>
    /// Queues what a client reports of its machine (AdminService.LogClientInfo).
    /// </summary>
    internal sealed class ClientInfoLogger : IClientInfoLogger
    {
        public void LogClientInfo(HashObject data)
        {
            ClientInfoLogItem item = new ClientInfoLogItem();
            item.DateTime = DateTime.Now;
            item.ClientDateTime = data.GetValue<DateTime>("clientDateTime", DateTime.Now);
            item.CPU = data.GetValue<string>("cpu");
            item.Memory = data.GetValue<string>("memory");
            item.OtherInfo = data.GetValue<string>("otherInfo");
            item.Os = data.GetValue<string>("os");
            item.SlVersion = data.GetValue<string>("slVersion");
            item.IPAddress = WebUtils.GetIP();
            LogQueue.Add(item);
        }
    }
}
