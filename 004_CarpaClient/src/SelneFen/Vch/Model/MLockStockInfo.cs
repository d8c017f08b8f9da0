/*
 * Holds four values that link an order position and a lock position to a bill id and an order id,
 * all exposed as read-write properties.
 */
namespace SelneFen.Vch.Model
{
    public class MLockStockInfo
    {
        private int orderIndex = 0;
        private int lockIndex = 0;
        private string billnumberid = string.Empty;
        private string orderid = string.Empty;

        /// <summary>
        /// All four values are stored with no checks, so null strings are kept as given and replace
        /// the empty-string defaults.
        /// </summary>
        public MLockStockInfo(int orderIndex, int lockIndex, string billnumberid, string orderid)
        {
            this.orderIndex = orderIndex;
            this.lockIndex = lockIndex;
            this.billnumberid = billnumberid;
            this.orderid = orderid;
        }

        public int OrderIndex
        {
            set { orderIndex = value; }
            get { return orderIndex; }
        }

        public int LockIndex
        {
            set { lockIndex = value; }
            get { return lockIndex; }
        }

        public string Billnumberid
        {
            set { billnumberid = value; }
            get { return billnumberid; }
        }

        public string Orderid
        {
            set { orderid = value; }
            get { return orderid; }
        }
    }
}
