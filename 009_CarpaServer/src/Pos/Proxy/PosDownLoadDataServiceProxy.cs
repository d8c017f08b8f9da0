/*
 * Proxy for three download-related calls on one service path. Each call sends the database name
 * together with a number or a timestamp string, and hands a typed reply to onSuccess.
 */
using Carpa.Collections;


namespace CarpaServer.Pos.Proxy
{
    public class PosDownLoadDataServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PosDownLoadDataServiceProxy()
            : base("CarpaServer/CarpaServer.Pos.PosDownLoadDataService.ajax")
        {
        }

        /// <summary>
        /// PosDownDataAll sends the database string and kid as an int, and types the reply as
        /// IHashObject.
        /// </summary>
        public void PosDownDataAll(string database, int kid, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("PosDownDataAll", new HashObject(new string[] { "database", "kid" }, new object[] { database, kid }), onSuccess);
        }

        /// <summary>
        /// The updates after updateDataTime (the time PosDownDataAll answers), as the server's
        /// AddPosDownData(updateDataTime, database) lists them.
        /// </summary>
        public void AddPosDownData(string updateDataTime, string database, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            this.Invoke<System.Collections.IList>("AddPosDownData", new HashObject(new string[] { "updateDataTime", "database" }, new object[] { updateDataTime, database }), onSuccess);
        }

        /// <summary>
        /// The key is sent as Kid with a capital K, unlike kid in PosDownDataAll, so the two calls
        /// do not share key spelling; the reply is typed as string.
        /// </summary>
        public void HasStockLimitOperator(int Kid, string database, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            this.Invoke<string>("HasStockLimitOperator", new HashObject(new string[] { "Kid", "database" }, new object[] { Kid, database }), onSuccess);
        }
    }
}
