using System.Configuration;

namespace IOTClient.Util
{
    /// <summary>
    /// 读取程序配置(App.config 的 appSettings)
    /// </summary>
    class ConfigReader
    {
        private static readonly ConfigReader _instance = new ConfigReader();

        public static ConfigReader CreateInstance()
        {
            return _instance;
        }

        /// <summary>
        /// ERP数据库(SQL Server)的连接串
        /// </summary>
        public string GetERPDataBaseConnectionString()
        {
            return ConfigurationManager.AppSettings["ERPDataBaseConnectionString"];
        }
    }
}
