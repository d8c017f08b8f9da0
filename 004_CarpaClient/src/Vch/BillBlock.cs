namespace CarpaClient
{
    /// <summary>
    /// 单据的数据块（表体明细、账户、优惠……）：ClientBillUtils.GetDlyName 以它和单据状态、单据类型取该块的明细表名。
    /// </summary>
    public enum BillBlock
    {
        // no file numbers these codes; numbered in the order in which their callers first name them
        // (none block first, then GoodsPage.BillNavigation, ShowBillHelper, CourseManageReport.C, GoodsPage.GridAndFormulas, RetailBillAction, the fixed-asset reports)
        _noblock = 0,
        单据明细 = 1,
        往来账户 = 2,
        账户 = 3,
        优惠 = 4,
        明细 = 5,
        账单 = 6,
        财务 = 7,
        DlyMainDetails = 8,
        DlyMainAccount = 9,
        DlyMainAccount1 = 10,
        DlyMainPreferential = 11,
        TableBody = 12,
        Cash = 13,
        Body = 14,
        AccountDetail = 15,
        Account = 16,
        Last = 17,
    }
}
