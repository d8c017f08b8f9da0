using Carpa.Net;

namespace CarpaServer.Proxy
{
    /// <summary>
    /// The page service of the client's UpgradeByTrade page (the account set's trade edition upgrade).
    /// </summary>
    public class UpgradeByTradeServiceProxy : PageServiceProxy
    {
        public UpgradeByTradeServiceProxy()
            : base("CarpaServer/CarpaServer.UpgradeByTradeService.ajax")
        {
        }

        public bool HadPosData(string database)
        {
            return base.Invoke<bool>("HadPosData", new Carpa.Collections.HashObject(new string[] { "database" }, new object[] { database }));
        }

        public bool GetSysCon(string database, int id)
        {
            return base.Invoke<bool>("GetSysCon", new Carpa.Collections.HashObject(new string[] { "database", "id" }, new object[] { database, id }));
        }

        public string CheckUpgradeByTrade(int trade, string database)
        {
            return base.Invoke<string>("CheckUpgradeByTrade", new Carpa.Collections.HashObject(new string[] { "trade", "database" }, new object[] { trade, database }));
        }

        public int GetTradeVersion(string database)
        {
            return base.Invoke<int>("GetTradeVersion", new Carpa.Collections.HashObject(new string[] { "database" }, new object[] { database }));
        }

        public void UpDateToKw(string database)
        {
            base.Invoke("UpDateToKw", new Carpa.Collections.HashObject(new string[] { "database" }, new object[] { database }));
        }

        public void UpgradeByTrade(int trade, string database)
        {
            base.Invoke("UpgradeByTrade", new Carpa.Collections.HashObject(new string[] { "trade", "database" }, new object[] { trade, database }));
        }
    }
}
