/*
 * Selects customers, suppliers or both, with values 0, 1 and 2 in declared order.
 */
namespace CarpaServer.Vch.NewVch.Utils
{
    public enum RelatedPartyType
    {
        Customer,
        Supplier,
        All
    }
}
