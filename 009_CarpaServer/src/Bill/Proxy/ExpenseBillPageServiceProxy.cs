using Carpa.Net;

namespace CarpaServer.Bill.Proxy
{
    /// <summary>
    /// The page service of the client's ExpenseBillPage page.
    /// </summary>
    public class ExpenseBillPageServiceProxy : PageServiceProxy
    {
        public ExpenseBillPageServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.ExpenseBillPageService.ajax")
        {
        }

        /// <summary>
        /// The unit's receivable and payable totals (artotal, aptotal).
        /// </summary>
        public void GetArAp(string btypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("GetArAp", new Carpa.Collections.HashObject(new string[] { "btypeid" }, new object[] { btypeid }), onSuccess);
        }

        /// <summary>
        /// The saved settlement of one bill ("dly" or "bak").
        /// </summary>
        public Carpa.Collections.IHashObject GetJieOneGathering(string mode, int vchcode, int balanceMode)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetJieOneGathering", new Carpa.Collections.HashObject(new string[] { "mode", "vchcode", "balanceMode" }, new object[] { mode, vchcode, balanceMode }));
        }

        /// <summary>
        /// The unit's open documents to settle.
        /// </summary>
        public Carpa.Collections.IHashObject GetVocherBalance(string btypeid, int vchtype, int balanceMode)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetVocherBalance", new Carpa.Collections.HashObject(new string[] { "btypeid", "vchtype", "balanceMode" }, new object[] { btypeid, vchtype, balanceMode }));
        }

        /// <summary>
        /// Deletes or adds the bill's settlement records (szmodel D, M).
        /// </summary>
        public void SaveBakGathering(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SaveBakGathering", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        /// <summary>
        /// Saves one settlement record (negative when it fails).
        /// </summary>
        public int SaveToGatheringDlyA(Carpa.Collections.IHashObject data)
        {
            return base.Invoke<int>("SaveToGatheringDlyA", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }));
        }

        public void SaveToGatheringDlyA(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("SaveToGatheringDlyA", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }
    }
}
