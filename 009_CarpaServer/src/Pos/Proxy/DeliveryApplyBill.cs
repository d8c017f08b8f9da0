/*
 * Data holder for one delivery-apply bill row, derived from ObjectHashMapper. Each private field
 * is exposed by a property that only reads or writes it. No setter checks, converts or derives
 * values, so every value, including totals and unit figures, stays exactly as last assigned. Unset
 * decimal and int fields read as 0, and unset strings read as null.
 */
namespace CarpaServer.Pos.Proxy {
    /// <summary>
    /// Properties only store values, so code that fills this object must keep related figures such
    /// as Qty, Price and Total consistent itself.
    /// </summary>
    public class DeliveryApplyBill : CarpaServer.Common.Proxy.ObjectHashMapper {
        /// <summary>
        /// Backs the property __rowIndex, whose name is kept as it stands because callers use that
        /// exact name.
        /// </summary>
        private int rowIndex;
        private decimal billNumberId;
        private string ptypeId;
        private string userCode;
        private string fullName;
        private decimal qty;
        private string ktypeId;
        private string inKtypeId;
        /// <summary>
        /// Nullable, so "no item" (null) stays distinct from an item id of 0.
        /// </summary>
        private int? itemId;
        /// <summary>
        /// Nullable int rather than bool, so an unset value reads as null instead of 0.
        /// </summary>
        private int? isCombined;
        private string comment;
        private decimal deliveryQty;
        private decimal price;
        /// <summary>
        /// Total is not computed from Qty and Price. For example, setting Qty to 2 and Price to 5
        /// leaves Total at 0 until it is assigned.
        /// </summary>
        private decimal total;
        private int unitId;
        /// <summary>
        /// Exposed as MUnitID, with different casing from the field, so lookups by name must use
        /// the property spelling.
        /// </summary>
        private int mUnitId;
        private decimal mQty;
        /// <summary>
        /// Stored as given. Nothing here multiplies MQty or divides MPrice by this rate.
        /// </summary>
        private decimal mUnitRate;
        private string mUnitMsg;
        private decimal mPrice;
        /// <summary>
        /// Exposed as CargoID. It is an int and defaults to 0 when never set.
        /// </summary>
        private int cargoId;

        #region Public properties

        public int __rowIndex {
            get { return rowIndex; }
            set { rowIndex = value; }
        }

        public decimal BillNumberId {
            get { return billNumberId; }
            set { billNumberId = value; }
        }

        public string PtypeId {
            get { return ptypeId; }
            set { ptypeId = value; }
        }

        public string UserCode {
            get { return userCode; }
            set { userCode = value; }
        }

        public string FullName {
            get { return fullName; }
            set { fullName = value; }
        }

        public decimal Qty {
            get { return qty; }
            set { qty = value; }
        }

        public string KtypeId {
            get { return ktypeId; }
            set { ktypeId = value; }
        }

        public string InKtypeId {
            get { return inKtypeId; }
            set { inKtypeId = value; }
        }

        public int? ItemId {
            get { return itemId; }
            set { itemId = value; }
        }

        public int? IsCombined {
            get { return isCombined; }
            set { isCombined = value; }
        }

        public string Comment {
            get { return comment; }
            set { comment = value; }
        }

        public decimal DeliveryQty {
            get { return deliveryQty; }
            set { deliveryQty = value; }
        }

        public decimal Price {
            get { return price; }
            set { price = value; }
        }

        public decimal Total {
            get { return total; }
            set { total = value; }
        }

        public int UnitId {
            get { return unitId; }
            set { unitId = value; }
        }

        public int MUnitID {
            get { return mUnitId; }
            set { mUnitId = value; }
        }

        public decimal MQty {
            get { return mQty; }
            set { mQty = value; }
        }

        public decimal MUnitRate {
            get { return mUnitRate; }
            set { mUnitRate = value; }
        }

        public string MUnitMsg {
            get { return mUnitMsg; }
            set { mUnitMsg = value; }
        }

        public decimal MPrice {
            get { return mPrice; }
            set { mPrice = value; }
        }

        public int CargoID {
            get { return cargoId; }
            set { cargoId = value; }
        }

        #endregion
    }
}
