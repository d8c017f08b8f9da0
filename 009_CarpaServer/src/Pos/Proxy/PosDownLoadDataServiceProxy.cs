using Carpa.Collections;


namespace CarpaServer.Pos.Proxy
{
    /// <summary>
    /// Client stub for downloading POS data. Every call here is asynchronous, so results arrive
    /// only through onSuccess.
    /// </summary>
    public class PosDownLoadDataServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PosDownLoadDataServiceProxy()
            : base("CarpaServer/CarpaServer.Pos.PosDownLoadDataService.ajax")
        {
        }

        /// <summary>
        /// The database and kid values are sent under the lowercase keys "database" and "kid".
        /// </summary>
        public void PosDownDataAll(string database, int kid, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("PosDownDataAll", new HashObject(new string[] { "database", "kid" }, new object[] { database, kid }), onSuccess);
        }

        /// <summary>
        /// The argument order is ID, database, kid, and the key order in the request matches it.
        /// </summary>
        public void AddPosDownData(int ID, string database, int kid, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("AddPosDownData", new HashObject(new string[] { "ID", "database", "kid" }, new object[] { ID, database, kid }), onSuccess);
        }

        /// <summary>
        /// The key here is "Kid" with a capital K, unlike the "kid" used by the two calls above.
        /// Renaming either key changes what the server receives.
        /// </summary>
        public void HasStockLimitOperator(int Kid, string database, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            this.Invoke<string>("HasStockLimitOperator", new HashObject(new string[] { "Kid", "database" }, new object[] { Kid, database }), onSuccess);
        }
    }
}
