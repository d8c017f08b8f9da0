using CarpaServer.Common.Proxy;

namespace SelneFen
{
    /// <summary>
    /// The rights that SelneFen's pages read are the operator's rights of the client's "limit"
    /// cache, which App hands to CarpaClient.Limit: this piece reads them there.
    /// </summary>
    public partial class Limit
    {
        public void SetData(object value)
        {
            new CarpaClient.Limit().SetData(value);
        }

        /// <summary>Whether the current operator has this right.</summary>
        public static bool GetValue(OperatorLimit limit)
        {
            return CarpaClient.Limit.GetValue(limit);
        }
    }
}
