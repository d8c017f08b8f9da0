namespace CarpaClient.Tray
{
    /// <summary>
    /// 确认之后操作。外层调用，做外层的一些操作
    /// </summary>
    public delegate void AfterConfirm();
}
