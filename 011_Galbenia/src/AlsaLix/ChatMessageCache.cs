/*
 * Pairs a chat message with a time string, for messages held for offline delivery. Both values are
 * plain read/write properties, and the parameterless constructor leaves them null.
 */
namespace AlsaLix
{
    public class ChatMessageCache
    {
        private string time;
        public string Time
        {
            get { return time; }
            set { time = value; }
        }

        private ChatMessage chatMessage;
        public ChatMessage ChatMessage
        {
            get { return chatMessage; }
            set { chatMessage = value; }
        }

        public ChatMessageCache()
        {
        }

        /// <summary>
        /// 离线发送的聊天消息
        /// </summary>
        /// <param name="time"></param>
        /// <param name="chatMessage"></param>
        public ChatMessageCache(string time, ChatMessage chatMessage)
        {
            this.time = time;
            this.chatMessage = chatMessage;
        }
    }
}
