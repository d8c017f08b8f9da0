// Written after SysConKey (Report/BusinessDraftReportCodes.cs): the switch that WarningListAction.DoAutoWarnClick saves.
namespace CarpaClient
{
    /// <summary>
    /// The order numbers of system switches (SysCon.SetSysCon) by their names.
    /// </summary>
    public static class SysParamName
    {
        // no file numbers the warning list's "auto warn" switch (SYS_ALARM_RUN): an own code after SysConKey.DRAFTALLQUERY (253)
        public const int AutoWarn = 254;
    }
}
