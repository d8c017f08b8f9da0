namespace AlsaLix
{
    /// <summary>
    /// 聊天消息类型:即时发送和离线发送
    /// </summary>
    public enum ChatMsgType : int
    {
        /// <summary>
        /// 即时聊天消息
        /// </summary>
        Instant = 0,
        /// <summary>
        /// 离线聊天消息
        /// </summary>
        Off = 1
    }

    /// <summary>
    /// Command kinds; GetUnReadChatNessage is 0 and CannotConnectServer takes 1 implicitly, so
    /// inserting a member before it shifts that value.
    /// </summary>
    public enum CommandMsgType : int
    {
        /// <summary>
        /// The member name is spelled as declared; renaming it breaks any caller that looks it up
        /// by name.
        /// </summary>
        GetUnReadChatNessage = 0,
        CannotConnectServer
    }

    /// <summary>
    /// 数据消息类型
    /// </summary>
    public enum DataMsgType : int
    {
        /// <summary>
        /// 在线用户消息
        /// </summary>
        OnlineUsers = 0,
        /// <summary>
        /// 所有用户消息
        /// </summary>
        AllUsers = 1,
        /// <summary>
        /// 离线用户消息
        /// </summary>
        OfflineUsers = 2,
        /// <summary>
        /// 离线聊天消息
        /// </summary>
        OfflineChatMessage = 3
    }

    /// <summary>
    /// 消息类型
    /// </summary>
    public enum DataType : int
    {   
        /// <summary>
        /// 聊天消息
        /// </summary>
        ChatMessage = 0,
        /// <summary>
        /// 命令消息
        /// </summary>
        CommandMessage = 1,
        /// <summary>
        /// 提示消息
        /// </summary>
        NoticeMessage = 2
    }

    /// <summary>
    /// 发送消息类型
    /// </summary>
    public enum MessageType : int
    {
        /// <summary>
        /// 聊天消息
        /// </summary>
        ChatMessage = 0,
        /// <summary>
        /// 离线聊天消息
        /// </summary>
        OffLineChatMessage = 1,
        /// <summary>
        /// 命令消息
        /// </summary>
        CommandMessage = 2,
        /// <summary>
        /// 通知消息
        /// </summary>
        NoticeMessage = 3,
        /// <summary>
        /// 数据消息包
        /// </summary>
        DataMessage = 4,
        /// <summary>
        /// 心跳检测
        /// </summary>
        HeartBeat = 5,
        /// <summary>
        /// 单据消息
        /// </summary>
        BillMessage = 6,
        /// <summary>
        /// 离线单据消息
        /// </summary>
        OffBillMessage = 7,
        /// <summary>
        /// 日程信息
        /// </summary>
        ScheduleMessage = 8,
        /// <summary>
        /// OA消息
        /// </summary>
        OAMessage = 9,
        /// <summary>
        /// 审核提醒消息
        /// </summary>
        AuditingMessage = 10,
        /// <summary>
        /// 审核单据
        /// </summary>
        AuditingBill = 11,
        /// <summary>
        /// 订单消息 (the client's chat history shows it as text with the bill's link; no file gives
        /// its code: numbered after the others, as the two Auditing members are)
        /// </summary>
        OrderMessage = 12,
        /// <summary>
        /// 文本消息 (shown as OrderMessage is; numbered after the others)
        /// </summary>
        TextMessage = 13,
        /// <summary>
        /// 申请单据 (the IM history opens its bill as AuditingBill's; numbered after the others)
        /// </summary>
        AskForBill = 14
    }

    /// <summary>
    /// 通知消息种类
    /// </summary>
    public enum NoticeMsgType : int
    {
        /// <summary>
        /// 上线
        /// </summary>
        OnLine = 0,
        /// <summary>
        /// 下线
        /// </summary>
        OffLine = 1,
        /// <summary>
        /// 新单据消息
        /// </summary>
        NewBill = 2,
        /// <summary>
        /// 忙碌中
        /// </summary>
        Busy = 3,
        /// <summary>
        /// 离开
        /// </summary>
        Leave = 4,
        /// <summary>
        /// 正常
        /// </summary>
        Normal = 5
    }
}
