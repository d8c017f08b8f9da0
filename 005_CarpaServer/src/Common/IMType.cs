namespace CarpaServer.Common
{
    /// <summary>
    /// 即时消息（IMNoSocketServer）的提示方式
    /// </summary>
    public enum IMType
    {
        /// <summary>
        /// 以消息框提示
        /// </summary>
        MessageBox
    }
}
