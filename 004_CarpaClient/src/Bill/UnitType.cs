namespace CarpaClient
{
    /// <summary>
    /// A goods row's unit ("unit"): the base unit and the two secondary units, numbered as the
    /// bill columns number the secondary quantities (secqty1: 1, secqty2: 2) and the unit rates
    /// ClientBillUtils.GetBillMixSecQty reads.
    /// </summary>
    public enum UnitType
    {
        BaseUnit = 0,
        SecondaryUnit1 = 1,
        SecondaryUnit2 = 2,
    }
}
