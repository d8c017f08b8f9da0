/*
 * Pairs a time string with a ChatMessage in a plain holder; the parameterless constructor leaves
 * both null, and either value can be set through its property or both at once through the
 * two-argument constructor.
 */
namespace AlsaLix
{
    public class ChatMessageCache
    {
        private string time;
        private ChatMessage chatMessage;

        public string Time
        {
            get { return time; }
            set { time = value; }
        }

        public ChatMessage ChatMessage
        {
            get { return chatMessage; }
            set { chatMessage = value; }
        }

        public ChatMessageCache()
        {
        }

        public ChatMessageCache(string time, ChatMessage chatMessage)
        {
            this.time = time;
            this.chatMessage = chatMessage;
        }
    }
}
