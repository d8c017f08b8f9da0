namespace CarpaClient.Vch.AlarmOrTips
{
    /// <summary>
    /// Direction of a stock alarm, the "inout" the server's CreateStockAlarmMessage sends: 0 for
    /// goods going out (checked against the stock's lower limit), 1 for goods coming in (upper limit).
    /// </summary>
    public enum AlarmStockInOutType
    {
        Out = 0
    }
}
