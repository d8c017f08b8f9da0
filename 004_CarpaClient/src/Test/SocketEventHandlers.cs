using System.Net.Sockets;
using Carpa.Collections;
using AlsaLix;
using System.Windows.Input;
namespace CarpaClient.Test
{
    #region GetCommandMessage 消息处理
    /// <summary>
    /// 传命令消息
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void GetCommandMessageEventHandler(object sender, SocketEventArgs e); 
    #endregion

    #region GetOAMessage 消息处理
    /// <summary>
    /// OA消息
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void GetOAMessageEventHandler(object sender, SocketEventArgs e); 
    #endregion

    #region GetNoticeMessage 消息处理
    /// <summary>
    /// 公告消息
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void GetNoticeMessageEventHandler(object sender, SocketEventArgs e); 
    #endregion

    #region GetChatMessage 消息处理
    /// <summary>
    /// 聊天消息
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void GetChatMessageEventHandler(object sender, SocketEventArgs e); 
    #endregion

    #region GetScheduleMessage 消息处理
    /// <summary>
    /// GetScheduleMessage 消息处理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void GetScheduleMessageEventHandler(object sender, SocketEventArgs e); 
    #endregion

    #region GetBillMessage 消息处理
    /// <summary>
    /// GetBillMessage 消息处理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void GetBillMessageEventHandler(object sender, SocketEventArgs e); 
    #endregion

    #region Connected 消息处理
    /// <summary>
    /// Connected 消息处理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void ConnectedHandler(object sender, SocketEventArgs e); 
    #endregion

    #region GetOnlineUsersLst 消息处理
    /// <summary>
    /// GetOnlineUsersLst 消息处理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void GetOnlineUsersLstEventHandler(object sender, SocketEventArgs e); 
    #endregion

    #region GetOfflineUsersLst 消息处理
    /// <summary>
    /// GetOfflineUsersLst 消息处理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void GetOfflineUsersLstEventHandler(object sender, SocketEventArgs e); 
    #endregion

    #region GetError 消息处理
    /// <summary>
    /// GetError 消息处理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void GetErrorEventHandler(object sender, SocketEventArgs e); 
    #endregion

    #region GetOfflineUnReadChatMessage 消息处理
    /// <summary>
    /// GetOfflineUnReadChatMessage 消息处理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void GetOfflineUnReadChatMessageEventHandler(object sender, SocketEventArgs e); 
    #endregion

    #region GetConnectTimeoutEvent 消息处理
    /// <summary>
    /// GetConnectTimeoutEvent 消息处理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public delegate void GetConnectTimeoutEventHandler(object sender, SocketEventArgs e); 
    #endregion

    /// <summary>
    /// 节点对象点击-单击/双击
    /// </summary>
    /// <param name="send"></param>
    /// <param name="e"></param>
    public delegate void ViewEventHandler(object send, MouseButtonEventArgs e);


}
