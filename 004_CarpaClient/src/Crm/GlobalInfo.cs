namespace CarpaClient.Crm
{
    /// <summary>
    /// Formats shared by the CRM pages.
    /// </summary>
    public static class GlobalInfo
    {
        /// <summary>
        /// The format of the dates the CRM pages show as text (as CrmScheduleInputAction and
        /// GuestInputAction write them).
        /// </summary>
        public const string StringDateFormart = "yyyy-MM-dd";
    }
}
