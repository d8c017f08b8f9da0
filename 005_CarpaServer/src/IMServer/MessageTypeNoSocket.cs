namespace CarpaServer.IMServer
{
    /// <summary>
    /// Implicit values 0 to 4; these differ from MessageType, for example BillMessage is 1 here and
    /// 6 there, so do not cast one to the other.
    /// </summary>
    public enum MessageTypeNoSocket
    {
        /// <summary>
        /// 聊天消息
        /// </summary>
        ChatMessage,
        /// <summary>
        /// 单据消息
        /// </summary>
        BillMessage,
        /// <summary>
        /// 日程
        /// </summary>
        ScheduleMessage,
        /// <summary>
        /// OA消息
        /// </summary>
        OAMessage,
        /// <summary>
        /// 审批消息
        /// </summary>
        AuditingMessage 
    }
}
