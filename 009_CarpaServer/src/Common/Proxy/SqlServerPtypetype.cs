// Written after PtypeType: the name under which the price-modify page (SelneFen/Report/ReportPage/PriceModifyAction) reads a goods' kind.
namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// The kind of a goods as the database stores it (its base-info row's "ptypetype"): the
    /// same codes as PtypeType's members of the same names.
    /// </summary>
    public enum SqlServerPtypetype
    {
        Fuel = PtypeType.Fuel,
    }
}
