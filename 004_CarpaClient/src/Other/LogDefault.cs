namespace CarpaClient.Other
{
    /// <summary>
    /// The bill number (vchcode) that BusinessComm.WriteLog records for an entry of the operation
    /// log that names no bill: 0, as the other settings pages pass it.
    /// </summary>
    public static class LogDefault
    {
        public const int OpraLog = 0;
    }
}
