using Carpa.Net;

namespace CarpaServer.Bill.OtherBill.Proxy
{
    /// <summary>
    /// The page service of the client's BillPosGiftPromo page (the POS gift and combination promotion bills).
    /// </summary>
    public class BillPosGiftPromoServiceProxy : PageServiceProxy
    {
        public BillPosGiftPromoServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.OtherBill.BillPosGiftPromoService.ajax")
        {
        }

        /// <summary>
        /// The proxy of another POS promotion page, whose service answers the same calls.
        /// </summary>
        protected BillPosGiftPromoServiceProxy(string servicePath)
            : base(servicePath)
        {
        }

        /// <summary>
        /// Audits, unaudits, stops or resumes a POS promotion bill (flow 1 to 4): value, @szstring.
        /// </summary>
        public Carpa.Collections.IHashObject AuditQryPromotionManagement(Carpa.Collections.IHashObject pageParam)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("AuditQryPromotionManagement", new Carpa.Collections.HashObject(new string[] { "pageParam" }, new object[] { pageParam }));
        }

        public void AuditQryPromotionManagement(Carpa.Collections.IHashObject pageParam, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("AuditQryPromotionManagement", new Carpa.Collections.HashObject(new string[] { "pageParam" }, new object[] { pageParam }), onSuccess);
        }

        /// <summary>
        /// The POS promotion bill before or after the given one (mode; result, @nreturnvchcode).
        /// </summary>
        public Carpa.Collections.IHashObject GetLastNextPosPromo(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetLastNextPosPromo", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        public void GetLastNextPosPromo(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("GetLastNextPosPromo", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }

        /// <summary>
        /// Whether a bill already used the goods of the promotion.
        /// </summary>
        public bool IsExistPromoPtypeInBill(int vchcode)
        {
            return base.Invoke<bool>("IsExistPromoPtypeInBill", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        /// <summary>
        /// Whether another record of the table has this value in the field (where narrows the records).
        /// </summary>
        public bool IsRepeatRec(string tableName, string fieldName, string value, string fieldType, string where)
        {
            return base.Invoke<bool>("IsRepeatRec", new Carpa.Collections.HashObject(new string[] { "tableName", "fieldName", "value", "fieldType", "where" }, new object[] { tableName, fieldName, value, fieldType, where }));
        }

        /// <summary>
        /// Checks the saved POS promotion against the others and takes its kept lists (result, @szstring).
        /// </summary>
        public Carpa.Collections.IHashObject CheckPosPromoConflict(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("CheckPosPromoConflict", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        /// <summary>
        /// The goods' base row (costmode, ...).
        /// </summary>
        public Carpa.Collections.IHashObject GetPtypeType(string ptypeid)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetPtypeType", new Carpa.Collections.HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }));
        }

        /// <summary>
        /// The condition (purchase) lines of a promotion bill (Vchcode).
        /// </summary>
        public System.Collections.IList LoadUpPromoDly(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<System.Collections.IList>("LoadUpPromoDly", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        /// <summary>
        /// The gift (lower grid) lines of a promotion bill (Vchcode).
        /// </summary>
        public System.Collections.IList LoadDownPromoDly(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<System.Collections.IList>("LoadDownPromoDly", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        /// <summary>
        /// Saves a gift line (negative when it cannot).
        /// </summary>
        public int SavePosGiftPromoDly(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<int>("SavePosGiftPromoDly", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        /// <summary>
        /// Saves the condition lines of a bill in one call (retmsg is empty when they are saved).
        /// </summary>
        public Carpa.Collections.IHashObject SavePosGiftCondPromoDlyMulti(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("SavePosGiftCondPromoDlyMulti", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }
    }
}
