using CarpaServer.Common.Proxy;

namespace CarpaClient.Logistics
{
    /// <summary>
    /// The bill types that the logistics reports open their rows' bills as
    /// (ShowBillTraveler.ShowBill(grid, billtype)).
    /// </summary>
    public static class ItemNumber
    {
        /// <summary>拣货单, the picking bill of the picking KPI report's rows</summary>
        public const int item_Bickingnumber = (int)BillType.PICKBILL_VCHTYPE;
    }
}
