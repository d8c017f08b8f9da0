namespace CarpaClient.Tray
{
    /// <summary>
    /// The map that the tray's pages name in their ExtendMap mark (ReportServerAction): the tray
    /// client's extension of the client.
    /// </summary>
    public class TrayClientExtendMap
    {
    }
}
