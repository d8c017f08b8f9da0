using System.Windows;

namespace CarpaClient.IM
{
    /// <summary>
    /// Raised for each polling result.
    /// </summary>
    public delegate void PollingEventHandler(object sender, PollingEventArgs e); 

    /// <summary>
    /// Explicit values 0 to 4; these numbers identify the message kind.
    /// </summary>
    public enum MessageTypeNoSocket
    {
        /// <summary>
        /// 聊天消息
        /// </summary>
        ChatMessage = 0,

        /// <summary>
        /// 单据消息
        /// </summary>
        BillMessage = 1,

        /// <summary>
        /// 日程安排消息
        /// </summary>
        ScheduleMessage = 2,

        /// <summary>
        /// OA提醒消息
        /// </summary>
        OAMessage = 3,

        /// <summary>
        /// 审核提醒消息
        /// </summary>
        AuditingMessage = 4
    }
    /// <summary>
    /// 关闭事件处理事件
    /// </summary>
    public delegate void CloseEventHandler(object sender, RoutedEventArgs e);
    /// <summary>
    /// 鼠标左键双击按下事件
    /// </summary>
    public delegate void MouseLeftDoubleDownEventHandler(object sender, System.Windows.Input.MouseButtonEventArgs e);
    /// <summary>
    /// 鼠标左键单击按下事件
    /// </summary>
    public delegate void MouseLeftOnceDownEventHandler(object sender, System.Windows.Input.MouseButtonEventArgs e);
    /// <summary>
    /// 发送事件处理事件
    /// </summary>
    public delegate void SendEventHandler(object sender, RoutedEventArgs e);

}
