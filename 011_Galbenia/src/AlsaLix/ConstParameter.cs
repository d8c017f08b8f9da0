namespace AlsaLix
{
    /// <summary>
    /// 该类用于存储一些常量数据
    /// </summary>
    public static class ConstParameter
    {
        /// <summary>
        /// 缓冲区大小
        /// </summary>
        public static readonly int BUFFER_SIZE = 64 * 1024;
        /// <summary>
        /// 包头分隔符
        /// </summary>
        public static readonly byte SPLIT_CHAR = 94;         // ^

        /// <summary>
        /// 安全策略字符串
        /// </summary>
        public static readonly string POLICY_STRING = "<policy-file-request/>";

        /// <summary>
        /// 无IP
        /// </summary>
        public static readonly string EMPTY_IP = "0.0.0.0";

        /// <summary>
        /// 端口
        /// </summary>
        public static readonly string DEFAULT_PORT = "10000";
    }
}
