namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// What an edit page (SalePlanEdit, SalePeriodItemEdit, ProduceTemplateEdit, RoyaltySchemeManagerEdit,
    /// GetAndReturnProfitsSet) is opened for; the list page puts it in the action's PageParams
    /// ("status" or "mode") and the edit page reads it back. The list pages and their edit pages name
    /// the same mode differently (SalePlan sends Add, SalePlanEdit asks for New), so each name stands
    /// for one of three modes, and names of one mode share its value.
    /// </summary>
    public enum NormaleStatus
    {
        /// <summary>新增: a blank record.</summary>
        New = 0, Add = 0, CREATE = 0, created = 0, 新增 = 0,
        /// <summary>修改: the selected record, editable.</summary>
        Modify = 1, Edit = 1, edit = 1, Enabled = 1, 修改 = 1,
        /// <summary>查看: the selected record, read only (a royalty scheme without the maintenance right, a
        /// profit set opened from its finished bill).</summary>
        View = 2, VIEW = 2, view = 2, Browse = 2, Detail = 2, Read = 2, Constant = 2, Normal = 2, BillProfitEnd = 2, 查看 = 2
    }
}
