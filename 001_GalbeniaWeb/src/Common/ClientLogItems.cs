using System;

namespace Galbenia.Web.Common
{
    /// <summary>
    /// How long a form took on the client: loading, data, network and drawing, in milliseconds.
    /// </summary>
    internal class ClientSpeedLogItem : LogItem
    {
        public DateTime ClientDateTime;
        public long LoadElapsed;
        public long ClientElapsed;
        public long ClientElapsedUI;
        public long LoadDataElapsed;
        public long NetworkElapsed;
        public long ReceivePackageSize;
        public long SendPackageSize;
        public string Title;
        public string FormGuid;
        public string ClientSLVersion;
    }

    /// <summary>
    /// What a client machine is: processor, memory, system and runtime versions.
    /// </summary>
    internal class ClientInfoLogItem : LogItem
    {
        public DateTime ClientDateTime;
        public string CPU;
        public string Memory;
        public string OtherInfo;
        public string Os;
        public string SlVersion;
    }
}
