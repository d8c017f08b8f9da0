using Carpa.Net;

namespace CarpaServer.Bill.OtherBill.Proxy
{
    /// <summary>
    /// The page service of the client's BillPosCombPromo page (the POS combination promotion bills),
    /// written from the calls of BillPosCombPromoAction and GroupPtypeInputAction: the upper and lower
    /// lines as the gift page loads them (BillPosGiftPromoServiceProxy), the combined goods' save and checks.
    /// </summary>
    public class BillPosCombPromoServiceProxy : BillPosGiftPromoServiceProxy
    {
        public BillPosCombPromoServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.OtherBill.BillPosCombPromoService.ajax")
        {
        }

        /// <summary>
        /// Whether a record of the base table (ptype, itemSale, xw_PtypeBarCode, Pos_Dummy_Ptype) has this value in the field.
        /// </summary>
        public bool IsExistBasePtype(string tableName, string fieldName, string value)
        {
            return base.Invoke<bool>("IsExistBasePtype", new Carpa.Collections.HashObject(new string[] { "tableName", "fieldName", "value" }, new object[] { tableName, fieldName, value }));
        }

        /// <summary>
        /// The combination promotion whose combined goods has this value in the field (barcode, pusercode): billname, ...; null when none.
        /// </summary>
        public Carpa.Collections.IHashObject GetOneCombPtype(string fieldName, string value)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetOneCombPtype", new Carpa.Collections.HashObject(new string[] { "fieldName", "value" }, new object[] { fieldName, value }));
        }

        /// <summary>
        /// Saves the combined goods of a bill (the upper line).
        /// </summary>
        public void SaveBillPosCombPromoUp(Carpa.Collections.IHashObject param)
        {
            base.Invoke("SaveBillPosCombPromoUp", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        /// <summary>
        /// Saves a goods line of the combination (negative when it cannot).
        /// </summary>
        public int SaveBillPosCombPromoDown(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<int>("SaveBillPosCombPromoDown", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }
    }
}
