// Written after its caller GoodsPage.DebitCheck (GoodsPage.NegativeStock.cs): the operator's negative-stock rights, read through LimitUtils.
using CarpaClient.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient
{
    /// <summary>
    /// The session of the logged-in operator, as the goods bill page asks it for its rights.
    /// </summary>
    public static class SessionContext
    {
        private static readonly SessionUser user = new SessionUser();

        /// <summary>The logged-in operator.</summary>
        public static SessionUser User
        {
            get { return user; }
        }
    }

    /// <summary>The logged-in operator's rights.</summary>
    public class SessionUser
    {
        private readonly SessionSecurity security = new SessionSecurity();

        public SessionSecurity Security
        {
            get { return security; }
        }
    }

    /// <summary>
    /// Whether the operator may take stock below zero (负库存) from a warehouse's storage, and in a
    /// bill type, for an operation type.
    /// </summary>
    public class SessionSecurity
    {
        private readonly DebitRight<string> storage = new DebitRight<string>(OperatorLimit.StorageDebit);
        private readonly DebitRight<BillType> billType = new DebitRight<BillType>(OperatorLimit.BillTypeDebit);

        public DebitRight<string> Storage
        {
            get { return storage; }
        }

        public DebitRight<BillType> BillType
        {
            get { return billType; }
        }
    }

    /// <summary>
    /// A negative-stock right over TKey (a storage, a bill type). No file numbers these rights:
    /// the rights check finds no flag for them, so only the operator whom it passes whole (the
    /// administrator) has them, whatever the storage, bill type or operation type.
    /// </summary>
    public class DebitRight<TKey>
    {
        private readonly OperatorLimit right;

        public DebitRight(OperatorLimit right)
        {
            this.right = right;
        }

        public bool CheckDebit(TKey key, string opttype)
        {
            return LimitUtils.Limit((int)right);
        }
    }
}
